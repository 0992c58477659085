// The scenes that the host builds in code, as the engine loads them from scene files: just the objects that the
// scripts look up or bind, with their fields set as a scene file sets them.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public static class Scenes
{
    /// <summary>
    /// Skin object names in index order. The stone scripts find them by these names, so entry n is
    /// the skin shown for IndexCharacter n.
    /// </summary>
    static readonly string[] Skins = { "player", "alien", "bikecycle", "BRUN BRUN", "candy", "Hoodie", "picky", "pink", "tissue", "viking" };
    /// <summary>The height each board's dice script throws from.</summary>
    static readonly float[] ThrowHeight = { 0, 3, 3, 3, 3, 3, 3, 3, 3, 4, 4 };

    /// <summary>The TMP validator of each input field in the scene.</summary>
    public static readonly Dictionary<GameObject, TMP_InputValidator> Validators = new Dictionary<GameObject, TMP_InputValidator>();

    /// <summary>The lock overlay that lies over each map button of the map-select screen.</summary>
    public static readonly Dictionary<GameObject, GameObject> Covers = new Dictionary<GameObject, GameObject>();

    /// <summary>
    /// 1 gives "MapOneScene", 2–4 give "Map2" to "Map4", and 5–10 give the lower-case "map5" to
    /// "map10".
    /// </summary>
    public static string BoardScene(int n) => n == 1 ? "MapOneScene" : n <= 4 ? "Map" + n : "map" + n;

    public static void Register()
    {
        Engine.RegisterScene("MenuScene", Menu);
        Engine.RegisterScene("SelectMap", SelectMap);
        Engine.RegisterScene("ChoseCharacter", ChoseCharacter);
        Engine.RegisterScene("TMPExamples", TMPExamples);
        for (var n = 1; n <= 10; n++)
        {
            // A fresh copy for each pass. A for loop has one variable n for all passes, so lambdas
            // that captured n would all see 11 once the loop ends.
            var board = n;
            Engine.RegisterScene(BoardScene(n), () => Board(board));
        }
    }

    static void Menu()
    {
        var fx = ButtonFX();
        // The manager comes first, because each menu button binds one of its methods and several
        // of its fields take the objects made below.
        var manager = Add<SceneMenuManeger>(Obj("SceneMenuManeger"));
        var exitCredit = MenuButton("BTExitCredit", fx, manager.BTExitCredit);
        Set(manager, "BTExitCreditObject", Hidden(exitCredit.gameObject));
        Set(manager, "CreditObject", Hidden(Obj("Credit")));
        Set(manager, "BGblackObject", Hidden(Obj("BGblack")));
        var tutorial = Hidden(Obj("Tutorial"));
        // Made as a child of the hidden Tutorial, so it shows only with it. The Multi close button
        // and the story button follow the same pattern.
        MenuButton("CloseTutorialBT", fx, manager.CloseTutorialBT, tutorial);
        Set(manager, "Tutorial", tutorial);
        var multi = Hidden(Obj("Multi"));
        MenuButton("CloseMultilBT", fx, manager.CloseMultilBT, multi);
        Set(manager, "Multi", multi);
        MenuButton("BTSerpent", fx, manager.BTSerpent);
        MenuButton("BTStart", fx, manager.BTStart);
        MenuButton("BTQuit", fx, manager.BTQuit);
        MenuButton("BTChoseCharacter", fx, manager.BTChoseCharacter);
        MenuButton("TutorialBT", fx, manager.TutorialBT);
        MenuButton("MultiBT", fx, manager.MultiBT);
        var music = Obj("GameMusic");
        music.tag = "GameMusic";
        Add<DoNotDestroy>(music);
        music.AddComponent<AudioSource>();
        var story = Obj("StartStory");
        // NextStory's StartStory field points at the object it sits on.
        var next = Add<NextStory>(story, ("StartStory", story));
        MenuButton("StartStoryBT", fx, next.StartStoryBT, story);
    }

    static void SelectMap()
    {
        var fx = ButtonFX();
        var manager = Add<SceneSelectManager>(Obj("SceneSelectManager"));
        Covers.Clear();
        for (var n = 1; n <= 10; n++)
        {
            // Binds the manager's method named "Map" + n + "BT" (n = 3 gives Map3BT);
            // CreateDelegate throws if no such method exists.
            var method = (UnityAction)Delegate.CreateDelegate(typeof(UnityAction), manager, "Map" + n + "BT");
            // Each map button is keyed to its cover "MapLevel" + n, an active button whose only
            // handler is the lock sound.
            Covers[MenuButton("Map" + n + "BT", fx, method).gameObject] = Button("MapLevel" + n, null, fx.LockBTN).gameObject;
        }
        MenuButton("BackToMenuSceneBT", fx, manager.BackToMenuSceneBT);
        var levels = Obj("LevelManager");
        // The covers go in as (name, object) pairs, so LevelManager needs fields MapLevel1 to
        // MapLevel10; Set throws if one is missing.
        Add<LevelManager>(levels, Covers.Values.Select(cover => (cover.name, (object)cover)).ToArray());
    }

    static void ChoseCharacter()
    {
        var fx = ButtonFX();
        var selection = Obj("CharacterSelection");
        foreach (var skin in Skins) Obj(skin, selection.transform);
        var previous = Button("previous", null);
        var next = Button("next", null);
        // The script gets both buttons. Each button then plays the click sound before moving the
        // skin by −1 or +1.
        var chooser = Add<playerSelection>(selection, ("previousButton", previous), ("nextButton", next));
        previous.onClick.AddListener(fx.ClickBTN);
        previous.onClick.AddListener(() => chooser.ChangeSkin(-1));
        next.onClick.AddListener(fx.ClickBTN);
        next.onClick.AddListener(() => chooser.ChangeSkin(1));
        var manager = Add<SceneMenuManeger>(Obj("SceneMenuManeger"));
        MenuButton("BTApplyCharacter", fx, manager.BTApplyCharacter);
    }

    /// <summary>Board n: its route, four tokens, the die and its check zone, the labels, the menus and the camera.</summary>
    static void Board(int n)
    {
        // Board 1's scripts have no suffix (DiceScript, Stone1); board 3's become DiceScriptMap3,
        // Stone1Map3 and so on.
        var suffix = n == 1 ? "" : "Map" + n;
        var route = Obj("Route");
        // 121 nodes, Node0 to Node120, one unit apart along x. The Route component is added after
        // its children exist.
        for (var i = 0; i <= 120; i++) Obj("Node" + i, route.transform, new Vector3(i, 0, 0));
        var routeScript = Add<Route>(route);

        // The same position the stone scripts move the die back to after a move.
        var cube = Obj("Cube", null, new Vector3(-5.5f, 102f, 3.5f));
        cube.AddComponent<Rigidbody>();
        // Local offsets of the six sides: Side1 below, Side6 above, Side2 and Side5 on x, Side3
        // and Side4 on z. Opposite sides therefore sum to 7.
        var faces = new[] { new Vector3(0, -0.5f, 0), new Vector3(-0.5f, 0, 0), new Vector3(0, 0, -0.5f), new Vector3(0, 0, 0.5f), new Vector3(0.5f, 0, 0), new Vector3(0, 0.5f, 0) };
        for (var i = 0; i < 6; i++) Obj("Side" + (i + 1), cube.transform, faces[i]).AddComponent<Collider>();
        var dice = Add(Script("DiceScript" + suffix), cube);
        var board = Obj("Board");
        board.tag = "PlaceDiceSound";
        board.AddComponent<Collider>();
        // The check zone sits half a unit below the board's throw height: board 2 gives y 2.5,
        // board 10 gives 3.5. It is a 20 × 0.4 × 20 trigger box.
        var zone = Obj("DiceCheckZone", null, new Vector3(-6f, ThrowHeight[n] - 0.5f, 8f));
        var box = zone.AddComponent<Collider>();
        box.isTrigger = true;
        box.size = new Vector3(20f, 0.4f, 20f);
        Add(Script("DiceCheckZoneScript" + suffix), zone);
        var number = Obj("DiceNumber");
        number.AddComponent<Text>();
        Add<DiceNumberTextScript>(number);
        var yourTurn = Obj("YourTurn").AddComponent<Text>();

        // Every board's manager is "SceneMap" + n + "Manager", board 1 included.
        var manager = Add(Script("SceneMap" + n + "Manager"), Obj("SceneMap" + n + "Manager"));
        var story = Obj("StartStory");
        // Handlers call the manager by method name through reflection, since its type is known
        // only at run time. Board 1's next button calls NextMapBT; the others call NextMap.
        Button("StartStoryBT", story.transform, () => Call(manager, "StartStoryBT"));
        // The win menu keeps the name EscMenuSceneMap1 on every board and starts hidden, as do the
        // pause menu and both end stories.
        var win = Hidden(Obj("EscMenuSceneMap1"));
        Button(n == 1 ? "NextMapBT" : "NextMap", win.transform, () => Call(manager, n == 1 ? "NextMapBT" : "NextMap"));
        Button("BackToSelectMenuBT", win.transform, () => Call(manager, "BackToSelectMenuBT"));
        var pause = Hidden(Obj("EscMenuSceneMap1UnPass"));
        Button("ReStartBT", pause.transform, () => Call(manager, "ReStartBT"));
        Button("BackToSelectMenuBT", pause.transform, () => Call(manager, "BackToSelectMenuBT"));
        Set(manager, "StartStory", story);
        Set(manager, "EscMenuSceneMap1UnPass", pause);
        Set(manager, "EndStoryWin", Hidden(Obj("EndStoryWin")));
        Set(manager, "EndStoryLose", Hidden(Obj("EndStoryLose")));

        for (var p = 1; p <= 4; p++)
        {
            // Each of the four tokens gets a Player model child. Only token 1's model holds the
            // skins, which the Stone1 scripts find by name.
            var token = Obj("Stone" + p);
            var model = Obj("Player", token.transform);
            if (p == 1) foreach (var skin in Skins) Obj(skin, model.transform);
            var script = Add(Script("Stone" + p + suffix), token);
            var values = new Dictionary<string, object>
            {
                ["currentRoute"] = routeScript, ["Player"] = model, ["WarpPos"] = 10, ["Cube"] = cube, ["YourTurn"] = yourTurn,
                ["EscMenuSceneMap1"] = win, ["EscMenuSceneMap1UnPass"] = pause,
            };
            // Every AudioSource field gets its own child object named after the field. Other
            // fields are filled only if their name is in values, so unlisted fields keep their
            // defaults.
            foreach (var f in Fields(script.GetType()))
                if (f.FieldType == typeof(AudioSource)) f.SetValue(script, Obj(f.Name, token.transform).AddComponent<AudioSource>());
                else if (values.TryGetValue(f.Name, out var value)) f.SetValue(script, value);
            // Only token 1 carries a name label, 1.5 units above it.
            if (p == 1) Add<BillName>(Obj("Name", token.transform, new Vector3(0, 1.5f, 0)));
        }
        // Set after the tokens; Set throws if the die script has no AudioDice field.
        Set(dice, "AudioDice", Obj("AudioDice", cube.transform).AddComponent<AudioSource>());

        var camera = Obj("Main Camera", null, new Vector3(0, 20, -20));
        camera.AddComponent<Camera>();
        Add<CameraMoveAround>(camera, ("_target", board.transform));
    }

    static void TMPExamples()
    {
        Validators.Clear();
        var sample = Obj("DropdownSample");
        var label = Obj("Label", sample.transform).AddComponent<TextMeshProUGUI>();
        var without = Obj("DropdownWithoutPlaceholder", sample.transform).AddComponent<TMP_Dropdown>();
        var with = Obj("DropdownWithPlaceholder", sample.transform).AddComponent<TMP_Dropdown>();
        with.value = -1;
        var script = Add<DropdownSample>(sample, ("text", label), ("dropdownWithoutPlaceholder", without), ("dropdownWithPlaceholder", with));
        Button("Submit", sample.transform, script.OnButtonClick);
        // The input fields are plain text objects; their validators live in Validators for Host's
        // type command.
        Validators[Obj("DigitField").AddComponent<TextMeshProUGUI>().gameObject] = new TMP_DigitValidator();
        Validators[Obj("PhoneField").AddComponent<TextMeshProUGUI>().gameObject] = new TMP_PhoneNumberValidator();
    }

    static BTNFX ButtonFX()
    {
        var go = Obj("ButtonFX");
        return Add<BTNFX>(go, ("MyFx", go.AddComponent<AudioSource>()),
            ("HoverFx", new AudioClip { name = "Hover" }), ("ClickFX", new AudioClip { name = "Click" }), ("LockFx", new AudioClip { name = "Lock" }));
    }

    static GameObject Obj(string name, Transform parent = null, Vector3 position = default)
    {
        var go = new GameObject(name);
        // A null parent leaves the object at the root, where the local position is also its world
        // position.
        go.transform.SetParent(parent);
        go.transform.localPosition = position;
        return go;
    }

    static GameObject Hidden(GameObject go)
    {
        go.SetActive(false);
        return go;
    }

    static Button Button(string name, Transform parent, params UnityAction[] handlers)
    {
        var button = Obj(name, parent).AddComponent<Button>();
        foreach (var handler in handlers) button.onClick.AddListener(handler);
        return button;
    }

    /// <summary>A menu button: the click sound, then the script's handler.</summary>
    static Button MenuButton(string name, BTNFX fx, UnityAction handler, GameObject parent = null) =>
        Button(name, parent?.transform, fx.ClickBTN, handler);

    /// <summary>
    /// Looks the type up by name in the assembly that holds Route; an unknown name gives null.
    /// </summary>
    static Type Script(string name) => typeof(Route).Assembly.GetType(name);

    static T Add<T>(GameObject go, params (string field, object value)[] fields) where T : Component, new()
    {
        var component = go.AddComponent<T>();
        foreach (var (field, value) in fields) Set(component, field, value);
        return component;
    }

    static Component Add(Type type, GameObject go) =>
        (Component)typeof(GameObject).GetMethod("AddComponent").MakeGenericMethod(type).Invoke(go, null);

    static IEnumerable<FieldInfo> Fields(Type type) => type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);

    /// <summary>
    /// Single throws unless exactly one field has that name.
    /// </summary>
    static void Set(object target, string field, object value) => Fields(target.GetType()).Single(f => f.Name == field).SetValue(target, value);

    static void Call(object target, string method) =>
        target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).Invoke(target, null);
}
