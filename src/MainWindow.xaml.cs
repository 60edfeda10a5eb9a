using System.Windows;

namespace EvnoFen
{
    public partial class MainWindow : Window
    {
        public MainWindow()
        {
            // Loads the XAML; named elements are null until this has run.
            InitializeComponent();
        }
    }
}
