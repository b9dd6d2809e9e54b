using System;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// The tests share the stand-in's static state.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// What the game does, through its scripts on the Unity stand-in as a scene joins them.
public class GameTests
{
    /// <summary>
    /// xUnit builds a new instance for each test, so this load runs first every time and leaves
    /// only objects marked kept.
    /// </summary>
    public GameTests() => SceneManager.LoadScene(0);

    static T Make<T>() where T : Component, new() => new GameObject(typeof(T).Name).AddComponent<T>();

    static GameObject Hidden()
    {
        var hidden = new GameObject("hidden");
        hidden.SetActive(false);
        return hidden;
    }

    // A Position left disabled, as the scenes hold it.
    static GameObject Slider()
    {
        // Position moves only while enabled, so Moving reads enabled to tell whether an action set
        // a panel sliding.
        var slider = Make<Position>();
        slider.enabled = false;
        return slider.gameObject;
    }

    static bool Moving(GameObject slider) => slider.GetComponent<Position>().enabled;

    static OneShotSound OneShot()
    {
        var oneShot = Make<OneShotSound>();
        oneShot.source = Make<AudioSource>();
        return oneShot;
    }

    // A target with fonkName, on which a selected item has just been used.
    static Object Used(string fonkName, GameObject shown = null, GameObject moved = null)
    {
        // Every field gets a value so any fonkName's action finds what it uses; shown and moved
        // let a test choose start states.
        var target = Make<Object>();
        target.interactiveObject = shown ?? Hidden();
        target.interactiveObject2 = moved ?? Slider();
        target.interactiveObject3 = Slider();
        target.winSound = Hidden();
        target.audioSource = Make<AudioSource>();
        target.audioClip1 = new AudioClip();
        target.oo = OneShot();
        target.fonkName = fonkName;
        // A separate selected item; the item-use test expects Clickable to clear the selection and
        // run fonkName about 0.1 s later, which the five frames below cover.
        var item = Make<Object>();
        item.selected_inventory = true;
        target.Clickable(item.gameObject);
        Engine.Run(0.1f);
        return target;
    }

    static Level5 Level5Scene()
    {
        var level5 = Make<Level5>();
        level5.alarm = Make<AudioSource>();
        level5.earth = Make<Image>().gameObject;
        level5.scenemanager = Make<Scenes>().gameObject;
        level5.t1 = Hidden(); level5.t2 = Hidden(); level5.t3 = Hidden(); level5.t4 = Hidden();
        level5.t5 = Hidden(); level5.t6 = Hidden(); level5.t7 = Hidden();
        return level5;
    }

    [Fact]
    public void LevelEndGoesThroughTheLoadingScreenToTheNextLevel()
    {
        // Added only around this load and removed right after, so later tests that load scene 8
        // get no loading screen.
        Action<Scene, LoadSceneMode> loadingScreen = (scene, mode) =>
        {
            if (scene.buildIndex == 8) new GameObject("loading").AddComponent<LoadingScene>();
        };
        SceneManager.sceneLoaded += loadingScreen;
        var scenes = Make<Scenes>();
        scenes.thisLevel = 3;
        scenes.LoadScene();
        SceneManager.sceneLoaded -= loadingScreen;
        Assert.Equal(8, SceneManager.GetActiveScene().buildIndex);
        Assert.Equal(4, PlayerPrefs.GetInt("gidilecekSahne"));
        // 150 frames still show scene 8; the 151st switches to 4, stored as thisLevel + 1.
        Engine.Run(3);
        Assert.Equal(8, SceneManager.GetActiveScene().buildIndex);
        Engine.Frame();
        Assert.Equal(4, SceneManager.GetActiveScene().buildIndex);
    }

    [Fact]
    public void QuitEndsTheGame()
    {
        Make<Scenes>().ExitGame();
        Assert.True(Application.hasQuit);
    }

