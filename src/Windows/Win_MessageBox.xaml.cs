using System.Windows;

namespace EvnoFen.Windows
{
    public partial class Win_MessageBox : Window
    {
        /// <summary>
        /// Loads the XAML; named elements are null until this has run.
        /// </summary>
        public Win_MessageBox()
        {
            InitializeComponent();
        }

        private void Button_OK_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }
    }
}
