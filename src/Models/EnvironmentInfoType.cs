namespace EvnoFen.Models
{
    /// <summary>
    /// The user's settings as Module_Main.ReadEnvironmentInfo reads them from the registry.
    /// </summary>
    public class EnvironmentInfoType
    {
        /// <summary>
        /// Flags stay false until set from the registry.
        /// </summary>
        public bool LoginIDSaveFlag { get; set; }
        public bool AutoConnect { get; set; }
        public bool AutoTypeConnect { get; set; }
        public bool AutoLogin { get; set; }
        public bool AutoDNS { get; set; }
        public bool IDSave { get; set; }
        public bool Auto3DayAlarm { get; set; }
        public bool AutoReLoad { get; set; }
        public bool AutoStealth { get; set; }

        /// <summary>
        /// String settings stay null, not empty, until set from the registry.
        /// </summary>
        public string CultureType { get; set; }
        public string ConnectMode { get; set; }
        public string ConnectProtocol { get; set; }
        public string FileReceivePath { get; set; }
        public string Guid { get; set; }
        public string ReadAlarmDate { get; set; }
        public string LoginID { get; set; }
        public string LoginPassword { get; set; }
        public string DNS { get; set; }
        public string SubDNS { get; set; }
    }
}
