// Stands in for Unity's host (the player): it loads scenes, runs frames and takes the user's taps
// as typed commands, one a line:
//   tap Method [arg] | tap Component.Method [arg] | press path | click | type path text
//   wait seconds | show | scene name | quit
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Runs the game from S0_Logo and carries out commands; everything is printed through Debug.Log.
/// </summary>
public class Player
{
    // Settling after an action stops after this much game time (10 s of 0.02 s frames).
    private const int SettleFrameCap = 500;

    private bool quit;

    /// <summary>Resets the engine and uses persistentPath as Application.persistentDataPath.</summary>
    public Player(string persistentPath)
    {
        Engine.Reset();
        Application.persistentDataPath = Path.GetFullPath(persistentPath);
        Directory.CreateDirectory(Application.persistentDataPath);
    }

    /// <summary>True after quit (the command or Application.Quit).</summary>
    public bool HasQuit { get { return quit || Engine.QuitRequested; } }

    /// <summary>
    /// When set, `wait s` also lets its time pass on the wall clock, as the host's frames would, s
    /// seconds before its last frame: the program sets it; tests run frames without sleeping.
    /// </summary>
    public bool RealTime { get; set; }

    /// <summary>Loads S0_Logo and runs one frame.</summary>
    public void Start()
    {
        Engine.LoadSceneNow("S0_Logo");
        Engine.Frame();
    }

    /// <summary>Runs one command and returns what was printed during it.</summary>
    public string Do(string commandLine)
    {
        TextWriter original = Debug.Out;
        StringWriter captured = new StringWriter();
        Debug.Out = new TeeWriter(original, captured);
        try
        {
            Run((commandLine ?? "").Trim());
        }
        catch (Exception e)
        {
            Engine.ReportException(e);
        }
        finally
        {
            Debug.Out = original;
        }
        return captured.ToString();
    }

    /// <summary>Saves PlayerPrefs.</summary>
    public void Quit()
    {
        PlayerPrefs.Save();
    }

    /// <summary>
    /// Plays from standard input; the save folder is GAME_PERSISTENT_PATH, else ./save.
    /// </summary>
    public static void Main(string[] args)
    {
        Console.OutputEncoding = new UTF8Encoding(false);
        string path = Environment.GetEnvironmentVariable("GAME_PERSISTENT_PATH");
        Player player = new Player(string.IsNullOrEmpty(path) ? Path.Combine(Directory.GetCurrentDirectory(), "save") : path);
        player.RealTime = true;
        player.Start();
        using (StreamReader input = new StreamReader(Console.OpenStandardInput(), new UTF8Encoding(false)))
        {
            string line;
            while (!player.HasQuit && (line = input.ReadLine()) != null)
            {
                if (line.Trim().Length > 0)
                {
                    Debug.Log("> " + line);
                    player.Do(line);
                }
            }
        }
        player.Quit();
    }

    private void Run(string line)
    {
        int space = line.IndexOf(' ');
        string command = space < 0 ? line : line.Substring(0, space);
        string rest = space < 0 ? "" : line.Substring(space + 1).Trim();
        switch (command)
        {
            case "tap":
                Tap(rest);
                break;
            case "press":
                Press(rest);
                break;
            case "click":
                Input.held = true;
                Engine.Frame();
                Input.held = false;
                Engine.Frame();
                Settle();
                break;
            case "type":
                TypeText(rest);
                break;
            case "wait":
                float seconds;
                if (!float.TryParse(rest, NumberStyles.Float, CultureInfo.InvariantCulture, out seconds))
                {
                    Debug.LogError("wait needs seconds");
                    break;
                }
                // With RealTime each frame waits for its moment, so the last runs once s have passed.
                DateTime begun = DateTime.Now;
                int frames = (int)Math.Ceiling(seconds / 0.02f - 1e-4);
                for (int i = 1; i <= frames && !HasQuit; i++)
                {
                    TimeSpan due = begun.AddSeconds(i == frames ? seconds : i * 0.02) - DateTime.Now;
                    if (RealTime && due > TimeSpan.Zero)
                    {
                        System.Threading.Thread.Sleep(due);
                    }
                    Engine.Frame();
                }
                break;
            case "show":
                Show();
                break;
            case "scene":
                SceneManager.LoadScene(rest);
                Settle();
                break;
            case "quit":
                Quit();
                quit = true;
                break;
            default:
                Debug.LogError("unknown command: " + line);
                break;
        }
    }

