/*
 * Offers a choice between registering and continuing. Register opens RegisterWindow modally over
 * this window and then closes this window whatever the result. Continue closes it straight away.
 */
using System.Windows;
using System.Windows.Controls;
using System.Xml.Schema;

namespace FileCoder
{
    /// <summary>
    /// Логика взаимодействия для WaitWindow.xaml
    /// </summary>
    public partial class WaitWindow : Window
    {
        public WaitWindow()
        {
            InitializeComponent();
        }

        private void btStartReg_Click(object sender, RoutedEventArgs e)
        {
            Window reg = new EasyCrypter.RegisterWindow();
            reg.WindowStartupLocation = WindowStartupLocation.CenterScreen;
            reg.Owner = this;
            reg.ShowDialog();
            this.Close();
        }

        private void btContinue_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
    }
}
