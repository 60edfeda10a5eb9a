/*
 * Drives the main window of a VPN client: it builds and holds every page view model, switches
 * which page fills the main and sub areas, and resizes or slides the window between a 400-wide and
 * a 736-wide layout. The constructor and LogOut both run Initialize, which rereads environment
 * settings, rebuilds the country list and page list, calls Module_Main.DoKillProcess, and then, on
 * a background thread, tries a fixed host list until one answers before starting the login page on
 * the UI thread. Each page view model receives this instance, and much state is shared through
 * static Module_Main fields such as the main window, the connection state and the loader thread.
 * LogOut relies on pageViewModels[0] being the login page, an order that Initialize sets.
 */
using DotRas;
using Hardcodet.Wpf.TaskbarNotification;
using Newtonsoft.Json.Linq;
using EvnoFen.Helper;
using EvnoFen.Models;
using EvnoFen.View;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Net.Http;
using System.Net.NetworkInformation;
using System.Runtime.CompilerServices;
using System.Text;
using System.Threading;
using System.Windows;
using System.Windows.Media.Animation;

namespace EvnoFen.ViewModels
{
    /// <summary>
    /// The ObservableObject base supplies OnPropertyChanged, which the current view model and width
    /// properties raise when they are set.
    /// </summary>
    public class MainWindowViewModel : ObservableObject
    {
        #region AsyncManager Management

        /// <summary>
        /// Created once with this view model; neither Initialize nor LogOut replaces it, unlike the
        /// page view models.
        /// </summary>
        public AsyncManager workManager { get; set; } = new AsyncManager();

        #endregion

        #region Member Variable

        /// <summary>
        /// Filled by InitializeArea, which clears it first, so repeated Initialize calls after a
        /// logout leave one copy of each entry instead of appending duplicates.
        /// </summary>
        public List<CountryData> countryDatas { get; set; } = new List<CountryData>();

        public Thread loadWorker = null;
        /// <summary>
        /// These page references are reassigned on every Initialize to fresh instances that are
        /// also added to pageViewModels, so after a logout any code still holding an older instance
        /// is working with a page that is no longer listed.
        /// </summary>
        public LoginViewModel loginViewModel { get; set; } = null;
        public OnlineMainViewModel onlineMainViewModel { get; set; } = null;
        public DeviceControlViewModel deviceControlViewModel { get; set; } = null;
        public MyPageViewModel myPageViewModel { get; set; } = null;
        public OnlineControlViewModel onlineControlViewModel { get; set; } = null;
        public ServerListViewModel serverListViewModel { get; set; } = null;
        public ContactMenuListViewModel contactMenuListViewModel { get; set; } = null;
        public PaymentViewModel paymentViewModel { get; set; } = null;
        public DNSChangeViewModel dNSChangeViewModel { get; set; } = null;
        public NoticeViewModel noticeViewModel { get; set; } = null;
        public OnlineFAQListViewModel onlineFAQListViewModel { get; set; } = null;
        public OnlineTutorialViewModel onlineTutorialViewModel { get; set; } = null;

        public TaskbarIcon notifyIcon { get; set; } = null;

        public List<IP4Route.Ip4RouteEntry> OrinRouteEntries { get; set; } = new List<IP4Route.Ip4RouteEntry>();
        public List<IP4Route.Ip4RouteEntry> TunnelingRouteEntries { get; set; } = new List<IP4Route.Ip4RouteEntry>();

        #endregion

        #region Constructors

        /// <summary>
        /// Construction runs the full startup sequence, including the background host lookup, and
        /// then sets the window to 400 wide. WindowResize writes to Module_Main._mainWindow, so
        /// that window must already be assigned when this view model is created.
        /// </summary>
        public MainWindowViewModel()
        {
            Initialize(false, false);
            WindowResize(400);
        }
        #endregion

        #region Method

