// The console host: it does the engine's part for the game's scripts. It builds the scenes, reads one command a line,
// turns keys, clicks and waits into frames of the Unity stand-in, and shows the scene as text.
using System;
using System.Globalization;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Host
{
    /// <summary>
    /// Set by the sceneLoaded handler and cleared by Frame, so Frame can tell whether a scene
    /// loaded within it.
    /// </summary>
    static bool loaded;

    public static void Main()
    {
        Start();
        string line;
        // Stops when the engine asks to quit, input ends, or Execute returns false.
        while (!Engine.QuitRequested && (line = Console.ReadLine()) != null && Execute(line)) { }
    }

    /// <summary>A fresh start of the game: the scenes are registered and MenuScene loads.</summary>
    public static void Start()
    {
        Engine.Reset();
        Scenes.Register();
        // Subscribed before the first load, so MenuScene's load is printed too.
        SceneManager.sceneLoaded += (scene, mode) =>
        {
            Console.WriteLine("scene " + scene.name);
            loaded = true;
        };
        SceneManager.LoadScene("MenuScene");
        Frame();
    }

    /// <summary>One frame; a scene that loads in it runs its first frame too, as the engine updates a scene before it draws it.</summary>
    static void Frame()
    {
        loaded = false;
        Engine.Frame();
        if (loaded) Engine.Frame();
    }

    /// <summary>Carries out one command; false when the run should end.</summary>
    public static bool Execute(string line)
    {
        // Runs of spaces are ignored; arg is empty when a command has none.
        var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0) return true;
        var arg = words.Length > 1 ? words[1] : "";
        switch (words[0])
        {
            case "quit":
                return false;
            case "show":
                // Starts from root objects and lets Show walk their children; no frame runs.
                foreach (var go in Engine.AllObjects.Where(g => g.transform.parent == null)) Show(go, 0);
                return true;
            case "wait":
                // Seconds become frames at 60 a second: 0.5 gives 30, 1.01 gives 60.6 and so 61,
                // and text that is no number gives 0. Wait returns here, so no extra frame
                // follows.
                var frames = Math.Round(Number(arg) * 60);
                for (var i = 0; i < frames && !Engine.QuitRequested; i++) Engine.Frame();
                return true;
            case "load":
                SceneManager.LoadScene(arg);
                break;
            case "click":
            case "hover":
                var button = Find<Button>(arg);
                if (button == null) return Fail("no active button " + arg);
                // While a map button's lock cover is active, the click or hover goes to the
                // cover's button instead.
                if (Scenes.Covers.TryGetValue(button.gameObject, out var cover) && cover.activeInHierarchy) button = cover.GetComponent<Button>();
                if (words[0] == "hover")
                {
                    // Hover plays through the first BTNFX in the scene and ignores whether the
                    // button is interactable.
                    var fx = UnityEngine.Object.FindObjectOfType<BTNFX>();
                    if (fx == null) return Fail("no button sounds in this scene");
                    fx.HoverBTN();
                }
                else if (!button.interactable) return Fail("button " + arg + " is not interactable");
                else button.onClick.Invoke();
                break;
            case "key":
                if (!Enum.TryParse(arg, true, out KeyCode key)) return Fail("unknown key " + arg);
                Input.PressKey(key);
                break;
            // With any other word count these cases don't match, and the line is reported as an
            // unknown command.
            case "drag" when words.Length == 3:
                Input.DragRightMouse(Number(words[1]), Number(words[2]));
                break;
            case "type" when words.Length == 3:
                var field = Find<TextMeshProUGUI>(arg);
                if (field == null || !Scenes.Validators.TryGetValue(field.gameObject, out var validator)) return Fail("no input field " + arg);
                // Each character goes through the validator with the caret at the end of the text.
                // The validator may change the text before it is stored back.
                foreach (var ch in words[2])
                {
                    var text = field.text;
                    var pos = text.Length;
                    validator.Validate(ref text, ref pos, ch);
                    field.text = text;
                }
                break;
            case "pick" when words.Length == 3:
                var dropdown = Find<TMP_Dropdown>(arg);
                if (dropdown == null) return Fail("no dropdown " + arg);
                // Truncated: 2.7 picks 2, and text that is no number picks 0.
                dropdown.value = (int)Number(words[2]);
                break;
            default:
                return Fail("unknown command: " + line);
        }
        // Commands that change state end with one frame, so their effects show before the next
        // line.
        Frame();
        return true;
    }

    /// <summary>
    /// Invariant culture reads "0.5" the same everywhere; unparseable text gives 0.
    /// </summary>
    static float Number(string text) => float.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out var n) ? n : 0f;

    /// <summary>
    /// Returns true, so a bad line is reported and the run goes on.
    /// </summary>
    static bool Fail(string why)
    {
        Console.WriteLine(why);
        return true;
    }

    /// <summary>
    /// Takes the first active object of that name that has a T; all others are skipped.
    /// </summary>
    static T Find<T>(string name) where T : Component =>
        Engine.AllObjects.Where(g => g.name == name && g.activeInHierarchy).Select(g => g.GetComponent<T>()).FirstOrDefault(c => c != null);

    static void Show(GameObject go, int depth)
    {
        // An inactive object hides its whole subtree, and Node children of a Route are left out.
        // Since && binds before ||, the Route test applies only to Node names.
        if (!go.activeSelf || go.name.StartsWith("Node") && go.transform.parent?.GetComponent<Route>() != null) return;
        var text = go.GetComponent<Text>()?.text ?? go.GetComponent<TextMeshProUGUI>()?.text;
        var button = go.GetComponent<Button>();
        Console.WriteLine(new string(' ', 2 * depth) + go.name + " " + go.transform.position
            + (text != null ? " \"" + text + "\"" : "") + (button != null && !button.interactable ? " (not interactable)" : ""));
        for (var i = 0; i < go.transform.childCount; i++) Show(go.transform.GetChild(i).gameObject, depth + 1);
    }
}
