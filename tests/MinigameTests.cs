using System.Collections.Generic;
using GlobalScripts;
using Scene11Loft;
using Scene13Cell;
using Scene6Basement;
using Scene9Bedroom;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class MinigameTests : EngineTest
{
    static GameObject Go(string name, GameObject parent = null, bool active = true)
    {
        var go = new GameObject(name);
        if (parent != null) go.transform.SetParent(parent.transform);
        go.SetActive(active);
        return go;
    }

    static Animation Anim(GameObject go, string clip, float length = 1f)
    {
        var anim = go.AddComponent<Animation>();
        anim.AddClip(new AnimationClip { name = clip, length = length }, clip);
        anim.clip = anim.GetClip(clip);
        return anim;
    }

    static void Press(GameObject go) => go.SendMessage("OnMouseDown");

    [Fact]
    public void Crutch_code_wrong_resets_then_right_turns_the_switch_on_and_returns_to_the_loft()
    {
        CrutchGameController c = null;
        var keys = new List<GameObject>();
        int wins = 0;
        EngineHost.Build(() =>
        {
            var loft = Go("Loft");
            var game = Go("CrutchGame", null, false);
            Anim(Go("CrutchLoft", game), "loft_18_crunch_1");
            c = game.AddComponent<CrutchGameController>();
            c.code = "12"; c.loftGO = loft; c.crutchGame = game; c.buttons = keys; c.onWin = () => wins++;
            c.switchGOOff = Go("Off", loft); c.switchGOOn = Go("On", loft, false); c.backButton = Go("Back", null, false);
            for (int n = 1; n <= 2; n++)
            {
                var key = Go("Key" + n, game);
                key.AddComponent<BoxCollider>();
                key.AddComponent<SpriteRenderer>().sprite = new Sprite { name = "key" };
                key.AddComponent<CrutchGameButton>().number = n;
                keys.Add(key);
            }
            Go("Mechanism", loft).AddComponent<ToCrutchGameMechanism>();
        });
        EngineHost.RunFrames(2);
        Assert.True(c.crutchGame.activeSelf && c.backButton.activeSelf);
        Assert.False(c.loftGO.activeSelf);

        foreach (int n in new[] { 2, 1, 1, 2 })
        {
            Assert.Equal(0, wins);
            Press(keys[n - 1]);
            Assert.False(keys[0].GetComponent<BoxCollider>().enabled);
            EngineHost.RunSeconds(2.6f);
        }
        Assert.Equal(1, wins);
        Assert.True(c.switchGOOn.activeSelf && c.loftGO.activeSelf);
        Assert.False(c.crutchGame.activeSelf || c.switchGOOff.activeSelf);
        Assert.False(keys[0].GetComponent<BoxCollider>().enabled);
        Assert.Empty(EngineHost.Exceptions);
    }

    [Fact]
    public void Robot_toggles_turned_to_the_right_numbers_light_green_and_win()
    {
        RobotGameStateController r = null;
        var t = new List<ToggleButton>();
        GameObject coord = null, left = null, right = null, unblocker = null;
        int wins = 0;
        EngineHost.Build(() =>
        {
            var game = Go("RobotGame");
            r = game.AddComponent<RobotGameStateController>();
            r.toggleList = t; r.correctNumbers = new List<int> { 0, 9 }; r.onWin = () => wins++;
            r.greenLight = Go("Green", game, false); r.Loft = Go("Loft", null, false);
            for (int i = 0; i < 2; i++)
            {
                var go = Go("Toggle" + i, game);
                go.AddComponent<BoxCollider>().enabled = false;
                var b = go.AddComponent<ToggleButton>();
                b.currentNumber = 9 - 9 * i;
                b.wrench = Go("Wrench", go, i == 0);
                Anim(b.wrench, "turn");
                t.Add(b);
            }
            r.activeToogle = t[0].gameObject;
            left = Go("Left", game); left.AddComponent<RotateToggleCollider>();
            right = Go("Right", game); right.AddComponent<RotateToggleCollider>().rightRotate = true;
            coord = Go("Coord", game); coord.AddComponent<RobotCoordButton>().correctButton = true;
            unblocker = Go("Unblocker", null, false); unblocker.AddComponent<RobotUnblocker>();
        });
        EngineHost.RunFrames(1);
        unblocker.SetActive(true);
        EngineHost.RunFrames(1);
        Assert.True(t[1].GetComponent<BoxCollider>().enabled);

        Press(right);
        Press(coord);
        EngineHost.RunSeconds(1.5f);
        Assert.False(r.greenLight.activeSelf);

        Press(t[1].gameObject);
        Assert.False(t[0].GetComponent<BoxCollider>().enabled);
        Assert.False(t[0].wrench.activeSelf);
        EngineHost.RunSeconds(0.6f);
        Assert.True(t[0].GetComponent<BoxCollider>().enabled);
        Press(left);
        EngineHost.RunSeconds(1f);
        Assert.Equal(36f, t[1].transform.localEulerAngles.z, 2);

        Press(coord);
        Assert.True(r.greenLight.activeSelf);
        Assert.False(t[0].GetComponent<BoxCollider>().enabled);
        EngineHost.RunSeconds(1.1f);
        Assert.Equal(1, wins);
        Assert.True(r.Loft.activeSelf);
        Assert.Empty(EngineHost.Exceptions);
    }

    [Fact]
    public void Chuck_and_piano_win_show_the_bare_wire_and_the_screamer()
    {
        ChuckReaction ch = null;
        var icon = Go("Icon", null, false);
        Variables.bareWirePositionInLoft = new Vector3(1, 2, 0);
        EngineHost.Build(() =>
        {
            ch = Go("Chuck").AddComponent<ChuckReaction>();
            Anim(ch.gameObject, "chuck");
            ch.wireWithChuck = Go("W", Go("Wires"));
            ch.wireBare = Go("Bare", null, false);
            EngineHost.SetField(Go("Screamer").AddComponent<ScaryScreamerController>(), "icons", new[] { icon });
            var p = Go("Piano").AddComponent<PianoGameWinProcessController>();
            foreach (var f in new[] { "skeletonObject", "skeletonSceneCaller", "screamerSoundController" }) EngineHost.SetField(p, f, Go(f, null, false));
            p.StartWinProcess();
        });
        EngineHost.RunSeconds(1.1f);
        Assert.True(icon.activeSelf && GameObject.Find("skeletonObject") != null);
        EngineHost.RunSeconds(0.7f);
        Assert.False(icon.activeSelf || ch.wireWithChuck.activeInHierarchy);
        Assert.Equal(new Vector3(1, 2, 0), ch.wireBare.transform.localPosition);
        Assert.Empty(EngineHost.Exceptions);
    }

    [Fact]
    public void Wild_guy_waits_while_blocked_then_reaches_the_player_and_restart_reloads()
    {
        int loads = 0;
        WildGuyController w = null;
        EngineHost.SetScenes("Scene6");
        EngineHost.OnSceneLoad("Scene6", () =>
        {
            loads++;
            var canvas = Go("DeadCanvas", null, false);
            var screen = Go("DeadScreen", canvas).AddComponent<UIDeadScreen>();
            screen.gameObject.AddComponent<Image>().color = Color.clear;
            var restart = Go("Restart", canvas, false).AddComponent<Button>();
            foreach (var (f, v) in new (string, object)[] { ("restartButton", restart), ("deadText", Go("Text", canvas, false)), ("fadeTime", 0.5f) }) EngineHost.SetField(screen, f, v);
            w = Go("Guy").AddComponent<WildGuyController>();
            var points = new List<GameObject> { Go("P1"), Go("P2") };
            points[1].transform.position = new Vector3(5, 0, 0);
            foreach (var (f, v) in new (string, object)[] { ("wayPoints", points), ("wildGuy", w.gameObject), ("deadScreenCanvas", canvas), ("deadScreen", screen) }) EngineHost.SetField(w, f, v);
        });
        SceneManager.LoadScene("Scene6");
        EngineHost.RunFrames(1);
        w.BlockMovement();
        EngineHost.RunSeconds(3f);
        Assert.False(GameObject.Find("DeadScreen") != null);
        w.UnblockMovement();
        EngineHost.RunSeconds(2.7f);
        Assert.Equal(5f, w.transform.position.x);
        Assert.Equal(1f, GameObject.Find("DeadScreen").GetComponent<Image>().color.a);
        GameObject.Find("Restart").GetComponent<Button>().onClick.Invoke();
        EngineHost.RunFrames(2);
        Assert.Equal(2, loads);
        Assert.Empty(EngineHost.Exceptions);
    }

    [Fact]
    public void Cell_car_flag_gyro_clamp_and_pedal_refused_without_a_hint()
    {
        Program.BuildBootScene();
        PlayerPrefs.SetInt(DataContainers.Constants.FlagAwaitPosted, 1);
        Input.gyro.attitude = new Quaternion(0.9f, -0.9f, 0, 1);
        GameObject dialog = Go("Dialog", null, false);
        EngineHost.Build(() =>
        {
            Anim(Go("Car"), "drive").gameObject.AddComponent<GetCarPuzzle>();
            var hands = Go("Hands").AddComponent<HandsGameGyroController>();
            hands.minPoint = new Vector2(-0.2f, -0.3f); hands.maxPoint = new Vector2(0.2f, 0.3f);
            var ads = Go("Ads").AddComponent<AdsDialogWindow>();
            foreach (var f in new[] { "dialogYesButton", "dialogNoButton", "dialogOKButton" }) EngineHost.SetField(ads, f, Go(f));
            EngineHost.SetField(ads, "dialogContainer", dialog);
            EngineHost.SetField(ads, "dialogText", Go("Text").AddComponent<Text>());
            var pedal = Go("Pedal").AddComponent<RefreshPedal>();
            pedal.circleController = Go("Circle").AddComponent<TelephoneCircleMover>();
        });
        EngineHost.RunFrames(1);
        Press(GameObject.Find("Pedal"));
        Assert.True(dialog.activeSelf);
        Assert.Equal(Quaternion.identity, GameObject.Find("Circle").transform.localRotation);
        Assert.Equal(1, PlayerPrefs.GetInt(DataContainers.Constants.ExecutedFlag13));
        Assert.True(GameObject.Find("Car").GetComponent<Animation>().isPlaying);
        var q = GameObject.Find("Hands").transform.rotation;
        Assert.Equal((0.3f, -0.2f), (q.x, q.y));
        Assert.Empty(EngineHost.Exceptions);
    }
}
