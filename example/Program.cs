/*
 * Runs the game with no player at the controls. It registers the three scenes, starts the first
 * one and steps the host frame by frame. It clicks buttons and sets fields by object name through
 * Scenes, and prints what the scripts leave in PlayerPrefs, GameData and the UI. Main walks
 * through the splash, menu, settings, video store and level pick. PlayRound then steers the player
 * block at props until the round ends, spins the prize wheel and clicks Home.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// The start: plays the game from the Splash scene through the main menu, a round of GamePlay and
/// the prize wheel, printing scene loads, clicks and what the scripts log and open.
/// Options: --config URL (the remote config, default the plist in stubs/), --prefs FILE
/// (where PlayerPrefs are kept).
/// </summary>
public static class Program
{
    /// <summary>
    /// One step of game time, 1/30 s, so PlayRound's cap of 130 * 30 steps comes to 130 seconds.
    /// </summary>
    const float Frame = 1f / 30f;

    public static int Main(string[] args)
    {
        string config = Scenes.DefaultConfig;
        // Options are read as name-value pairs. The i + 1 test drops a lone trailing word, and an
        // unknown pair is skipped, so --prefs a.txt --config keeps the default config.
        for (int i = 0; i + 1 < args.Length; i += 2)
        {
            if (args[i] == "--config") config = args[i + 1];
            else if (args[i] == "--prefs") PlayerPrefs.filePath = args[i + 1];
        }
        // Register resets the host and adds the scenes in order, so Start(0) after it loads
        // Splash, the first one added.
        Scenes.Register(config);
        Host.sceneLoaded += name => Console.WriteLine("[scene] " + name);
        Host.Start(0);
        Host.Run(10, Frame, () => Scene() == "MainMenu");
        Console.WriteLine("[config] CanshowCustomPopup " + PlayerPrefs.GetString("CanshowCustomPopup") + ", CanRate " + PlayerPrefs.GetString("CanRate")
            + ", Game1Url " + PlayerPrefs.GetString("Game1Url") + ", Image7Url " + PlayerPrefs.GetString("Image7Url"));
        Host.Run(0.5f, Frame);
        Console.WriteLine("[menu] rating popup " + Shown("RatingPopup") + ", promo icon " + Shown("MoreGamesIcon"));
        Scenes.Click("MoreGamesIcon");
        Scenes.Click("Rate");
        Console.WriteLine("[menu] coins " + GameData.Instance.GetCoins());

        Scenes.Click("btnSetting");
        Host.Run(0.1f, Frame);
        Scenes.Click("High");
        // The language list has a Dropdown but no Button, so Click can't reach it and its value is
        // set directly.
        Scenes.Get<Dropdown>("LanguageDropdown").value = 1;
        Console.WriteLine("[menu] quality " + QualitySettings.GetQualityLevel() + ", language " + I2.Loc.LocalizationManager.CurrentLanguage + ": " + I2.Loc.ScriptLocalization.Get("Play"));
        Scenes.Click("French");
        Console.WriteLine("[menu] language " + I2.Loc.LocalizationManager.CurrentLanguage + ": " + I2.Loc.ScriptLocalization.Get("Play"));
        Scenes.Click("btnBackMenu");

        Scenes.Click("btnFreeCoins");
        Scenes.Click("Watch4");
        Host.Run(0.2f, Frame);
        Console.WriteLine("[menu] videos watched for slot 4: " + Scenes.Get<Text>("Count4").text + Scenes.Get<Text>("Total4").text);
        Scenes.Click("Buy0");
        Console.WriteLine("[menu] coins " + GameData.Instance.GetCoins());
        Scenes.Click("btnBackVideo");

        Scenes.Click("btnPlay");
        Console.WriteLine("[menu] skin shown: " + Host.Find("WeaponPanel").GetComponent<Store>().items.First(i => i.activeSelf).name);
        Scenes.Click("btnLevels");
        Host.Run(0.1f, Frame);
        // Level buttons are made non-interactable. Unless something has unlocked Level1, Click
        // returns false and GamePlay never loads, which gives exit code 1 below.
        Scenes.Click("Level1");
        Scenes.Click("GO");
        Host.Run(1, Frame, () => Scene() == "GamePlay");
        if (Scene() != "GamePlay") return 1;

        PlayRound();
        // Exit code 1 whenever the host logged any error during the run.
        return Host.errors.Count == 0 ? 0 : 1;
    }

    static string Scene() { return SceneManager.GetActiveScene().name; }
    /// <summary>
    /// In Unity, GameObject.Find only sees active objects, so a panel that exists but is hidden
    /// reports hidden.
    /// </summary>
    static string Shown(string name) { return GameObject.Find(name) != null ? "shown" : "hidden"; }

    static void PlayRound()
    {
        Host.Run(0.2f, Frame);
        Scenes.Get<InputField>("NameField").text = "Rex";
        Scenes.Click("Play");
        Host.Run(3.5f, Frame);
        Console.WriteLine("[round] " + (GlobalConstant.isGameStarted ? "started" : "not started") + ", ready text " + Scenes.Get<Text>("ReadyText").text);

        // The player drags toward the nearest prop that is still there and not under the block.
        var center = new Vector3(Screen.width / 2, Screen.height / 2);
        // Pressing at the centre first makes the controller record the centre as its drag start,
        // so each later position is read as an offset from it.
        Input.SetMouse(center, true);
        Host.Step(Frame);
        Block player = Block.Instance;
        CollisionObjects[] props = UnityEngine.Object.FindObjectsOfType<CollisionObjects>().Where(p => p.type != CollisionObjects.ObjectType.Building).ToArray();
        for (int frame = 0; !GlobalConstant.isGameOver && frame < 130 * 30; frame++)
        {
            Vector3 at = player.transform.position;
            // Keeps props that are active and whose first renderer is not disabled; a prop with no
            // renderer passes, as null != false. It then measures the flat x-z offset, drops props
            // within 1.5 units and takes the nearest. With none left, FirstOrDefault gives the
            // zero vector, which the controller ignores.
            Vector3 way = props.Where(p => p.gameObject.activeInHierarchy && p.GetComponentInChildren<Renderer>()?.enabled != false)
                .Select(p => new Vector3(p.transform.position.x - at.x, 0, p.transform.position.z - at.z)).Where(v => v.magnitude > 1.5f)
                .OrderBy(v => v.magnitude).FirstOrDefault().normalized;
            // World x maps to screen x and world z to screen y, as the controller reads them. The
            // 100-pixel length doesn't matter because the controller normalises the drag.
            Input.SetMouse(center + new Vector3(way.x, way.z) * 100, true);
            Host.Step(Frame);
        }
        Input.SetMouse(center, false);
        Host.Run(1, Frame);

        GameManager game = GameManager.Instance;
        Console.WriteLine("[round] over; player size " + player.size + ", kills " + player.GetComponent<KillManager>().kills);
        // Each slide's child 0 is its Bar, whose children 0 and 1 are the Name and Kills texts
        // made in Scenes.GamePlay.
        foreach (RankSlide slide in game.rankSlides)
            Console.WriteLine("[ranking] " + slide.transform.GetChild(0).GetChild(0).GetComponent<Text>().text + ": " + slide.transform.GetChild(0).GetChild(1).GetComponent<Text>().text);
        Console.WriteLine("[ranking] place " + game.playerPos.text + ", coins " + game.gameOverCoins.text);

        Scenes.Click("btnWatch");
        Host.Run(0.2f, Frame);
        Scenes.Click("SpinBtn");
        Host.Run(60, Frame, () => Host.Find("PopUp").activeSelf);
        Console.WriteLine("[wheel] " + Scenes.Get<Text>("PopUpText").text + ", coins " + GameData.Instance.GetCoins());
        Scenes.Click("Home");
        Host.Run(0.2f, Frame);
    }
}
