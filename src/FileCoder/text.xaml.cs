/*
 * Lets the user type text into one box, give a key, and get the encrypted or decrypted result in a
 * second box. The process button's handler builds a CryptText from the text and key and lets
 * GetCryptAction choose the direction. Only encryption asks for the key twice and applies a
 * 500-character limit to unregistered copies. ProcessText then runs, and its Error code decides
 * between showing the result and showing a message. Minimizing or restoring this window does the
 * same to its owner.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using FileCoder.Objects;
using EasyCrypter;
using Properties = EasyCrypter.Properties;

namespace FileCoder
{
    /// <summary>
    /// Логика взаимодействия для Text.xaml
    /// </summary>
    public partial class Text : Window
    {
        /// <summary>
        /// The MessageWithText string, placed after two line breaks and appended to encrypted
        /// output only. It is built once per window, in the culture in effect when the window is
        /// created.
        /// </summary>
        public string mInfoBlock = "\n"
                                 + "\n"
                                 + Properties.Resources.MessageWithText;

        public Text()
        {
            InitializeComponent();
        }

        private void btnCode_Click(object sender, RoutedEventArgs e)
        {
            // Empty input never reaches the key dialog. Instead the input box is filled with the
            // EnterText prompt.
            if (textBox1.Text != "")
            {
                KeyWindow key = new KeyWindow();
                key.groupBox1.Header = Properties.Resources.EnterKey;

                key.Owner = this;
                key.WindowStartupLocation = WindowStartupLocation.CenterScreen;

                // ShowDialog returns true only when the dialog accepts. Any other result ends the
                // handler without a message.
                if (key.ShowDialog() == true)
                {
                    string str = key.InputKey;
                    CryptText crText = new CryptText(textBox1.Text,
                                                     str);
                    // The direction comes from CryptText, based on the text and key it was given,
                    // not from a user choice. Decryption skips the checks below and goes straight
                    // to processing.
                    if (crText.GetCryptAction() == CryptAction.Encrypt)
                    {
                        // For example, an unregistered copy with 501 characters stops here with
                        // the TextSizeLimitation message, while 500 characters pass. A registered
                        // copy has no limit in this window.
                        if (crText.Action == CryptAction.Encrypt
                            && textBox1.Text.Length > 500
                            && !GlobalValiables.mGRegister.IsRegister)
                        {
                            MessageBox.Show(Properties.Resources.TextSizeLimitation,
                                            Properties.Resources.Title);
                            return;
                        }

                        KeyWindow key2 = new KeyWindow();
                        key2.groupBox1.Header = Properties.Resources.EnterKeyEn2;

                        key2.WindowStartupLocation = WindowStartupLocation.CenterScreen;
                        key2.Owner = this;

                        if (key2.ShowDialog() == true)
                        {
                            string str2 = key2.InputKey;
                            // The two entries are compared with ordinal string equality. A
                            // cancelled confirmation also aborts, so no text is processed.
                            if (str != str2)
                            {
                                MessageBox.Show(Properties.Resources.KeysNotConcur,
                                                Properties.Resources.Title);
                                return;
                            }
                        }
                        else
                            return;
                    }

                    // An error returned through the Error code empties the output box. An
                    // exception thrown instead leaves the output box unchanged and shows only the
                    // generic apology.
                    try
                    {
                        crText.ProcessText();
                        if (crText.Error == FCError.NoError)
                        {
                            textBox2.Text = (crText.Action == CryptAction.Encrypt) ? (crText.Text + mInfoBlock) : crText.Text;
                            string mes = (crText.Action == CryptAction.Encrypt) ? Properties.Resources.TextEncrypted : Properties.Resources.TextDeciphered;
                            MessageBox.Show(mes,
                                            Properties.Resources.Title);
                        }
                        else
                        {
                            MessageBox.Show(ExtraFunctions.GetErrorString(crText.Error),
                                            Properties.Resources.Title);
                            textBox2.Text = "";
                        }
                    }
                    catch (Exception)
                    {
                        MessageBox.Show(Properties.Resources.UnknownErrorSorry,
                                        Properties.Resources.Title);
                    }
                }
            }
            else
                textBox1.Text = Properties.Resources.EnterText;
        }

        private void button1_Click(object sender, RoutedEventArgs e)
        {
            textBox2.SelectAll();
            textBox2.Copy();
        }

        /// <summary>
        /// Passes minimize and restore on to the owner window, but not maximize. Owner is used
        /// without a null check, so it must be set before this window changes state.
        /// </summary>
        protected override void OnStateChanged(EventArgs e)
        {
            if (this.WindowState == System.Windows.WindowState.Minimized)
            {
                this.Owner.WindowState = System.Windows.WindowState.Minimized;
            }
            else if (this.WindowState == System.Windows.WindowState.Normal)
            {
                this.Owner.WindowState = System.Windows.WindowState.Normal;
            }

            base.OnStateChanged(e);
        }
    }
}
