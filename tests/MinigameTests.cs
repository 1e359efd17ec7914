using System;
using System.Linq;
using Scene7Corridor;
using Scene8ChidrensRoom;
using UnityEngine;
using UnityEngine.Rendering;
using UnityEngine.UI;
using Xunit;

public class MinigameTests : EngineTest
{
    static GameObject Go(string name, Vector3 at = default, GameObject parent = null)
    {
        var go = new GameObject(name);
        go.transform.position = at;
        if (parent != null) go.transform.SetParent(parent.transform);
        return go;
    }

    static T Add<T>(GameObject go, params (string field, object value)[] fields) where T : Component
    {
        var c = go.AddComponent<T>();
        foreach (var (f, v) in fields) EngineHost.SetField(c, f, v);
        return c;
    }

    static GameObject Draggable(string name, Vector3 at)
    {
        var go = Go(name, at);
        go.AddComponent<SpriteRenderer>(); go.AddComponent<BoxCollider2D>(); go.AddComponent<DraggableCollider>();
        return go;
    }

    static void Drag(GameObject go, Vector3 to)
    {
        Input.mousePosition = go.transform.position;
        go.SendMessage("OnMouseDown");
        EngineHost.RunSeconds(1.1f);
        Input.mousePosition = to;
        go.SendMessage("OnMouseDrag");
        go.SendMessage("OnMouseUp");
        EngineHost.RunSeconds(1.1f);
    }

    static void Camera()
    {
        var cam = Go("Camera");
        cam.tag = "MainCamera";
        cam.AddComponent<UnityEngine.Camera>(); cam.AddComponent<CameraController>();
        CameraController.CameraMove = null;
    }

    ChemicalMachine machine;
    GameObject winPanel, blocker, scorpion;
    Button button;
    ParticleSystem green;

    GameObject[] BuildMachine(float plants, float scorpions, params ChemicalPotions[] potions)
    {
        PlayerPrefs.SetFloat(GameConstants.PoisonPlantCount, plants);
        PlayerPrefs.SetFloat(GameConstants.ScorpionCount, scorpions);
        GameObject[] result = null;
        EngineHost.Build(() =>
        {
            Camera();
            var m = Go("Machine");
            for (int i = 0; i < 2; i++) Add<ChemicalSlot>(Go("Slot", default, m)).gameObject.SetActive(false);
            Go("ScorpionSlot", default, m).AddComponent<BoxCollider2D>().gameObject.AddComponent<ScorpionSlot>();
            winPanel = Go("Win"); winPanel.SetActive(false);
            blocker = Go("Blocker");
            green = Go("Green").AddComponent<ParticleSystem>();
            machine = Add<ChemicalMachine>(m, ("whiteSmoke", Go("White").AddComponent<ParticleSystem>()), ("greenSmoke", green),
                ("poisonButton", button = Go("Button").AddComponent<Button>()), ("winPanel", winPanel), ("animationBlocker", blocker),
                ("ScorpionItemKey", "ScorpionItem"), ("PoisonItemKey", "PoisonItem"), ("gameCompletedKey", "ChemDone"),
                ("successSound", new AudioClip()), ("unsuccessSound", new AudioClip()),
                ("ScorpionOnTable", Go("OnTable")), ("ScorpionInBookshelf", Go("Bookshelf")));
            scorpion = Draggable("Scorpion", new Vector3(0, 3, 0));
            scorpion.AddComponent<ScorpionDragController>();
            result = potions.Select((p, i) => Add<PotionDragController>(Draggable("Potion", new Vector3(i, -3, 0)), ("potion", p)).gameObject).ToArray();
        });
        return result;
    }

    bool SoundPlaying => AudioManager.instance.GetComponent<AudioSource>().isPlaying;

    [Fact]
    public void Two_different_potions_dragged_into_the_machine_win_and_Close_opens_the_bedroom()
    {
        Program.BuildBootScene();
        var potions = BuildMachine(3, 1, ChemicalPotions.Green, ChemicalPotions.Brown);
        bool succeeded = false;
        machine.OnSuccess = () => succeeded = true;
        Drag(scorpion, machine.transform.position);
        Assert.False(scorpion.GetComponent<Collider2D>().enabled);
        foreach (var p in potions) Drag(p, machine.transform.position);

        machine.React();
        Assert.True(green.isPlaying && SoundPlaying);
        EngineHost.RunSeconds(2.1f);

        Assert.True(winPanel.activeSelf);
        Assert.False(green.isPlaying);
        Assert.Equal(1, PlayerPrefs.GetInt("ChemDone") & PlayerPrefs.GetInt("PoisonItem") & PlayerPrefs.GetInt("ScorpionItem"));
        Assert.Equal(0f, PlayerPrefs.GetFloat(GameConstants.PoisonPlantCount));
        Assert.True(machine.GetComponentInChildren<ScorpionSlot>().IsScorpionInSlot);
        machine.Close();
        Assert.True(succeeded);
        Assert.Equal(1, PlayerPrefs.GetInt(GameConstants.LightBackSceneKey));
        Assert.Empty(EngineHost.Exceptions);
    }

