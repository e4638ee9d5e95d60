/*
 * Tests small components outside the menus: the camera switch, scene reset and loaders, mouse
 * target placement, GameData defaults and storage, and the Maths helpers. Most tests build
 * GameObjects by hand and keep the holder inactive while fields are assigned. They then activate
 * it, so the components' start-up code sees the filled fields.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityStandardAssets.SceneUtils;
using Xunit;

public class ToolTests : GameTest
{
    [Fact]
    public void CameraSwitchShowsOneObjectAtATimeAndWraps()
    {
        // The holder stays inactive until text and objects are set; on activation the first
        // object's name is shown. Three NextCamera calls wrap from Top back to Far, with only the
        // current object active.
        GameObject holder = new GameObject("Switch");
        holder.SetActive(false);
        var cameraSwitch = holder.AddComponent<CameraSwitch>();
        cameraSwitch.text = holder.AddComponent<Text>();
        cameraSwitch.objects = new[] { new GameObject("Far"), new GameObject("Near"), new GameObject("Top") };
        holder.SetActive(true);
        Assert.Equal("Far", cameraSwitch.text.text);
        cameraSwitch.NextCamera();
        Assert.Equal("Near", cameraSwitch.text.text);
        Assert.Equal(new[] { false, true, false }, System.Array.ConvertAll(cameraSwitch.objects, o => o.activeSelf));
        cameraSwitch.NextCamera();
        cameraSwitch.NextCamera();
        Assert.Equal("Far", cameraSwitch.text.text);
        Assert.Equal(new[] { true, false, false }, System.Array.ConvertAll(cameraSwitch.objects, o => o.activeSelf));
    }

    [Fact]
    public void LevelResetReloadsTheFirstScene()
    {
        Load(2);
        int loads = 0;
        // Loads are counted only from after scene 2 is up, so the reset must cause exactly one
        // reload of GamePlay; the Reset object made in the old scene is gone afterwards.
        Host.sceneLoaded += n => loads++;
        new GameObject("Reset").AddComponent<LevelReset>().OnPointerClick(new PointerEventData());
        Run(0.1f);
        Assert.Equal(1, loads);
        Assert.Equal("GamePlay", Scene());
        Assert.Null(Find("Reset"));
    }

    [Fact]
    public void MenuSceneLoaderMakesOneMenu()
    {
        // The menu is wrapped as a prefab and assigned before activation; after a frame exactly
        // one "PauseUI(Clone)" exists.
        GameObject menu = Host.Prefab(new GameObject("PauseUI"));
        GameObject loader = new GameObject("Loader");
        loader.SetActive(false);
        loader.AddComponent<MenuSceneLoader>().menuUI = menu;
        loader.SetActive(true);
        Run(0.1f);
        Assert.NotNull(GameObject.Find("PauseUI(Clone)"));
        Assert.Single(System.Array.FindAll(Object.FindObjectsOfType<Transform>(), t => t.name == "PauseUI(Clone)"));
    }

    [Fact]
    public void SceneAndUrlLoaderUnpausesAndLoads()
    {
        Load(2);
        GameObject loader = new GameObject("Loader");
        loader.SetActive(false);
        var scenes = loader.AddComponent<SceneAndURLLoader>();
        GameObject pause = new GameObject("Pause");
        pause.transform.SetParent(loader.transform, false);
        pause.AddComponent<PauseMenu>();
        loader.SetActive(true);
        // With time stopped and the pause flag set, SceneLoad restores timeScale to 1 and clears
        // isPause at once. The scene change shows only after frames run, and LoadURL prints the
        // page it opens.
        Time.timeScale = 0;
        GlobalConstant.isPause = true;
        scenes.SceneLoad("MainMenu");
        Assert.Equal(1f, Time.timeScale);
        Assert.False(GlobalConstant.isPause);
        Run(0.1f);
        Assert.Equal("MainMenu", Scene());
        Assert.Contains("[open] https://example.com/", Output(() => scenes.LoadURL("https://example.com/")));
    }

    [Fact]
    public void PlaceTargetWithMouseMovesOntoTheSurfaceAndTellsTheCamera()
    {
        // The camera sits 10 above the origin looking straight down at a box whose top face is at
        // y 0. With the mouse pressed at screen centre, the target lands at y 1.5 and the sub
        // camera 20 higher, at 21.5. TouchToWorld(0) gives zero here, and MouseToWorld(3) gives
        // (0, 10, 3).
        GameObject view = new GameObject("Main Camera");
        view.SetActive(false);
        view.tag = "MainCamera";
        view.transform.position = new Vector3(0, 10, 0);
        view.transform.rotation = Quaternion.Euler(90, 0, 0);
        view.AddComponent<Camera>();
        var cameras = view.AddComponent<CameraManager>();
        cameras.grayscale = view.AddComponent<Colorful.Grayscale>();
        cameras.subCamera = new GameObject("Sub").AddComponent<Camera>();
        view.SetActive(true);
        GameObject ground = new GameObject("Ground");
        ground.AddComponent<BoxCollider>();
        ground.transform.position = new Vector3(0, -0.5f, 0);
        ground.transform.localScale = new Vector3(50, 1, 50);
        var place = new GameObject("Target").AddComponent<PlaceTargetWithMouse>();
        place.setTargetOn = view;
        Input.SetMouse(new Vector3(Screen.width / 2, Screen.height / 2), true);
        Run(0.1f);
        Assert.True((place.transform.position - new Vector3(0, 1.5f, 0)).magnitude < 1e-3f);
        Assert.True((cameras.subCamera.transform.position - new Vector3(0, 21.5f, 0)).magnitude < 1e-3f);
        Assert.Equal(Vector3.zero, Maths.TouchToWorld(0));
        Assert.True((Maths.MouseToWorld(3) - new Vector3(0, 10, 3)).magnitude < 1e-3f);
    }

    [Fact]
    public void GameDataStoresAndDefaults()
    {
        // On fresh prefs the defaults are name "Player", player list {0}, purchase list {0},
        // volume 1 and sensitivity 3. DeleteData resets coins, guns, the gun index and purchases,
        // but keeps the name and player list.
        GameData data = GameData.Instance;
        Assert.Equal("Player", data.GetPlayerName());
        Assert.Equal(new[] { 0 }, data.GetPlayer());
        Assert.Equal(new[] { 0 }, data.GetPurchaseItemList());
        Assert.Equal(1f, data.GetVolum());
        Assert.Equal(3f, data.GetSenstivty());
        data.SetCoins(7);
        data.SetGuns(2);
        data.SetCurrentGunIndex(1);
        data.SetPlayer(new[] { 1, 2 });
        data.SetPurchasedItemList(new[] { 0, 5 });
        data.SetPlayerName("Rex");
        data.SetVolum(0.5f);
        data.SetSenstivty(2);
        data.SetWatchVideo10(4);
        Assert.Equal(new[] { 1, 2 }, data.GetPlayer());
        Assert.Equal(1, data.GetCurrentGunIndex());
        Assert.Equal(0.5f, data.GetVolum());
        Assert.Equal(2f, data.GetSenstivty());
        Assert.Equal(4, data.GetWatchVideo10());
        data.DeleteData();
        Assert.Equal(0, data.GetCoins());
        Assert.Equal(0, data.GetGuns());
        Assert.Equal(0, data.GetCurrentGunIndex());
        Assert.Equal(new[] { 0 }, data.GetPurchaseItemList());
        Assert.Equal("Rex", data.GetPlayerName());
        Assert.Equal(new[] { 1, 2 }, data.GetPlayer());
    }

    [Theory]
    [InlineData("1+2*3", 7)]
    [InlineData("7/2", 3.5)]
    [InlineData("7%4", 3)]
    public void MathsEvaluatesArithmetic(string expression, double value)
    {
        // Cases show operator precedence (1+2*3 is 7, not 9), fractional division (7/2 is 3.5) and
        // remainder, compared to 6 decimals.
        Assert.Equal(value, Maths.Evaluate(expression), 6);
    }

    [Fact]
    public void MathsAnglesAndUnparsableExpressions()
    {
        // Unparsable text yields NaN. Angles run counterclockwise from up: (0,1) is 0, (-1,0) is
        // 90 and (1,0) is 270, and FloatToVector2 inverts this.
        Assert.True(double.IsNaN(Maths.Evaluate("abc")));
        Assert.Equal(270f, Maths.Vector2ToAngle(new Vector2(1, 0)), 3);
        Assert.Equal(0f, Maths.Vector2ToAngle(new Vector2(0, 1)), 3);
        Vector2 left = Maths.FloatToVector2(90);
        Assert.True((left - new Vector2(-1, 0)).magnitude < 1e-4f);
    }
}