        /// <summary>
        /// isAuto skips the confirmation question. isReLogin is only passed on to Initialize, which
        /// in turn passes it to LoginViewModel.Initialize.
        /// </summary>
        public void LogOut(bool isAuto = false, bool isReLogin = false)
        {

            if (!isAuto)
            {
                // The question box runs on the UI thread through DispatcherService.Invoke, and its
                // answer is read back from the shared Module_Main.isYesNo flag; a "no" answer
                // returns before any state has changed.
                DispatcherService.Invoke(() => { Module_Main.UsingDispatcherQstBox(Module_Main.resourceManager.GetString("DYWTLO", Module_Main.cultureInfo)); });
                if (!Module_Main.isYesNo) return;
            }


            // A connection that is up ("ON") or still being set up ("ING") is torn down first with
            // DisConnect(true); any other state goes straight to the reset.
            if (Module_Main.connectState.Equals("ON") || Module_Main.connectState.Equals("ING"))
            {
                onlineMainViewModel.DisConnect(true);
            }

            // The page's state and the shared Module_Main.connectState are both forced to "OFF"
            // whichever branch ran above, so the next login starts from a disconnected state.
            onlineMainViewModel.connectState = Module_Main.connectState = "OFF";
            onlineMainViewModel.isVpnConfirmVisible = false;


            // The rest of the work touches window size, bound properties and the page list, so it
            // runs on the UI thread; exceptions are logged and saved instead of reaching the
            // caller.
            DispatcherService.Invoke(() =>
            {
                try
                {
                    ViewSlideControl(false);
                    Module_Main.subViewType = "";

                    Module_Main.loginUser = null;

                    // Order matters here. The old login page is shown first, then the list is
                    // emptied, and Initialize refills it and sets currentMainViewModel to the new
                    // login instance at index 0. Emptying the list first would make
                    // pageViewModels[0] throw on an empty list.
                    ChangeViewModel(pageViewModels[0]);
                    pageViewModels.Clear();
                    currentSubViewModel = null;
                    // isLogOut is true here, so the new login page is prefilled with the saved
                    // LoginID and LoginPassword.
                    Initialize(true, isReLogin);

                    // A payment check thread that is still running is aborted; if Abort itself
                    // fails, the failure only goes to debug output.
                    if (Module_Main.payCheckThread != null && Module_Main.payCheckThread.IsAlive)
                    {
                        try
                        {
                            Module_Main.payCheckThread.Abort();
                        }
                        catch (Exception ee)
                        {
                            Debug.WriteLine("Module_Main.payCheckThreadAbortException => " + ee.ToString());
                        }
                    }
                }
                catch (System.Threading.ThreadAbortException)
                {
                }
                catch (Exception ex)
                {
                    Debug.WriteLine("LogOut() => " + ex.ToString());
                    Module_Main.SaveExceptionMessage(ex.ToString());
                }

            });
        }

