/*
 * Dialog that, once loaded, shows either the stored serial number or an unregistered-copy notice,
 * depending on the shared register state in GlobalValiables. It offers a web site link and an OK
 * button that closes it.
 */
namespace FileCoder
{
    using System.Windows;
    using EasyCrypter.Properties;
    using System.Diagnostics;

    /// <summary>
    /// Logica di interazione per About.xaml
    /// </summary>
    public partial class About : Window
    {
        public About()
        {
            InitializeComponent();
        }

        private void Window_Loaded(object sender, RoutedEventArgs e) 
        {
            if (GlobalValiables.mGRegister.IsRegister)
            {
                lblInfo.Content = "S/N: " + GlobalValiables.mGRegister.RegNum;
            }
            else
            {
                lblInfo.Content = EasyCrypter.Properties.Resources.UnregCopy;
            }
        }
        private void Hyperlink_Click(object sender, RoutedEventArgs e)
        {
            // Any failure to launch the link target is swallowed, so a click that cannot open the
            // site does nothing.
            try
            {
                System.Diagnostics.Process.Start(EasyCrypter.Properties.Resources.WebSite);
            }
            catch { }
        }

        private void btOK_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }


    }
}
