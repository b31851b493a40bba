using System;

// dotnet run --project host -- --data DIR [--login PORT] [--bill HOST:PORT]
// Reads one command a line from standard input (see the README) and prints what it is asked to show.
public static class Program
{
    public static int Main(string[] args)
    {
        string data = null, bill = null;
        int login = 3344;
        for (int i = 0; i + 1 < args.Length; i += 2)
        {
            switch (args[i])
            {
                case "--data": data = args[i + 1]; break;
                case "--login": login = int.Parse(args[i + 1]); break;
                case "--bill": bill = args[i + 1]; break;
                default: Console.Error.WriteLine("unknown option " + args[i]); return 2;
            }
        }
        if (data == null)
        {
            Console.Error.WriteLine("usage: host --data DIR [--login PORT] [--bill HOST:PORT]");
            return 2;
        }
        var host = new GameHost(data, login, bill, Console.Out);
        host.Start();
        string line;
        while (!host.Quit && (line = Console.ReadLine()) != null)
        {
            host.Execute(line);
        }
        if (!host.Quit) host.Execute("quit");
        return 0;
    }
}