        // 프로그램 초기화 작업 시작
        public void Initialize(bool isLogOut = false, bool isReLogin = false)
        {            
            // 헬퍼 원기 다시 초기화
            Module_Main.ReadEnvironmentInfo();

            // Steps run in a fixed order: environment info is reread, the country list is rebuilt,
            // the UI culture is set, and only then are the page view models created.
            InitializeArea();

            // Only the calling thread's UI culture changes; it is rebuilt from the name of
            // Module_Main.cultureInfo.
            Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo(Module_Main.cultureInfo.ToString());

            // These Add calls fix the index order, and both LogOut and the background loader read
            // index 0 as the login page. The list is expected to be empty at this point: the
            // constructor starts with an empty list and LogOut clears it first. Otherwise a second
            // set of pages would be appended after the first.
            pageViewModels.Add(loginViewModel = new LoginViewModel(this));
            pageViewModels.Add(onlineMainViewModel = new OnlineMainViewModel(this));
            pageViewModels.Add(deviceControlViewModel = new DeviceControlViewModel(this));
            pageViewModels.Add(myPageViewModel = new MyPageViewModel(this));
            pageViewModels.Add(onlineControlViewModel = new OnlineControlViewModel(this));
            pageViewModels.Add(serverListViewModel = new ServerListViewModel(this));
            pageViewModels.Add(contactMenuListViewModel = new ContactMenuListViewModel(this));
            pageViewModels.Add(paymentViewModel = new PaymentViewModel(this));
            pageViewModels.Add(dNSChangeViewModel = new DNSChangeViewModel(this));
            pageViewModels.Add(noticeViewModel = new NoticeViewModel(this));
            pageViewModels.Add(onlineFAQListViewModel = new OnlineFAQListViewModel(this));
            pageViewModels.Add(onlineTutorialViewModel = new OnlineTutorialViewModel(this));

            // OpenVPN 프로세스 전부 종료
            Module_Main.DoKillProcess();

            // The stored credentials are copied into the login fields only on a logout; at startup
            // the fields keep whatever LoginViewModel sets.
            if (isLogOut)
            {
                loginViewModel.userId = Module_Main.EnvironmentInfo.LoginID;
                loginViewModel.userPwd = Module_Main.EnvironmentInfo.LoginPassword;
            }

            // This is assigned directly rather than through ChangeViewModel because the page is
            // already in the list.
            currentMainViewModel = pageViewModels[0];

            // 프로그램 초기화 작업
            Module_Main.loadWork = new Thread(delegate ()
            {
                // Runs on a background thread stored in Module_Main.loadWork. IsBackground is set
                // before Start, so this thread does not keep the process alive at exit.
                try
                {
                    loginViewModel.isLoading = true;

                    // Candidate hosts are tried in this order. Each one is written to
                    // APIHelper.testDomain before it is queried, so on success testDomain is left
                    // set to the host that answered.
                    List<string> hostnames = new List<string>
                    {
                        "stg.staging-host.example",
                        "host-a.example",
                        "host-b.example",
                        "host-c.example",
                        "host-d.example",
                        "host-e.example"
                    };

                    bool isSuccessGet = false;

                    // Makes up to 10 passes over the host list, which is at most 60 GetHostInfo
                    // calls, with no pause between them. The first host whose result is not "N"
                    // and whose exception flag is clear ends both loops through isSuccessGet.
                    // Example: if only the third host answers, pass one tries hosts one, two and
                    // three and then stops.
                    for (int i = 0; i < 10; i++)
                    {
                        for (int j = 0; j < hostnames.Count; j++)
                        {
                            APIHelper.testDomain = hostnames[j];

                            RepData repData = APIHelper.GetHostInfo();

                            if (repData.result.ToString() == "N" || repData.isExcept)
                            {
                                continue;
                            }

                            isSuccessGet = true;
                            break;
                        }

                        if (isSuccessGet)
                            break;
                    }

                    // If every pass fails, the user sees a Korean message saying the required
                    // domain could not be fetched and asking for a restart. The thread then ends
                    // without calling LoginViewModel.Initialize.
                    if (!isSuccessGet)
                    {
                        Module_Main.UsingDispatcherMsgBox("필수 도메인을 받아오는데 실패하였습니다.\r\n프로그램 재실행 해주세요.");
                        return;
                    }

                    // 가입된 디바이스 정보 Load
                    Module_Main._mainWindow.Dispatcher.BeginInvoke((Action)(() =>
                    {
                        (pageViewModels[0] as LoginViewModel).Initialize(isLogOut, isReLogin);

                        // This is reached only on the success path, after the login page's own
                        // Initialize has returned. BeginInvoke queues both steps on the UI thread
                        // without making the loader wait for them.
                        loginViewModel.isLoading = false;
                    }));
                }
                catch (System.Threading.ThreadAbortException)
                {
                }
                catch (Exception ex)
                {
                    // A ThreadAbortException is swallowed silently; any other exception is written
                    // to debug output and saved through SaveExceptionMessage.
                    Debug.WriteLine("MainWindowViewModel Initialize() Exception => " + ex.ToString());
                    Module_Main.SaveExceptionMessage(ex.ToString());
                }
            });


            // Module_Main.loadWork is overwritten on each Initialize, and the previous loader
            // thread is not stopped here.
            Module_Main.loadWork.IsBackground = true;
            Module_Main.loadWork.Start();

            // 프로그램 초기화 작업 끝
        }

        // 슬라이드 애니메이션
        public void SlideAnimation(int fromWidth, int toWidth, string value = "3")
        {
            // value becomes the fractional seconds of the parsed duration: "3" gives "00:00:00.3",
            // which is 0.3 seconds, and "0" gives a zero-length animation. The storyboard animates
            // the main window's Width from fromWidth to toWidth and is started on the UI thread.
            DispatcherService.Invoke(() =>
            {
                var sbd = new Storyboard();
                var moveAni = new DoubleAnimation(fromWidth, toWidth, TimeSpan.Parse("00:00:00." + value));
                Storyboard.SetTarget(moveAni, Module_Main._mainWindow);
                Storyboard.SetTargetProperty(moveAni, new PropertyPath(Window.WidthProperty));

                sbd.Children.Add(moveAni);
                sbd.Begin(Module_Main._mainWindow);
            });
        }

