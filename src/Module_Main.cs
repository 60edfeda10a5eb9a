using Hardcodet.Wpf.TaskbarNotification;
using HtmlAgilityPack;
using Newtonsoft.Json;
using EvnoFen.Helper;
using EvnoFen.Models;
using EvnoFen.Windows;
using Shadowsocks.Controller;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Management;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Resources;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Windows;
using System.Windows.Input;
using System.Windows.Interop;

namespace EvnoFen
{
    /// <summary>
    /// Static holder for app-wide state and helpers. Every field is shared by the UI thread and the
    /// worker threads below, with no locking here.
    /// </summary>
    public class Module_Main
    {

        public static EnvironmentInfoType EnvironmentInfo = new EnvironmentInfoType();
        /// <summary>
        /// Shared instance that DecryptData uses as is. It has no usable key until
        /// ReadEnvironmentInfo assigns desKey to Key and IV.
        /// </summary>
        public static DESCryptoServiceProvider des = new DESCryptoServiceProvider();
        public static ResourceManager resourceManager = new ResourceManager("EvnoFen.Localization.res", typeof(Localization.res).Assembly);
        public static System.Globalization.CultureInfo cultureInfo = System.Globalization.CultureInfo.CurrentCulture;

        public static Window _mainWindow { get; set; } = null;
        public static Window _subWindow { get; set; } = null;
        public static Window _extendWindow { get; set; } = null;
        public static Account loginUser = null;
        public static string noticePath { get; set; } = string.Empty;
        public static string server_key = string.Empty;
        /// <summary>
        /// Worker thread handles are kept here so other code can test or stop them. IsLoadWorking
        /// reads loadWork.
        /// </summary>
        public static Thread chatTimeThread = null;
        public static Thread loginThread = null;
        public static Thread connectThread = null;
        public static Thread serverLoadThread = null;
        public static Thread infoStatusCheckThread = null;
        public static Thread searchThread = null;
        public static Thread runTimeThread = null;
        public static Thread payCheckThread = null;
        public static Thread loadWork = null;
        public static Thread pingWork = null;
        public static Thread noticeDetailWork = null;
        public static Thread iconScaleXThread = null;
        /// <summary>
        /// These same bytes are both key and IV for EncryptData and, through des, for DecryptData.
        /// Changing them makes every stored LoginPassword undecryptable.
        /// </summary>
        public static byte[] desKey = Encoding.ASCII.GetBytes("ABCDEFGH");
        public static bool isNewVersion = false;
        public static bool isOpenMenu = false;
        public static bool isYesNo = false;
        public static string withdrawPwd = string.Empty;
        public static int refreshPayTime = 300000; //5분마다

        /// <summary>
        /// Also used as the WireGuard tunnel service name and the RAS entry name. Cleanup finds
        /// existing ones by this exact string.
        /// </summary>
        public static readonly string productName = "CylaNor-new";
        public static readonly string regPath = "Software\\CylaNor-new\\CylaNor-new";
        public static string tempPath { get; set; } = "\\temp";
        public static string homePageUrl { get; set; } = string.Empty;
        public static string startupPath { get; set; } = AppDomain.CurrentDomain.BaseDirectory;

        /// <summary>
        /// These three paths pick the 64- or 32-bit binaries by OS bitness, not by the bitness of
        /// this process.
        /// </summary>
        public static string wireGuardTempPath = System.Environment.Is64BitOperatingSystem == true ? System.Windows.Forms.Application.StartupPath + "\\temp\\wg64\\" : System.Windows.Forms.Application.StartupPath + "\\temp\\wg32\\";
        public static string wireGuardWgFile = System.Environment.Is64BitOperatingSystem == true ? System.Windows.Forms.Application.StartupPath + "\\temp\\wg64\\wg64.exe" : System.Windows.Forms.Application.StartupPath + "\\temp\\wg32\\wg32.exe";
        public static string wireGuardWireguardFile = System.Environment.Is64BitOperatingSystem == true ? System.Windows.Forms.Application.StartupPath + "\\temp\\wg64\\wireguard64.exe" : System.Windows.Forms.Application.StartupPath + "\\temp\\wg32\\wireguard32.exe";


        public static string connectState = "OFF";//PREV OFF/ ON / NEXT OFF
        public static string subViewType = "";

        public static string userId = string.Empty;
        public static string userPwd = string.Empty;


        #region 날짜 시간 모듈

