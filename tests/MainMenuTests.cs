/*
 * Drives the main menu scene (scene 1) through its named buttons and checks the panels, stored
 * settings, languages, video rewards, purchases and level unlocks that follow. Each test starts
 * from the cleared prefs and default scene registry that GameTest sets up. Values the menu must
 * read on start are written into GameData or PlayerPrefs before Load. Some tests run a few frames
 * after a click so delayed work can finish. Some reload scene 1 or load scene 2 to show that a
 * stored value is picked up again.
 */
using System.Linq;
using I2.Loc;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MainMenuTests : GameTest
{
    [Fact]
    public void MenuButtonsSwitchPanels()
    {
        // The gun value is written before Load so the weapon store reads it on start; with 2
        // stored, only the store item at index 2 is expected to be active.
        GameData.Instance.SetGuns(2);
        Load(1);
        Click("btnPlay");
        Assert.True(Find("WeaponPanel").activeSelf);
        Assert.False(Find("FirstMenu").activeSelf);
        Assert.Equal(new[] { false, false, true }, Find("WeaponPanel").GetComponent<Store>().items.Select(i => i.activeSelf));
        Click("btnBackMenu");
        Click("btnSetting");
        Assert.True(Find("SettingPanel").activeSelf);
        Click("btnBackMenu");
        Assert.False(Find("SettingPanel").activeSelf);
        Click("btnFreeCoins");
        Assert.True(Find("WatchVideoPanel").activeSelf);
        Click("btnBackVideo");
        Click("btnQuit");
        Assert.True(Find("QuitPanel").activeSelf);
        Click("btnNo");
        Assert.True(Find("FirstMenu").activeSelf);
        // Opening an external page is printed with the "[open] " prefix, so Output can capture it
        // for both the rate and the more-games buttons.
        Assert.Contains("[open] ", Output(() => Click("btnRateUs")));
        Assert.Contains("[open] ", Output(() => Click("btnMore")));
        Click("btnQuit");
        // Confirming in the quit panel is observed through Host.quit.
        Click("btnYes");
        Assert.True(Host.quit);
    }

    [Fact]
    public void QualityIsStoredAppliedAndRestored()
    {
        Load(1);
        Click("btnSetting");
        Run(0.1f);
        // Quality buttons map Low, Medium and High to levels 0, 1 and 2, and each click both
        // stores the level in GameData and applies it to QualitySettings at once.
        Click("Medium");
        Assert.Equal(1, GameData.Instance.GetGraphicLevel());
        Assert.Equal(1, QualitySettings.GetQualityLevel());
        Click("High");
        Assert.Equal(2, QualitySettings.GetQualityLevel());
        Click("Low");
        Assert.Equal(0, QualitySettings.GetQualityLevel());
        // The last click set Low (0), so writing 1 straight into GameData and reloading shows that
        // the menu applies the stored level on load and turns on only the matching toggle.
        GameData.Instance.SetGraphicLevel(1);
        Load(1);
        Click("btnSetting");
        Run(0.1f);
        Assert.Equal(1, QualitySettings.GetQualityLevel());
        Assert.Equal(new[] { false, true, false }, new[] { "LowToggle", "MediumToggle", "HighToggle" }.Select(t => Get<Toggle>(t).isOn));
    }

    [Fact]
    public void LanguageIsChosenAndTermsFollowIt()
    {
        Load(1);
        Click("btnSetting");
        Run(0.1f);
        // Assigning the dropdown value runs its change handler directly: index 2 selects Japanese
        // and is saved under "Language", and the Spanish button later saves 4. An unknown term
        // yields null.
        Get<Dropdown>("LanguageDropdown").value = 2;
        Assert.Equal("Japanese", LocalizationManager.CurrentLanguage);
        Assert.Equal("プレイ", ScriptLocalization.Get("Play"));
        Assert.Equal(2, PlayerPrefs.GetInt("Language"));
        Click("French");
        Assert.Equal("Jouer", ScriptLocalization.Get("Play"));
        Click("Spanish");
        Assert.Equal("Jugar", ScriptLocalization.Get("Play"));
        Assert.Equal(4, PlayerPrefs.GetInt("Language"));
        Assert.Null(ScriptLocalization.Get("NoSuchTerm"));
    }

    [Fact]
    public void DropdownAppliesALanguageOnlyOnAChange()
    {
        // Index 3 stored before Load makes the menu apply Korean at start. Forcing English and
        // then assigning the same index 3 leaves English in place, so the dropdown acts only when
        // its value changes. A SetLanguage whose name matches no language also leaves the current
        // language as it is.
        PlayerPrefs.SetInt("Language", 3);
        Load(1);
        Click("btnSetting");
        Run(0.1f);
        Assert.Equal("Korean", LocalizationManager.CurrentLanguage);
        LocalizationManager.CurrentLanguage = "English";
        Get<Dropdown>("LanguageDropdown").value = 3;
        Assert.Equal("English", LocalizationManager.CurrentLanguage);
        new GameObject("Unknown").AddComponent<SetLanguage>()._Language = "Klingon";
        Find("Unknown").GetComponent<SetLanguage>().ApplyLanguage();
        Assert.Equal("English", LocalizationManager.CurrentLanguage);
    }

    [Fact]
    public void WatchingVideosUnlocksTheItemAndResetsTheCount()
    {
        // This item needs two watches. Right after the first click the count still reads 0 and
        // becomes 1 only after frames run. The second watch unlocks item 4, appended after the
        // default item 0, resets both the shown count and GetWatchVideo1 to 0, and swaps the Watch
        // and Total objects for Select.
        Load(1);
        Click("btnFreeCoins");
        Run(0.1f);
        Click("Watch4");
        Assert.Equal("0", Get<Text>("Count4").text);
        Run(0.1f);
        Assert.Equal("1", Get<Text>("Count4").text);
        Assert.DoesNotContain(4, GameData.Instance.GetPurchaseItemList());
        Click("Watch4");
        Run(0.1f);
        Assert.Equal("0", Get<Text>("Count4").text);
        Assert.Equal(0, GameData.Instance.GetWatchVideo1());
        Assert.Equal(new[] { 0, 4 }, GameData.Instance.GetPurchaseItemList());
        Assert.True(Find("Select4").activeSelf);
        Assert.False(Find("Watch4").activeSelf);
        Assert.False(Find("Total4").activeSelf);
    }

    [Fact]
    public void OfflineWatchShowsTheErrorPanel()
    {
        Load(1);
        Click("btnFreeCoins");
        Run(0.1f);
        // With no network set before the click, Watch5 opens the error panel instead of a video,
        // and its counter GetWatchVideo2 stays at 0; Cancel closes the panel.
        Application.internetReachability = NetworkReachability.NotReachable;
        Click("Watch5");
        Run(0.1f);
        Assert.True(Find("ErrorPanel").activeSelf);
        Assert.Equal(0, GameData.Instance.GetWatchVideo2());
        Click("Cancel");
        Assert.False(Find("ErrorPanel").activeSelf);
    }

    [Fact]
    public void UnpaidPurchasesGrantNothing()
    {
        // Billing.paid is false from the GameTest constructor, so each purchase logs "<product>:
        // not paid". Neither the menu's RemoveAds button nor scene 2's RemoveAdsMenu sets the
        // flag, and the coins stay at 10.
        GameData.Instance.SetCoins(10);
        Load(1);
        Click("btnFreeCoins");
        Run(0.1f);
        Assert.Contains("coins_pack_2: not paid", Output(() => Click("Buy1")));
        Click("btnBackVideo");
        Click("RemoveAds");
        Load(2);
        Click("RemoveAdsMenu");
        Assert.Equal(10, GameData.Instance.GetCoins());
        Assert.Equal(0, PlayerPrefs.GetInt("RemoveAds"));
    }

    [Fact]
    public void PaidPurchasesAddCoinsOrRemoveAds()
    {
        // With payment granted, Buy1 adds 1200 coins (10 becomes 1210). Deleting the RemoveAds key
        // before loading scene 2 shows that the gameplay button sets the flag on its own.
        Billing.paid = true;
        GameData.Instance.SetCoins(10);
        Load(1);
        Click("btnFreeCoins");
        Run(0.1f);
        Click("Buy1");
        Assert.Equal(1210, GameData.Instance.GetCoins());
        Click("btnBackVideo");
        Click("RemoveAds");
        Assert.Equal(1, PlayerPrefs.GetInt("RemoveAds"));
        PlayerPrefs.DeleteKey("RemoveAds");
        Load(2);
        Click("RemoveAdsMenu");
        Assert.Equal(1, PlayerPrefs.GetInt("RemoveAds"));
    }

    [Theory]
    [InlineData(0, 1)]
    [InlineData(3, 3)]
    public void LevelsUnlockUpToTheStoredLevel(int stored, int open)
    {
        // A stored value of 0 writes no key, so that case checks the default, where only level 1
        // opens. For stored 3, Level1 to Level3 are interactable with their locks hidden, Level4
        // and Level5 are locked, and clicking Level4 reports no button.
        if (stored > 0) PlayerPrefs.SetInt("UnlockLevel", stored);
        Load(1);
        Click("btnPlay");
        Click("btnLevels");
        Run(0.1f);
        for (int level = 1; level <= 5; level++)
        {
            Assert.Equal(level <= open, Get<Button>("Level" + level).interactable);
            Assert.Equal(level > open, Find("Lock" + level).activeSelf);
        }
        Assert.False(Scenes.Click("Level" + (open + 1)));
        Click("Level" + open);
        Assert.True(Find("MissionPanel").activeSelf);
        Click("btnBackLevels");
        Assert.True(Find("WeaponPanel").activeSelf);
        Assert.False(Find("LevelMenu").activeSelf);
    }

    [Fact]
    public void MissionGoLoadsGamePlay()
    {
        Load(1);
        Click("btnPlay");
        Click("btnLevels");
        Run(0.1f);
        // Back from the mission panel returns to the level list rather than the weapon panel. A
        // second Level1 click then GO switches to GamePlay once frames run.
        Click("Level1");
        Click("btnBackMission");
        Assert.False(Find("MissionPanel").activeSelf);
        Assert.True(Find("LevelMenu").activeSelf);
        Click("Level1");
        Click("GO");
        Run(0.1f);
        Assert.Equal("GamePlay", Scene());
    }

    [Fact]
    public void SoundManagerPlaysAndSurvivesSceneLoads()
    {
        Load(1);
        // Played clips are recorded by name on btnSoundSource. After GamePlay loads, the same
        // SoundManager instance is still found while the menu's MainMenu object is gone.
        SoundManager sound = Object.FindObjectOfType<SoundManager>();
        sound.btnClickSound();
        sound.Eat();
        Assert.Equal(new[] { "click", "eat" }, sound.btnSoundSource.played.Select(c => c.name));
        UnityEngine.SceneManagement.SceneManager.LoadScene("GamePlay");
        Run(0.1f);
        Assert.Equal("GamePlay", Scene());
        Assert.Contains(sound, Object.FindObjectsOfType<SoundManager>());
        Assert.Null(Find("MainMenu"));
    }
}