    // Runs at least 2 frames, then on while a scene load waits, a fade runs or a new component
    // waits for its Start (at most 10 s).
    private void Settle()
    {
        for (int i = 0; i < SettleFrameCap && !HasQuit && (i < 2 || Engine.ScenePending || Engine.StartPending || Fading()); i++)
        {
            Engine.Frame();
        }
    }

    private static bool Fading()
    {
        return UnityEngine.Object.FindObjectsOfType<FadeFilter>().Any(f => !f.IsIdle);
    }

    // tap [Component.]Method [arg]: clicks the button of the loaded scene whose onClick the scene
    // file wires to that handler and argument, if a user could press it; it runs all its listeners.
    private void Tap(string rest)
    {
        string[] words = rest.Split(new[] { ' ' }, 2);
        string method = words[0].Substring(words[0].LastIndexOf('.') + 1);
        string arg = words.Length > 1 ? words[1].Trim() : "";
        List<Button> bound = Buttons().Where(b => b.onClick.persistent.Any(p =>
        {
            string[] call = p.Key.Split(new[] { ' ' }, 2);
            return (call[0] == words[0] || call[0].EndsWith("." + method) && words[0] == method) && (call.Length > 1 ? call[1] : "") == arg;
        })).ToList();
        if (bound.Count == 0)
        {
            Debug.LogError("tap " + rest + ": no button of the scene calls it");
            return;
        }
        Button button = bound.FirstOrDefault(Pressable);
        if (button == null)
        {
            Button shown = bound.FirstOrDefault(b => b.gameObject.activeInHierarchy);
            Debug.LogError("tap " + rest + ": its button " + Engine.PathOf((shown ?? bound[0]).gameObject) + " is " + (shown != null ? "disabled" : "hidden"));
            return;
        }
        GameObject cover = CoverOver(button.gameObject);
        if (cover != null)
        {
            Debug.LogError("tap " + rest + ": its button " + Engine.PathOf(button.gameObject) + " is covered by " + Engine.PathOf(cover));
            return;
        }
        Debug.Log("tap " + Engine.PathOf(button.gameObject));
        Guard(() => button.onClick.Invoke());
        Settle();
    }

    // The Buttons of the loaded scene (its own objects before the kept ones), shown or not.
    private static IEnumerable<Button> Buttons()
    {
        return Engine.SceneRootsFirst().SelectMany(Engine.Tree).SelectMany(g => g.GetComponents<Button>());
    }

    private static bool Pressable(Button button)
    {
        return button.gameObject.activeInHierarchy && button.interactable && button.enabled;
    }

    // The covering panel shown over go, if go is not inside it: the panel takes the click.
    private static GameObject CoverOver(GameObject go)
    {
        return SceneTable.Covers.FirstOrDefault(cover => cover && cover.activeInHierarchy && !Engine.Tree(cover).Contains(go));
    }

    // The tap that clicks the button: its first wired call, by method alone where that names no
    // other component's call in the scene.
    private static string TapFor(Button button)
    {
        string call = button.onClick.persistent[0].Key;
        string bare = call.Substring(call.IndexOf('.') + 1);
        bool other = Buttons().SelectMany(b => b.onClick.persistent)
            .Any(p => p.Key != call && p.Key.Substring(p.Key.IndexOf('.') + 1) == bare);
        return "tap " + (other ? call : bare);
    }