        /// <summary>
        /// Only the low 32 bits of x are used, and their byte order is reversed. For example,
        /// 0x11223344 becomes 0x44332211.
        /// </summary>
        public static uint SwapEndianness(ulong x)
        {
            return (uint)(((x & 0x000000ff) << 24) +
                        ((x & 0x0000ff00) << 8) +
                        ((x & 0x00ff0000) >> 8) +
                        ((x & 0xff000000) >> 24));
        }
        public static DateTime GetNowTime()
        {
            try
            {
                const string ntpServer = "kr.pool.ntp.org";

                var ntpData = new byte[48];
                ntpData[0] = 0x1B; //LeapIndicator = 0 (no warning), VersionNum = 3 (IPv4 only), Mode = 3 (Client Mode)

                var addresses = Dns.GetHostEntry(ntpServer).AddressList;
                // The first resolved address is used with an IPv4 socket. If that address is IPv6,
                // Connect throws and the local time is returned.
                var ipEndPoint = new IPEndPoint(addresses[0], 123);
                using (var socket = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp))
                {
                    socket.ReceiveTimeout = 3000; // a lost reply throws, and the local time is used
                    socket.Connect(ipEndPoint);
                    socket.Send(ntpData);
                    socket.Receive(ntpData);
                    socket.Close();
                }

                // The transmit timestamp is at bytes 40..47 of the reply: seconds, then fraction,
                // both big-endian. That is why both are byte-swapped next.
                var intPart = BitConverter.ToUInt32(ntpData, 40);
                var fractPart = BitConverter.ToUInt32(ntpData, 44);

                intPart = SwapEndianness(intPart);
                fractPart = SwapEndianness(fractPart);

                // Seconds since 1900 times 1000, plus the 32-bit fraction scaled to ms. For
                // example, a fraction of 0x40000000 adds 0x40000000*1000/2^32 = 250 ms.
                var milliseconds = (intPart * 1000ul) + ((fractPart * 1000ul) / 0x100000000ul);
                var dateTimeV = new DateTime(1900, 1, 1, 0, 0, 0, DateTimeKind.Utc).AddMilliseconds(milliseconds);

                // Only the NTP result is converted to Korea Standard Time. The fallbacks below
                // return the machine's local time unchanged.
                return TimeZoneInfo.ConvertTimeFromUtc(dateTimeV, TimeZoneInfo.FindSystemTimeZoneById("Korea Standard Time"));
            }
            catch (ThreadAbortException) { return DateTime.Now; }
            catch (Exception) { return DateTime.Now; }
        }
        #endregion
        public static bool CheckEnglishNumber(string letter)
        {
            // 문자열이 빈 문자열인 경우 False리턴
            if (letter.Equals(string.Empty)) { return false; }

            bool flag = true;

            // 문자열에 영어가 포함되어 있는 확인
            System.Text.RegularExpressions.Regex reg1 = new System.Text.RegularExpressions.Regex("[a-zA-Z]");
            bool isAlp = reg1.IsMatch(letter);

            // 문자열에 숫자가 포함되어 있는지 확인
            System.Text.RegularExpressions.Regex reg2 = new System.Text.RegularExpressions.Regex("[0-9]");
            bool isNum = reg2.IsMatch(letter);

            // 문자열에 특수문자가 포함되어 있는지 확인
            System.Text.RegularExpressions.Regex reg3 = new System.Text.RegularExpressions.Regex("[!@#$%^&*()_+{}\\[\\]:;\"'<,>.?/\\|`~]");
            bool isSp = reg3.IsMatch(letter);

            // All three classes are required. For example, "abc123" gives false and "abc123!"
            // gives true.
            if (!isAlp || !isNum || !isSp)
            {
                flag = false;
            }

            return flag;
        }

        public static bool DNSRollBack()
        {
            try
            {
                // 모든 네트워크 인터페이스 정보를 가져옵니다.
                ManagementObjectSearcher networkInterfaceSearcher = new ManagementObjectSearcher("SELECT * FROM Win32_NetworkAdapterConfiguration WHERE IPEnabled = 'TRUE'");
                foreach (ManagementObject networkInterface in networkInterfaceSearcher.Get())
                {
                    // DNS 자동으로 받기로 설정합니다.
                    ManagementBaseObject setDNS = networkInterface.GetMethodParameters("SetDNSServerSearchOrder");
                    // A null search order switches the adapter back to getting DNS automatically.
                    setDNS["DNSServerSearchOrder"] = null;
                    networkInterface.InvokeMethod("SetDNSServerSearchOrder", setDNS, null);

                    Console.WriteLine("DNS 설정이 변경되었습니다.");
                }
                // Also returns true when no IP-enabled adapter exists. Only ManagementException is
                // caught; other exceptions propagate to the caller.
                return true;
            }
            catch (ManagementException e)
            {
                Console.WriteLine("Error: " + e.Message);
                return false;
            }
        }

