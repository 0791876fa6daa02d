/*
 * Shows the startup warning and records the user's choice. Agreeing stores the warning flag
 * through the shared registration object and sets IsAgree; disagreeing closes with IsAgree false.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace FileCoder
{
    /// <summary>
    /// Interaction logic for WarningWindow.xaml
    /// </summary>
    public partial class WarningWindow : Window
    {

        private Boolean _IsAgree = false;

        public WarningWindow()
        {
            InitializeComponent();
        }

        private void btAgree_Click(object sender, RoutedEventArgs e)
        {
            // GlobalValiables.mGRegister must be assigned before this button is clicked, or this
            // call throws a NullReferenceException.
            GlobalValiables.mGRegister.SetWarning();
            _IsAgree = true;
            this.Close();
        }

        private void btDisAgree_Click(object sender, RoutedEventArgs e)
        {
            _IsAgree = false;
            this.Close();
        }


        public Boolean IsAgree
        {
            get
            {
                return _IsAgree;
            }
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            textBlock1.Text = EasyCrypter.Properties.Resources.StartWarning;
        }
    }
}
