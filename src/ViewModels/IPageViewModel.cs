namespace EvnoFen.ViewModels
{
    /// <summary>
    /// A page of the main window, as kept in MainWindowViewModel.pageViewModels.
    /// </summary>
    public interface IPageViewModel
    {
    }
}