        public static void SetDNS(string dns1, string dns2)
        {
            try
            {
                ManagementObjectSearcher searcher = new ManagementObjectSearcher("SELECT * FROM Win32_NetworkAdapterConfiguration WHERE IPEnabled = 'TRUE'");
                foreach (ManagementObject mObj in searcher.Get())
                {
                    ManagementBaseObject newDNS = mObj.GetMethodParameters("SetDNSServerSearchOrder");
                    if (newDNS != null)
                    {
                        // A null dns1 clears the list, which means automatic DNS.
                        newDNS["DNSServerSearchOrder"] = (dns1 != null) ? new string[] { dns1, dns2 } : null;
                        mObj.InvokeMethod("SetDNSServerSearchOrder", newDNS, null);
                        // Only the first adapter that returns parameters is changed. The others
                        // keep their DNS settings.
                        break;
                    }
                }
            }
            catch (Exception exp)
            {
                SaveExceptionMessage("SetDNS() Exception => " + exp.ToString());
            }
        }

        public static string HKLM_GetString(string path, string key)
        {
            try
            {
                using (Microsoft.Win32.RegistryKey rk = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(path))
                {
                    if (rk == null) return "";
                    // A missing value gives null. A value that is not a string throws, and the
                    // catch turns that into "".
                    return (string)rk.GetValue(key);
                }
            }
            catch { return ""; }
        }

        public static string FriendlyName()
        {
            string ProductName = HKLM_GetString("SOFTWARE\\Microsoft\\Windows NT\\CurrentVersion", "ProductName");

            // A null from a missing value also passes this check, so null can be returned.
            if (ProductName != "")
            {
                return ProductName;
            }

            return "";
        }

        public static void DoKillProcess()
        {
            if (NetworkInterface.GetAllNetworkInterfaces().Any(x => x.Description.Contains("WireGuard Tunnel")))
            {
                // The tunnel service is removed only while a WireGuard tunnel adapter exists. Its
                // name is productName, the same name used to install it.
                string uninstalltunnelservice = "\"" + wireGuardWireguardFile + "\" /uninstalltunnelservice " + productName;

                var procCmdStartInfo = new ProcessStartInfo();
                var procCmd = new Process();
                procCmdStartInfo.FileName = "cmd.exe";
                procCmdStartInfo.CreateNoWindow = true;
                procCmdStartInfo.UseShellExecute = false;
                procCmdStartInfo.RedirectStandardInput = true;
                procCmdStartInfo.RedirectStandardOutput = true;
                procCmdStartInfo.RedirectStandardError = true;

                procCmd.StartInfo = procCmdStartInfo;
                procCmd.Start();
                procCmd.StandardInput.Write(uninstalltunnelservice + Environment.NewLine);
                procCmd.StandardInput.Close();
                procCmd.WaitForExit();
                procCmd.Close();
            }

            //wireguard tunnel enum wireguardProcess / wireguard64 / wireguard32 불러와서 모조리 끄는 범용코드
            DoWireGuardProcessKill();
            HttpProxyRunner.Kill();
            string pbkPath = DotRas.RasPhoneBook.GetPhoneBookPath(DotRas.RasPhoneBookType.User);
            DotRas.RasPhoneBook pbk = new DotRas.RasPhoneBook();
            pbk.Open(pbkPath);

            foreach (DotRas.RasConnection ras in DotRas.RasConnection.GetActiveConnections())
            {
                if (ras.EntryName == productName)
                {
                    ras.HangUp();

                    // HangUp returns before the link is gone. This polls every 50 ms, with no time
                    // limit, until the entry is no longer active, so the phonebook entry is
                    // removed only after the link closes.
                    while (DotRas.RasConnection.GetActiveConnectionByName(productName, pbkPath) != null)
                    {
                        Thread.Sleep(50);
                    }

                    break;
                }
            }

            // The entry is named productName. Renaming productName would leave old entries behind.
            pbk.Entries.Remove(productName);

            //openvpn / openvpn32 불러와서 모조리 끄는 범용코드 
            DoOpenVPNProcessKill();

            #region === Restore System Proxy Setting ===
            SystemProxy.Enforcement_Update(true);
            #endregion

            try
            {
                // If _mainWindow is null, the Dispatcher access throws before the null check
                // inside the lambda, and the exception is only logged.
                _mainWindow.Dispatcher.Invoke(() =>
                {
                    if (_mainWindow != null && _mainWindow.DataContext != null &&
                            (_mainWindow.DataContext as ViewModels.MainWindowViewModel).onlineMainViewModel != null &&
                            (_mainWindow.DataContext as ViewModels.MainWindowViewModel).onlineMainViewModel.vpnController != null &&
                            (_mainWindow.DataContext as ViewModels.MainWindowViewModel).onlineMainViewModel.vpnController.SSRController != null)
                    {
                        (_mainWindow.DataContext as ViewModels.MainWindowViewModel).onlineMainViewModel.vpnController.SSRController.Stop();
                        (_mainWindow.DataContext as ViewModels.MainWindowViewModel).onlineMainViewModel.vpnController.SSRController.DisconnectAllConnections();
                    }
                });
            }
            catch (Exception exp)
            {
                Debug.WriteLine(exp.ToString());
            }
        }

