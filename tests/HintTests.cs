using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using GlobalScripts;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class HintTests : EngineTest
{
    private AdsDialogWindow dialog;
    private GameObject container, yes, no, ok;
    private Text text;
    private Image progress;
    private List<string> Opened => GameController.Instance.PhrasesRegistration.openedButtons;

    // The boot scene, the ads dialog and a hint button as a scene holds them; the phrase file gets a hint length.
    private T Scene<T>(Action<T> setup = null) where T : HintButton
    {
        AdsDialogWindow.Instance = null;
        Program.BuildBootScene();
        T hint = null;
        EngineHost.Build(() =>
        {
            dialog = new GameObject("AdsDialog").AddComponent<AdsDialogWindow>();
            dialog.gameObject.AddComponent<Animation>();
            (container, yes, no, ok) = (new GameObject("Dialog"), new GameObject("Yes"), new GameObject("No"), new GameObject("OK"));
            container.SetActive(false);
            text = new GameObject("Text").AddComponent<Text>();
            progress = new GameObject("Progress").AddComponent<Image>();
            foreach (var (field, value) in new (string, object)[] { ("dialogContainer", container), ("dialogYesButton", yes),
                ("dialogNoButton", no), ("dialogOKButton", ok), ("dialogText", text), ("loadingProgressImage", progress) })
                EngineHost.SetField(dialog, field, value);
            hint = new GameObject("HintButton").AddComponent<T>();
            hint.hintButton = new GameObject("Notification");
            hint.hintButton.SetActive(false);
            setup?.Invoke(hint);
        });
        EngineHost.RunFrames(2);
        string phrases = File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "Phrases", "level13.json"));
        File.WriteAllText(Path.Combine(AppContext.BaseDirectory, "Phrases", "hints.json"), phrases.Replace("{", "{ \"hint_LENGTH_3v1\": \"6\","));
        LocalizationControllerShared.Instance.GetManager().Load(Path.Combine("Phrases", "hints.json"));
        return hint;
    }

    private static Animation Animated(string name, Transform parent = null)
    {
        var go = new GameObject(name);
        go.transform.SetParent(parent, false);
        go.AddComponent<Animation>().clip = new AnimationClip { name = name };
        return go.GetComponent<Animation>();
    }

    [Fact]
    public void A_free_hint_registers_its_phrase_and_lengthens_the_timer_unless_already_hinted()
    {
        HintButton hint = Scene<HintButton>(h => { h.hintGlobalNumber = 3; h.hintSubnumber = 1; });

        hint.gameObject.SendMessage("OnMouseDown");
        Assert.Equal(new[] { "HintButton" }, Opened);
        Assert.Equal(2f, GameController.Instance.Timer);
        Assert.Equal("hint_LENGTH_3v1", GameController.Instance.PhrasesRegistration.savedPhrases.Single().key);

        GameController.Instance.AlreadyHintedTime = 5;
        hint.gameObject.SendMessage("OnMouseDown");
        Assert.Equal(0, GameController.Instance.AlreadyHintedTime);
        Assert.Equal(2f, GameController.Instance.Timer);
        Assert.False(container.activeSelf);
        Assert.Empty(EngineHost.Exceptions);
    }

    [Fact]
    public void An_allowed_hint_is_free_once_a_step_then_goes_to_the_rewarded_ad_unless_a_hint_pack_is_bought()
    {
        HintButton hint = Scene<HintButton>(h => { h.hintGlobalNumber = 5; EngineHost.SetField(h, "freeHint", true); });
        dialog.allowedHints[0] = true;

        hint.HintButtonPress(1);
        hint.HintButtonPress(1);
        Assert.Single(Opened);
        Assert.Equal("Loading...", text.text);
        Assert.Contains(EngineHost.Log, l => l.Contains("Rewarded video for hint0"));

        hint.HintButtonPress(2);
        Assert.Equal(2, Opened.Count);
        StoreScript.hintPackPurchased = true;
        try { hint.HintButtonPress(2); } finally { StoreScript.hintPackPurchased = false; }
        Assert.Equal(3, Opened.Count);
    }

    [Theory]
    [InlineData(true, false, "Watch a short video to get a hint?")]
    [InlineData(false, false, "You are out of hints.")]
    [InlineData(false, true, "No hints left for this place.")]
    public void The_dialog_asks_or_tells_and_pauses_the_game_until_closed(bool free, bool bought, string expected)
    {
        Scene<HintButton>();
        StoreScript.hintPackPurchased = bought;
        try { dialog.OpenDialogWindow(7, free); } finally { StoreScript.hintPackPurchased = false; }

        Assert.True(container.activeSelf);
        Assert.Equal(expected, text.text);
        Assert.Equal((free, free, !free), (yes.activeSelf, no.activeSelf, ok.activeSelf));
        Assert.Equal((0f, 7), (Time.timeScale, dialog.activeHintNumber));
        dialog.CloseDialogWindow();
        Assert.Equal(1f, Time.timeScale);
    }

    [Fact]
    public void The_buttons_tell_their_listeners_and_an_unpaid_purchase_allows_nothing()
    {
        Scene<HintButton>();
        string pressed = "";
        (dialog.yesButtonPressed, dialog.noButtonPressed, dialog.okButtonPressed) = (() => pressed += "yes ", () => pressed += "no ", () => pressed += "ok ");

        dialog.YesButton(); dialog.NoButton(); dialog.OKButton(); dialog.BuyButton();
        Assert.Equal("yes no ok yes ", pressed);
        Assert.False(dialog.allowedHints[0]);
    }

    // No rewarded provider is registered in this branch (issue 8): the test gives the reward where AdvManager hands it on.
    [Fact]
    public void The_rewarded_ad_shows_the_loading_form_and_its_reward_allows_and_shows_the_hint()
    {
        Scene<HintButton>(h => { h.hintGlobalNumber = 3; h.hintSubnumber = 1; });
        dialog.activeHintNumber = 4;

        dialog.ShowAds();
        Assert.Equal("Loading...", text.text);
        Assert.True(progress.gameObject.activeSelf);
        Assert.Contains(EngineHost.Log, l => l.Contains("Rewarded video for hint4"));
        EngineHost.RunSeconds(0.5f);
        Assert.True(progress.fillAmount > 0);

        AdvManager.instance.SetVideoReward();
        AdvManager.instance.SetVideoReward();
        Assert.True(dialog.allowedHints[4]);
        Assert.Equal(new[] { "HintButton" }, Opened);
        Assert.Empty(EngineHost.Exceptions);
    }

    [Fact]
    public void Without_internet_no_ad_is_asked_for_and_the_no_internet_form_shows()
    {
        Scene<HintButton>();
        EngineHost.Reachability = NetworkReachability.NotReachable;

        dialog.ShowAds();
        Assert.Equal("No internet connection. Try again later.", text.text);
        Assert.Equal((true, false), (ok.activeSelf, progress.gameObject.activeSelf));
        Assert.DoesNotContain(EngineHost.Log, l => l.Contains("Rewarded video"));
    }

    [Fact]
    public void An_additional_hint_shows_its_item_buttons_taking_the_item_closes_it_and_refreshes_the_picture_hint()
    {
        GameObject other = null;
        AdditionalItem battery = null, garbage = null;
        Animation picture = null;
        HintButton hint = Scene<HintButton>(h =>
        {
            h.hintsMap = new[] { 0, 1 };
            other = new GameObject("OtherHint");
            var ui = new GameObject("AdditionalUI").AddComponent<AdditionalUIItemsController>();
            ui.hintButtons = new List<GameObject> { h.gameObject, other };
            (battery, garbage) = (new GameObject("Battery").AddComponent<AdditionalItem>(), new GameObject("Garbage").AddComponent<AdditionalItem>());
            (battery.hint, garbage.hint) = (Hints.BATTERY, Hints.GARBAGE);
            battery.gameObject.SetActive(false);
            garbage.gameObject.SetActive(false);
            picture = Animated("MoveFromPicture");
            EngineHost.SetField(new GameObject("Picture").AddComponent<Scene4Hall.PictureHintRefresher>(), "moveFromPictObject", picture.gameObject);
            new GameObject("Refresher").AddComponent<Scene4Hall.Scene4AdditionalHintRefresher>();
        });
        var controller = AdditionalUIItemsController.Instance;

        controller.OnHintButtonPress(hint.gameObject);
        Assert.Equal((true, false), (hint.gameObject.activeSelf, other.activeSelf));
        Assert.Equal((true, false, true), (battery.gameObject.activeSelf, garbage.gameObject.activeSelf, controller.hintIsShowing));

        picture.Stop();
        battery.TakeHint();
        Assert.Equal((false, false, true), (battery.gameObject.activeSelf, controller.hintIsShowing, picture.isPlaying));

        hint.isItSceneHint = true;
        controller.OnHintButtonPress(hint.gameObject);
        Assert.Equal((1, 1), (hint.hintSubnumber, Opened.Count));
        Assert.Empty(EngineHost.Exceptions);
    }

    [Fact]
    public void Scene10_hint_highlights_the_item_for_the_step_its_controller_has_reached()
    {
        Outline holder = null;
        Scene10Kitchen.Scene10HintChangeController controller = null;
        Scene10Kitchen.Scene10Hint hint = Scene<Scene10Kitchen.Scene10Hint>(h =>
        {
            PlayerPrefs.SetInt("scene10TeslaSolveMethod", 1);
            new GameObject("Markers").AddComponent<Scene10Kitchen.MarkersManager>().currentLevel = 10;
            var root = new GameObject("Room").transform;
            h.arrowsParent = new GameObject("Arrows");
            h.arrowsParent.transform.SetParent(root, false);
            new GameObject("A0").transform.SetParent(h.arrowsParent.transform, false);
            Animated("Arrow", Animated("A1", h.arrowsParent.transform).transform);
            h.transform.SetParent(root, false);
            var item = new GameObject("BatteryHolder");
            item.AddComponent<SpriteRenderer>();
            holder = item.AddComponent<Outline>();
            holder.enabled = false;
            controller = new GameObject("HintChange").AddComponent<Scene10Kitchen.Scene10HintChangeController>();
            controller.changeHintObjects = new List<GameObject> { holder.gameObject };
            controller.hintButton = h.gameObject;
        });
        Assert.True(hint.hintButton.activeSelf);

        controller.ToRightSide();
        hint.gameObject.SendMessage("OnMouseDown");
        Assert.False(holder.enabled);
        controller.ToLeftSide();
        hint.gameObject.SendMessage("OnMouseDown");
        Assert.True(holder.enabled);
        controller.ItemsTaken("Battery");
        Assert.Equal(2, hint.HintSubnumber);
        Assert.Empty(EngineHost.Exceptions);
    }

    [Fact]
    public void Scene11_hint_plays_the_arrow_of_the_step_and_hides_the_arrows_after_a_while()
    {
        Scene11Loft.Scene11HintChangeController controller = null;
        Scene11Loft.Scene11Hint hint = Scene<Scene11Loft.Scene11Hint>(h =>
        {
            h.arrowsParent = new GameObject("Arrows");
            h.arrowsParent.AddComponent<Animation>();
            for (int i = 0; i < 4; i++) Animated("Arrow" + i, h.arrowsParent.transform);
            h.arrows2 = new GameObject("Arrows2");
            controller = new GameObject("HintChange").AddComponent<Scene11Loft.Scene11HintChangeController>();
            controller.hintButton = h.gameObject;
        });
        var arrows = hint.arrowsParent.GetComponent<Animation>();

        controller.ToLeftSide();
        hint.gameObject.SendMessage("OnMouseDown");
        Assert.Equal(("Arrow1", true), (arrows.clip.name, arrows.isPlaying));
        controller.ToLoftSecondPart();
        hint.gameObject.SendMessage("OnMouseDown");
        Assert.Equal("Arrow3", arrows.clip.name);

        EngineHost.RunSeconds(11);
        Assert.Equal((false, false), (hint.arrowsParent.activeSelf, hint.arrows2.activeSelf));
        controller.RobotGameWin();
        Assert.False(hint.hintButton.activeSelf);
        Assert.Empty(EngineHost.Exceptions);
    }

    [Theory]
    [InlineData("Item0React", 1)]
    [InlineData("Item1PickUp Item2PickUp", 3)]
    [InlineData("Item2PickUp GoToBookshelf", 4)]
    [InlineData("Item2PickUp GoToBookshelf GoFromBookshelf", 2)]
    [InlineData("Item1PickUp Item2PickUp GoToMixer GoToBook", 6)]
    public void Scene5_controller_moves_the_hint_step_in_the_order_the_player_goes(string steps, int expected)
    {
        Scene5Lab.Scene5HintChangeController controller = null;
        Scene5Lab.Scene5Hint hint = Scene<Scene5Lab.Scene5Hint>(h =>
        {
            controller = new GameObject("HintChange").AddComponent<Scene5Lab.Scene5HintChangeController>();
            controller.hintButton = h.gameObject;
        });
        Assert.True(hint.hintButton.activeSelf);

        foreach (string step in steps.Split(' ')) controller.SendMessage(step);
        Assert.Equal(expected, hint.HintSubnumber);
    }
}
