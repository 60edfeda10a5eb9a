using EvnoFen.ViewModels;
using System.Windows;

namespace EvnoFen
{
    public partial class App : Application
    {
        /// <summary>
        /// A second copy shuts down at once. Module_Main._mainWindow is set before the view model
        /// is made, because its constructor resizes that window.
        /// </summary>
        protected override void OnStartup(StartupEventArgs e)
        {
            base.OnStartup(e);

            if (Module_Main.GetOverlapStatus())
            {
                Shutdown();
                return;
            }

            MainWindow mainWindow = new MainWindow();
            Module_Main._mainWindow = mainWindow;
            mainWindow.DataContext = new MainWindowViewModel();
            mainWindow.Show();
        }
    }
}
