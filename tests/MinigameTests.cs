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
            r.toggleList = t; r.correctNumbers = new List<int> { 1, 9 }; r.onWin = () => wins++;
            r.greenLight = Go("Green", game, false); r.Loft = Go("Loft", null, false);
            for (int i = 0; i < 2; i++)
            {
                var go = Go("Toggle" + i, game);
                go.AddComponent<BoxCollider>().enabled = false;
                var b = go.AddComponent<ToggleButton>();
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
        Assert.True(t[1].wrench.activeSelf);
        EngineHost.RunSeconds(0.6f);
        Assert.True(t[0].GetComponent<BoxCollider>().enabled);
        Press(left);
        Assert.True(t[1].wrench.GetComponent<Animation>().isPlaying);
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

    [Theory]
    [InlineData(9, true, 0)]
    [InlineData(0, false, 9)]
    [InlineData(4, true, 5)]
    public void Toggle_numbers_wrap_around(int start, bool rightRotate, int expected)
    {
        ToggleButton b = null;
        EngineHost.Build(() =>
        {
            var r = Go("Robot").AddComponent<RobotGameStateController>();
            b = Go("Toggle").AddComponent<ToggleButton>();
            b.currentNumber = start;
            b.wrench = Go("Wrench");
            Anim(b.wrench, "turn");
            r.activeToogle = b.gameObject;
            Go("Arrow").AddComponent<RotateToggleCollider>().rightRotate = rightRotate;
        });
        EngineHost.RunFrames(1);
        Press(GameObject.Find("Arrow"));
        Assert.Equal(expected, b.currentNumber);
    }
}