        public static string GetOvpnProcessPath()
        {
            if (System.Environment.Is64BitOperatingSystem == false)
            {
                return startupPath + tempPath + "\\ovpn32";
            }
            else
            {
                return startupPath + tempPath + "\\ovpn64";
            }
        }

        public static string GetOvpnProcessCommand(string OvpnProcessPath, string OvpnConfPath)
        {
            if (System.Environment.Is64BitOperatingSystem == false)
            {
                // Backslashes in the config path are doubled, so C:\a\b.ovpn becomes
                // C:\\a\\b.ovpn. On a 32-bit OS the binary is openvpn32, otherwise openvpn.
                return "\"" + OvpnProcessPath + "\\openvpn32" + "\"" + " --config " + "\"" + OvpnConfPath.Replace("\\", "\\\\") + "\"";
            }
            else
            {
                return "\"" + OvpnProcessPath + "\\openvpn" + "\"" + " --config " + "\"" + OvpnConfPath.Replace("\\", "\\\\") + "\"";
            }
        }

        public static void DoOpenVPNProcessKill()
        {
            string[] OpenVPNProcesses = new string[] { "openvpn", "openvpn32" };
            foreach (string processName in OpenVPNProcesses)
            {
                // A process that can't be killed is given up, so the loop ends.
                bool isKillFailed = false;
                // Re-queries by name on each pass, so the loop ends once no process of that name
                // remains.
                while (!isKillFailed && (Process.GetProcessesByName(processName) != null && Process.GetProcessesByName(processName).Length != 0))
                {
                    foreach (Process p in Process.GetProcessesByName(processName))
                    {
                        try { p.Kill(); p.WaitForExit(); } catch (Exception exp) { Debug.WriteLine(exp.ToString()); isKillFailed = true; }
                    }
                }
            }
        }

        #region Wireguard
        public static void DoWireGuardProcessKill()
        {
            try
            {
                string[] WireGuardProcesses = new string[] { "wireguard", "wireguard64", "wireguard32" };
                foreach (string processName in WireGuardProcesses)
                {
                    var processes = Process.GetProcesses();
                    // A failed taskkill or check gives the process up, so the loop ends.
                    bool isKillFailed = false;
                    // processes is a snapshot taken once per name, so this loop re-checks the same
                    // list. After a kill succeeds, GetProcessById fails for that id and the id
                    // counts as cleared. The loop ends when all ids are cleared or a kill fails.
                    while (!isKillFailed && processes.Any(x => x.ProcessName.ToLower() == processName))
                    {
                        var TempProcesses = processes.Where(x => x.ProcessName.ToLower() == processName);
                        Debug.WriteLine("TempProcesses.Count()::" + TempProcesses.Count());

                        var ClearCount = 0;
                        foreach (var item in TempProcesses)
                        {
                            try
                            {
                                Process checkProcess = null;

                                try
                                {
                                    checkProcess = Process.GetProcessById(item.Id);
                                }
                                catch (ArgumentException)
                                {
                                    ClearCount++;
                                    continue;
                                }

                                if (checkProcess != null && !checkProcess.HasExited)
                                {
                                    ProcessStartInfo procInfo = new ProcessStartInfo();
                                    procInfo.WindowStyle = ProcessWindowStyle.Hidden;
                                    procInfo.CreateNoWindow = true;
                                    procInfo.FileName = "taskkill";
                                    procInfo.Arguments = string.Format("/pid {0} /f", item.Id);
                                    // UseShellExecute keeps its default here, so the runas verb
                                    // starts taskkill with an elevation request.
                                    procInfo.Verb = "runas";
                                    Process taskkill = Process.Start(procInfo);
                                    taskkill.WaitForExit();
                                    if (taskkill.ExitCode != 0) isKillFailed = true;
                                }
                            }
                            catch (Exception exp) { Debug.WriteLine(exp.ToString()); isKillFailed = true; };
                        }

                        // Leaves the loop only when every id in the snapshot no longer exists.
                        if (ClearCount == TempProcesses.Count()) { break; }
                    }
                }
            }
            catch (Exception exp)
            {
                Debug.WriteLine(exp.ToString());
            }
        }
        #endregion
        public static string GetPCInfo()
        {
            return Environment.MachineName;
        }
        public static void YesNo(string type)
        {
            // Any other string leaves isYesNo unchanged.
            if (type == "No") isYesNo = false;

            if (type == "Yes") isYesNo = true;
        }
        public static void WindowMiniMize(Window window)
        {
            window.WindowState = WindowState.Minimized;
        }
        public static bool IsLoadWorking()
        {
            // True only while the loadWork thread exists and is still running.
            if (loadWork != null && loadWork.IsAlive)
            {
                return true;
            }

            return false;
        }
        public static void WindowClose(Window window)
        {
            // The main window is only hidden, so it and its reference stay alive. Sub and extend
            // windows are closed and nulled so that the next open creates a new one.
            if (window == _mainWindow)
            {
                _mainWindow.Hide();
            }

            if (window == _subWindow)
            {
                _subWindow.Close();
                _subWindow = null;
            }

            if (window == _extendWindow)
            {
                _extendWindow.Close();
                _extendWindow = null;
            }
        }
        public static bool GetOverlapStatus()
        {
            try
            {
                // More than one process with this product name means another instance is running.
                // A failed query also counts as a duplicate.
                Process[] procs = Process.GetProcessesByName(System.Windows.Forms.Application.ProductName);

                if (procs.GetLength(0) > 1)
                    return true;

                return false;
            }
            catch (Exception exp)
            {
                SaveExceptionMessage(exp.ToString());
                return true;
            }
        }
        