        // 국가 데이터 초기화
        public void InitializeArea()
        {
            // Each entry holds a display name, a code, a map position and a flag image path. Most
            // country names come from resourceManager in Module_Main.cultureInfo, so a culture
            // change appears only after this method runs again.
            countryDatas.Clear();

            // The two Korea entries, KR1 and KR2, share one flag and one position and differ only
            // in their code and resource key.
            countryDatas.Add(new CountryData()
            {
                name = Module_Main.resourceManager.GetString("Korea", Module_Main.cultureInfo),
                code = "KR1",
                locationX = -3725.0,
                locationY = -1072.0,
                imagePath = "/Resources/flag_korea.png"
            });

            countryDatas.Add(new CountryData()
            {
                name = Module_Main.resourceManager.GetString("Korea2", Module_Main.cultureInfo),
                code = "KR2",
                locationX = -3725.0,
                locationY = -1072.0,
                imagePath = "/Resources/flag_korea.png"
            });

            countryDatas.Add(new CountryData()
            {
                name = Module_Main.resourceManager.GetString("Japan", Module_Main.cultureInfo),
                code = "JP",
                locationX = -3855.0,
                locationY = -1072.0,
                imagePath = "/Resources/flag_japan.png",
            });

            countryDatas.Add(new CountryData()
            {
                name = Module_Main.resourceManager.GetString("theUnitedStates", Module_Main.cultureInfo),
                code = "US",
                locationX = -958.0,
                locationY = -1050.0,
                imagePath = "/Resources/flag_usa.png",
            });

            countryDatas.Add(new CountryData()
            {
                name = Module_Main.resourceManager.GetString("China", Module_Main.cultureInfo),
                code = "CN",
                locationX = -3455.0,
                locationY = -1100.0,
                imagePath = "/Resources/flag_china.png"
            });

            countryDatas.Add(new CountryData()
            {
                name = Module_Main.resourceManager.GetString("HongKong", Module_Main.cultureInfo),
                code = "HK",
                locationX = -3554.0,
                locationY = -1250.0,
                imagePath = "/Resources/flag_hongkong.png"
            });

            countryDatas.Add(new CountryData()
            {
                name = Module_Main.resourceManager.GetString("Canada", Module_Main.cultureInfo),
                code = "CA",
                locationX = -920.0,
                locationY = -747.0,
                imagePath = "/Resources/flag_canada.png"
            });

            countryDatas.Add(new CountryData()
            {
                name = Module_Main.resourceManager.GetString("Australia", Module_Main.cultureInfo),
                code = "AU",
                locationX = -3853.0,
                locationY = -1867.0,
                imagePath = "/Resources/flag_australia.png"
            });

            countryDatas.Add(new CountryData()
            {
                name = Module_Main.resourceManager.GetString("Taiwan", Module_Main.cultureInfo),
                code = "TW",
                locationX = -3643.0,
                locationY = -1248.0,
                imagePath = "/Resources/flag_taiwan.png"
            });

            countryDatas.Add(new CountryData()
            {
                name = Module_Main.resourceManager.GetString("NewZealand", Module_Main.cultureInfo),
                code = "NZ",
                locationX = -4260.0,
                locationY = -2094.0,
                imagePath = "/Resources/flag_newzealand.png"
            });

            countryDatas.Add(new CountryData()
            {
                name = Module_Main.resourceManager.GetString("SouthAfrica", Module_Main.cultureInfo),
                code = "ZA",
                locationX = -2466.0,
                locationY = -1924.0,
                imagePath = "/Resources/flag_southafrica.png"
            });

            countryDatas.Add(new CountryData()
            {
                name = Module_Main.resourceManager.GetString("Morocco", Module_Main.cultureInfo),
                code = "MA",
                locationX = -2106.0,
                locationY = -1134.0,
                imagePath = "/Resources/flag_morocco.png"
            });

            countryDatas.Add(new CountryData()
            {
                name = Module_Main.resourceManager.GetString("Egypt", Module_Main.cultureInfo),
                code = "EG",
                locationX = -2542.0,
                locationY = -1208.0,
                imagePath = "/Resources/flag_egypt.png"
            });

            countryDatas.Add(new CountryData()
            {
                name = Module_Main.resourceManager.GetString("SaudiArabia", Module_Main.cultureInfo),
                code = "SA",
                locationX = -2728.0,
                locationY = -1246.0,
                imagePath = "/Resources/flag_saudiarabia.png"
            });

            countryDatas.Add(new CountryData()
            {
                name = Module_Main.resourceManager.GetString("UnitedArabEmirates", Module_Main.cultureInfo),
                code = "AE",
                locationX = -2855.0,
                locationY = -1225.0,
                imagePath = "/Resources/flag_arabemirates.png"
            });

            countryDatas.Add(new CountryData()
            {
                name = Module_Main.resourceManager.GetString("Israel", Module_Main.cultureInfo),
                code = "IL",
                locationX = -2601.0,
                locationY = -1125.0,
                imagePath = "/Resources/flag_israel.png"
            });

            countryDatas.Add(new CountryData()
            {
                name = Module_Main.resourceManager.GetString("Netherlands", Module_Main.cultureInfo),
                code = "NL",
                locationX = -2265.0,
                locationY = -827.0,
                imagePath = "/Resources/flag_netherlands.png"
            });

            countryDatas.Add(new CountryData()
            {
                name = Module_Main.resourceManager.GetString("Germany", Module_Main.cultureInfo),
                code = "DE",
                locationX = -2323.0,
                locationY = -865.0,
                imagePath = "/Resources/flag_germany.png"
            });

            countryDatas.Add(new CountryData()
            {
                name = Module_Main.resourceManager.GetString("France", Module_Main.cultureInfo),
                code = "FR",
                locationX = -2223.0,
                locationY = -926.0,
                imagePath = "/Resources/flag_france.png"
            });

            countryDatas.Add(new CountryData()
            {
                name = Module_Main.resourceManager.GetString("Italy", Module_Main.cultureInfo),
                code = "IT",
                locationX = -2355.0,
                locationY = -983.0,
                imagePath = "/Resources/flag_italy.png"
            });

            countryDatas.Add(new CountryData()
            {
                name = Module_Main.resourceManager.GetString("Switzerland", Module_Main.cultureInfo),
                code = "CH",
                locationX = -2296.0,
                locationY = -905.0,
                imagePath = "/Resources/flag_switzerland.png"
            });


            countryDatas.Add(new CountryData()
            {
                name = Module_Main.resourceManager.GetString("Malaysia", Module_Main.cultureInfo),
                code = "MY",
                locationX = -3410.0,
                locationY = -1472.0,
                imagePath = "/Resources/flag_malaysia.png"
            });

            countryDatas.Add(new CountryData()
            {
                name = Module_Main.resourceManager.GetString("Singapore", Module_Main.cultureInfo),
                code = "SG",
                locationX = -3438.0,
                locationY = -1512.0,
                imagePath = "/Resources/flag_singapore.png"
            });

            countryDatas.Add(new CountryData()
            {
                name = Module_Main.resourceManager.GetString("India", Module_Main.cultureInfo),
                code = "ID",
                locationX = -3138.0,
                locationY = -1274.0,
                imagePath = "/Resources/flag_india.png"
            });

            countryDatas.Add(new CountryData()
            {
                name = Module_Main.resourceManager.GetString("Turkey", Module_Main.cultureInfo),
                code = "TR",
                locationX = -2614.0,
                locationY = -1032.0,
                imagePath = "/Resources/flag_turkey.png"
            });

            countryDatas.Add(new CountryData()
            {
                name = Module_Main.resourceManager.GetString("theUnitedKingdom", Module_Main.cultureInfo),
                code = "UK",
                locationX = -2180.0,
                locationY = -812.0,
                imagePath = "/Resources/flag_unitedkingdom.png"
            });

            countryDatas.Add(new CountryData()
            {
                name = Module_Main.resourceManager.GetString("Brazil", Module_Main.cultureInfo),
                code = "BR",
                locationX = -1590.0,
                locationY = -1690.0,
                imagePath = "/Resources/flag_brazil.png"
            });

            countryDatas.Add(new CountryData()
            {
                name = Module_Main.resourceManager.GetString("Argentina", Module_Main.cultureInfo),
                code = "AR",
                locationX = -1402.0,
                locationY = -1962.0,
                imagePath = "/Resources/flag_argentina.png"
            });

            countryDatas.Add(new CountryData()
            {
                name = Module_Main.resourceManager.GetString("Mexico", Module_Main.cultureInfo),
                code = "MX",
                locationX = -962.0,
                locationY = -1252.0,
                imagePath = "/Resources/flag_mexico.png"
            });

            countryDatas.Add(new CountryData()
            {
                name = Module_Main.resourceManager.GetString("Vietnam", Module_Main.cultureInfo),
                code = "VN",
                locationX = -3490.0,
                locationY = -1374.0,
                imagePath = "/Resources/flag_vietnam.png"
            });

            countryDatas.Add(new CountryData()
            {
                name = Module_Main.resourceManager.GetString("Thailand", Module_Main.cultureInfo),
                code = "TH",
                locationX = -3400.0,
                locationY = -1349.0,
                imagePath = "/Resources/flag_thailand.png"
            });

            countryDatas.Add(new CountryData()
            {
                name = Module_Main.resourceManager.GetString("Russia", Module_Main.cultureInfo),
                code = "RU",
                locationX = -3464.0,
                locationY = -636.0,
                imagePath = "/Resources/flag_russia.png"
            });

            // From here on, entries use their code as the display name instead of a resource
            // lookup, and all of them reuse the KR1 map position. ETC and GAME share one image,
            // and 4K and K4 share another.
            countryDatas.Add(new CountryData()
            {
                name = "ETC",
                code = "ETC",
                locationX = -3725.0,
                locationY = -1072.0,
                imagePath = "/Resources/flag_olympic.png"
            });

            countryDatas.Add(new CountryData()
            {
                name = "GAME",
                code = "GAME",
                locationX = -3725.0,
                locationY = -1072.0,
                imagePath = "/Resources/flag_olympic.png"
            });

            countryDatas.Add(new CountryData()
            {
                name = "SSR",
                code = "SSR",
                locationX = -3725.0,
                locationY = -1072.0,
                imagePath = "/Resources/flag_ssr.png"
            });

            countryDatas.Add(new CountryData()
            {
                name = "YOUTUBE",
                code = "YOUTUBE",
                locationX = -3725.0,
                locationY = -1072.0,
                imagePath = "/Resources/flag_youtube.png"
            });


            countryDatas.Add(new CountryData()
            {
                name = "4K",
                code = "4K",
                locationX = -3725.0,
                locationY = -1072.0,
                imagePath = "/Resources/flag_4k.png"
            });

            countryDatas.Add(new CountryData()
            {
                name = "K4",
                code = "K4",
                locationX = -3725.0,
                locationY = -1072.0,
                imagePath = "/Resources/flag_4k.png"
            });

            countryDatas.Add(new CountryData()
            {
                name = "LIENTONG",
                code = "LIENTONG",
                locationX = -3725.0,
                locationY = -1072.0,
                imagePath = "/Resources/flag_Lientong.png"
            });

            countryDatas.Add(new CountryData()
            {
                name = "TTAENSIN",
                code = "TTAENSIN",
                locationX = -3725.0,
                locationY = -1072.0,
                imagePath = "/Resources/flag_Tinshin.png"
            });

            countryDatas.Add(new CountryData()
            {
                name = "IDONG",
                code = "IDONG",
                locationX = -3725.0,
                locationY = -1072.0,
                imagePath = "/Resources/flag_movement.png"
            });
        }