    [Fact]
    public void BackgroundMusicStaysThroughLoadsAndFollowsTheMuteFlag()
    {
        var music = Make<AudioSource>();
        music.gameObject.AddComponent<DontDestroyAudio>();
        Engine.Frame();
        // The music's script must survive this load, or the later frames could not change mute.
        SceneManager.LoadScene(5);
        Level5Scene().earthClick();
        // earthClick sets the mute flag to 1, but mute is expected to change only on the next
        // frame.
        Assert.False(music.mute);
        Engine.Frame();
        Assert.True(music.mute);
        // Level6 is expected to turn the music back on within a frame.
        Make<Level6>();
        Engine.Frame();
        Assert.False(music.mute);
        // With the flag at 2, mute is expected to stay as set by hand.
        PlayerPrefs.SetInt("mute", 2);
        music.mute = true;
        Engine.Frame();
        Assert.True(music.mute);
    }

    [Fact]
    public void SelectingAnItemTogglesItsCursor()
    {
        var item = Make<Object>();
        item.cursorDefault = new Texture2D(16, 16);
        item.inventoryObject2 = Make<Object>().gameObject;
        item.inventoryObject3 = Make<Object>().gameObject;
        // A 64×32 texture gives hotspot (32, 16), its centre, with ForceSoftware.
        var texture = new Texture2D(64, 32);
        item.UseInventoryObject(texture);
        Assert.True(item.selected_inventory);
        Assert.Equal((texture, new Vector2(32, 16), CursorMode.ForceSoftware), (Cursor.texture, Cursor.hotspot, Cursor.mode));

        // Calling again on a selected item deselects it and both others, and the cursor returns to
        // cursorDefault at (0, 0) with Auto.
        item.inventoryObject2.GetComponent<Object>().selected_inventory = true;
        item.inventoryObject3.GetComponent<Object>().selected_inventory = true;
        item.UseInventoryObject(texture);
        Assert.False(item.selected_inventory || item.inventoryObject2.GetComponent<Object>().selected_inventory
            || item.inventoryObject3.GetComponent<Object>().selected_inventory);
        Assert.Equal((item.cursorDefault, Vector2.zero, CursorMode.Auto), (Cursor.texture, Cursor.hotspot, Cursor.mode));
    }

    [Fact]
    public void PickingUpSwapsTheSceneObjectForItsSlot()
    {
        var saw = Make<Collect>();
        saw.inventoryObject = Hidden();
        // Collect reacts to a click on its object; Object.Collect does the same swap when called
        // with a slot.
        Engine.Click(saw.gameObject);
        Assert.True(saw.inventoryObject.activeSelf && !saw.gameObject.activeSelf);

        var key = Make<Object>();
        var slot = Hidden();
        key.Collect(slot);
        Assert.True(slot.activeSelf && !key.gameObject.activeSelf);
    }

    [Fact]
    public void UsingAnItemRunsTheTargetsActionOnlyWhenTheItemIsSelected()
    {
        var item = Make<Object>();
        var target = Make<Object>();
        target.winSound = Hidden();
        target.fonkName = "playWinSound";
        // The item isn't selected, so nothing is expected even after 1 s.
        target.Clickable(item.gameObject);
        Engine.Run(1);
        Assert.False(target.winSound.activeSelf);

        item.selected_inventory = true;
        target.Clickable(item.gameObject);
        Assert.False(item.selected_inventory);
        // 0.08 s is four frames, one short of the 0.1 s delay; the fifth frame runs playWinSound.
        Engine.Run(0.08f);
        Assert.False(target.winSound.activeSelf);
        Engine.Frame();
        Assert.True(target.winSound.activeSelf);

        target.winSound.SetActive(false);
        target.fonkName = "playWinSond";
        item.selected_inventory = true;
        var log = new StringWriter();
        var console = Console.Out;
        Console.SetOut(log);
        target.Clickable(item.gameObject);
        Console.SetOut(console);
        Engine.Run(1);
        Assert.Contains("Trying to Invoke method: Object.playWinSond couldn't be called.", log.ToString());
        Assert.False(target.winSound.activeSelf);
    }

