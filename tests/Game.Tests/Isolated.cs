// Runs a test body in an application domain of its own, so the engine's and the game's static
// state start fresh, as in a new process of the player.
using System;

namespace Game.Tests
{
    public static class Isolated
    {
        public static void Run(CrossAppDomainDelegate body)
        {
            AppDomainSetup setup = new AppDomainSetup();
            setup.ApplicationBase = AppDomain.CurrentDomain.BaseDirectory;
            AppDomain domain = AppDomain.CreateDomain("player", null, setup);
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