        #endregion

        #region Member Variable

        /// <summary>
        /// Created lazily by the pageViewModels getter.
        /// </summary>
        private List<IPageViewModel> _pageViewModels;
        private IPageViewModel _currentMainViewModel;        // 맨꼭대기 오른쪽 메인 viewModel
        private IPageViewModel _currentSubViewModel;        // 서브 viewModel (프로파일관련 모두)

        /// <summary>
        /// Never null, because the getter creates the list on first read. There is no setter, so
        /// callers change the list's contents instead of replacing it.
        /// </summary>
        public List<IPageViewModel> pageViewModels
        {
            get
            {
                if (_pageViewModels == null) _pageViewModels = new List<IPageViewModel>();

                return _pageViewModels;
            }
        }

        public IPageViewModel currentMainViewModel
        {
            get { return _currentMainViewModel; }
            set
            {
                // Compared by reference, so assigning the page that is already current raises no
                // PropertyChanged.
                if (_currentMainViewModel == value) return;
                _currentMainViewModel = value;
                OnPropertyChanged("currentMainViewModel");
            }
        }

        public IPageViewModel currentSubViewModel
        {
            get { return _currentSubViewModel; }
            set
            {
                // Setting null, as LogOut does, empties the sub area and raises the event only if
                // a page was shown there.
                if (_currentSubViewModel == value) return;
                _currentSubViewModel = value;
                OnPropertyChanged("currentSubViewModel");
            }
        }