    [Fact]
    public void ClickFeedsOnlyWithASelectedItem()
    {
        var click = Make<Click>();
        click.cursorInfo = Make<Object>();
        click.functionName = "Food";
        click.interactiveObject = Hidden();
        Engine.Click(click.gameObject);
        Engine.Run(1);
        Assert.False(click.interactiveObject.activeSelf);

        click.cursorInfo.selected_inventory = true;
        Engine.Click(click.gameObject);
        Assert.False(click.cursorInfo.selected_inventory);
        Assert.False(click.interactiveObject.activeSelf);
        // Engine.Click already ran one frame, so 0.98 s more (49 frames) makes 1 s, when Food
        // shows interactiveObject.
        Engine.Run(0.98f);
        Assert.True(click.interactiveObject.activeSelf);
    }

    [Fact]
    public void Level1VaseCableAndKetchupWin()
    {
        // moved starts hidden; the vase shows interactiveObject and plays one crack at once, then
        // shows interactiveObject2 0.5 s later.
        var vase = Used("Level1_CrackVase", moved: Hidden());
        Assert.True(vase.interactiveObject.activeSelf && !vase.interactiveObject2.activeSelf);
        Assert.Single(vase.oo.source.played);
        Engine.Run(0.5f);
        Assert.True(vase.interactiveObject2.activeSelf);

        // The cable object is hidden and the cut one shown; 0.2 s later the panel slides and the
        // win sound appears.
        var cable = Used("Level1_Cable", new GameObject("cable"), Hidden());
        Assert.True(!cable.interactiveObject.activeSelf && cable.interactiveObject2.activeSelf);
        Engine.Run(0.2f);
        Assert.True(Moving(cable.interactiveObject3) && cable.winSound.activeSelf);

        var win = Make<Level1_Win>();
        win.ketchupLine1 = new GameObject("line 1");
        win.ketchupLine2 = Hidden();
        win.winPAnel = Slider();
        win.winSound = Hidden();
        Engine.Run(1);
        Assert.False(Moving(win.winPAnel) || win.winSound.activeSelf);
        win.ketchupLine2.SetActive(true);
        Engine.Run(0.22f);
        Assert.True(Moving(win.winPAnel) && win.winSound.activeSelf);
    }

    [Theory]
    [InlineData("Level2_GetFood")]
    [InlineData("Level2_PaintMenu")]
    [InlineData("Level4_bagaj")]
    public void FoodMenuAndTrunkShowAndPlay(string fonkName)
    {
        var target = Used(fonkName);
        Assert.True(target.interactiveObject.activeSelf);
        Assert.Equal(new[] { target.audioClip1 }, target.audioSource.played);
    }

    [Fact]
    public void Level3ThirdReportWins()
    {
        var level3 = Make<Level3Report>();
        level3.winPAnel = Slider();
        level3.winSound = Hidden();
        var labels = new Text[3];
        for (int i = 0; i < 3; i++)
        {
            labels[i] = Make<Text>();
            // Each label sits under a Button object, since Report is expected to disable the
            // Button reached through the label's parent.
            labels[i].transform.parent = Make<Button>().transform;
        }
        level3.Report(labels[0]);
        Assert.Equal(("Reported", Color.gray, 18), (labels[0].text, labels[0].color, labels[0].fontSize));
        Assert.False(labels[0].transform.parent.GetComponent<Button>().interactable);
        level3.Report(labels[1]);
        // Two reports are not enough; the third sets the panel sliding and shows the win sound
        // within 0.2 s.
        Engine.Run(1);
        Assert.False(Moving(level3.winPAnel) || level3.winSound.activeSelf);
        level3.Report(labels[2]);
        Engine.Run(0.2f);
        Assert.True(Moving(level3.winPAnel) && level3.winSound.activeSelf);
    }

