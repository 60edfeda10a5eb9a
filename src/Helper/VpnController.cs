using Shadowsocks.Controller;

namespace EvnoFen.Helper
{
    /// <summary>
    /// Holds the engines of a connection. SSRController stays null until an SSR connection starts
    /// one.
    /// </summary>
    public class VpnController
    {
        public ShadowsocksController SSRController { get; set; } = null;
    }
}
