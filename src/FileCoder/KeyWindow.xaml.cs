/*
 * Modal dialog that asks for a key in a password box. OK accepts the key only at five or more
 * characters, exposes it through InputKey and sets DialogResult to true; the other button closes
 * without setting a result.
 */
namespace FileCoder
{
    using EasyCrypter.Properties;
    using System;
    using System.Windows;

    /// <summary>
    /// Логика взаимодействия для KeyWindow.xaml
    /// </summary>
    public partial class KeyWindow : Window
    {
        String mInputKey;

        public KeyWindow()
        {
            InitializeComponent();
        }

        private void btOK_Click(object sender, RoutedEventArgs e)
        {
            // Length is checked in three bands: 5 or more is accepted, 1 to 4 is too short, and 0
            // means no key was entered. For example, "abcd" gets the too-short warning and the
            // dialog stays open.
            if (pswKey.Password.Length >= 5)
            {
                mInputKey = pswKey.Password;

                this.DialogResult = true;
                this.Close();
            }
            else if (pswKey.Password.Length > 0)
            {
                MessageBox.Show(EasyCrypter.Properties.Resources.TooShortKey, EasyCrypter.Properties.Resources.Warning, MessageBoxButton.OK, MessageBoxImage.Warning);
            }
            else
            {
                MessageBox.Show(EasyCrypter.Properties.Resources.KeyNotEnter, EasyCrypter.Properties.Resources.Warning, MessageBoxButton.OK, MessageBoxImage.Warning);
            }
        }

        /// <summary>
        /// Stays null unless OK has accepted a key.
        /// </summary>
        public String InputKey
        {
            get { return mInputKey; }
        }

        private void button1_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }


    }
}
