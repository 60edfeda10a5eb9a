namespace EvnoFen.Helper
{
    /// <summary>
    /// IPv4 routes; MainWindowViewModel keeps lists of the original and the tunnelling entries.
    /// </summary>
    public class IP4Route
    {
        public class Ip4RouteEntry
        {
        }
    }
}
