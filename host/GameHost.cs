/*
 * Drives the game without the engine, one text command at a time. The constructor points
 * persistent data at the given directory, rewrites the login server entry, sets the bill address
 * and hooks scene building and a per-frame sleep into Runtime. Start then builds the splash scene.
 * Execute splits each line into words, resolves object paths with Find, acts on the object's
 * component or queues input, and usually runs one frame. Command errors become "?" lines, and a
 * quit request from any command or frame shuts the runtime down once.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using UnityEngine;

/// <summary>
/// Plays the engine's part: starts at the splash scene, builds the scene the game asks for, runs
/// frames and turns the player's commands into the input the engine would deliver.
/// </summary>
public class GameHost
{
    readonly TextWriter m_out;
    public bool Quit;

    public GameHost(string dataDir, int loginPort, string bill, TextWriter output)
    {
        m_out = output;
        Directory.CreateDirectory(dataDir);
        Application.persistentDataPath = Path.GetFullPath(dataDir);
        WriteServerSetting(loginPort);
        // BILL is HOST:PORT, split at the colon into the static host and port that TCPClient uses
        // for bills; null takes the local default on port 9050.
        string[] billAddress = (bill ?? "127.0.0.1:9050").Split(':');
        TCPClient.g_strBillIP = billAddress[0];
        TCPClient.g_nBillPort = int.Parse(billAddress[1]);
        Runtime.SceneBuilder = index => Scenes.Build(index, m_out);
        // replies arrive in real time while the frames run faster: give them time while connected
        Runtime.AfterFrame = () =>
        {
            if (TCPClient.client != null && TCPClient.client.Connected) System.Threading.Thread.Sleep(10);
        };
    }

    /// <summary>The login server is the game's own setting (Setting.txt, lines 3 and 4): this machine's stand-in.</summary>
    void WriteServerSetting(int loginPort)
    {
        // A file with fewer than nine lines is replaced by a default nine-line layout. Only
        // indexes 2 and 3 (the third and fourth lines) are then overwritten with the loopback host
        // and the login port, so the other existing lines survive.
        string file = Path.Combine(Application.persistentDataPath, "Setting.txt");
        string[] lines = File.Exists(file) ? File.ReadAllLines(file) : new string[0];
        if (lines.Length < 9) lines = new[] { "1", "1", "", "", "0", "0", "False", "False", "True" };
        lines[2] = "127.0.0.1";
        lines[3] = loginPort.ToString();
        File.WriteAllLines(file, lines);
    }

    public void Start()
    {
        Runtime.Build(() => Scenes.Splash());
    }

    /// <summary>
    /// REST is every word after the command joined by single spaces, or null when there is none.
    /// Most commands end with Runtime.Frame() so scripts react within the same command.
    /// </summary>
    public void Execute(string line)
    {
        List<string> args = Split(line);
        if (args.Count == 0) return;
        string rest = args.Count > 1 ? string.Join(" ", args.Skip(1)) : null;
        try
        {
            switch (args[0])
            {
                case "scene": Runtime.LoadLevel(int.Parse(args[1])); break;
                case "frames": for (int i = int.Parse(args[1]); i > 0 && !Runtime.QuitRequested; i--) Runtime.Frame(); break;
                case "wait": Runtime.Run(float.Parse(args[1], CultureInfo.InvariantCulture)); break;
                case "click": Click(rest); break;
                case "key": Input.QueueKey((KeyCode)Enum.Parse(typeof(KeyCode), args[1])); Runtime.Frame(); break;
                // The last word is the value and every word between it and the command is the
                // path, so unquoted paths with spaces work: [slide, Panel/Music, Slider, 0.5]
                // drags "Panel/Music Slider" to 0.5.
                case "slide": Find(Join(args, 1, args.Count - 1)).GetComponent<UISlider>().Drag(Number(args[args.Count - 1])); Runtime.Frame(); break;
                case "type": Find(args[1]).GetComponent<UIInput>().text = Join(args, 2, args.Count); Runtime.Frame(); break;
                case "trigger":
                case "collide": Runtime.Contact(Find(args[1]), Find(args[2]), args[0] == "trigger"); Runtime.Frame(); break;
                case "stay": Runtime.Contact(Find(args[1]), Find(args[2]), true, true); Runtime.Frame(); break;
                case "move":
                    Find(Join(args, 1, args.Count - 3)).transform.position = new Vector3(Number(args[args.Count - 3]), Number(args[args.Count - 2]), Number(args[args.Count - 1]));
                    Runtime.Frame();
                    break;
                case "swipe":
                    // The Moved touch carries the swipe amount and the Ended touch carries 0; two
                    // frames follow the two queued touches.
                    Input.QueueTouch(TouchPhase.Moved, Number(args[1]));
                    Input.QueueTouch(TouchPhase.Ended, 0);
                    Runtime.Frame();
                    Runtime.Frame();
                    break;
                case "pause": Runtime.Pause(true); Runtime.Pause(false); Runtime.Frame(); break;
                case "show": Show(rest); break;
                case "gui":
                    if (rest == null) foreach (var text in GUILayout.Drawn) m_out.WriteLine(text);
                    else { GUILayout.Press(rest); Runtime.Frame(); }
                    break;
                case "quit": Runtime.QuitRequested = true; break;
                default: m_out.WriteLine("? unknown command " + args[0]); break;
            }
        }
        catch (HostException e)
        {
            m_out.WriteLine("? " + e.Message);
        }
        catch (Exception e)
        {
            // as the engine does: a script's exception is logged and the game goes on
            Runtime.Errors.Add(e.ToString());
            Console.Error.WriteLine("EXCEPTION " + e);
        }
        // QuitRequested may come from the quit command or from a script during any frame this
        // command ran. Quit makes Runtime.Quit run and "quit" print only once, and Program stops
        // reading input once it is set.
        if (Runtime.QuitRequested && !Quit)
        {
            Runtime.Quit();
            Quit = true;
            m_out.WriteLine("quit");
        }
    }

    class HostException : Exception
    {
        public HostException(string message) : base(message) { }
    }

    static float Number(string text) { return float.Parse(text, CultureInfo.InvariantCulture); }

    static string Join(List<string> args, int from, int to) { return string.Join(" ", args.Skip(from).Take(to - from)); }

    /// <summary>Splits on spaces; a "quoted path" stays one word.</summary>
    static List<string> Split(string line)
    {
        var list = new List<string>();
        var word = new StringBuilder();
        bool quoted = false, any = false;
        foreach (char c in line.Trim())
        {
            if (c == '"') { quoted = !quoted; any = true; }
            else if (c == ' ' && !quoted)
            {
                if (any) list.Add(word.ToString());
                word.Clear();
                any = false;
            }
            else { word.Append(c); any = true; }
        }
        if (any) list.Add(word.ToString());
        return list;
    }

    static string PathOf(GameObject go)
    {
        return go.transform.parent == null ? go.name : PathOf(go.transform.parent.gameObject) + "/" + go.name;
    }

    /// <summary>An active object whose path ends with PATH; "PATH#N" takes the N-th of them.</summary>
    public static GameObject Find(string path)
    {
        // A trailing #N picks the N-th match. A '#' at index 0, or one followed by text that is
        // not a number, stays in the path with N = 1; the else branch restores 1 after a failed
        // TryParse zeroes it. E.g. "Close_Button#2" returns the second Close_Button.
        int nth = 1, hash = path.LastIndexOf('#');
        if (hash > 0 && int.TryParse(path.Substring(hash + 1), out nth)) path = path.Substring(0, hash);
        else nth = 1;
        foreach (var go in Runtime.AllObjects(false))
        {
            string full = PathOf(go);
            // A match is the whole path or a tail starting right after a '/', so "Button" does not
            // match "Close_Button"; each match decrements nth, and the one bringing it to zero is
            // returned.
            if ((full == path || full.EndsWith("/" + path)) && --nth == 0) return go;
        }
        throw new HostException("no active object " + path);
    }

    void Click(string path)
    {
        GameObject go = Find(path);
        var listener = go.GetComponent<UIEventListener>();
        if (listener == null || listener.onClick == null) throw new HostException(path + " does not take clicks");
        listener.onClick(go);
        Runtime.Frame();
    }

    void Show(string path)
    {
        if (path != null) Print(Find(path), 0);
        else foreach (var root in Runtime.Roots) if (root.activeSelf) Print(root, 0);
    }

    /// <summary>The number a UIScore shows: its digit sprites Number1.. (leading digit first).</summary>
    static string Digits(GameObject go)
    {
        // Walks Number1, Number2, ... until one is missing, taking the last character of each
        // enabled, named sprite; sprites ending in 4 then 2 give "42", and disabled digits are
        // left out.
        var text = new StringBuilder();
        for (int i = 1; go.transform.FindChild("Number" + i) != null; i++)
        {
            var digit = go.transform.FindChild("Number" + i).GetComponent<UISprite>();
            if (digit.enabled && digit.spriteName != "") text.Append(digit.spriteName[digit.spriteName.Length - 1]);
        }
        return text.ToString();
    }

    /// <summary>Panels parked this far to the side (moved in when shown) are off the screen.</summary>
    const float OffScreen = 1000f;

    void Print(GameObject go, int depth)
    {
        // Uses world x, so an object at x = -1500 is skipped along with all its children.
        if (Math.Abs(go.transform.position.x) >= OffScreen) return;
        var line = new StringBuilder(new string(' ', depth * 2) + go.name);
        var label = go.GetComponent<UILabel>();
        if (label != null && label.enabled) line.Append(" \"" + label.text.Replace("\n", "\\n") + "\"");
        var sprite = go.GetComponent<UISprite>();
        if (sprite != null && sprite.enabled && sprite.spriteName != "") line.Append(" <" + sprite.spriteName + ">");
        var slider = go.GetComponent<UISlider>();
        if (slider != null) line.Append(" slider=" + slider.sliderValue.ToString("0.00", CultureInfo.InvariantCulture));
        var input = go.GetComponent<UIInput>();
        if (input != null) line.Append(" input=\"" + input.text + "\"");
        var listener = go.GetComponent<UIEventListener>();
        if (listener != null && listener.onClick != null) line.Append(" [click]");
        if (go.GetComponent<Rigidbody>() != null) line.Append(" @" + go.transform.position);
        var renderer = go.GetComponent<Renderer>();
        if (renderer != null && !renderer.enabled) line.Append(" (off)");
        var score = go.GetComponent<UIScore>();
        if (score != null) line.Append(" score=" + Digits(go));
        m_out.WriteLine(line);
        // The score's Number children are already summed up in score=, so its subtree is not
        // printed.
        if (score != null) return;
        foreach (Transform child in go.transform)
        {
            if (child.gameObject.activeSelf) Print(child.gameObject, depth + 1);
        }
    }
}
