using EvnoFen.Helper;

namespace EvnoFen.ViewModels
{
    public class OnlineMainViewModel : ObservableObject, IPageViewModel
    {
        private readonly MainWindowViewModel mainWindowViewModel;

        public VpnController vpnController { get; set; } = null;

        public OnlineMainViewModel(MainWindowViewModel mainWindowViewModel)
        {
            this.mainWindowViewModel = mainWindowViewModel;
            // Each page instance gets its own controller, replacing the null default.
            vpnController = new VpnController();
        }

        private string _connectState = "OFF";
        public string connectState
        {
            get { return _connectState; }
            set
            {
                _connectState = value;
                // Raised on every set, even when the value is unchanged.
                OnPropertyChanged("connectState");
            }
        }

        private bool _isVpnConfirmVisible = false;
        public bool isVpnConfirmVisible
        {
            get { return _isVpnConfirmVisible; }
            set
            {
                _isVpnConfirmVisible = value;
                OnPropertyChanged("isVpnConfirmVisible");
            }
        }

        /// <summary>
        /// Tears the connection down, whatever protocol it uses, and marks it "OFF".
        /// </summary>
        public void DisConnect(bool isLogOut)
        {
            Module_Main.DoKillProcess();
            // Updates the shared Module_Main state and this bound copy together, so both read
            // "OFF".
            connectState = Module_Main.connectState = "OFF";
        }
    }
}
