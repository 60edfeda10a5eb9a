using System.Windows;

namespace EvnoFen.Windows
{
    public partial class Win_ErrorPopUp : Window
    {
        public Win_ErrorPopUp()
        {
            // Loads the XAML; named elements are null until this has run.
            InitializeComponent();
        }

        private void Button_Close_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }
    }
}
