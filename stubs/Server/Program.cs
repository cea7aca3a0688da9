// Stand-in for the game's server: starts it on 127.0.0.1 (--port N, 0 or none = a free port) and
// prints "listening <url>" as its first line; runs until stopped (Ctrl+C or the process is ended).
using System;
using System.Threading;

namespace ServerStandIn
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            int port = 0;
            for (int i = 0; i < args.Length - 1; i++)
                if (args[i] == "--port" && !int.TryParse(args[i + 1], out port)) { Console.Error.WriteLine("usage: Server [--port N]"); return 2; }
            var server = new GameServer();
            server.Start(port);
            Console.WriteLine("listening " + server.BaseUrl);
            Console.WriteLine("seeded login: email " + GameServer.SeedEmail + ", password " + GameServer.SeedPassword);
            var stop = new ManualResetEvent(false);
            Console.CancelKeyPress += (s, e) => { e.Cancel = true; stop.Set(); };
            stop.WaitOne();
            server.Stop();
            return 0;
        }
    }
}
