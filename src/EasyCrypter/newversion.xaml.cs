/*
 * Handles the update dialog: ticking its checkbox turns the automatic update check off and
 * clearing it turns the check back on. Yes opens the download page in the default browser and then
 * closes the dialog, and No just closes it.
 */
using System;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using FileCoder.Objects;

namespace EasyCrypter
{
    /// <summary>
    /// Логика взаимодействия для NewVersion.xaml
    /// </summary>
    public partial class NewVersion : Window
    {
        public NewVersion()
        {
            InitializeComponent();
        }

        private void checkBox1_Checked(object sender, RoutedEventArgs e)
        {
            Preference.UnSetCheckForUpdate();
        }

        private void checkBox1_Unchecked(object sender, RoutedEventArgs e)
        {
            Preference.SetCheckForUpdate();
        }

        private void btYes_Click(object sender, RoutedEventArgs e)
        {
            string cdUrl = "http://www.downloads.example/download.htm";
            // If starting the browser throws, the exception is swallowed and the dialog stays
            // open, because Close is only reached after a successful start.
            try
            {
                Process.Start(cdUrl);
                this.Close();
            }
            catch (Exception)
            {
            }
        }

        private void btNo_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
    }
}
