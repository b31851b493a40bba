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

    /// <summary>Reads or sets a static member of the game or of the stand-ins, inside this session.</summary>
    public object Static(string typeName, string member)
    {
        Type type = FindType(typeName);
        FieldInfo field = type.GetField(member, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static);
        if (field != null) return field.GetValue(null);
        return type.GetProperty(member, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
    }

    public void SetStatic(string typeName, string member, object value)
    {
        FindType(typeName).GetField(member, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, value);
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