    [Fact]
    public void Level4KnockAndWheel()
    {
        var level4 = Make<Level4>();
        level4.audioSource = Make<AudioSource>();
        level4.audioClip = new AudioClip();
        level4.key_collect = Hidden();
        // The knock plays at once; the key shows after 1 s: 49 frames leave it hidden, the 50th
        // shows it.
        level4.knockknock();
        Assert.Equal(new[] { level4.audioClip }, level4.audioSource.played);
        Engine.Run(0.98f);
        Assert.False(level4.key_collect.activeSelf);
        Engine.Frame();
        Assert.True(level4.key_collect.activeSelf);

        var wheel = Used("Level4_CarWheel");
        Assert.True(Moving(wheel.interactiveObject2) && !wheel.winSound.activeSelf);
        Assert.Equal(new[] { wheel.audioClip1 }, wheel.audioSource.played);
        Engine.Run(0.6f);
        Assert.True(wheel.winSound.activeSelf);
    }

    [Fact]
    public void Level5EarthClickRunsTheEnding()
    {
        var level5 = Level5Scene();
        level5.scenemanager.GetComponent<Scenes>().thisLevel = 5;
        var earth = level5.earth.transform;
        // Before the click the earth turns 0.4° per frame, 20° a second.
        Engine.Frame();
        float z = earth.rotation.eulerAngles.z;
        Engine.Frame();
        Assert.Equal(0.4f, earth.rotation.eulerAngles.z - z, 3);
        // A second click is expected to change nothing: one alarm clip, a red earth and mute flag
        // 1.
        level5.earthClick();
        level5.earthClick();
        Assert.Single(level5.alarm.played);
        Assert.Equal(Color.red, level5.earth.GetComponent<Image>().color);
        Assert.Equal(1, PlayerPrefs.GetInt("mute"));
        z = earth.rotation.eulerAngles.z;
        // After the click the turn is 2° per frame, 100° a second.
        Engine.Frame();
        Assert.Equal(2f, earth.rotation.eulerAngles.z - z, 3);

        // Seconds after the click at which t1 to t7 show, then scene 8 loads.
        var texts = new[] { level5.t1, level5.t2, level5.t3, level5.t4, level5.t5, level5.t6, level5.t7 };
        float[] shows = { 2, 4, 6, 8.2f, 10.4f, 12.2f, 14, 15.8f };
        // The frame at 739 already counts 0.02 s after the click. For t1, 2 − 0.02 − 0.02 = 1.96 s
        // is 98 frames, leaving it hidden 99 frames after the click; the next frame, at 100 frames
        // or 2 s, shows it. The eighth time checks the load of scene 8.
        float elapsed = 0.02f;
        for (int i = 0; i < shows.Length; i++)
        {
            Engine.Run(shows[i] - 0.02f - elapsed);
            Assert.False(i < 7 ? texts[i].activeSelf : SceneManager.GetActiveScene().buildIndex == 8);
            Engine.Frame();
            Assert.True(i < 7 ? texts[i].activeSelf : SceneManager.GetActiveScene().buildIndex == 8);
            elapsed = shows[i];
        }
        Assert.Equal(6, PlayerPrefs.GetInt("gidilecekSahne"));
    }

    [Fact]
    public void Level6ChairCupboardAndMirror()
    {
        var level6 = Make<Level6>();
        var chair = Slider();
        // Chair is expected to enable the Position it is given; KapiAc swaps the closed cupboard
        // for the open one.
        level6.Chair(chair);
        Assert.True(Moving(chair));
        level6.KapaliDolap = new GameObject("closed");
        level6.AcikDolap = Hidden();
        level6.KapiAc();
        Assert.True(!level6.KapaliDolap.activeSelf && level6.AcikDolap.activeSelf);

        // Here moved starts shown and is expected to be hidden, with one one-shot played.
        var cupboard = Used("Level6_Dolap", moved: new GameObject("door"));
        Assert.True(cupboard.interactiveObject.activeSelf && !cupboard.interactiveObject2.activeSelf);
        Assert.Single(cupboard.oo.source.played);

        var mirror = Used("Level6_Mirror");
        Assert.True(mirror.interactiveObject.activeSelf && Moving(mirror.interactiveObject2));
        Assert.Single(mirror.oo.source.played);
        Assert.False(mirror.winSound.activeSelf);
        Engine.Run(0.7f);
        Assert.True(mirror.winSound.activeSelf);
    }