    [Fact]
    public void Two_alike_potions_fail_and_put_the_scorpion_back_on_the_table()
    {
        Program.BuildBootScene();
        var potion = BuildMachine(3, 1, ChemicalPotions.Orange)[0];
        Drag(potion, machine.transform.position);
        machine.React();
        Assert.True(machine.ScorpionInBookshelf.activeSelf);
        Drag(potion, machine.transform.position);

        machine.React();
        Assert.True(SoundPlaying);
        EngineHost.RunSeconds(2.1f);

        Assert.False(green.isPlaying || winPanel.activeSelf || blocker.activeSelf);
        Assert.True(machine.ScorpionOnTable.activeSelf);
        Assert.Equal(0, PlayerPrefs.GetInt("ChemDone"));
        Assert.Empty(EngineHost.Exceptions);
    }

    [Theory]
    [InlineData(3, 1, null, true)]
    [InlineData(2, 1, null, false)]
    [InlineData(3, 0, null, false)]
    [InlineData(0, 0, "PoisonItem,ScorpionItem", true)]
    [InlineData(0, 1, "ScorpionItem", false)]
    public void The_machine_is_locked_without_three_poison_plants_and_a_scorpion(float plants, float scorpions, string keys, bool open)
    {
        foreach (var key in keys?.Split(',') ?? new string[0]) PlayerPrefs.SetInt(key, 1);
        BuildMachine(plants, scorpions);
        Assert.Equal(open, button.interactable);
        Assert.Equal(open, machine.GetComponentInChildren<ScorpionSlot>() != null);
    }

    [Fact]
    public void The_lever_pulled_opens_the_exit_and_cannot_be_pulled_again()
    {
        GameObject exit = null;
        LeverArmController lever = null;
        EngineHost.Build(() =>
        {
            exit = Go("Exit"); exit.SetActive(false);
            var go = Go("Lever");
            go.AddComponent<BoxCollider2D>();
            lever = Add<LeverArmController>(go, ("maxZAngle", -30f), ("exitObject", exit));
        });
        lever.SendMessage("OnMouseDown");
        EngineHost.RunSeconds(2f);
        Assert.False(exit.activeSelf);
        EngineHost.RunSeconds(1f);
        Assert.True(exit.activeSelf);
        Assert.False(lever.GetComponent<Collider2D>().enabled);
        Assert.Empty(EngineHost.Exceptions);
    }

    DollsMinigame dolls;

    GameObject[] BuildDolls(string dollKeys)
    {
        DollsMinigame.isWin = false;
        GameObject[] result = null;
        EngineHost.Build(() =>
        {
            Camera();
            var root = Go("Dolls");
            root.AddComponent<SortingGroup>();
            dolls = Add<DollsMinigame>(root, ("zoomedPosition", Go("Zoomed", new Vector3(0, 9, 0))));
            result = dollKeys.Select((key, i) =>
            {
                var slot = Go("Slot", new Vector3(5 * i, 0, 0), root);
                slot.AddComponent<BoxCollider2D>();
                var doll = Draggable("Doll", new Vector3(5 * i, -5, 0));
                doll.transform.SetParent(root.transform);
                Add<DollDragController>(doll, ("dollKey", key.ToString()),
                    ("dollSlot", Add<DollSlot>(slot, ("dollKey", "abc"[i].ToString()), ("positionZoomIn", Go("In")), ("positionZoomOut", Go("Out")))));
                return doll;
            }).ToArray();
            root.SetActive(false);
            Add<ToGameInfoSender>(Go("Sender"), ("dollsGameController", root), ("dollsScreen", Go("Screen")));
        });
        return result;
    }

    static Vector3 SlotOf(int i) => new Vector3(5 * i + 0.1f, 0, 0);

    [Fact]
    public void Each_doll_dragged_into_its_slot_wins_the_dolls_game()
    {
        var all = BuildDolls("abc");
        int wins = 0;
        EngineHost.RunFrames(1);
        dolls.onWin = () => wins++;

        for (int i = 0; i < 3; i++)
        {
            Assert.False(DollsMinigame.isWin);
            Drag(all[i], SlotOf(i));
        }

        Assert.True(DollsMinigame.isWin);
        Assert.Equal(1, wins);
        GameObject left = null;
        EngineHost.Build(() => { left = Go("Left"); left.SetActive(false); Add<AfterDollsSolveCorrector>(Go("Corrector"), ("goToLeftSide", left)); });
        EngineHost.RunFrames(1);
        Assert.True(left.activeSelf);
        Assert.Empty(EngineHost.Exceptions);
    }

