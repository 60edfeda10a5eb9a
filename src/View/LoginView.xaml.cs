using EvnoFen.ViewModels;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;

namespace EvnoFen.View
{
    /// <summary>
    /// A PasswordBox cannot be bound, so its password is kept in step with userPwd here.
    /// </summary>
    public partial class LoginView : UserControl
    {
        public LoginView()
        {
            InitializeComponent();
            // Subscribed in the constructor so the first DataContext assignment is handled too.
            DataContextChanged += LoginView_DataContextChanged;
        }

        private void LoginView_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // Unhook the replaced view model so it no longer writes into this box.
            if (e.OldValue is LoginViewModel oldViewModel)
                oldViewModel.PropertyChanged -= ViewModel_PropertyChanged;

            if (e.NewValue is LoginViewModel newViewModel)
            {
                newViewModel.PropertyChanged += ViewModel_PropertyChanged;
                // Seed the box at once, as no userPwd change may follow.
                PasswordBox_UserPwd.Password = newViewModel.userPwd;
            }
        }

        private void ViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // The cast holds because only LoginViewModel instances are subscribed.
            LoginViewModel viewModel = (LoginViewModel)sender;

            // The compare breaks the loop: setting Password raises PasswordChanged, which writes
            // userPwd back.
            if (e.PropertyName == "userPwd" && PasswordBox_UserPwd.Password != viewModel.userPwd)
                PasswordBox_UserPwd.Password = viewModel.userPwd;
        }

        private void PasswordBox_UserPwd_PasswordChanged(object sender, RoutedEventArgs e)
        {
            // Before a LoginViewModel is the DataContext, typed input is not copied anywhere.
            if (DataContext is LoginViewModel viewModel)
                viewModel.userPwd = PasswordBox_UserPwd.Password;
        }
    }
}
