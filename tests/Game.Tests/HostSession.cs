using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Runtime.Loader;

/// <summary>
/// Runs the host in a load context of its own, so that each test starts with the game's statics fresh,
/// and gives it commands the way a player does on standard input.
/// </summary>
public sealed class HostSession
{
    class Context : AssemblyLoadContext
    {
        protected override Assembly Load(AssemblyName name)
        {
            string file = Path.Combine(AppContext.BaseDirectory, name.Name + ".dll");
            return name.Name == "host" || name.Name == "Game" || name.Name == "Stubs" ? LoadFromAssemblyPath(file) : null;
        }
    }

    // the game's socket callbacks run on the thread pool: keep threads at hand so replies are read promptly
    static HostSession() { System.Threading.ThreadPool.SetMinThreads(32, 32); }

    readonly Context m_context = new Context();
    readonly StringWriter m_out = new StringWriter();
    readonly object m_host;
    readonly MethodInfo m_execute;
    public readonly string Data;

    /// <summary>With no server given, the login port is one that nothing listens on.</summary>
    public HostSession(string data = null, int loginPort = 0, string bill = null)
    {
        Data = data ?? Directory.CreateTempSubdirectory("coins-host").FullName;
        Assembly host = m_context.LoadFromAssemblyName(new AssemblyName("host"));
        Type type = host.GetType("GameHost");
        m_host = Activator.CreateInstance(type, Data, loginPort == 0 ? ClosedPort() : loginPort, bill, m_out);
        m_execute = type.GetMethod("Execute");
        type.GetMethod("Start").Invoke(m_host, null);
    }

    static int ClosedPort()
    {
        var listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        int port = ((IPEndPoint)listener.LocalEndpoint).Port;
        listener.Stop();
        return port;
    }

    /// <summary>Runs the commands and returns what the host printed for them.</summary>
    public string Run(params string[] commands)
    {
        m_out.GetStringBuilder().Clear();
        foreach (string command in commands) m_execute.Invoke(m_host, new object[] { command });
        return m_out.ToString();
    }

    /// <summary>Runs a frame at a time, giving a server's replies real time, until SHOW prints TEXT (5 s at most).</summary>
    public string Until(string show, string text)
    {
        string screen = "";
        for (int i = 0; i < 250 && !screen.Contains(text); i++)
        {
            System.Threading.Thread.Sleep(20);
            screen = Run("frames 1", show);
        }
        return screen;
    }

    /// <summary>Reads or sets a static member of the game or of the stand-ins, inside this session.</summary>
    public object Static(string typeName, string member)
    {
        Type type = FindType(typeName);
        FieldInfo field = type.GetField(member, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static);
        if (field != null) return field.GetValue(null);
        return type.GetProperty(member, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
    }

    public object Call(string typeName, string method, params object[] args)
    {
        return FindType(typeName).GetMethod(method, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, args);
    }

    /// <summary>
    /// A player's way into Game1 once the tutorial is done: through the main menu's start button, which
    /// writes the save files; the loading scene takes a frame, Game1 is built at the end of the next.
    /// </summary>
    public static HostSession AtGame1(string data = null, int loginPort = 0, Random draws = null)
    {
        var host = new HostSession(data, loginPort);
        if (draws != null) host.SetStatic("UnityEngine.Random", "Generator", draws);
        return host.ToGame1();
    }

    /// <summary>From the splash to Game1, as AtGame1 does, for a session set up by its caller.</summary>
    public HostSession ToGame1()
    {
        Run("wait 7");
        SetStatic("TxtSetingFile", "g_bShowUserGuide", false);
        Run("click StarGame_Button", "frames 3");
        return this;
    }

    /// <summary>The script exceptions the engine stand-in has logged in this session.</summary>
    public System.Collections.IList Errors { get { return (System.Collections.IList)Static("UnityEngine.Runtime", "Errors"); } }

    public void SetStatic(string typeName, string member, object value)
    {
        FindType(typeName).GetField(member, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, value);
    }

    /// <summary>Calls a method of a script on the active object at PATH, as another script would.</summary>
    public object Send(string path, string script, string method, params object[] args)
    {
        object target = Component(path, script);
        MethodInfo m = target.GetType().GetMethod(method, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
        ParameterInfo[] parameters = m.GetParameters();
        for (int i = 0; i < args.Length; i++)
        {
            if (parameters[i].ParameterType.IsEnum) args[i] = Enum.ToObject(parameters[i].ParameterType, args[i]);
        }
        return m.Invoke(target, args);
    }

    /// <summary>A field of a component on the active object at PATH, as text (for example a body's velocity).</summary>
    public string Field(string path, string component, string field)
    {
        object target = Component(path, component);
        return target.GetType().GetField(field).GetValue(target).ToString();
    }

    /// <summary>Sets a field of a component on the active object at PATH, as the inspector would.</summary>
    public void SetField(string path, string component, string field, object value)
    {
        object target = Component(path, component);
        target.GetType().GetField(field).SetValue(target, value);
    }

    object Component(string path, string component)
    {
        object go = Call("GameHost", "Find", path);
        return go.GetType().GetMethod("GetComponent").MakeGenericMethod(FindType(component)).Invoke(go, null);
    }

    Type FindType(string name)
    {
        foreach (Assembly assembly in m_context.Assemblies)
        {
            Type type = assembly.GetType(name);
            if (type != null) return type;
        }
        throw new ArgumentException("no type " + name);
    }

    public string File(string name)
    {
        string path = Path.Combine(Data, name);
        return System.IO.File.Exists(path) ? System.IO.File.ReadAllText(path) : null;
    }
}

/// <summary>
/// Fixed draws for UnityEngine.Random: each range gives its lowest value, except the draws out of 100
/// (random event, mushroom) which give Percent, and out of 1000 (luck wheel) which take the queued values.
/// </summary>
public sealed class Draws : Random
{
    public int Percent;
    public readonly System.Collections.Generic.Queue<int> Wheel = new System.Collections.Generic.Queue<int>();

    public Draws(int percent = 0, params int[] wheel)
    {
        Percent = percent;
        foreach (int n in wheel) Wheel.Enqueue(n);
    }

    public override int Next(int minValue, int maxValue)
    {
        if (maxValue == 100) return Percent;
        if (maxValue == 1000 && Wheel.Count > 0) return Wheel.Dequeue();
        return minValue;
    }

    public override double NextDouble() { return 0; }
}
