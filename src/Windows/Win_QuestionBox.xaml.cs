using System.Windows;

namespace EvnoFen.Windows
{
    /// <summary>
    /// A yes/no question. The answer is left in Module_Main.isYesNo when the dialog closes.
    /// </summary>
    public partial class Win_QuestionBox : Window
    {
        public Win_QuestionBox()
        {
            InitializeComponent();
        }

        private void Button_Yes_Click(object sender, RoutedEventArgs e)
        {
            Module_Main.YesNo("Yes");
            Close();
        }

        private void Button_No_Click(object sender, RoutedEventArgs e)
        {
            Module_Main.YesNo("No");
            Close();
        }
    }
}
