using EvnoFen.Helper;

namespace EvnoFen.ViewModels
{
    public class DNSChangeViewModel : ObservableObject, IPageViewModel
    {
        private readonly MainWindowViewModel mainWindowViewModel;

        /// <summary>
        /// Stores the main window view model as given; null is accepted.
        /// </summary>
        public DNSChangeViewModel(MainWindowViewModel mainWindowViewModel)
        {
            this.mainWindowViewModel = mainWindowViewModel;
        }
    }
}
