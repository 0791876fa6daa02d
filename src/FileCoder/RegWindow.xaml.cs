/*
 * Two-step registration window. On load it fills the two number boxes from the stored "Key" value,
 * or disables the question boxes if no value exists. OK validates the number, stores it through
 * the shared register object and enables the answer boxes. The finish button submits the joined
 * answers to NewReg, and the skip button simply closes.
 */
namespace FileCoder
{
    using EasyCrypter.Properties;
    using System;
    using System.Windows;

    /// <summary>
    /// Логика взаимодействия для RegWindow.xaml
    /// </summary>
    public partial class RegWindow : Window
    {
        public RegWindow()
        {
            InitializeComponent();
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {

            Object mRegKey = GlobalValiables.mGRegister.ReadRegisterValue("Key");
            String str;
            if (mRegKey != null)
            {
                str = mRegKey.ToString();
                // A non-empty stored key is split into two four-character halves, so it must be at
                // least eight characters long or Substring throws.
                if (str != "")
                {
                    this.txtNum1.Text = str.Substring(0, 4);
                    this.txtNum2.Text = str.Substring(4, 4);
                }
            }
            else
            {
                this.txtQuestion1.IsEnabled = false;
                this.txtQuestion2.IsEnabled = false;
                this.txtQuestion3.IsEnabled = false;
                this.txtQuestion4.IsEnabled = false;
            }

            Int32 mQuestLenght = 4;
            String mQuestion = "";

            this.txtQuestion1.Text = mQuestion.Substring(0, mQuestLenght);
            this.txtQuestion2.Text = mQuestion.Substring(4, mQuestLenght);
            this.txtQuestion3.Text = mQuestion.Substring(8, mQuestLenght);
            this.txtQuestion4.Text = mQuestion.Substring(12, mQuestLenght);
        }

        private void btOK_Click(object sender, RoutedEventArgs e)
        {
            String str = this.txtNum1.Text + this.txtNum2.Text;
            Int32 number;
            Boolean b = Int32.TryParse(str, out number);
            // Requires at least eight characters that Int32.TryParse accepts. For example, "1234"
            // and "5678" give 12345678 and pass, while "1234" and "56A8" fail.
            if ((str.Length < 8) || (!b))
            {
                MessageBox.Show(EasyCrypter.Properties.Resources.InvalidRegNumber);
            }
            else
            {

                // The answer boxes are enabled only after a number has been accepted and stored.
                GlobalValiables.mGRegister.SetRegNum(str);
                this.txtAnswer1.IsEnabled = true;
                this.txtAnswer2.IsEnabled = true;
                this.txtAnswer3.IsEnabled = true;
                this.txtAnswer4.IsEnabled = true;
                MessageBox.Show(EasyCrypter.Properties.Resources.RegNumIsWritten);
            }
        }

        private void btPassRegistration_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        private void btEndRegitration_Click(object sender, RoutedEventArgs e)
        {
            // The four answer parts are joined without separators before validation.
            String answer = txtAnswer1.Text + txtAnswer2.Text + txtAnswer3.Text + txtAnswer4.Text;
            if (GlobalValiables.mGRegister.NewReg(answer))
            {
                MessageBox.Show(EasyCrypter.Properties.Resources.RegSucces);
                this.Close();
            }
            else
            {
                MessageBox.Show(EasyCrypter.Properties.Resources.IncorrectAnswer);
            }
        }
    }
}
