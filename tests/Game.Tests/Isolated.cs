// Runs a test body in an application domain of its own, so the engine's and the game's static
// state start fresh, as in a new process of the player.
using System;

namespace Game.Tests
{
    public static class Isolated
    {
        private static readonly object ms_Lock = new object();

        public static void Run(CrossAppDomainDelegate body)
        {
            AppDomainSetup setup = new AppDomainSetup();
            setup.ApplicationBase = AppDomain.CurrentDomain.BaseDirectory;
            AppDomain domain;
            // Mono sets up its default domain's proxy on the first creation, and two test classes
            // creating their first domains at once can race there.
            lock (ms_Lock)
                domain = AppDomain.CreateDomain("player", null, setup);
            try
            {
                domain.DoCallBack(body);
            }
            finally
            {
                AppDomain.Unload(domain);
            }
        }
    }
}
