// Stand-in for the game's login, game and bill servers: starts StandInServer on 127.0.0.1.
// dotnet run --project stubs/GameServer -- [--port 3344] [--bill-port 9050]
using System;
using System.Threading;

public static class Program
{
    public static int Main(string[] args)
    {
        int port = 3344, billPort = 9050;
        for (int i = 0; i + 1 < args.Length; i += 2)
        {
            switch (args[i])
            {
                case "--port": port = int.Parse(args[i + 1]); break;
                case "--bill-port": billPort = int.Parse(args[i + 1]); break;
                default: Console.Error.WriteLine("usage: GameServer [--port PORT] [--bill-port PORT]"); return 2;
            }
        }
        var server = new StandInServer(port, billPort);
        server.Start();
        Console.WriteLine("login and game server on 127.0.0.1:" + server.Port + ", bill server on 127.0.0.1:" + server.BillPort);
        Thread.Sleep(Timeout.Infinite);
        return 0;
    }
}
