namespace EvnoFen.Models
{
    /// <summary>
    /// One server of a list that Module_Main saves to and loads from ServerDatas.json.
    /// </summary>
    public class ServerData
    {
    }
}
