/*
 * Plays through the game scene with the GameTest helpers and asserts what the menu, the ready
 * countdown, the live and final rankings, steering, eating, growth, bot targeting, fights, blasts,
 * the camera, the prize wheel and the end promo visibly do. Most tests start from Load(2) or
 * LoadEmptyCity before looking up objects by name, and timings are traced in the seconds passed to
 * Run. StartRound clicks Play and runs past the 3.1 s countdown, so it is the gate for anything
 * that needs GlobalConstant.isGameStarted. State that outlives a scene, such as GameData coins,
 * guns and name, is set before loading where a test depends on it.
 */
using System.Linq;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class GamePlayTests : GameTest
{
    /// <summary>
    /// The counter's own name field holds the shown name, which is why the board reads "Bot 2" for
    /// the object Bot2 and the name test expects "Rex" on the object still found as Player.
    /// </summary>
    static KillManager Kills(string name) { return Find(name).GetComponent<KillManager>(); }
    /// <summary>
    /// One cell of the live board: rows Rank0 to Rank3 from the top, column 0 the shown name and
    /// column 1 the kill count, as the board test reads "Player" and "0" from Rank3.
    /// </summary>
    static string Row(int rank, int column) { return Find("Rank" + rank).transform.GetChild(column).GetComponent<Text>().text; }

    /// <summary>
    /// 3.1 s is the countdown the ready test measures: at 0.5 s the round has not started and by
    /// 0.5 + 2.6 = 3.1 s it has.
    /// </summary>
    static void StartRound()
    {
        Click("Play");
        Run(3.1f);
        Assert.True(GlobalConstant.isGameStarted);
    }

    [Fact]
    public void NameFieldSavesTheNameAndMenuButtonsWork()
    {
        // One assignment to the field must reach the saved name, the name on the block and the
        // player's kill counter, all read back without running another frame.
        Load(2);
        InputField field = Get<InputField>("NameField");
        Assert.Equal("Player", field.text);
        field.text = "Rex";
        Assert.Equal("Rex", GameData.Instance.GetPlayerName());
        Assert.Equal("Rex", Block.Instance.playerName.text);
        Assert.Equal("Rex", Kills("Player").name);
        // Output captures what a click logs, so the store links are checked by their logged text,
        // the rate link by the app's own identifier.
        Assert.Contains("[open] https://play.google.com/store/apps/developer", Output(() => Click("MoreGames")));
        Assert.Contains("details?id=" + Application.identifier, Output(() => Click("RateUs")));
        Click("Skins");
        Assert.True(Find("PlayerSelection").activeSelf);
        Assert.False(Find("Play").activeSelf);
        Assert.False(Find("NameField").activeSelf);
    }

    [Fact]
    public void ReadyCountdownThenTheRoundStarts()
    {
        Load(2);
        Click("Play");
        Assert.False(Find("Menu").activeSelf);
        // The menu hides on the click itself; half a second in the countdown shows "1" with the
        // tutorial up and the round not yet started.
        Run(0.5f);
        Assert.Equal("1", Get<Text>("ReadyText").text);
        Assert.True(Find("Tutorial").activeSelf);
        Assert.False(GlobalConstant.isGameStarted);
        // At 3.1 s in total the text reads "Go", the tutorial and ready backdrop are gone and the
        // rank panel, time bar and kill bar show.
        Run(2.6f);
        Assert.Equal("Go", Get<Text>("ReadyText").text);
        Assert.False(Find("Tutorial").activeSelf);
        Assert.False(Find("ReadyBG").activeSelf);
        Assert.True(Find("RankPanel").activeSelf && Find("TimeBar").activeSelf && Find("KillBar").activeSelf);
        Assert.True(GlobalConstant.isGameStarted);
    }

    [Fact]
    public void RoundEndsWithTheRanking()
    {
        GameData.Instance.SetCoins(40);
        GameData.Instance.SetGuns(1);
        LoadEmptyCity();
        GameManager game = GameManager.Instance;
        // Single fails unless exactly one of the three spawn layouts holds the player's spot; that
        // index then picks the third bot's spot, bot[2], for Bot3.
        int layout = Enumerable.Range(0, 3).Single(i => Find("Player").transform.position == game.blockPositions[i].position);
        Assert.Equal(game.botPositions[layout].bot[2].position, Find("Bot3").transform.position);
        Assert.True(game.blocks[1].activeSelf);
        // Bot3 keeps 0 kills, so the expected order is Bot 2 (40), Player (30), Bot 1 (10), Bot 3
        // (0), with the crown only on the leader.
        Kills("Player").kills = 30;
        Kills("Bot1").kills = 10;
        Kills("Bot2").kills = 40;
        StartRound();
        Assert.Equal(new[] { "Bot 2", "Player", "Bot 1", "Bot 3" }, Enumerable.Range(0, 4).Select(i => Row(i, 0)));
        Assert.True(Kills("Bot2").crown.activeSelf);
        Assert.False(Kills("Player").crown.activeSelf);
        // After StartRound, 100.5 s more brings the alert and 19.6 s more ends the round, 120.1 s
        // in all, with the player second.
        Run(100.5f, 0.1f);
        Assert.True(Find("Alert").activeSelf);
        Run(19.6f, 0.1f);
        Assert.True(GlobalConstant.isGameOver);
        Assert.True(Find("GameOverPanel").activeSelf);
        Assert.False(Find("GamePlayPanel").activeSelf);
        Assert.False(Find("Alert").activeSelf);
        Assert.Equal("2nd", game.playerPos.text);
        Assert.Equal("40", game.gameOverCoins.text);
        // A second later the result slides hold the same order, kill counts as text, the win bar
        // only on the first slide and each slide at its y from gameOverSlidePosY.
        Run(1f);
        Assert.Equal(new[] { "Bot 2", "Player", "Bot 1", "Bot 3" }, game.rankSlides.Select(s => s.transform.GetChild(0).GetChild(0).GetComponent<Text>().text));
        Assert.Equal(new[] { "40", "30", "10", "0" }, game.rankSlides.Select(s => s.transform.GetChild(0).GetChild(1).GetComponent<Text>().text));
        Assert.Equal(new[] { game.winBar, game.otherBar, game.otherBar, game.otherBar }, game.rankSlides.Select(s => s.transform.GetChild(0).GetComponent<Image>().sprite));
        Assert.Equal(game.gameOverSlidePosY, game.rankSlides.Select(s => s.transform.localPosition.y));
        // Counting starts here so earlier loads in the test are ignored; Continue must bring
        // exactly one load within 0.1 s and clear the game-over flag.
        int loads = 0;
        Host.sceneLoaded += n => loads++;
        Click("Continue");
        Run(0.1f);
        Assert.Equal(1, loads);
        Assert.False(GlobalConstant.isGameOver);
    }

    /// <summary>
    /// Bots hold 10, 20 and 30 kills: 50 beats all three (1st), 15 beats only Bot1 (3rd), 5 beats
    /// none (4th); 121 s outlasts the round.
    /// </summary>
    [Theory]
    [InlineData(50, "1st")]
    [InlineData(15, "3rd")]
    [InlineData(5, "4th")]
    public void PlaceSuffixFollowsThePlayersRank(int playerKills, string place)
    {
        LoadEmptyCity();
        Kills("Bot1").kills = 10;
        Kills("Bot2").kills = 20;
        Kills("Bot3").kills = 30;
        Kills("Player").kills = playerKills;
        StartRound();
        Run(121f, 0.5f);
        Assert.Equal(place, GameManager.Instance.playerPos.text);
    }

    [Fact]
    public void LiveBoardShowsThePlayerLastWhenOutsideTheTopFour()
    {
        LoadEmptyCity();
        // A fifth counter with 5 kills pushes the player's 0 to fifth place, yet the four-row
        // board must keep the player in its last row, Bot 1 (10) above it and Bot 4 left out.
        var extra = new GameObject("Bot4").AddComponent<KillManager>();
        extra.crown = new GameObject("Crown4");
        extra.name = "Bot 4";
        extra.id = 4;
        extra.kills = 5;
        GameManager.Instance.botsBlockList.Add(extra);
        Kills("Bot1").kills = 10;
        Kills("Bot2").kills = 20;
        Kills("Bot3").kills = 30;
        // Play is never clicked, so the board is filled before the countdown.
        Run(0.1f);
        Assert.Equal("Player", Row(3, 0));
        Assert.Equal("0", Row(3, 1));
        Assert.Equal("Bot 1", Row(2, 0));
    }

    [Fact]
    public void DraggingSteersThePlayerOnlyWhileTheRoundRuns()
    {
        LoadEmptyCity();
        Transform player = Find("Player").transform;
        Vector3 start = player.position;
        var center = new Vector3(540, 960);
        // The press and the drag 100 px to the right happen before the round, and the player must
        // stay put.
        Input.SetMouse(center, true);
        Run(0.1f);
        Input.SetMouse(center + new Vector3(100, 0), true);
        Run(0.5f);
        Assert.Equal(start, player.position);
        StartRound();
        // The drag is still held through the countdown; in 0.5 s the player moves 4.4 to 4.6 along
        // x, about 9 units a second, keeps its height and depth and faces +x.
        start = player.position;
        Run(0.5f);
        Assert.InRange(player.position.x - start.x, 4.4f, 4.6f);
        Assert.Equal(start.z, player.position.z, 3);
        Assert.Equal(start.y, player.position.y, 3);
        Assert.True((player.forward - new Vector3(1, 0, 0)).magnitude < 1e-3f);
        // Releasing, even at a new point, stops steering: x is unchanged 0.2 s later.
        Input.SetMouse(center + new Vector3(0, 100), false);
        Run(0.2f);
        Assert.InRange(player.position.x - start.x, 4.4f, 4.6f);
    }

    [Fact]
    public void BiggerBlocksEatPropsVehiclesAndCharacters()
    {
        Load(2, 0.05f);
        Transform player = Find("Player").transform;
        int points = Block.Instance.sizePoints, kills = Kills("Player").kills;
        player.position = new Vector3(12, 1, 0);
        Run(0.05f);
        // The prop gives one size point, one kill and the "eat" clip as the last sound played.
        Assert.False(Find("Prop_2_0").activeSelf);
        Assert.Equal(points + 1, Block.Instance.sizePoints);
        Assert.Equal(kills + 1, Kills("Player").kills);
        Assert.Equal("eat", Object.FindObjectOfType<SoundManager>().btnSoundSource.played.Last().name);
        player.position = new Vector3(6, 1, 6);
        Run(0.05f);
        Assert.False(Find("Vehicle_1_1").GetComponent<MeshRenderer>().enabled);
        player.position = new Vector3(6, 1, -6);
        Run(0.05f);
        Assert.False(Find("Character_1_-1").GetComponentInChildren<SkinnedMeshRenderer>().enabled);
        // Prop, vehicle and character add 1, 2 and 4 kills, 7 in all; the vehicle and character
        // are hidden through their renderers, not deactivated.
        Assert.Equal(kills + 1 + 2 + 4, Kills("Player").kills);
        // Away from them for 10.5 s, the vehicle and character show again while the prop stays
        // inactive.
        player.position = new Vector3(0, 1, -25);
        Run(10.5f, 0.5f);
        Assert.True(Find("Vehicle_1_1").GetComponent<MeshRenderer>().enabled);
        Assert.True(Find("Character_1_-1").GetComponentInChildren<SkinnedMeshRenderer>().enabled);
        Assert.False(Find("Prop_2_0").activeSelf);
    }

    [Fact]
    public void BotsEatPropsAndRetarget()
    {
        Load(2, 0.05f);
        BotBlock bot = Find("Bot1").GetComponent<BotBlock>();
        bot.transform.position = new Vector3(-12, 1, 0);
        Run(0.05f);
        Assert.False(Find("Prop_-2_0").activeSelf);
        Assert.Equal(1, bot.sizePoints);
        Assert.Equal(1, Kills("Bot1").kills);
        Assert.NotNull(bot.target);
        // After game over a bot still removes a prop it touches, but its size points stay at 1.
        GlobalConstant.isGameOver = true;
        bot.transform.position = new Vector3(-24, 1, 0);
        Run(0.05f);
        Assert.False(Find("Prop_-4_0").activeSelf);
        Assert.Equal(1, bot.sizePoints);
    }

    [Fact]
    public void BuildingsTurnSeeThroughWhileThePlayerIsInside()
    {
        Load(2, 0.05f);
        Transform player = Find("Player").transform;
        Renderer building = Find("Building").GetComponent<Renderer>(), sign = Find("SignBoard").GetComponent<Renderer>();
        // Standing in the building swaps its material to Glass without hiding it; leaving restores
        // Brick while the sign board, now entered, turns both materials Glass, and moving off
        // restores Board and Pole.
        player.position = new Vector3(40, 1, 0);
        Run(0.05f);
        Assert.Equal("Glass", building.material.name);
        Assert.True(Find("Building").activeSelf);
        player.position = new Vector3(-40, 1, 0);
        Run(0.05f);
        Assert.Equal("Brick", building.material.name);
        Assert.Equal(new[] { "Glass", "Glass" }, sign.materials.Select(m => m.name));
        player.position = new Vector3(0, 1, -25);
        Run(0.05f);
        Assert.Equal(new[] { "Board", "Pole" }, sign.materials.Select(m => m.name));
    }

    [Fact]
    public void BlocksGrowAtTheirTargets()
    {
        LoadEmptyCity();
        Block block = Block.Instance;
        // Points 10 then 12, with a step between, give size 3 after a second, the next target 15
        // and points reset to 0.
        block.sizePoints = 10;
        Run(0.05f);
        block.sizePoints = 12;
        Run(1f);
        Assert.Equal(3, block.size);
        Assert.Equal(15, block.TargetsizePoints);
        Assert.Equal(0, block.sizePoints);
        // Traced values: scale 2 + 18/19 ≈ 2.947, camera height above the block Lerp(7, 50, 1/19)
        // = 7 + 43/19 ≈ 9.263, speed 0.36 and the static blast speed 14.
        Assert.Equal(2 + 18 / 19f, block.transform.localScale.x, 3);
        Assert.Equal(0.36f, block.GetComponent<ThidPersonExampleController>().MovementSpeed, 3);
        Assert.Equal(14, BotBlock.blastSpeed);
        Assert.Equal(Mathf.Lerp(7, 50, 1 / 19f), Camera.main.transform.position.y - block.transform.position.y, 3);

        BotBlock bot = Find("Bot1").GetComponent<BotBlock>();
        // A bot fed the same points reaches size 3 with speed 7 and a y scale 0.5 below the
        // player's, about 2.447.
        bot.sizePoints = 10;
        Run(0.05f);
        bot.sizePoints = 12;
        Run(1f);
        Assert.Equal(3, bot.size);
        Assert.Equal(7, bot.blockSpeed);
        Assert.Equal(2 + 18 / 19f - 0.5f, bot.transform.localScale.y, 3);
    }

    [Fact]
    public void BotsRoamToNearbyTargets()
    {
        Load(2, 0.05f);
        BotBlock bot = Find("Bot1").GetComponent<BotBlock>();
        // Before the round the first target is on layer 9 and within 50 + 3 = 53 units.
        Assert.Equal(9, bot.target.gameObject.layer);
        Assert.True((bot.target.position - bot.transform.position).magnitude <= 50 + 3);
        float y = bot.transform.position.y, before = (bot.target.position - bot.transform.position).magnitude;
        Transform target = bot.target;
        // The target may change in the 3.1 s countdown; only if it did not must the bot be over 4
        // units closer, and its height never changes.
        StartRound();
        if (bot.target == target)
            Assert.True((bot.target.position - bot.transform.position).magnitude < before - 4);
        Assert.Equal(y, bot.transform.position.y);
        // Out of range the re-pick finds nothing; back among the props the bot picks again.
        bot.transform.position = new Vector3(500, 1, 500);
        Run(10.5f);
        Assert.Null(bot.target);
        bot.transform.position = new Vector3(-12, 1, 0);
        Run(0.3f);
        Assert.NotNull(bot.target);

        // At speed 10 and 10 units from its goal along x, the easy bot is 5 units along, at (105,
        // 1, 100), 0.5 s later and keeps the same goal.
        var easy = new GameObject("Easy").AddComponent<EasyBotBlock>();
        easy.speed = 10;
        easy.transform.position = new Vector3(100, 1, 100);
        easy.target = new GameObject("Goal").transform;
        easy.target.position = new Vector3(110, 1, 100);
        Run(0.5f);
        Assert.Equal("Goal", easy.target.name);
        Assert.True((easy.transform.position - new Vector3(105, 1, 100)).magnitude < 1e-3f);
    }

    /// <summary>
    /// Puts Bot1 on the player after setting both scales and kill counts, then runs one 0.05 s step
    /// so they overlap.
    /// </summary>
    static (BotBlock bot, GameObject player) Fight(float playerScale, int playerKills, float botScale, int botKills)
    {
        LoadEmptyCity();
        GameObject player = Find("Player");
        BotBlock bot = Find("Bot1").GetComponent<BotBlock>();
        player.transform.localScale = Vector3.one * playerScale;
        bot.transform.localScale = Vector3.one * botScale;
        Kills("Player").kills = playerKills;
        Kills("Bot1").kills = botKills;
        bot.transform.position = player.transform.position;
        Run(0.05f);
        return (bot, player);
    }

    [Fact]
    public void PlayerEatsABiggerKillCountsBot()
    {
        GameData.Instance.SetCoins(5);
        // Scale 4 with 10 kills beats scale 2 with 0: the bot loses its tag and first child's
        // renderer, the player gains 5 kills, coins go from 5 to 105 as shown in playerKills, and
        // both blasts are cloned.
        var (bot, player) = Fight(4, 10, 2, 0);
        Assert.Equal("Untagged", bot.tag);
        Assert.False(bot.transform.GetChild(0).GetComponent<SkinnedMeshRenderer>().enabled);
        Assert.Equal(15, Kills("Player").kills);
        Assert.Equal(105, GameData.Instance.GetCoins());
        Assert.Equal("105", GameManager.Instance.playerKills.text);
        Assert.NotNull(Find("BlockBlast(Clone)"));
        Assert.NotNull(Find("BotBlast(Clone)"));
        // Sixty units away for 5.1 s, the bot comes back tagged and visible while the player's
        // count stays 15.
        player.transform.position = new Vector3(0, 1, -60);
        Run(5.1f);
        Assert.Equal("botblock", bot.tag);
        Assert.True(bot.transform.GetChild(0).GetComponent<SkinnedMeshRenderer>().enabled);
        Assert.Equal(15, Kills("Player").kills);
    }

    [Fact]
    public void BotEatsThePlayerWhoComesBackAtASpawnPoint()
    {
        // Reversed, the player is deactivated, the bot gains 5 and within 1.1 s the player is back
        // at a spawn position.
        var (bot, player) = Fight(2, 0, 4, 10);
        Assert.False(player.activeSelf);
        Assert.Equal(15, Kills("Bot1").kills);
        Run(1.1f);
        Assert.True(player.activeSelf);
        Assert.Contains(player.transform.position, GameManager.Instance.blockPositions.Select(t => t.position));
        // RespawnPlayer, called with grayscale on and the collider off, restores both and hides
        // the loading timer within 0.5 s.
        CameraManager.Instance.ToggleGrayscale(true);
        player.GetComponent<BoxCollider>().enabled = false;
        bot.RespawnPlayer();
        Run(0.5f);
        Assert.True(player.GetComponent<BoxCollider>().enabled);
        Assert.False(Block.Instance.timerLoading.gameObject.activeSelf);
        Assert.False(CameraManager.Instance.grayscale.enabled);
    }

    /// <summary>
    /// Each row gives one side a single edge: more size with fewer kills, more kills at equal size,
    /// more size at equal kills; none is a win, so tags and counts stay.
    /// </summary>
    [Theory]
    [InlineData(4, 0, 2, 10)]
    [InlineData(2, 10, 2, 0)]
    [InlineData(2, 0, 4, 0)]
    public void NoFightWithoutBothSizeAndKills(float playerScale, int playerKills, float botScale, int botKills)
    {
        var (bot, player) = Fight(playerScale, playerKills, botScale, botKills);
        Assert.True(player.activeSelf);
        Assert.Equal("botblock", bot.tag);
        Assert.Equal(playerKills, Kills("Player").kills);
        Assert.Equal(botKills, Kills("Bot1").kills);
    }

    [Fact]
    public void BlastPushesItsPiecesAndRemovesItself()
    {
        LoadEmptyCity();
        GameObject prefab = Find("Bot1").GetComponent<BotBlock>().blockBlast;
        // The clone must push each piece parented to it outward, a positive dot product with the
        // line from its center, while the prefab's pieces keep zero velocity; 4 s later the clone
        // is gone.
        GameObject blast = Object.Instantiate(prefab, new Vector3(5, 0, 5), Quaternion.identity);
        Run(0.1f);
        foreach (Rigidbody piece in blast.GetComponent<BlockBlast>().blockRigid)
        {
            Assert.Same(blast.transform, piece.transform.parent);
            Vector3 away = piece.transform.position - blast.transform.position;
            Assert.True(Vector3.Dot(piece.velocity, away) > 0);
        }
        Assert.All(prefab.GetComponent<BlockBlast>().blockRigid, p => Assert.Equal(Vector3.zero, p.velocity));
        Run(4f);
        Assert.Null(Find("BlockBlast(Clone)"));
    }

    [Fact]
    public void CameraFollowsAndFadesToGray()
    {
        LoadEmptyCity();
        CameraManager cameras = CameraManager.Instance;
        Transform player = Find("Player").transform, camera = Camera.main.transform;
        // With distances 10 and 20 the main camera sits 20 behind the player along its facing and
        // 10 above; once targeted, the sub camera sits 20 straight above.
        cameras.SetDistance(10, 20);
        Run(0.1f);
        Assert.Equal(player.position - player.forward * 20 + Vector3.up * 10, camera.position);
        cameras.SetTarget(player);
        Run(0.1f);
        Assert.Equal(player.position + Vector3.up * 20, cameras.subCamera.transform.position);
        // The fade is between 0.1 and 0.9 at 0.15 s and reaches 1 by 0.35 s; switched off, the
        // effect stays enabled until the amount is back to 0, checked at 0.4 s.
        cameras.ToggleGrayscale(true);
        Assert.True(cameras.grayscale.enabled);
        Run(0.15f);
        Assert.InRange(cameras.grayscale.Amount, 0.1f, 0.9f);
        Run(0.2f);
        Assert.Equal(1f, cameras.grayscale.Amount);
        cameras.ToggleGrayscale(false);
        Run(0.1f);
        Assert.True(cameras.grayscale.enabled);
        Run(0.3f);
        Assert.Equal(0f, cameras.grayscale.Amount);
        Assert.False(cameras.grayscale.enabled);
    }

    [Fact]
    public void PrizeWheelSpinsStopsAndPaysOncePerVideo()
    {
        GameData.Instance.SetCoins(10);
        LoadEmptyCity();
        Find("GameOverPanel").SetActive(true);
        int coins = 10;
        // Two passes show a second video pays as well.
        for (int video = 0; video < 2; video++)
        {
            Run(0.1f);
            Click("btnWatch");
            Run(0.1f);
            Assert.True(Find("SpinPanel").activeSelf);
            Assert.False(Find("GameOverPanel").activeSelf);
            Assert.True(Find("SpinBtn").activeSelf);
            Run(0.1f);
            Click("SpinBtn");
            Assert.False(Find("SpinBtn").activeSelf);
            Run(2f);
            Assert.False(Find("PopUp").activeSelf);
            // Two seconds after the spin the pop-up is not up yet; Host.Run then gets 40, the
            // Frame step and a pop-up check, and the wheel must have stopped.
            Host.Run(40, Frame, () => Find("PopUp").activeSelf);
            spinner wheel = Get<spinner>("Wheel");
            Assert.True(wheel.isStoped);
            string text = Get<Text>("PopUpText").text;
            // The prize is the number before " Coins"; an unchanged total a second later shows it
            // is paid once, and WheelCoins shows the total.
            int prize = int.Parse(text.Split(' ')[0]);
            Assert.Equal(prize + " Coins", text);
            coins += prize;
            Assert.Equal(coins, GameData.Instance.GetCoins());
            Run(1f);
            Assert.Equal(coins, GameData.Instance.GetCoins());
            Assert.Equal(coins.ToString(), Get<Text>("WheelCoins").text);
            Assert.True(Find("btnWatch").activeSelf);
            Click("Home");
            Assert.False(Find("SpinPanel").activeSelf);
            Assert.True(Find("GameOverPanel").activeSelf);
        }
    }

    [Fact]
    public void GameOverPromoShowsAndOpensItsSlot()
    {
        // Scene 0 is loaded before the game scene; the promo's click opens slot 5 when
        // MoreGamesForEnd.number is even and slot 2 when odd.
        Load(0, 0.2f);
        Load(2);
        Find("GameOverPanel").SetActive(true);
        Run(0.1f);
        GameObject icon = Find("MoreGamesEnd");
        Assert.True(icon.activeSelf);
        Assert.Equal(64, icon.GetComponent<Image>().overrideSprite.texture.width);
        int slot = MoreGamesForEnd.number % 2 == 0 ? 5 : 2;
        Assert.Contains("id=com.example.game" + slot, Output(() => Click("MoreGamesEnd")));
    }
}
