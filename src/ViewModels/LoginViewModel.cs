using EvnoFen.Helper;

namespace EvnoFen.ViewModels
{
    public class LoginViewModel : ObservableObject, IPageViewModel
    {
        private readonly MainWindowViewModel mainWindowViewModel;

        public LoginViewModel(MainWindowViewModel mainWindowViewModel)
        {
            this.mainWindowViewModel = mainWindowViewModel;
        }

        private string _userId = string.Empty;
        public string userId
        {
            get { return _userId; }
            set
            {
                _userId = value;
                OnPropertyChanged("userId");
            }
        }

        private string _userPwd = string.Empty;
        public string userPwd
        {
            get { return _userPwd; }
            set
            {
                _userPwd = value;
                OnPropertyChanged("userPwd");
            }
        }

        private bool _isLoading = false;
        public bool isLoading
        {
            get { return _isLoading; }
            set
            {
                _isLoading = value;
                OnPropertyChanged("isLoading");
            }
        }

        /// <summary>
        /// On a first start the fields are filled from the saved settings: the ID when IDSave is
        /// on, the password when AutoLogin is on. After a logout the caller has filled them.
        /// </summary>
        public void Initialize(bool isLogOut, bool isReLogin)
        {
            if (isLogOut) return;

            if (Module_Main.EnvironmentInfo.IDSave)
                userId = Module_Main.EnvironmentInfo.LoginID;

            if (Module_Main.EnvironmentInfo.AutoLogin)
                userPwd = Module_Main.EnvironmentInfo.LoginPassword;
        }
    }
}
