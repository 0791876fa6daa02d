/*
 * Preferences dialog for three on/off settings: minimize to tray, start with the OS and check for
 * updates. On load it snapshots the stored values from Preference into fields and check boxes. OK
 * compares each box with its snapshot, calls the matching Set or UnSet method only for settings
 * that changed, then closes.
 */
namespace FileCoder
{
    using System.Windows;
    using FileCoder.Objects;

    /// <summary>
    /// Logica di interazione per Preferences.xaml
    /// </summary>
    public partial class Preferences : Window
    {
        private bool IsLoad;
        private bool IsMinimize;
        private bool IsCheck;

        public Preferences()
        {
            this.InitializeComponent();
        }

        private void btOK_Click(object sender, RoutedEventArgs e)
        {
            // IsChecked is a nullable bool, so an indeterminate box differs from the snapshot yet
            // matches neither true nor false, and nothing is written for it.
            if (this.chCloseToTray.IsChecked != this.IsMinimize)
            {
                if (this.chCloseToTray.IsChecked == true) Preference.SetMinimizeToTray();
                if (this.chCloseToTray.IsChecked == false) Preference.UnSetMinimizeToTray();
                
            }
            
            if (this.chLoadWithOS.IsChecked != this.IsLoad)
            {
                if (this.chLoadWithOS.IsChecked == true) Preference.SetLoadWithOS();
                if (this.chLoadWithOS.IsChecked == false) Preference.UnSetLoadWithOS();
            }

            if (this.chUpdate.IsChecked != this.IsCheck)
            {
                if (this.chUpdate.IsChecked == true) Preference.SetCheckForUpdate();
                if (this.chUpdate.IsChecked == false) Preference.UnSetCheckForUpdate();
            }
            
            
            this.Close();
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            this.IsMinimize = Preference.GetIsMinimizeToTray();
            this.IsLoad = Preference.GetIsLoadWithOS();
            this.IsCheck = Preference.GetIsCheckForUpdate();
            
            this.chCloseToTray.IsChecked = this.IsMinimize;
            this.chLoadWithOS.IsChecked = this.IsLoad;
            
            this.chUpdate.IsChecked = IsCheck;
        }
    }
}