    [Fact]
    public void WinPanelSlidesToItsTargetAndStops()
    {
        var win = Make<GetWinScene>();
        win.panels = Slider();
        var panel = win.panels.GetComponent<Position>();
        var still = Slider().GetComponent<Position>();
        panel.target = still.target = new Vector3(5, 0, 0);
        panel.speed = still.speed = 2;
        // Get enables only the panel's Position; the other one, never enabled, stays at the
        // origin.
        win.Get();
        Engine.Run(1);
        // At 2 units a second the panel is at x=2 after 1 s; 2 s more would carry it to 6, but
        // MoveTowards returns the target once within a step, so it stops at 5.
        Assert.Equal(2f, panel.transform.position.x, 3);
        Engine.Run(2);
        Assert.Equal(panel.target, panel.transform.position);
        Assert.Equal(default(Vector3), still.transform.position);
    }

    [Fact]
    public void SoundsPlayOnTheirEvents()
    {
        var bear = Make<BearSound>();
        bear.bear = Make<Object>().gameObject;
        bear.toySound = Make<AudioSource>();
        // Click(null) runs a frame with the button down but sends OnMouseDown to nothing; with the
        // bear unselected no sound is expected, nor on a plain frame after selecting it.
        Engine.Click(null);
        bear.bear.GetComponent<Object>().selected_inventory = true;
        Engine.Frame();
        Assert.Empty(bear.toySound.played);
        Engine.Click(null);
        Assert.Single(bear.toySound.played);

        var oneShot = OneShot();
        oneShot.play();
        Assert.Single(oneShot.source.played);
        // The script is expected to be gone 1 s after play: still there after 49 more frames, gone
        // after the 50th.
        Engine.Run(0.98f);
        Assert.NotNull(oneShot.GetComponent<OneShotSound>());
        Engine.Frame();
        Assert.Null(oneShot.GetComponent<OneShotSound>());

        var hammer = Make<hammerSound>();
        hammer.source = Make<AudioSource>();
        hammer.Tag = "Vase";
        var other = Make<Collider2D>();
        // SendMessage passes the collider as the argument; only a collider whose tag equals Tag
        // makes a sound.
        hammer.gameObject.SendMessage("OnTriggerEnter2D", other);
        Assert.Empty(hammer.source.played);
        other.gameObject.tag = "Vase";
        hammer.gameObject.SendMessage("OnTriggerEnter2D", other);
        Assert.Single(hammer.source.played);

        var winSound = Make<WinSound>();
        winSound.winSource = Make<AudioSource>();
        winSound.gameObject.SendMessage("winPlay");
        Assert.Single(winSound.winSource.played);
    }

    [Fact]
    public void RotationTurnsToItsTargetOnClick()
    {
        var rotation = Make<Rotation>();
        rotation.from = new GameObject("from").transform;
        rotation.to = new GameObject("to").transform;
        rotation.to.rotation = Quaternion.Euler(0, 0, 90);
        rotation.speed = 1;
        rotation.interactableObject = Hidden();
        Engine.Run(3);
        Assert.Equal(0, rotation.transform.rotation.eulerAngles.z);
        rotation.click();
        Assert.True(rotation.interactableObject.activeSelf);
        Engine.Run(0.5f);
        Assert.Equal(45, rotation.transform.rotation.eulerAngles.z, 1);
        Engine.Run(0.5f);
        Assert.Equal(90, rotation.transform.rotation.eulerAngles.z);
    }
}