        private string _mainWidth = "0";
        /// <summary>
        /// Stored as a string. Unlike the view model properties, this raises PropertyChanged on
        /// every set, even when the value is unchanged. WindowResize always writes this and
        /// windowGridWidth to the same value.
        /// </summary>
        public string mainWidth
        {
            get { return _mainWidth; }
            set
            {
                _mainWidth = value;
                OnPropertyChanged("mainWidth");
            }
        }

        private string _windowGridWidth = "0";
        public string windowGridWidth
        {
            get { return _windowGridWidth; }
            set
            {
                _windowGridWidth = value;
                OnPropertyChanged("windowGridWidth");
            }
        }
        #endregion

        #region Methods

        // 메인 ViewModel 변경 시 현재 보이는 ViewModel 추가 해주는 메서드
        public void ChangeViewModel(IPageViewModel viewModel)
        {
            // Adds the page if it is not yet listed and then selects it. The == inside
            // FirstOrDefault compares interface references, so it returns viewModel itself.
            // Passing null adds a null entry and selects null.
            if (!pageViewModels.Contains(viewModel))
                pageViewModels.Add(viewModel);

            // viewModel과 일치하는 첫 번째 IPageViewModel 반환, 없으면 null
            currentMainViewModel = pageViewModels.FirstOrDefault(vm => vm == viewModel);
        }

