/*
 * Exercises the menu, scene-flow, music, scoreboard and floating-label scripts by building bare
 * objects with Stage.Make, wiring their public fields by hand, and advancing the engine with
 * Engine.Step or Engine.Run before asserting. The scripts share state through statics such as
 * gamemaster.stage, movement.TimeCount, Soundtrack.isPlayingSound and the ScoreBoard slots. Each
 * test therefore sets those statics before acting and reads them afterwards. World's constructor
 * resets most of them and ClearBoard resets the board.
 */
using System;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class MenuTests : World
{
    /// <summary>
    /// Build index of the active scene; tests read it only after stepping, since a requested load
    /// takes effect on the next frame.
    /// </summary>
    static int Scene => SceneManager.GetActiveScene().buildIndex;

    /// <summary>
    /// Root object at the origin, switched on or off first so the test can see which objects a
    /// script's action flips.
    /// </summary>
    static GameObject Shown(string name, bool active)
    {
        GameObject go = Stage.Make(name, null, 0f, 0f);
        go.SetActive(active);
        return go;
    }

    [Fact]
    public void MenuButtonsLoadTheirScenesAndKeepTheStage()
    {
        Sceneloader menu = Stage.Make("Menu", null, 0f, 0f).AddComponent<Sceneloader>();
        menu.button = menu.gameObject.AddComponent<AudioSource>();
        menu.buttonSound();
        Assert.True(menu.button.isPlaying);
        // Each entry pairs a load method with the build index it must reach and whether it is a
        // level; level loads must put Time.timeScale back to 1, menu loads must leave the 0.5 set
        // before the call.
        var loads = new (Action load, int scene, bool level)[]
        {
            (menu.LoadSelect, 1, false), (menu.LoadNextScene, 2, false), (menu.LoadMainmenu, 0, false),
            (menu.LoadState1, 2, true), (menu.LoadState2, 3, true), (menu.LoadState3, 4, true),
            (menu.LoadEndless, 5, true), (menu.LoadCutScene, 7, true), (menu.LoadHelp, 8, false),
            (menu.LoadEndCutScene, 9, true),
        };
        foreach (var step in loads)
        {
            Time.timeScale = 0.5f;
            step.load();
            Engine.Step();
            Assert.Equal((step.scene, step.level ? 1f : 0.5f), (Scene, Time.timeScale));
        }

        // Starting from 0, one stagePlus gives 1, two stageMinus calls stop at 0 rather than -1,
        // and two stagePlus calls give 2.
        menu.stagePlus();
        Assert.Equal(1, gamemaster.stage);
        menu.stageMinus();
        menu.stageMinus();
        Assert.Equal(0, gamemaster.stage);
        menu.stagePlus();
        menu.stagePlus();
        Assert.Equal(2, gamemaster.stage);
        menu.stageMinus();
        // CountToEndStage copies TimeEndStage into TimeCount, 30 here; ResetMap then zeroes stage,
        // TimeCount and TimeEndStage together.
        movement.TimeEndStage = 30;
        menu.CountToEndStage();
        Assert.Equal(30, movement.TimeCount);
        menu.ResetMap();
        Assert.Equal((0, 0, 0), (gamemaster.stage, movement.TimeCount, movement.TimeEndStage));

        // DoExitGame fires 0.1 s later, and the test expects the 5-second run to stop there, so
        // the clock moves only 0.1.
        float time = Time.time;
        Stage.Make("Exit", null, 0f, 0f).AddComponent<Sceneloader>().Invoke("DoExitGame", 0.1f);
        Engine.Run(5f);
        Assert.Equal(time + 0.1f, Time.time, 4);
    }

    [Fact]
    public void StartWaitFadeAndButtonSwap()
    {
        SceneManager.LoadScene(1);
        Engine.Step();
        START start = Stage.Make("Start", null, 0f, 0f).AddComponent<START>();
        // With s set to 3, Play must lead to build index 4 after one frame.
        start.s = 3;
        start.Play();
        Engine.Step();
        Assert.Equal(4, Scene);

        // With WaitTime 1, the scene must still be 4 at 0.96 s and be MoveToScene, 6, by 1.02 s;
        // the fade beside it must already have hidden its menu by 0.96 s.
        WaitForChangeScene wait = Stage.Make("Wait", null, 0f, 0f).AddComponent<WaitForChangeScene>();
        wait.MoveToScene = 6;
        wait.WaitTime = 1f;
        fadein fade = Stage.Make("Fade", null, 0f, 0f).AddComponent<fadein>();
        fade.menu = Shown("FadeMenu", true);
        fade.menu.AddComponent<SpriteRenderer>();
        Engine.Run(0.96f);
        Assert.Equal(4, Scene);
        Assert.False(fade.menu.activeSelf);
        Engine.Run(0.06f);
        Assert.Equal(6, Scene);

        // A second fadein on a menu without a SpriteRenderer must keep it hidden at 1.98 s and
        // show it again by 2.02 s.
        GameObject fader = Stage.Make("Fade", null, 0f, 0f);
        fade = fader.AddComponent<fadein>();
        fade.menu = Shown("FadeMenu", true);
        Engine.Run(1.98f);
        Assert.False(fade.menu.activeSelf);
        Engine.Run(0.04f);
        Assert.True(fade.menu.activeSelf);

        GameObjectActive swap = fader.AddComponent<GameObjectActive>();
        swap.otherButton = Shown("Other", true);
        swap.scoreBackButton = Shown("Back", false);
        // disable shows scoreBackButton and hides otherButton; enable does the reverse.
        swap.disable();
        Assert.Equal((true, false), (swap.scoreBackButton.activeSelf, swap.otherButton.activeSelf));
        swap.enable();
        Assert.Equal((false, true), (swap.scoreBackButton.activeSelf, swap.otherButton.activeSelf));
    }

    [Fact]
    public void StageMapShowsTheStagesReached()
    {
        mapIntCheck map = Stage.Make("Map", null, 0f, 0f).AddComponent<mapIntCheck>();
        map.stage1 = Shown("Stage1", true);
        map.stage2 = Shown("Stage2", true);
        map.FakeStage1 = Shown("Fake1", true);
        map.FakeStage2 = Shown("Fake2", true);
        map.CLEARALL = Shown("Clear", true);
        // Bits follow stage1, stage2, FakeStage1, FakeStage2, CLEARALL: stage 0 shows stage1 and
        // FakeStage2, stage 1 shows stage2 and FakeStage1, stage 2 shows both fakes, and 901 adds
        // CLEARALL to them.
        var shown = new (int stage, string seen)[] { (0, "10010"), (1, "01100"), (2, "00110"), (901, "00111") };
        foreach (var step in shown)
        {
            gamemaster.stage = step.stage;
            Engine.Step();
            GameObject[] all = { map.stage1, map.stage2, map.FakeStage1, map.FakeStage2, map.CLEARALL };
            Assert.Equal(step.seen, string.Concat(Array.ConvertAll(all, go => go.activeSelf ? "1" : "0")));
        }
    }

    [Fact]
    public void MusicFollowsItsState()
    {
        GameObject music = Stage.Make("Music", null, 0f, 0f);
        music.AddComponent<AudioSource>();
        music.AddComponent<Soundtrack>();
        // The first frame starts playback; the music must survive loading scene 3, and only
        // isPlayingSound = 1 destroys it on the next frame and resets the counter to 0. Unity's
        // overloaded == reports a destroyed object as null.
        Engine.Step();
        Assert.True(Soundtrack.source.isPlaying);
        SceneManager.LoadScene(3);
        Engine.Step();
        Assert.False(music == null);
        Soundtrack.isPlayingSound = 1;
        Engine.Step();
        Assert.True(music == null);
        Assert.Equal(0, Soundtrack.isPlayingSound);

        // BoolSound moves the shared counter: sound turns 0 into 2 and 2 into 1, and sound2
        // followed by sound leaves 4.
        BoolSound sound = Stage.Make("Buttons", null, 0f, 0f).AddComponent<BoolSound>();
        sound.sound();
        Assert.Equal(2, Soundtrack.isPlayingSound);
        sound.sound();
        Assert.Equal(1, Soundtrack.isPlayingSound);
        sound.sound2();
        sound.sound();
        Assert.Equal(4, Soundtrack.isPlayingSound);

        // Soundcheck2 must hide all while a new Soundtrack exists; after sound2 and one frame the
        // counter reads 3, the music is gone, all is shown and the AudioSource is enabled again.
        GameObject check = Stage.Make("Check", null, 0f, 0f);
        check.AddComponent<AudioSource>().enabled = false;
        Soundcheck2 second = check.AddComponent<Soundcheck2>();
        second.all = Shown("All", true);
        music = Stage.Make("Music", null, 0f, 0f);
        music.AddComponent<AudioSource>();
        music.AddComponent<Soundtrack>();
        Engine.Step();
        Assert.False(second.all.activeSelf);
        sound.sound2();
        Engine.Step();
        Assert.True(music == null);
        Assert.Equal(3, Soundtrack.isPlayingSound);
        Assert.True(second.all.activeSelf && check.GetComponent<AudioSource>().enabled);
    }

    /// <summary>
    /// Fills the five slots with one score and clears their names; oldscore 9999 is the value the
    /// tests use for no pending score.
    /// </summary>
    static void ClearBoard(float score)
    {
        ScoreBoard.oldscore1 = ScoreBoard.oldscore2 = ScoreBoard.oldscore3 = ScoreBoard.oldscore4 = ScoreBoard.oldscore5 = score;
        ScoreBoard.name1 = ScoreBoard.name2 = ScoreBoard.name3 = ScoreBoard.name4 = ScoreBoard.name5 = null;
        ScoreBoard.oldscore = 9999f;
        ScoreBoard.CheckingScore = false;
    }

    [Fact]
    public void FinalSequenceBlinksScoresAndEndsTheGame()
    {
        ClearBoard(9999f);
        Rig();
        movement.TimeCount = 80;
        BombAcTivate bomb = Stage.Make("Bomb", null, 0f, 0f).AddComponent<BombAcTivate>();
        bomb.b1 = Shown("b1", false);
        bomb.b2 = Shown("b2", false);
        bomb.b3 = Shown("b3", false);
        // On its first frame the bomb must hide the player and the canvas and remove Canvas1.
        Engine.Step();
        Assert.False(stage.Player.activeSelf || stage.Canvas.activeSelf || GameObject.Find("Canvas1") != null);
        // At 1.1 s the run time 80 is recorded and b1 shows; b2 and b3 each replace the previous
        // one 0.5 s apart, and about 4.1 s in the scene becomes 9 with stage 999, sound state 3
        // and CheckingScore set.
        Engine.Run(1.1f);
        Assert.Equal(80f, ScoreBoard.oldscore);
        Assert.True(bomb.b1.activeSelf && !bomb.b2.activeSelf);
        Engine.Run(0.5f);
        Assert.True(bomb.b2.activeSelf && !bomb.b1.activeSelf);
        Engine.Run(0.5f);
        Assert.True(bomb.b3.activeSelf && !bomb.b2.activeSelf);
        Engine.Run(1.96f);
        Assert.Equal(0, Scene);
        Engine.Run(0.04f);
        Assert.Equal((9, 999, 3, true), (Scene, gamemaster.stage, Soundtrack.isPlayingSound, ScoreBoard.CheckingScore));

        // With all five slots at 50, a run of 60 does not make the board, and oldscore must return
        // to 9999 within 0.2 s rather than hold 60.
        ClearBoard(50f);
        ScoreBoard.oldscore = 50f;
        Engine.Reset();
        Stage.Make("Bomb", null, 0f, 0f).AddComponent<BombAcTivate>();
        Stage.Make("Player", null, 0f, 0f);
        Stage.Make("Canvas", null, 0f, 0f);
        Stage.Make("Canvas1", null, 0f, 0f);
        movement.TimeCount = 60;
        Engine.Run(0.2f);
        Assert.Equal(9999f, ScoreBoard.oldscore);
    }

    [Fact]
    public void LeaderboardTakesNamedTimesInOrderAndIsSaved()
    {
        // With the prefs file gone, the first Saving finds nothing stored and fills every slot
        // with 9999 and the first name with an empty string.
        System.IO.File.Delete("PlayerPrefs.json");
        Name login = Stage.Make("Login", null, 0f, 0f).AddComponent<Name>();
        login.username = login.gameObject.AddComponent<InputField>();
        login.username.text = "Ann";
        login.Login();
        login.ClearForm();
        Assert.Equal(("Ann", ""), (Name.name, login.username.text));

        Saving.save = 0;
        Saving saving = Stage.Make("Saving", null, 0f, 0f).AddComponent<Saving>();
        ClearBoard(1f);
        Engine.Step();
        Assert.Equal((9999f, 9999f, ""), (ScoreBoard.oldscore1, ScoreBoard.oldscore5, ScoreBoard.name1));

        // Board before: 10, 30, 40, 9999, 9999 with Bob second; the pending 20 takes slot 2,
        // pushing 30 and 40 down and the last 9999 off, and Ann's name goes in beside it so Bob
        // moves to third.
        ScoreBoard.oldscore1 = 10f;
        ScoreBoard.oldscore2 = 30f;
        ScoreBoard.oldscore3 = 40f;
        ScoreBoard.name2 = "Bob";
        ScoreBoard.oldscore = 20f;
        ScoreBoard.CheckingScore = true;
        ScoreBoard board = Stage.Make("Board", null, 0f, 0f).AddComponent<ScoreBoard>();
        // scoreboard1 to scoreboard10 are set by reflection; the first five show scores and the
        // last five names, which is why an empty first name sits between 9999 and Ann and the
        // trailing empty names are trimmed.
        TextMeshProUGUI[] texts = new TextMeshProUGUI[10];
        for (int i = 0; i < 10; i++)
        {
            texts[i] = board.gameObject.AddComponent<TextMeshProUGUI>();
            typeof(ScoreBoard).GetField("scoreboard" + (i + 1)).SetValue(board, texts[i]);
        }
        Engine.Step();
        Assert.Equal("10 20 30 40 9999  Ann Bob", string.Join(" ", Array.ConvertAll(texts, t => t.text)).Trim());
        Assert.False(ScoreBoard.CheckingScore);

        // A tie ranks below the existing entry: the new 30 goes into slot 4 with Ann's name, and
        // 40 moves to slot 5.
        ScoreBoard.oldscore = 30f;
        ScoreBoard.CheckingScore = true;
        Stage.Make("Board", null, 0f, 0f).AddComponent<ScoreBoard>();
        Engine.Step();
        Assert.Equal((30f, 30f, "Ann", 40f), (ScoreBoard.oldscore3, ScoreBoard.oldscore4, ScoreBoard.name4, ScoreBoard.oldscore5));

        // After saveScore and a zeroed board, a new Saving must bring the saved values back.
        saving.saveScore();
        ClearBoard(0f);
        Saving.save = 0;
        Stage.Make("Saving", null, 0f, 0f).AddComponent<Saving>();
        Engine.Step();
        Assert.Equal((20f, "Ann", 40f), (ScoreBoard.oldscore2, ScoreBoard.name2, ScoreBoard.oldscore5));
    }

    [Fact]
    public void FloatingTextLabelsOfBothKinds()
    {
        // This Benchmark03 keeps its default SpawnType and must give 3 TextMeshPro labels; the
        // second, with SpawnType 1 and a Font, must give 2 TextMesh labels.
        Stage.Make("Bench", null, 0f, 0f).AddComponent<TMPro.Examples.Benchmark03>().NumberOfNPC = 3;
        TMPro.Examples.Benchmark03 bench = Stage.Make("Bench", null, 0f, 0f).AddComponent<TMPro.Examples.Benchmark03>();
        bench.SpawnType = 1;
        bench.TheFont = new Font();
        bench.NumberOfNPC = 2;
        Engine.Step();
        int pro = 0;
        int mesh = 0;
        // Renaming each label found makes the next Find return another one until none are left.
        for (GameObject go = GameObject.Find("New Game Object"); go != null; go = GameObject.Find("New Game Object"))
        {
            go.name = "Seen";
            Assert.Equal(Vector3.zero, go.transform.position);
            TextMeshPro text = go.GetComponent<TextMeshPro>();
            if (text != null)
            {
                pro++;
                Assert.Equal(("@", TextAlignmentOptions.Center, 96f), (text.text, text.alignment, text.fontSize));
                Assert.Equal(new Color(1f, 1f, 0f, 1f), text.color);
                continue;
            }
            mesh++;
            TextMesh label = go.GetComponent<TextMesh>();
            Assert.Equal(("@", TextAnchor.MiddleCenter, 96), (label.text, label.anchor, label.fontSize));
            // The TextMesh label must render with the font's own material.
            Assert.Same(bench.TheFont.material, go.GetComponent<Renderer>().sharedMaterial);
        }
        Assert.Equal((3, 2), (pro, mesh));
    }
}
