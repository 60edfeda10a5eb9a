using EvnoFen.Helper;

namespace EvnoFen.ViewModels
{
    public class ContactMenuListViewModel : ObservableObject, IPageViewModel
    {
        private readonly MainWindowViewModel mainWindowViewModel;

        /// <summary>
        /// Stores the main window view model as given; null is accepted.
        /// </summary>
        public ContactMenuListViewModel(MainWindowViewModel mainWindowViewModel)
        {
            this.mainWindowViewModel = mainWindowViewModel;
        }
    }
}
