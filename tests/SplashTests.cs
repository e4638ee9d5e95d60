/*
 * Runs the splash scene (scene 0), which fills a loading bar, downloads a remote config into
 * PlayerPrefs and then opens the main menu, whose rating popup and promo icon depend on that
 * config. With the default registry, the config stores YES flags and store links. Other tests
 * register their own plist by file URI, or a URI to a file that is never written so the download
 * fails. Load times differ: 0.2 s is enough for the config, and 3.5 s reaches the main menu.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class SplashTests : GameTest
{
    [Fact]
    public void LoadingBarFillsWaitsThenLoadsTheMainMenu()
    {
        // At 1 s the bar is about half full and at 2.5 s it is full, while the scene is still
        // Splash. The main menu appears only by 3.5 s, so the bar fills in about 2 s and the scene
        // then waits before switching.
        Load(0, 1f);
        Assert.InRange(Get<Slider>("LoadingBar").value, 0.45f, 0.55f);
        Run(1.5f);
        Assert.Equal(1f, Get<Slider>("LoadingBar").value);
        Assert.Equal("Splash", Scene());
        Run(1f);
        Assert.Equal("MainMenu", Scene());
    }

    [Fact]
    public void RemoteConfigIsStored()
    {
        Load(0, 0.2f);
        Assert.Equal("YES", PlayerPrefs.GetString("CanshowCustomPopup"));
        Assert.Equal("https://play.google.com/store/apps/details?id=com.example.game1", PlayerPrefs.GetString("Game1Url"));
        Assert.Equal(AdsIds.appId, PlayerPrefs.GetString("Game3Url"));
        Assert.Equal("blank.png", PlayerPrefs.GetString("Image7Url"));
    }

    [Fact]
    public void RateFlagIsStored()
    {
        Load(0, 0.2f);
        Assert.Equal("YES", PlayerPrefs.GetString("CanRate"));
    }

    /// <summary>
    /// Builds a config where CanshowCustomPopup is an integer, CanRate a string, and each Game key
    /// is split from its value by a newline. Image7Url comes last with the given value element, so
    /// the parser is checked on integers, on whitespace between key and value, and on the final
    /// entry.
    /// </summary>
    static string Plist(string last)
    {
        return "<plist><dict><key>CanshowCustomPopup</key><integer>0</integer><key>CanRate</key><string>NO</string>"
            + string.Concat(Enumerable.Range(1, 7).Select(i => $"<key>Game{i}Url</key>\n<string>g{i}</string>"))
            + string.Concat(Enumerable.Range(1, 6).Select(i => $"<key>Image{i}Url</key><string>i{i}</string>"))
            + "<key>Image7Url</key>" + last + "\n</dict>\n</plist>";
    }

    [Theory]
    [InlineData("<string>i7</string>", "i7")]
    [InlineData("<integer>7</integer>", "7")]
    public void PlistParsingTakesStringsIntegersAndTheLastValue(string last, string image7)
    {
        string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".plist");
        File.WriteAllText(file, Plist(last));
        // Registering a file URI points the splash download at this plist instead of the default
        // config.
        Scenes.Register(new Uri(file).AbsoluteUri);
        Load(0, 0.2f);
        File.Delete(file);
        Assert.Equal("0", PlayerPrefs.GetString("CanshowCustomPopup"));
        Assert.Equal("NO", PlayerPrefs.GetString("CanRate"));
        Assert.Equal("g7", PlayerPrefs.GetString("Game7Url"));
        Assert.Equal(image7, PlayerPrefs.GetString("Image7Url"));
    }

    [Fact]
    public void DownloadErrorLeavesStoredValues()
    {
        PlayerPrefs.SetString("CanshowCustomPopup", "NO");
        PlayerPrefs.SetString("CanRate", "NO");
        // The URI names a file that is never created, so the download fails; values stored
        // beforehand stay and no Game1Url key appears.
        Scenes.Register(new Uri(Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".plist")).AbsoluteUri);
        Load(0, 0.2f);
        Assert.Equal("NO", PlayerPrefs.GetString("CanshowCustomPopup"));
        Assert.Equal("NO", PlayerPrefs.GetString("CanRate"));
        Assert.False(PlayerPrefs.HasKey("Game1Url"));
    }

    [Fact]
    public void RatingPopupAndPromoIconShowWhenTheConfigSaysYes()
    {
        // After 3.5 s the config says YES, so the menu shows the rating popup. Rate opens the App
        // Store page, stores AlreadyRated as 1, grants 1000 coins to a balance that starts at 0,
        // and hides the popup.
        Load(0, 3.5f);
        Assert.Equal("MainMenu", Scene());
        Assert.True(Find("RatingPopup").activeSelf);
        string opened = Output(() => Click("Rate"));
        Assert.Contains("[open] https://itunes.apple.com/app/", opened);
        Assert.Equal(1, PlayerPrefs.GetInt("AlreadyRated"));
        Assert.Equal(1000, GameData.Instance.GetCoins());
        Assert.False(Find("RatingPopup").activeSelf);
    }

    [Fact]
    public void RatingPopupAndPromoIconStayHiddenOtherwise()
    {
        // Loading scene 1 directly skips the splash, so the stored flags decide. The icon stays
        // hidden on NO, and also on YES when RemoveAds is 1.
        PlayerPrefs.SetString("CanshowCustomPopup", "NO");
        Load(1);
        Assert.False(Find("RatingPopup").activeSelf);
        Assert.False(Find("MoreGamesIcon").activeSelf);
        PlayerPrefs.SetString("CanshowCustomPopup", "YES");
        PlayerPrefs.SetInt("RemoveAds", 1);
        Load(1);
        Assert.False(Find("MoreGamesIcon").activeSelf);
    }

    [Fact]
    public void PromoIconCyclesDownloadsOpensAndMoves()
    {
        // The first promo sprite is built from a 64 px wide downloaded texture. Running 15 s in
        // 0.5 s frames after each click moves to the next slot, and the replaced sprite and its
        // texture end up destroyed.
        Load(0, 3.5f);
        GameObject icon = Find("MoreGamesIcon");
        Run(0.1f);
        Sprite first = icon.GetComponent<Image>().overrideSprite;
        Assert.Equal(64, first.texture.width);
        // Every 15 s the next slot shows; the slot that is this app opens slot 7 instead.
        var opened = Enumerable.Range(0, 6).Select(i => { string url = Output(() => Click("MoreGamesIcon")); Run(15f, 0.5f); return url; }).ToList();
        Assert.Equal(6, opened.Distinct().Count());
        Assert.Contains(opened, u => u.Contains("id=com.example.game7"));
        Assert.DoesNotContain(opened, u => u.Contains("id=com.example.blockcity"));
        Assert.True(first.destroyed && first.texture.destroyed);

        // Drag moves the icon to the mouse position. Between BeginDrag and EndDrag the icon does
        // not take clicks, and Cross hides it.
        Input.SetMouse(new Vector3(100, 200), false);
        icon.GetComponent<MoreGamesForMenu>().Drag();
        Assert.Equal(new Vector3(100, 200, 0), icon.transform.position);
        icon.GetComponent<MoreGamesForMenu>().BeginDrag();
        Assert.False(Scenes.Click("MoreGamesIcon"));
        icon.GetComponent<MoreGamesForMenu>().EndDrag();
        Click("Cross");
        Assert.False(icon.activeSelf);
    }
}