    // press path: the listeners the code added (Button.onClick, EventTrigger PointerClick).
    private void Press(string path)
    {
        Transform found = Engine.FindPath(null, path, false);
        if (found == null)
        {
            Debug.LogError("press " + path + ": no active object there");
            return;
        }
        GameObject go = found.gameObject;
        GameObject cover = CoverOver(go);
        if (cover != null)
        {
            Debug.LogError("press " + path + ": it is covered by " + Engine.PathOf(cover));
            return;
        }
        Debug.Log("press " + path);
        Button button = (Button)go.Existing(typeof(Button));
        if (button != null && !Pressable(button))
        {
            Debug.Log("press " + path + ": the button is disabled");
            return;
        }
        bool fired = false;
        if (button != null && button.onClick.ListenerCount > 0)
        {
            fired = true;
            Guard(() => button.onClick.Invoke());
        }
        EventTrigger trigger = (EventTrigger)go.Existing(typeof(EventTrigger));
        if (trigger != null)
        {
            foreach (EventTrigger.Entry entry in trigger.triggers.Where(e => e.eventID == EventTriggerType.PointerClick).ToList())
            {
                fired = true;
                Guard(() => entry.callback.Invoke(new PointerEventData()));
            }
        }
        if (!fired)
        {
            Debug.LogError("press " + path + ": no listeners");
        }
        Settle();
    }

    // type path text: fills the InputField and ends the edit.
    private void TypeText(string rest)
    {
        int space = rest.IndexOf(' ');
        string path = space < 0 ? rest : rest.Substring(0, space);
        string text = space < 0 ? "" : rest.Substring(space + 1);
        Transform found = Engine.FindPath(null, path, false);
        if (found == null)
        {
            Debug.LogError("type " + path + ": no active object there");
            return;
        }
        InputField field = found.gameObject.GetComponent<InputField>();
        if (!field.interactable || !field.enabled)
        {
            Debug.LogError("type " + path + ": the input is disabled");
            return;
        }
        Debug.Log("type " + path);
        Guard(() =>
        {
            field.text = text;
            field.onEndEdit.Invoke(text);
        });
        Settle();
    }

    // show: every active Text, Image, Button and InputField by path, in hierarchy order; an empty
    // object that holds none of them (a panel of the scene) by its path alone.
    private static void Show()
    {
        Debug.Log("[screen] " + Engine.SceneName);
        foreach (GameObject root in Engine.SceneRootsFirst())
        {
            foreach (GameObject go in Engine.Tree(root).Where(g => g.activeInHierarchy))
            {
                string path = Engine.PathOf(go);
                if (go.transform.childCount == 0 && go.transform.parent != null && go.GetComponents<Behaviour>().Length == 0)
                {
                    Debug.Log(path);
                }
                foreach (Behaviour c in go.GetComponents<Behaviour>().Where(b => b.enabled || b is Button))
                {
                    if (c is Text)
                    {
                        Debug.Log(path + ": " + ((Text)c).text.Replace("\r", "").Replace("\n", "\\n"));
                    }
                    else if (c is Image)
                    {
                        Sprite sprite = ((Image)c).sprite;
                        Debug.Log(path + ": " + (sprite == null ? "none" : sprite.name));
                    }
                    else if (c is Button)
                    {
                        Button button = (Button)c;
                        Debug.Log(path + ": [button] " + (button.interactable && button.enabled ? "interactable" : "disabled")
                            + (button.onClick.persistent.Count > 0 ? " (" + TapFor(button) + ")" : ""));
                    }
                    else if (c is InputField)
                    {
                        Debug.Log(path + ": [input] " + ((InputField)c).text);
                    }
                }
            }
        }
    }

    private static void Guard(Action action)
    {
        try
        {
            action();
        }
        catch (Exception e)
        {
            Engine.ReportException(e);
        }
    }

    /// <summary>Writes to two writers (the console and the capture of Do).</summary>
    private sealed class TeeWriter : TextWriter
    {
        private readonly TextWriter first;
        private readonly TextWriter second;

        public TeeWriter(TextWriter first, TextWriter second)
        {
            this.first = first;
            this.second = second;
        }

        public override Encoding Encoding { get { return first.Encoding; } }

        public override void Write(char value)
        {
            first.Write(value);
            second.Write(value);
        }

        public override void Write(string value)
        {
            first.Write(value);
            second.Write(value);
        }

        public override void WriteLine(string value)
        {
            first.WriteLine(value);
            second.WriteLine(value);
        }

        public override void Flush()
        {
            first.Flush();
            second.Flush();
        }
    }
}