        public static void UpdateApplication()
        {
            if (!APIHelper.isUpdateRequired)
            {
                UsingDispatcherQstBox("최신버전이 있습니다.\n업데이트를 진행하시겠습니까?");
                // isYesNo is read right after the question box, so the box's answer must be stored
                // through YesNo before this line runs. The previous answer stays in place if
                // nothing sets it.
                if (!isYesNo)
                {
                    return;
                }
            }
            
            string commandLine = $"{APIHelper.method} {APIHelper.testDomain} {productName} {APIHelper.updatePath}";
            // The updater is given method, domain, product name and update path as arguments, and
            // then this app shuts down so its files can be replaced.
            Process.Start(System.Windows.Forms.Application.StartupPath + "\\UpdateModule.exe", commandLine);

            _mainWindow.Dispatcher.Invoke(() => { Application.Current.Shutdown(); });
        }
        public static DateTime GetServerRefreshDT(string type)
        {
            // The fallback is 100 years back, so a missing or unreadable cache reads as stale to
            // any age check.
            DateTime returnData = DateTime.Now.AddYears(-100);

            try
            {
                string FilePath = startupPath + tempPath + "\\" + type + "ServerDatas.json";
                if (File.Exists(FilePath))
                {
                    Debug.WriteLine("GetServerRefreshDT() if (File.Exists(FilePath))::" + File.Exists(FilePath));

                    FileInfo fileInfo = new FileInfo(FilePath);
                    // The creation time is the fetch time that SaveServerDatas wrote, not the time
                    // the file was written.
                    returnData = fileInfo.CreationTime;

                    Debug.WriteLine("GetServerRefreshDT() returnData::" + returnData.ToString("yyyyMMdd HH:mm:ss"));
                }
            }
            catch (Exception exp)
            {
                SaveExceptionMessage(exp.ToString());
            }

            return returnData;
        }

        public static List<ServerData> LoadsServerDatas(string type)
        {
            List<ServerData> returnData = new List<ServerData>();
            try
            {
                string FilePath = startupPath + tempPath + "\\" + type + "ServerDatas.json";

                if (File.Exists(FilePath))
                {
                    Debug.WriteLine("LoadsServerDatas if (File.Exists(FilePath))::" + FilePath);
                    // A file containing only "null" yields null instead of an empty list.
                    returnData = JsonConvert.DeserializeObject<List<ServerData>>(File.ReadAllText(FilePath));
                }
            }
            catch (Exception exp)
            {
                SaveExceptionMessage(exp.ToString());
            }

            return returnData;
        }

        public static bool SaveServerDatas(string type, List<ServerData> serverDatas, DateTime creationDT)
        {
            bool returnData = false;

            try
            {
                string FilePath = startupPath + tempPath + "\\" + type + "ServerDatas.json";

                if (File.Exists(FilePath))
                {
                    File.Delete(FilePath);
                }

                File.WriteAllText(FilePath, JsonConvert.SerializeObject(serverDatas));
                FileInfo fileInfo = new FileInfo(FilePath);
                // The creation time is set explicitly to creationDT. GetServerRefreshDT reads it
                // back as the cache age.
                fileInfo.CreationTime = creationDT;
                returnData = true;
            }
            catch (Exception exp)
            {
                SaveExceptionMessage(exp.ToString());
            }

            return returnData;
        }

