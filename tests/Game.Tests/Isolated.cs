// Runs a test body in an application domain of its own, so the engine's and the game's static
// state start fresh, as in a new process of the player. One player runs at a time: Mono's domains
// don't bear being made and unloaded side by side.
using System;

namespace Game.Tests
{
    public static class Isolated
    {
        private static readonly object ms_Lock = new object();

        public static void Run(CrossAppDomainDelegate body)
        {
            lock (ms_Lock)
                RunAlone(body);
        }

        private static void RunAlone(CrossAppDomainDelegate body)
        {
            AppDomainSetup setup = new AppDomainSetup();
            setup.ApplicationBase = AppDomain.CurrentDomain.BaseDirectory;
            AppDomain domain = AppDomain.CreateDomain("player", null, setup);
            try
            {
                domain.SetData("body", body);
                domain.DoCallBack(RunBody);
            }
            finally
            {
                AppDomain.Unload(domain);
            }
        }

        /// <summary>The body, its failure passed back as text: xunit's exceptions don't cross domains.</summary>
        private static void RunBody()
        {
            try
            {
                ((CrossAppDomainDelegate)AppDomain.CurrentDomain.GetData("body"))();
            }
            catch (Exception e)
            {
                throw new Exception(e.ToString());
            }
            finally
            {
                // The links' threads end before the domain goes: Mono can crash unloading a domain
                // whose threads still wait on sockets.
                if (OnlineTests.running != null)
                {
                    OnlineTests.running.Stop();
                    System.Threading.Thread.Sleep(50);
                }
            }
        }
    }
}