    [Theory]
    [InlineData("abc", 3, true)]
    [InlineData("acb", 3, false)]
    [InlineData("abc", 2, false)]
    public void The_dolls_win_only_with_every_slot_holding_the_doll_of_its_key(string keys, int placed, bool win)
    {
        var all = BuildDolls(keys);
        EngineHost.RunFrames(1);
        for (int i = 0; i < placed; i++) all[i].transform.position = SlotOf(i);
        dolls.CheckDolls();
        Assert.Equal(win, DollsMinigame.isWin);
        Assert.Empty(EngineHost.Exceptions);
    }

    [Theory]
    [InlineData("AAA", true)]
    [InlineData("AABAA", false)]
    [InlineData("AABAAA", true)]
    public void The_alphabet_door_opens_after_the_right_letters_and_a_wrong_one_resets_the_count(string letters, bool open)
    {
        AlphabetDoorClickCounter counter = null;
        GameObject door = null;
        AlphabetLetterPick pick = null;
        EngineHost.Build(() =>
        {
            var audio = Go("Audio");
            audio.AddComponent<AudioSource>();
            Add<AudioManager>(audio, ("sounds", new[] { "Click", "SmokeEmerade", "SmokeEmeradeError" }.Select(n => new AudioClip { name = n })));
            door = Go("Door");
            counter = Add<AlphabetDoorClickCounter>(Go("Counter"), ("needClicks", 3), ("AlphabetDoorCheckpoint", "AlphabetDoor"), ("smokeParticles", Go("Smoke")), ("setActiveOnDisable", door));
            var letters = Go("Letters");
            letters.AddComponent<Animator>();
            pick = Add<AlphabetLetterPick>(Go("Letter", default, letters));
        });
        foreach (char c in letters)
        {
            pick.letter = c;
            pick.SendMessage("OnMouseDown");
        }
        Assert.Equal(!open, door.activeSelf);
        Assert.Equal(open ? 1 : 0, PlayerPrefs.GetInt("AlphabetDoor"));
        Assert.Equal(letters.Count(c => c != 'A'), counter.transform.childCount);
        Assert.True(pick.GetComponentInParent<Animator>().GetCurrentAnimatorStateInfo(0).IsName("AlphabetPick"));
        Assert.Empty(EngineHost.Exceptions);
    }

    BookGameLogic book;
    BookCircleRotation[] circles;
    int opened;

    void BuildBook()
    {
        EngineHost.Build(() =>
        {
            var root = Go("Book");
            var anim = root.AddComponent<Animation>();
            var back = Go("Back").AddComponent<Animation>();
            foreach (var (a, clip) in new[] { (anim, "BookToClosing"), (anim, "BookToDrawer"), (back, "BookGameStart"), (back, "BookGameEnded_Success") })
                a.AddClip(new AnimationClip(), clip);
            var center = Go("Center");
            center.AddComponent<Animator>(); center.AddComponent<BookCenterButton>();
            circles = new[] { Go("Circle1"), Go("Circle2") }.Select(c => Add<BookCircleRotation>(c, ("circleNumbers", Enumerable.Range(0, 16)))).ToArray();
            book = Add<BookGameLogic>(Go("Logic", default, root), ("circleList", circles.Select(c => c.gameObject)), ("centerButton", center), ("backButton", back.gameObject));
        });
        EngineHost.RunFrames(1);
        book.boxOpen = () => opened++;
    }

    void Turn(int circle, int times)
    {
        for (int i = 0; i < times; i++)
        {
            circles[circle].OnPointerDown(new UnityEngine.EventSystems.PointerEventData());
            EngineHost.RunSeconds(1f);
        }
    }

    void Press() => book.centerButton.GetComponent<BookCenterButton>().OnPointerDown(new UnityEngine.EventSystems.PointerEventData());

    [Fact]
    public void The_book_opens_at_its_code_and_a_wrong_code_holds_the_button_for_its_wait()
    {
        BuildBook();
        Turn(0, 1);
        Turn(1, 2);
        Press();
        var button = book.centerButton.GetComponent<Animator>();
        Assert.True(button.GetBool("active"));
        Turn(1, 1);
        Press();
        EngineHost.RunSeconds(2.1f);
        Assert.False(button.GetBool("active"));
        Assert.Equal(0, opened);

        Press();
        EngineHost.RunSeconds(1.3f);
        Assert.Equal(1, opened);
        Assert.False(book.gameObject.activeSelf);
        Assert.True(book.GetComponentInParent<Animation>(true).isPlaying);
        Assert.True(GlobalScripts.GameData.dich_21);
        Assert.Empty(EngineHost.Exceptions);
    }

    [Theory]
    [InlineData(2, 2, true)]
    [InlineData(3, 2, false)]
    [InlineData(4, 0, false)]
    public void The_book_code_is_the_sum_of_the_circles_and_a_zero_circle_clears_it(int first, int second, bool open)
    {
        BuildBook();
        Turn(0, first);
        Turn(1, second);
        Press();
        EngineHost.RunSeconds(1.3f);
        Assert.Equal(open ? 1 : 0, opened);
    }
}
