// Stand-in for the game server, written for this project; the game's server is not rebuilt.
// It listens on 127.0.0.1 only and plays no game logic.
using System;
using System.Threading;

namespace GameServerStandIn
{
    public static class Program
    {
        /// <summary>
        /// Usage: GameServer [--port N] [--accounts FILE] [--reuse-seconds N] [--idle-seconds N]
        /// [--pvp-fight-seconds N]. Defaults: 9100, data/gameserver/accounts.json, 60, 30, 60. Runs until killed.
        /// </summary>
        public static int Main(string[] args)
        {
            ServerOptions options = new ServerOptions();
            for (int i = 0; i + 1 < args.Length; i += 2)
            {
                switch (args[i])
                {
                    case "--port": options.port = int.Parse(args[i + 1]); break;
                    case "--accounts": options.accountsFile = args[i + 1]; break;
                    case "--reuse-seconds": options.reuseSeconds = int.Parse(args[i + 1]); break;
                    case "--idle-seconds": options.idleSeconds = int.Parse(args[i + 1]); break;
                    case "--pvp-fight-seconds": options.pvpFightSeconds = int.Parse(args[i + 1]); break;
                    default:
                        Console.Error.WriteLine("unknown option " + args[i]);
                        return 2;
                }
            }
            StandInServer server = new StandInServer(options, Console.Out);
            server.Start();
            Console.WriteLine("game server stand-in on 127.0.0.1:" + server.Port + ", accounts from " + options.accountsFile);
            Thread.Sleep(Timeout.Infinite);
            return 0;
        }
    }

    /// <summary>The stand-in's settings.</summary>
    public class ServerOptions
    {
        /// <summary>The port on 127.0.0.1; 0 takes a free one.</summary>
        public int port = 9100;
        /// <summary>The data file of the accounts, their passwords and roles.</summary>
        public string accountsFile = "data/gameserver/accounts.json";
        /// <summary>How long a dropped link's session waits to be reused.</summary>
        public int reuseSeconds = 60;
        /// <summary>How long a link may stay silent (no keep-alive) before it is dropped.</summary>
        public int idleSeconds = 30;
        /// <summary>How long the bet arena's fight lasts before the stand-in ends it.</summary>
        public int pvpFightSeconds = 60;
    }
}
