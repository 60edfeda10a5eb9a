// Stand-in for the Shadowsocks proxy engine (Shadowsocks.Controller), which no package registry
// here serves. The engine is not rebuilt: this stand-in never starts a proxy or changes the
// system proxy setting, so there is nothing for these members to stop or restore.
namespace Shadowsocks.Controller
{
    public class HttpProxyRunner
    {
        /// <summary>
        /// Ends the local HTTP proxy that the runner started; the stand-in starts none.
        /// </summary>
        public static void Kill()
        {
        }
    }

    public class SystemProxy
    {
        /// <summary>
        /// With true, restores the system proxy setting that the engine replaced; the stand-in
        /// replaces none.
        /// </summary>
        public static void Enforcement_Update(bool isRestore)
        {
        }
    }

    public class ShadowsocksController
    {
        public void Stop()
        {
        }

        public void DisconnectAllConnections()
        {
        }
    }
}
