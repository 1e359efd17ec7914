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
}
