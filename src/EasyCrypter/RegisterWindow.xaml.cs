/*
 * Collects a registration number typed across three text boxes and hands it to the shared register
 * object in GlobalValiables for validation. Success or failure is reported in a message box, and a
 * hyperlink opens the product web site.
 */
namespace EasyCrypter
{
    using System.Diagnostics;
    using System.Windows;
    using FileCoder;

    /// <summary>
    /// Interaction logic for RegisterWindow.xaml
    /// </summary>
    public partial class RegisterWindow : Window
    {
        public RegisterWindow()
        {
            InitializeComponent();
        }

        private void button1_Click(object sender, RoutedEventArgs e)
        {

            // The three parts are joined with no separator, so NewReg sees one continuous string.
            string mNumber = txtRegNum1.Text + txtRegNum2.Text + txtRegNum3.Text;

            if (GlobalValiables.mGRegister.NewReg(mNumber))
            {
                MessageBox.Show(Properties.Resources.RegSucces, Properties.Resources.Title);
                Close();
            }
            else
            {
                MessageBox.Show(Properties.Resources.IncorrectKey, Properties.Resources.Title);
            }

        }

        private void Hyperlink_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                Process.Start(Properties.Resources.WebSite);
            }
            catch { }
        }
    }
}