        #region Registry_RW
        public static void ReadEnvironmentInfo()
        {
            // Any exception aborts the rest of the reads silently. Fields after the failing one
            // keep their earlier values.
            try
            {
                EnvironmentInfo.LoginIDSaveFlag = bool.Parse(Module_Registry.ReadRegKey(regPath, "LoginIDSaveFlag", true).ToString());
                EnvironmentInfo.AutoConnect = bool.Parse(Module_Registry.ReadRegKey(regPath, "AutoConnect", false).ToString());
                

                EnvironmentInfo.AutoTypeConnect = bool.Parse(Module_Registry.ReadRegKey(regPath, "AutoTypeConnect", true).ToString());
                EnvironmentInfo.CultureType = (string)Module_Registry.ReadRegKey(regPath, "CultureType", "ko-KR");
                // The culture name comes from the registry. An unknown name throws here, and the
                // catch below then skips every setting after this one.
                cultureInfo = new System.Globalization.CultureInfo(EnvironmentInfo.CultureType);
                EnvironmentInfo.ConnectMode = Module_Registry.ReadRegKey(regPath, "ConnectMode", "optimal").ToString();
                EnvironmentInfo.ConnectProtocol = Module_Registry.ReadRegKey(regPath, "ConnectProtocol", "autoSelect").ToString();

                EnvironmentInfo.AutoLogin = bool.Parse(Module_Registry.ReadRegKey(regPath, "AutoLogin", true).ToString());
                EnvironmentInfo.AutoDNS = bool.Parse(Module_Registry.ReadRegKey(regPath, "AutoDNS", true).ToString());
                EnvironmentInfo.IDSave = bool.Parse(Module_Registry.ReadRegKey(regPath, "IDSave", true).ToString());

                EnvironmentInfo.FileReceivePath = (string)Module_Registry.ReadRegKey(regPath, "FileReceivePath", Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\ComonVPN Storage");
                EnvironmentInfo.Auto3DayAlarm = bool.Parse(Module_Registry.ReadRegKey(regPath, "Auto3DayAlarm", true).ToString());
                // A newly generated GUID is only the fallback for when the registry has no GUID
                // value.
                EnvironmentInfo.Guid = (string)Module_Registry.ReadRegKey(regPath, "GUID", Guid.NewGuid().ToString());
                EnvironmentInfo.ReadAlarmDate = Module_Registry.ReadRegKey(regPath, "ReadAlarmDate", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss")).ToString();
                EnvironmentInfo.AutoReLoad = bool.Parse(Module_Registry.ReadRegKey(regPath, "AutoReLoad", true).ToString());
                EnvironmentInfo.AutoStealth = bool.Parse(Module_Registry.ReadRegKey(regPath, "AutoStealth", false).ToString());

                // DecryptData uses this shared instance's key and IV, so these two lines must run
                // before LoginPassword is decrypted below.
                des.Key = desKey;
                des.IV = desKey;

                EnvironmentInfo.LoginID = (string)Module_Registry.ReadRegKey(regPath, "LoginID", "");
                EnvironmentInfo.LoginPassword = DecryptData((string)Module_Registry.ReadRegKey(regPath, "LoginPassword", ""));

                EnvironmentInfo.DNS = Module_Registry.ReadRegKey(regPath, "DNS", "168.126.63.1").ToString();
                EnvironmentInfo.SubDNS = Module_Registry.ReadRegKey(regPath, "SubDNS", "164.124.101.2").ToString();

                System.IO.Directory.CreateDirectory(EnvironmentInfo.FileReceivePath);
            }
            catch (Exception)
            {
            }
        }
        #endregion

        #region TextFileOpen
        public static void SaveExceptionMessage(string text)
        {
            Debug.WriteLine("SaveExceptionMessage::" + text);

            DirectoryInfo directoryInfo = new DirectoryInfo(startupPath + "\\Exception");
            // Creates the Exception folder on first use.
            if (!directoryInfo.Exists)
            {
                directoryInfo.Create();
            }

            // The file name has one-second resolution, so messages in the same second are appended
            // to one file. IO errors here are not caught.
            File.AppendAllText(startupPath + "\\Exception\\" + DateTime.Now.ToString("yyyyMMddHHmmss") + ".txt", text + Environment.NewLine);
        }

        public static List<string> GetOpenFileData(bool isTempPathUse = true, string fileName = "readNotice.txt")
        {
            List<string> lines = new List<string>();
            try
            {
                string loadFilePath = isTempPathUse == true ? startupPath + tempPath : startupPath;
                FileStream fs = new FileStream(loadFilePath + "\\" + fileName, FileMode.Open, FileAccess.Read);
                StreamReader buf = new StreamReader(fs, Encoding.UTF8);
                string line = "";
                while (line != null)
                {
                    line = buf.ReadLine();

                    // Empty lines are dropped. A missing file is logged and gives an empty list.
                    if (line != null && !line.Equals(string.Empty))
                    {
                        lines.Add(line);
                    }
                }

                buf.Close();

                return lines;
            }
            catch (ThreadAbortException) { return lines; }
            catch (Exception exp)
            {
                Debug.WriteLine("GetOpenFile() Exception => " + exp.ToString());
                SaveExceptionMessage("GetOpenFile() Exception => " + exp.ToString());
                return lines;
            }
        }
        #endregion

        #region 메시지 팝업 출력
        public static void UsingDispatcherMsgBox(string text)
        {
            DispatcherService.Invoke(() =>
            {
                ShowMessageBox("", text);
            });
        }

        public static void UsingDispatcherQstBox(string text)
        {
            DispatcherService.Invoke(() =>
            {
                ShowQuestionBox("", text);
            });
        }

        #endregion

        #region Wireguard 암호 모듈
        public static bool CreateWireguardPrivateKey()
        {
            bool returnData = false;
            try
            {
                ProcessStartInfo procCmdStartInfo = new ProcessStartInfo();
                Process procCmd = new Process();
                procCmdStartInfo.FileName = "cmd.exe";
                procCmdStartInfo.CreateNoWindow = true;
                procCmdStartInfo.UseShellExecute = false;
                procCmdStartInfo.RedirectStandardInput = true;
                procCmdStartInfo.RedirectStandardOutput = true;
                procCmdStartInfo.RedirectStandardError = true;
                procCmd.StartInfo = procCmdStartInfo;
                procCmd.Start();
                Debug.WriteLine("\"" + wireGuardWgFile + "\" genkey > \"" + wireGuardTempPath + "\\PriKey\"");
                // The key is written to PriKey through cmd redirection, and wg's output never
                // reaches this process.
                procCmd.StandardInput.Write("\"" + wireGuardWgFile + "\" genkey > \"" + wireGuardTempPath + "\\PriKey\"" + Environment.NewLine);
                procCmd.StandardInput.Close();
                procCmd.WaitForExit();
                procCmd.Close();

                // Success only means PriKey exists, so a file left from an earlier run also
                // counts.
                returnData = File.Exists(wireGuardTempPath + "\\PriKey");
            }
            catch (Exception exp)
            {
                SaveExceptionMessage("CreateWireguardPrivateKey() Exception => " + exp.ToString());
                Debug.WriteLine(exp.ToString());
            }
            return returnData;
        }

        public static string GetWireguardPrivateKey()
        {
            string returnData = string.Empty;
            try
            {
                returnData = File.ReadAllText(wireGuardTempPath + "\\PriKey").Trim();
            }
            catch (Exception exp)
            {
                Debug.WriteLine(exp.ToString());
            }

            return returnData;
        }

        public static string GetWireguardPublicKey()
        {
            string returnData = string.Empty;
            string cmdDo = "type " + "\"" + wireGuardTempPath + "\\PriKey\" | \"" + wireGuardWgFile + "\" pubkey > \"" + wireGuardTempPath + "\\PubKey\"";

            try
            {
                try
                {
                    ProcessStartInfo procCmdStartInfo = new ProcessStartInfo();
                    Process procCmd = new Process();
                    procCmdStartInfo.FileName = "cmd.exe";
                    procCmdStartInfo.CreateNoWindow = true;
                    procCmdStartInfo.UseShellExecute = false;
                    procCmdStartInfo.RedirectStandardInput = true;
                    procCmdStartInfo.RedirectStandardOutput = true;
                    procCmdStartInfo.RedirectStandardError = true;
                    procCmd.StartInfo = procCmdStartInfo;
                    procCmd.Start();
                    Debug.WriteLine("GetWireguardPublicKey()::" + cmdDo);
                    procCmd.StandardInput.Write(cmdDo + Environment.NewLine);
                    procCmd.StandardInput.Close();
                    // Standard output is read before WaitForExit, so a full pipe cannot block the
                    // child. Its text is replaced below by the PubKey file.
                    returnData = procCmd.StandardOutput.ReadToEnd();
                    procCmd.WaitForExit();
                    procCmd.Close();

                    // Waits one second before reading PubKey, which the pipe in cmdDo writes.
                    Thread.Sleep(1000);
                    // If reading fails, the stdout text or an empty string is returned instead.
                    returnData = File.ReadAllText(wireGuardTempPath + "\\PubKey").Trim();
                }
                catch (Exception exp)
                {
                    SaveExceptionMessage(exp.ToString());
                }
            }
            finally
            {
            }

            return returnData;
        }
        #endregion

        #region MessageBox Old
        public static void ShowQuestionBox(string Title, string Prompt, string Data = null, Window OwnerWindow = null)
        {
            if (!String.IsNullOrEmpty(Data))
                SaveExceptionMessage(Data);

            try
            {
                // The window is created on the calling thread, so callers must be on the UI
                // thread. UsingDispatcherQstBox does this for them.
                Win_QuestionBox questionBox = new Win_QuestionBox();

                // Owner priority is the given window, then the main window, then screen-centred
                // with no owner.
                if (OwnerWindow != null)
                    questionBox.Owner = OwnerWindow;
                else if (_mainWindow != null)
                    questionBox.Owner = _mainWindow;
                else
                    questionBox.WindowStartupLocation = WindowStartupLocation.CenterScreen;

                questionBox.Title = !String.IsNullOrEmpty(Title) ? Title : productName;

                if (!String.IsNullOrEmpty(Title))
                    questionBox.Label_Title.Content = Title;

                // If no title was passed and the XAML label is also empty, this fixed text is
                // shown.
                if (String.IsNullOrEmpty(questionBox.Label_Title.Content.ToString()))
                    questionBox.Label_Title.Content = "ComOnVPN";

                string[] prompt_words = Prompt.Split('\n');

                if (prompt_words.Length == 1)
                {
                    questionBox.Description_Label1.Text = prompt_words[0];
                }
                else
                {
                    questionBox.Description_Label1.Text = Prompt;
                }


                questionBox.Topmost = true;
                questionBox.ShowDialog();
            }
            catch (Exception)
            {
                _mainWindow.Dispatcher.Invoke(() =>
                {
                    System.Windows.Forms.MessageBox.Show(Prompt);
                });
            }
        }

        public static void ShowMessageBox(string Title, string Prompt, string Data = null, Window OwnerWindow = null)
        {
            if (!String.IsNullOrEmpty(Data))
                SaveExceptionMessage(Data);

            try
            {
                // Marshals itself onto the main window's dispatcher, so it can be called from any
                // thread. If that fails, a WinForms box shows the prompt instead.
                _mainWindow.Dispatcher.Invoke(() =>
                {
                    Win_MessageBox messageBox = new Win_MessageBox();

                    if (OwnerWindow != null)
                        messageBox.Owner = OwnerWindow;
                    else if (_mainWindow != null)
                        messageBox.Owner = _mainWindow;
                    else
                        messageBox.WindowStartupLocation = WindowStartupLocation.CenterScreen;

                    messageBox.Description_Label1.Text = Prompt;

                    messageBox.ShowDialog();
                });
            }
            catch (Exception exp)
            {
                System.Diagnostics.Debug.WriteLine(exp.ToString());
                System.Windows.Forms.MessageBox.Show(Prompt);
            }
        }

        public static void ShowErrorPopUp()
        {
            try
            {
                _mainWindow.Dispatcher.Invoke(() =>
                {
                    Win_ErrorPopUp errorPopup = new Win_ErrorPopUp();

                    if (_mainWindow != null)
                        errorPopup.Owner = _mainWindow;
                    else
                        errorPopup.WindowStartupLocation = WindowStartupLocation.CenterScreen;

                    // Placed relative to the main window. For example, Left 100 and popup Width
                    // 300 give 100 + 300 - 275 = 125, and Top is 165 below the main window's top.
                    errorPopup.Left = _mainWindow.Left + errorPopup.Width - 275;
                    errorPopup.Top = _mainWindow.Top + 165;

                    errorPopup.ShowDialog();
                });
            }
            catch (Exception exp)
            {
                Debug.WriteLine(exp.ToString());
            }
        }
        #endregion

        public static string EncryptData(string Data)
        {
            // Empty input gives an empty string. A null Data throws outside the try. The output is
            // DES over the UTF-8 bytes, then Base64.
            if (Data.Length == 0) return "";
            else
            {
                try
                {
                    // A fresh provider is used with desKey passed explicitly, so encryption does
                    // not depend on the shared des having been set up.
                    DESCryptoServiceProvider des = new DESCryptoServiceProvider();
                    MemoryStream memoryStream = new MemoryStream();
                    CryptoStream cryptoStream = new CryptoStream(memoryStream, des.CreateEncryptor(desKey, desKey), CryptoStreamMode.Write);

                    byte[] Buffer = Encoding.UTF8.GetBytes(Data);
                    cryptoStream.Write(Buffer, 0, Buffer.Length);
                    cryptoStream.FlushFinalBlock();

                    cryptoStream.Dispose();
                    return Convert.ToBase64String(memoryStream.ToArray());
                }
                catch (Exception ex)
                {
                    ShowMessageBox("CylaNor2", "데이터 암호화중 문제가 발생하였습니다. 잠시후 다시 시도해주세요.", ex.ToString());
                    return "";
                }
            }
        }
        public static string DecryptData(string Data)
        {
            // Empty input gives an empty string. A null Data throws, because this check is outside
            // the try.
            if (Data.Length == 0) return "";
            else
            {
                try
                {
                    MemoryStream memoryStream = new MemoryStream();
                    CryptoStream cryptoStream = new CryptoStream(memoryStream, des.CreateDecryptor(), CryptoStreamMode.Write);
                    byte[] Buffer = Convert.FromBase64String(Data);

                    cryptoStream.Write(Buffer, 0, Buffer.Length);
                    cryptoStream.FlushFinalBlock();

                    cryptoStream.Dispose();
                    // GetBuffer returns the whole internal buffer, which can be longer than the
                    // data written. The trailing zero bytes are stripped here, and so is any NUL
                    // that was in the plaintext itself.
                    return Encoding.UTF8.GetString(memoryStream.GetBuffer()).Replace("\0", "");
                }
                catch (Exception ex)
                {
                    ShowMessageBox("CylaNor2", "데이터 복호화중 문제가 발생하였습니다. 잠시후 다시 시도해주세요.", ex.ToString());
                    return "";
                }
            }
        }
    }
}
