// The host's command reader: each typed command becomes input for the player loop, which then
// runs; the on-screen texts that changed are returned as "object path: text" lines.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class Session
{
    readonly string saveDir;
    Dictionary<string, string> shown = new Dictionary<string, string>();
    List<string> shownTappables = new List<string>();
    public bool Ended { get; private set; }

    /// The lift: a point on screen that no game object covers.
    public static readonly Vector2 LiftPoint = new Vector2(-5000, -5000);

    public Session(string saveDir) { this.saveDir = saveDir; }

    public float FrameTime { get { return Application.targetFrameRate > 0 ? 1f / Application.targetFrameRate : 1f / 30; } }

    /// Builds the scene, wakes it and runs its first frame.
    public string Start()
    {
        CultureInfo.DefaultThreadCurrentCulture = CultureInfo.InvariantCulture;
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        Directory.CreateDirectory(saveDir);
        GameScene.Build(saveDir);
        Frame();
        return Changes();
    }

    public void Frame() { Engine.Step(FrameTime); }

    public void Wait(float seconds)
    {
        for (float t = 0; t < seconds - 1e-4f && !Engine.quitRequested; t += FrameTime) Frame();
    }

    public string Run(string line)
    {
        string[] words = line.Trim().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0) return "";
        string result = "";
        try { result = Execute(words[0], words.Skip(1).ToArray()); }
        catch (CommandException e) { result = "? " + e.Message + "\n"; }
        if (Engine.quitRequested && !Ended) { Engine.Quit(); Ended = true; result += "[quit]\n"; }
        // The host holds the main scene only: a scene the game asks for is reported, not loaded.
        if (Engine.sceneRequested != null) { result += "[load scene " + Engine.sceneRequested + "]\n"; Engine.sceneRequested = null; }
        return result + Changes();
    }

    string Execute(string command, string[] args)
    {
        switch (command)
        {
            case "tap":
                if (args.Length == 0 || int.TryParse(args[0], out _))
                {
                    int n = args.Length == 0 ? 1 : int.Parse(args[0]);
                    for (int i = 0; i < n; i++) { Input.AddTouch(TouchPhase.Began, LiftPoint); Frame(); Wait(0.1f); }
                    return "";
                }
                Input.AddTouch(TouchPhase.Began, ScreenPoint(Shown(args[0])));
                Frame();
                return "";
            case "swipe":
                Input.AddTouch(TouchPhase.Moved, ScreenPoint(Shown(args[0])));
                Frame();
                return "";
            case "drag":
                return Drag(Shown(args[0]).transform, float.Parse(args.Length > 1 ? args[1] : "0", CultureInfo.InvariantCulture));
            case "hold":
                return Hold(Shown(args.FirstOrDefault() ?? ""), float.Parse(args.Length > 1 ? args[1] : "1", CultureInfo.InvariantCulture));
            case "press":
                if (args.Length == 0) throw new CommandException("press OBJECT [METHOD [ARG]]");
                return Press(FindObject(args[0]), args.Length > 1 ? args[1] : null, args.Length > 2 ? string.Join(" ", args.Skip(2)) : null);
            case "type":
                if (args.Length == 0) throw new CommandException("type OBJECT [TEXT]");
                return Type(Shown(args[0]), string.Join(" ", args.Skip(1)));
            case "wait":
                Wait(float.Parse(args.FirstOrDefault() ?? "1", CultureInfo.InvariantCulture));
                return "";
            case "key":
                if (!Enum.TryParse(args.FirstOrDefault() ?? "", true, out KeyCode key)) throw new CommandException("no key " + args.FirstOrDefault());
                Input.PressKey(key);
                Frame();
                return "";
            case "pause":
                Engine.Pause(true);
                Frame();
                return "";
            case "resume":
                Engine.Pause(false);
                Frame();
                return "";
            case "show":
                return Show(args.Length == 0 ? null : FindObject(args[0]));
            case "quit":
                Engine.Quit();
                Ended = true;
                return "[quit]\n";
            default:
                throw new CommandException("commands: tap [N|OBJECT], swipe OBJECT, drag OBJECT DX, hold OBJECT SECONDS, press OBJECT METHOD [ARG], type OBJECT TEXT, wait SECONDS, key NAME, pause, resume, show [OBJECT], quit");
        }
    }

    static Vector2 ScreenPoint(GameObject go) { return go.transform.position; }

    /// An object that is on screen: what isn't shown can't be tapped, pressed or typed into.
    static GameObject Shown(string name)
    {
        GameObject go = FindObject(name);
        if (!go.activeInHierarchy) throw new CommandException(Path(go.transform) + " is not shown");
        return go;
    }

    /// A finger put down on the object and lifted after the given time, through its pointer handlers.
    string Hold(GameObject go, float seconds)
    {
        var data = new PointerEventData { position = ScreenPoint(go) };
        foreach (IPointerDownHandler h in go.GetComponents<Component>().OfType<IPointerDownHandler>()) h.OnPointerDown(data);
        Wait(seconds);
        foreach (IPointerUpHandler h in go.GetComponents<Component>().OfType<IPointerUpHandler>()) h.OnPointerUp(data);
        Frame();
        return "";
    }

    /// A finger held on a scroll view's content drags it sideways by dx, 10 pixels a frame, and
    /// lifts: the content follows the finger, as a ScrollRect moves its content.
    string Drag(Transform content, float dx)
    {
        int steps = Math.Max(1, (int)Math.Ceiling(Math.Abs(dx) / 10));
        for (int i = 0; i < steps; i++)
        {
            content.localPosition += new Vector3(dx / steps, 0, 0);
            Input.AddTouch(TouchPhase.Moved, ScreenPoint(content.gameObject));
            Frame();
        }
        Frame();
        return "";
    }

    /// A press on a shown button runs its onClick, each listener in turn; a press naming a method
    /// calls that public method on the object's script, as a button wired to it would: only a
    /// button handler of the scene's (or SetActive on a panel a button shows or hides). A button
    /// that is not enabled refuses.
    string Press(GameObject go, string methodName, string arg)
    {
        string path = Path(go.transform);
        if (methodName == "SetActive" && !GameScene.Panels.Contains(path)) return "(no button shows or hides " + path + ")\n";
        if (methodName != "SetActive" && !go.activeInHierarchy) return "(" + path + " is not shown)\n";
        Button button = go.GetComponent<Button>();
        if (button != null && !button.enabled) return "(" + path + " is not enabled)\n";
        if (methodName == null)
        {
            if (!GameScene.onClick.TryGetValue(go, out string clicks)) throw new CommandException(path + " is not a button");
            string result = "";
            foreach (string click in clicks.Split(';'))
            {
                string[] words = click.Trim().Split(' ');
                string[] target = words[0].Split('.');
                result += Call(FindObject(target[0]), target[1], words.Length > 1 ? words[1] : null);
            }
            return result;
        }
        if (methodName != "SetActive" && !Handlers(go).Any(h => h.EndsWith("." + methodName)))
            return "(no button of " + path + " calls " + methodName + ")\n";
        return Call(go, methodName, arg);
    }

    /// The button handlers that the scene's buttons call on this object's scripts: none on a thing
    /// that is tapped, not pressed (a coin bag and its item, a card).
    static IEnumerable<string> Handlers(GameObject go)
    {
        if (Tapped(go.transform)) return Enumerable.Empty<string>();
        return go.GetComponents<Component>().SelectMany(c => c.GetType().GetMethods().Select(m => c.GetType().Name + "." + m.Name))
            .Where(GameScene.Buttons.Contains).Distinct();
    }

    static bool Tapped(Transform t)
    {
        return t != null && (t.GetComponent<Button>() == null && t.GetComponents<Component>().Any(c => GameScene.Tappables.Contains(c.GetType().Name)) || Tapped(t.parent));
    }

    /// Calls a public method of the object's script, or SetActive on the object, then runs a frame.
    string Call(GameObject go, string methodName, string arg)
    {
        foreach (Component c in go.GetComponents<Component>())
        {
            MethodInfo m = c.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public)
                .FirstOrDefault(x => x.Name == methodName && x.GetParameters().Length == (arg == null ? 0 : 1));
            if (m == null) continue;
            object[] parameters = arg == null ? null : new[] { ParseArgument(arg, m.GetParameters()[0].ParameterType) };
            try { m.Invoke(c, parameters); }
            catch (TargetInvocationException e) { Engine.exceptions.Add(e.InnerException); Debug.LogException(e.InnerException); return "! " + e.InnerException.Message + "\n"; }
            Frame();
            return "";
        }
        // A button may also show or hide an object itself, as Unity's onClick calls GameObject.SetActive.
        if (methodName == "SetActive" && bool.TryParse(arg, out bool show))
        {
            go.SetActive(show);
            Frame();
            return "";
        }
        throw new CommandException(Path(go.transform) + " has no method " + methodName);
    }

    /// Typing into an input field: its text becomes TEXT, then what the scene wired to its change runs.
    string Type(GameObject go, string text)
    {
        InputField field = go.GetComponent<InputField>();
        if (field == null) throw new CommandException(Path(go.transform) + " is not an input field");
        field.text = text;
        if (GameScene.onClick.ContainsKey(go)) return Press(go, null, null);
        Frame();
        return "";
    }

    static object ParseArgument(string arg, Type type)
    {
        if (type == typeof(string)) return arg;
        if (type.IsEnum) return Enum.Parse(type, arg, true);
        if (type == typeof(bool)) return bool.Parse(arg);
        if (type.IsPrimitive) return Convert.ChangeType(arg, type, CultureInfo.InvariantCulture);
        if (typeof(Component).IsAssignableFrom(type)) return FindObject(arg).GetComponent(type);
        throw new CommandException("cannot pass " + type.Name);
    }

    /// An object by its path ("GameUi/textCoin"), its name, or the name of a component type on it.
    public static GameObject FindObject(string name)
    {
        var live = Engine.Objects().Where(g => g.activeInHierarchy).Concat(Engine.Objects()).ToList();
        GameObject go = live.FirstOrDefault(g => Path(g.transform) == name)
            ?? live.FirstOrDefault(g => Path(g.transform).EndsWith("/" + name))
            ?? live.FirstOrDefault(g => g.name == name)
            ?? live.FirstOrDefault(g => g.GetComponents<Component>().Any(c => c.GetType().Name == name));
        if (go == null) throw new CommandException("no object " + name);
        return go;
    }

    public static string Path(Transform t) { return t.parent == null ? t.name : Path(t.parent) + "/" + t.name; }

    /// Every text on screen now: active Text, TextMesh and InputField components by their object's path.
    public static Dictionary<string, string> Texts(GameObject under = null)
    {
        var texts = new Dictionary<string, string>();
        foreach (GameObject go in Engine.Objects())
        {
            if (!go.activeInHierarchy || under != null && !go.transform.IsChildOf(under.transform)) continue;
            foreach (Text t in go.GetComponents<Text>()) if (t.enabled) texts[Path(go.transform)] = t.text;
            foreach (TextMesh t in go.GetComponents<TextMesh>()) texts[Path(go.transform)] = t.text;
            foreach (InputField f in go.GetComponents<InputField>()) if (f.enabled) texts[Path(go.transform)] = f.text;
        }
        return texts;
    }

    /// The text of one object, as a test reads the screen.
    public string TextOf(string name)
    {
        GameObject go = FindObject(name);
        return go.GetComponent<Text>()?.text ?? go.GetComponent<TextMesh>()?.text ?? go.GetComponent<InputField>()?.text;
    }

    /// What the game makes appear for a player to tap (coin bags, gems, plates, cards): its path,
    /// and the sprite it shows where that has a name.
    public static List<string> Tappables(GameObject under = null)
    {
        return Engine.Objects().Where(g => g.activeInHierarchy && (under == null || g.transform.IsChildOf(under.transform))
                && g.GetComponents<Component>().Any(c => GameScene.Tappables.Contains(c.GetType().Name)))
            .Select(g => Path(g.transform) + Named(g.GetComponent<Image>()?.sprite ?? g.GetComponent<SpriteRenderer>()?.sprite)).ToList();
    }

    static string Named(Sprite sprite) { return sprite != null && sprite.name != "" ? " (" + sprite.name + ")" : ""; }

    /// The texts on screen, the shown buttons (with the handler a button calls), and what can be tapped.
    string Show(GameObject under)
    {
        var sb = new StringBuilder();
        foreach (var pair in Texts(under).Where(p => p.Value.Length > 0)) sb.Append(pair.Key).Append(": ").Append(pair.Value.Replace("\n", " | ")).Append('\n');
        foreach (GameObject go in Engine.Objects().Where(g => g.activeInHierarchy && (under == null || g.transform.IsChildOf(under.transform))))
        {
            if (GameScene.onClick.ContainsKey(go)) sb.Append("[button] ").Append(Path(go.transform)).Append('\n');
            foreach (string handler in Handlers(go)) sb.Append("[button] ").Append(Path(go.transform)).Append(' ').Append(handler.Split('.')[1]).Append('\n');
        }
        foreach (string tappable in Tappables(under)) sb.Append("[tap] ").Append(tappable).Append('\n');
        return sb.ToString();
    }

    string Changes()
    {
        var now = Texts();
        var sb = new StringBuilder();
        foreach (var pair in now)
            if (pair.Value.Length > 0 && (!shown.TryGetValue(pair.Key, out string was) || was != pair.Value))
                sb.Append(pair.Key).Append(": ").Append(pair.Value.Replace("\n", " | ")).Append('\n');
        shown = now;
        var tappables = Tappables();
        foreach (string gone in shownTappables.Except(tappables)) sb.Append("- ").Append(gone).Append('\n');
        foreach (string appeared in tappables.Except(shownTappables)) sb.Append("+ ").Append(appeared).Append('\n');
        shownTappables = tappables;
        return sb.ToString();
    }

    class CommandException : Exception { public CommandException(string m) : base(m) { } }
}