        // 서브 ViewModel 변경 시 현재 보이는 ViewModel 추가 해주는 메서드
        public void ChangeSubViewModel(IPageViewModel viewModel)
        {
            // Works like ChangeViewModel but for the sub area. The two areas share one list, so a
            // page used in both appears in it once.
            if (!pageViewModels.Contains(viewModel))
                pageViewModels.Add(viewModel);

            currentSubViewModel = pageViewModels.FirstOrDefault(vm => vm == viewModel);
        }

        /// <summary>
        /// Sets both bound width strings and the window's Width to width, and always sets Height to
        /// 600. Example: WindowResize(736) gives mainWidth "736" and a 736 by 600 window.
        /// </summary>
        public void WindowResize(int width)
        {
            mainWidth = width.ToString();
            windowGridWidth = width.ToString();
            Module_Main._mainWindow.Width = width;
            Module_Main._mainWindow.Height = 600;
        }

        public void ViewSlideControl(bool isOpen)
        {
            // Opening animates from 400 to 736 over 0.3 seconds; closing goes from 736 to 400 with
            // a zero duration. The width check skips both the animation and the resize when the
            // window already has the target width, so repeated calls do not restart the animation.
            DispatcherService.Invoke(() =>
            {
                if (isOpen)
                {
                    if (Module_Main._mainWindow.Width != 736)
                    {
                        SlideAnimation(400, 736, "3");
                        WindowResize(736);
                    }
                }
                else
                {
                    if (Module_Main._mainWindow.Width != 400)
                    {
                        SlideAnimation(736, 400, "0");
                        WindowResize(400);
                    }
                }
            });
        }

        /// <summary>
        /// Activate brings the window forward, and setting WindowState to Normal then restores it
        /// if it was minimized or maximized.
        /// </summary>
        private void OpenMainWindow()
        {
            Module_Main._mainWindow.Activate();
            Module_Main._mainWindow.WindowState = WindowState.Normal;
        }

        #endregion
    }
}
