using System.ComponentModel;

namespace EvnoFen.Helper
{
    /// <summary>
    /// Base for bindable view models; derived setters call OnPropertyChanged with the exact
    /// property name.
    /// </summary>
    public abstract class ObservableObject : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged(string propertyName)
        {
            // With no subscribers the null-conditional makes this a no-op rather than a
            // NullReferenceException.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
