/*
 * Main window of a file encryption tool that also lives in the notification area. At startup
 * OnInitialized picks the UI language, runs the registration prompts through ShowForms and builds
 * a tray icon whose menu calls the same click handlers as the window's buttons. Encryption and
 * Decryption ask for a key in KeyWindow dialogs and wrap each chosen file in a CryptFile. They
 * then process the files on a background thread, which sends progress and a closing summary back
 * to the UI thread through the Dispatcher. Closing either hides the window to the tray or shuts
 * the application down, depending on a saved preference.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Net;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Interop;
using Microsoft.Win32;
using System.Security.Cryptography;
using System.Threading;
using System.Diagnostics;
using System.Globalization;
using WPFLocalization;
using FileCoder.Objects;
using System.Windows.Threading;
using System.Windows.Forms;
using Application = System.Windows.Application;
using KeyEventArgs = System.Windows.Input.KeyEventArgs;
using MessageBox = System.Windows.MessageBox;
using OpenFileDialog = Microsoft.Win32.OpenFileDialog;

namespace FileCoder
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class FCMain : Window
    {
        #region attributies

        /// <summary>
        /// One file dialog is shared by the encrypt and decrypt handlers; each handler resets it
        /// before use, so the previous selection and options do not carry over.
        /// </summary>
        private OpenFileDialog mDialog = new OpenFileDialog();

        /// <summary>
        /// Created in OnInitialized and disposed on close or exit; it stays null if OnInitialized
        /// fails before reaching the tray setup, which is why OnClosed and OnClosing test it.
        /// </summary>
        private NotifyIcon notifyIcon = null;

        /// <summary>
        /// Holds the tray icon image under the key "QuickLaunch", which OnInitialized reads back
        /// when it assigns notifyIcon.Icon.
        /// </summary>
        private Dictionary<string, Icon> IconHandles = null;


        //Help contents path
        private string mHelpPath = "\\easycrypter-en.chm";

        /// <summary>
        /// An instance of the generated resources class; every text in this window is read through
        /// the static EasyCrypter.Properties.Resources members instead.
        /// </summary>
        private EasyCrypter.Properties.Resources resource = new EasyCrypter.Properties.Resources();

        #endregion

        #region InitializeData
        /// <summary>
        /// The XAML layout is loaded here; language, registration and tray setup happen later, in
        /// OnInitialized.
        /// </summary>
        public FCMain()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Also wired to the tray menu item for working with text, so it can run while the main
        /// window is hidden; the Text dialog is modal and owned by this window.
        /// </summary>
        private void btnTextWork_Click(object sender, EventArgs e)
        {
            Text textDlg = new Text();
            textDlg.WindowStartupLocation = WindowStartupLocation.CenterScreen;
            textDlg.Owner = this;
            textDlg.ShowDialog();
        }
        #endregion

        #region Handles

        /// <summary>
        /// Reached from the window button and from the tray menu, so the window is shown and
        /// restored first, giving the dialogs that follow a visible owner.
        /// </summary>
        private void btnEncrypt_Click(object sender, EventArgs e)
        {
            try
            {
                Show();
                WindowState = WindowState.Normal;
                mDialog.Reset();
                mDialog.Multiselect = true;
                // The dialog result is ignored; on cancel FileNames is an empty array, and
                // Encryption then does nothing because it checks the length.
                mDialog.ShowDialog();
                Encryption(mDialog.FileNames);
                
            }
            catch (Exception ex)
            {
                // Any exception, including one thrown from Encryption's own error handling, ends
                // with the same generic message.
                MessageBox.Show(EasyCrypter.Properties.Resources.UnknownErrorSorry, EasyCrypter.Properties.Resources.Title);
            }
        }

        /// <summary>
        /// Same flow as btnEncrypt_Click but hands the selection to Decryption, which also accepts
        /// a null or empty list without prompting.
        /// </summary>
        private void btnDecrypt_Click(object sender, EventArgs e)
        {
            try
            {
                Show();
                WindowState = WindowState.Normal;
                mDialog.Reset();
                mDialog.Multiselect = true;
                mDialog.ShowDialog();
                Decryption(mDialog.FileNames);                
            }
            catch (Exception ex)
            {
                MessageBox.Show(EasyCrypter.Properties.Resources.UnknownErrorSorry, EasyCrypter.Properties.Resources.Title);
            }
        }

        /// <summary>
        /// Runs after the window has really closed; hiding the icon before disposing it keeps a
        /// stale tray entry from lingering.
        /// </summary>
        protected override void OnClosed(EventArgs e)
        {
            try
            {
                if (notifyIcon != null)
                {
                    notifyIcon.Visible = false;
                    notifyIcon.Dispose();
                    notifyIcon = null;
                }
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// When the minimize-to-tray preference is on, closing is cancelled and the window is only
        /// hidden, so the tray icon stays as the way back in.
        /// </summary>
        protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
        {
            if (Preference.GetIsMinimizeToTray())
            {
                e.Cancel = true;
                // The Hide is queued at background priority rather than called directly, so it
                // runs after the current close processing has finished.
                Application.Current.Dispatcher.BeginInvoke(DispatcherPriority.Background,
                    new DispatcherOperationCallback(delegate(object o)
                    {
                        Hide();
                        return null;
                    }), null);
            }
            else
            {
                // Disposing the tray icon before shutdown removes it from the notification area
                // straight away. A declined start warning shuts down before the icon is made.
                if (notifyIcon != null)
                    notifyIcon.Dispose();
                // Otherwise closing the main window ends the whole application, including any open
                // owned dialogs.
                Application.Current.Shutdown();
                base.OnClosing(e);
            }
        }

        /// <summary>
        /// While GlobalValiables.mIsOS is set, ShowForms skipped its startup dialogs and the window
        /// was hidden at start; the first double-click clears the flag and runs those dialogs
        /// before the window appears.
        /// </summary>
        protected void notifyIcon_DoubleClick(object sender, EventArgs e)
        {
            if (GlobalValiables.mIsOS)
            {
                GlobalValiables.mIsOS = false;
                ShowForms();
            }
            // These steps bring a hidden or minimized window back to the front in a normal state;
            // mnOpen_Click does the same, apart from the flag check and Activate.
            WindowStartupLocation = WindowStartupLocation.CenterScreen;
            this.Focus();
            Show();
            Activate();
            WindowState = WindowState.Normal;
        }

        /// <summary>
        /// Runs the startup prompts in order: a warning that must be accepted, then a wait window
        /// for unregistered copies. When mIsOS is set the windows are created but not shown.
        /// </summary>
        private void ShowForms()
        {
            // The warning is shown only while the register object reports that it has not yet been
            // accepted.
            if (!GlobalValiables.mGRegister.IsWarning)
            {
                WarningWindow warningWindow = new WarningWindow();
                if (!GlobalValiables.mIsOS)
                {
                    warningWindow.ShowDialog();                   
                    // Declining the warning shuts the application down; this method still returns,
                    // so callers continue until the shutdown takes effect.
                    if (!warningWindow.IsAgree)
                    {
                        Application.Current.Shutdown();                        
                    }
                }
            }
            // A registered copy skips the wait window and has its registration menu item disabled.
            if (!GlobalValiables.mGRegister.IsRegister)
            {
                WaitWindow wait = new WaitWindow();
                if (!GlobalValiables.mIsOS)
                    wait.ShowDialog();
            }
            else
            {
                mnRegistrarion.IsEnabled = false;
            }
        }

        /// <summary>
        /// Startup sequence: language and help file, registration state, startup prompts, then the
        /// tray icon. The prompts run before the icon exists, so a shutdown from the warning leaves
        /// no tray icon behind.
        /// </summary>
        protected override void OnInitialized(EventArgs e)
        {
            try
            {

                // The saved language preference sets both the localized UI culture and which help
                // file Help_Click opens; OnKeyDown can change both later.
                if (Preference.IsEng())
                {
                    LocalizationManager.UICulture = new CultureInfo("en-US");
                    mHelpPath = "\\easycrypter-en.chm";
                }
                else
                {
                    LocalizationManager.UICulture = new CultureInfo("ru-RU");
                    mHelpPath = "\\easycrypter-ru.chm";
                }
                //Questions about registration
                GlobalValiables.mGRegister = new Register();
                // Init must run before ShowForms, which reads IsWarning and IsRegister from this
                // object.
                GlobalValiables.mGRegister.Init();
                ShowForms();
                //End of questions about registration
                //Tray part
                IconHandles = new Dictionary<string, Icon>();
                // The tray icon image comes from the embedded resources and is stored under the
                // key read back a few lines below.
                IconHandles.Add("QuickLaunch", EasyCrypter.Properties.Resources.fc);
                notifyIcon = new NotifyIcon();
                // The Open item and a double-click share one handler, so both restore the window
                // the same way.
                notifyIcon.DoubleClick += new EventHandler(notifyIcon_DoubleClick);
                ContextMenuStrip menu = new ContextMenuStrip();
                menu.Items.Add(EasyCrypter.Properties.Resources.Open, null, notifyIcon_DoubleClick);
                menu.Items.Add(new ToolStripSeparator());
                // The encrypt, decrypt and text items reuse the window's button handlers, which
                // show the window themselves before opening dialogs.
                menu.Items.Add(EasyCrypter.Properties.Resources.EncryptFiles, null, btnEncrypt_Click);
                menu.Items.Add(EasyCrypter.Properties.Resources.DecryptFiles, null, btnDecrypt_Click);
                menu.Items.Add(new ToolStripSeparator());
                menu.Items.Add(EasyCrypter.Properties.Resources.WorkText, null, btnTextWork_Click);
                menu.Items.Add(new ToolStripSeparator());
                // Quit goes through exit_Click, which shuts down even when the close itself is
                // turned into a hide.
                menu.Items.Add(EasyCrypter.Properties.Resources.Quit, null, exit_Click);

                notifyIcon.ContextMenuStrip = menu;
                notifyIcon.Icon = IconHandles["QuickLaunch"];
                // The icon is made visible only after its menu and image are set.
                notifyIcon.Visible = true;

                //Minimaze to tray
                base.OnInitialized(e);
                // When mIsOS is set the window starts hidden, with only the tray icon showing; the
                // Hide is queued so it runs after the window has been set up.
                if (GlobalValiables.mIsOS)
                {
                    Application.Current.Dispatcher.BeginInvoke(DispatcherPriority.Background,
                        new DispatcherOperationCallback(delegate(object o)
                        {
                            Hide();
                            return null;
                        }), null);
                }
            }
            catch (Exception ex)
            {
                // Any startup failure is reported with a generic message and the window carries
                // on, possibly without a tray icon.
                MessageBox.Show(EasyCrypter.Properties.Resources.UnknownErrorSorry, EasyCrypter.Properties.Resources.Title);
            }
        }

        /// <summary>
        /// When the main window is restored or maximized, the first owned window (for example an
        /// open dialog) is restored as well, so it does not stay minimized behind it.
        /// </summary>
        protected override void OnStateChanged(EventArgs e)
        {
            if ((WindowState == WindowState.Normal || WindowState == WindowState.Maximized) && OwnedWindows.Count != 0)
            {
                OwnedWindows[0].WindowState = WindowState.Normal;

            }
            base.OnStateChanged(e);
        }
        /// <summary>
        /// Owned windows are closed first, then the tray icon is removed before the main window
        /// closes and the application is shut down.
        /// </summary>
        private void exit_Click(object sender, EventArgs e)
        {
            foreach (Window w in this.OwnedWindows)
            {
                w.Close();
            }

            notifyIcon.Dispose();
            // Close passes through OnClosing, which may cancel it and hide the window; the
            // Shutdown that follows ends the application either way.
            Close();
            Application.Current.Shutdown();
        }

        /// <summary>
        /// A registered copy only gets a confirmation message; otherwise the modal registration
        /// window opens.
        /// </summary>
        private void Registration_Click(object sender, RoutedEventArgs e)
        {
            if (GlobalValiables.mGRegister.IsRegister)
            {
                MessageBox.Show(EasyCrypter.Properties.Resources.RegSucces, EasyCrypter.Properties.Resources.Registration, MessageBoxButton.OK);                
            }
            else
            {
                EasyCrypter.RegisterWindow regWindow = new EasyCrypter.RegisterWindow();
                regWindow.WindowStartupLocation = WindowStartupLocation.CenterScreen;
                regWindow.Owner = this;
                regWindow.ShowDialog();
            }
        }

        private void Help_Click(object sender, RoutedEventArgs e)
        {
            // The help file is looked up next to the running executable; mHelpPath begins with a
            // backslash, so plain concatenation gives a full path.
            string lPathToProg = Path.GetDirectoryName(Process.GetCurrentProcess().MainModule.FileName);
            System.Windows.Forms.Help.ShowHelp(null, lPathToProg + mHelpPath);
        }

        private void mnOpen_Click(object sender, RoutedEventArgs e)
        {
            WindowStartupLocation = WindowStartupLocation.CenterScreen;
            this.Focus();
            Show();            
            WindowState = WindowState.Normal;
        }
        /// <summary>
        /// Shows the start text, then checks whether this build is past a fixed cutoff; if so, an
        /// out-of-date notice is shown and the online update check is skipped.
        /// </summary>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            lblInfo.Content = EasyCrypter.Properties.Resources.Start;
            DateTime dttm = new DateTime(2012, 06, 01);
            bool isOldVersion = false;
            if (DateTime.Now > dttm)
            {
                isOldVersion = true;
                MessageBox.Show(EasyCrypter.Properties.Resources.OldVersion, EasyCrypter.Properties.Resources.Title);
            }
            // The update check runs only when the user has enabled it in the preferences.
            if (!isOldVersion && FileCoder.Objects.Preference.GetIsCheckForUpdate())
            {
                try
                {
                    Assembly assembly = Assembly.GetExecutingAssembly();
                    String userVersion = assembly.GetName().Version.ToString();
                    userVersion = userVersion.Substring(0, 3).Replace('.', ',');
                    Double uVer;
                    Boolean uBol = Double.TryParse(userVersion, out uVer);
                    String id;
                    // The registration number is sent with the query when one exists; otherwise
                    // the literal "NA" is sent.
                    if (GlobalValiables.mGRegister.RegNum != "")
                    {
                        id = GlobalValiables.mGRegister.RegNum;
                    }
                    else
                        id = "NA";
                    String verUri = "http://www.filesafe.example/version/checkupdates.php?userversion=" + userVersion + "&id=" + id;                   
                    WebRequest request = WebRequest.Create(verUri);
                    WebResponse webResponse = request.GetResponse();
                    Stream stream = webResponse.GetResponseStream();
                    StreamReader reader = new StreamReader(stream);
                    String webversion = reader.ReadToEnd();
                    reader.Close();
                    webResponse.Close();
                    // The server's reply goes through the same dot-to-comma change and parse as
                    // the local version, so both numbers are read the same way before comparison.
                    webversion = webversion.Replace('.', ',');
                    Double wVer;
                    Boolean wBol = Double.TryParse(webversion, out wVer);
                    // A newer-version window appears only when both values parse and the server's
                    // number is greater; it is modeless, so the main window stays usable.
                    if (wBol && uBol)
                    {
                        if (wVer > uVer)
                        {
                            EasyCrypter.NewVersion newVersion = new EasyCrypter.NewVersion();                            
                            newVersion.Owner = this;
                            newVersion.WindowStartupLocation = WindowStartupLocation.CenterScreen;
                            newVersion.Show();
                        }
                    }
                }
                catch
                {

                }
            }
        }

        private void About_Click(object sender, RoutedEventArgs e)
        {
            About about = new About();
            about.Owner = this;
            about.WindowStartupLocation = WindowStartupLocation.CenterScreen;
            about.ShowDialog();
        }

        private void mnPreference_Click(object sender, RoutedEventArgs e)
        {
            Preferences preferences = new Preferences();
            preferences.Owner = this;
            preferences.WindowStartupLocation = WindowStartupLocation.CenterScreen;
            preferences.ShowDialog();
        }

        /// <summary>
        /// Ctrl+Shift+R switches to Russian and Ctrl+Shift+E to English; each switch updates the
        /// live UI culture, the saved preference and the help file path.
        /// </summary>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            //Change language (ctrl+shift+r - russian, ctrl+shift+e - english)
            if ((Keyboard.Modifiers & ModifierKeys.Control) > 0 && (Keyboard.Modifiers & ModifierKeys.Shift) > 0 && e.Key == Key.R)
            {
                LocalizationManager.UICulture = new CultureInfo("ru-RU");
                Preference.SetLanguage("ru");
                mHelpPath = "\\easycrypter-ru.chm";
            }
            else if ((Keyboard.Modifiers & ModifierKeys.Control) > 0 && (Keyboard.Modifiers & ModifierKeys.Shift) > 0 && e.Key == Key.E)
            {
                LocalizationManager.UICulture = new CultureInfo("en-US");
                Preference.SetLanguage("en");
                mHelpPath = "\\easycrypter-en.chm";
            }
        }
        #endregion

        /// <summary>
        /// Sums the sizes of all selected files, asks for the key twice, then encrypts every file
        /// on a background thread. An empty selection falls straight through to the finally block.
        /// </summary>
        public void Encryption(string[] aFileNames)
        {
            try
            {
                KeyWindow keyWindow = new KeyWindow();
                keyWindow.Owner = this;
                keyWindow.groupBox1.Header = EasyCrypter.Properties.Resources.EnterKeyEn;
                keyWindow.WindowStartupLocation = WindowStartupLocation.CenterScreen;
                if (aFileNames.Length != 0)
                {
                    bool result = false;
                    long summ = 0l;
                    foreach (string item in aFileNames)
                    {
                        // Each file is opened just to read its length; a missing or locked file
                        // throws here and ends in the generic error message.
                        using (FileStream fileStream = System.IO.File.Open(item, FileMode.Open, FileAccess.Read))
                        {
                            summ += fileStream.Length;
                        }
                    }
                    // Unregistered copies are limited by the combined size of the selection: three
                    // files of 100000 bytes total 300000, which is over 256000, so the whole batch
                    // is refused.
                    if (!GlobalValiables.mGRegister.IsRegister && summ > 256000l)
                    {
                        MessageBox.Show(EasyCrypter.Properties.Resources.FileSizeLimitation);
                        lblInfo.Content = EasyCrypter.Properties.Resources.Start;
                        return;
                    }
                    String lMessage = "";
                    // The cast assumes ShowDialog returned true or false, which holds once the
                    // dialog has closed.
                    result = (bool)keyWindow.ShowDialog();
                    if (result)
                    {
                        string primaryKey = keyWindow.InputKey;
                        KeyWindow keyWindow2 = new KeyWindow();
                        keyWindow2.Owner = this;
                        keyWindow2.groupBox1.Header = EasyCrypter.Properties.Resources.EnterKeyEn2;
                        keyWindow2.WindowStartupLocation = WindowStartupLocation.CenterScreen;
                        result = (bool)keyWindow2.ShowDialog();
                        if (result)
                        {
                            keyWindow2.Hide();
                            keyWindow2.Close();
                            // The second entry must match the first exactly; on a mismatch a
                            // message is shown and Encryption starts over from the first key
                            // prompt for the same files.
                            if (keyWindow2.InputKey == primaryKey)
                            {
                                progressBar1.Visibility = System.Windows.Visibility.Visible;
                                // The bar counts files, not bytes: its maximum is the number of
                                // files and each finished file moves it up by one.
                                progressBar1.Maximum = aFileNames.Length;
                                progressBar1.Minimum = 0;
                                progressBar1.Value = 0;
                                lblInfo.Content = EasyCrypter.Properties.Resources.EncyptingProgress;
                                List<CryptFile> lFileList = new List<CryptFile>();
                                Dictionary<string, FCError> lResults = new Dictionary<string, FCError>();
                                foreach (string item in aFileNames)
                                {
                                    StringBuilder lSB = new StringBuilder(255);
                                    // The dialog may return short 8.3 names, which are expanded to
                                    // their long form here so the report shows readable file
                                    // names. The buffer holds 255 characters; a path that fails
                                    // or does not fit is kept as given.
                                    Int32 lLength = GetLongPathName(item, lSB, lSB.Capacity);
                                    lFileList.Add(new CryptFile((lLength == 0 || lLength > lSB.Capacity) ? item : lSB.ToString(), primaryKey, CryptAction.Encrypt));
                                }
                                // Files are processed one after another on a new thread, so the
                                // window stays responsive; every UI update from this thread goes
                                // through Dispatcher.BeginInvoke because WPF controls may only be
                                // touched on the UI thread.
                                new Thread(() =>
                                {
                                    foreach (CryptFile lCF in lFileList)
                                    {
                                        try
                                        {
                                            lCF.ProcessFile();
                                            // Results are keyed by file name without the folder
                                            // and hold the error code CryptFile reports; an
                                            // exception from ProcessFile is recorded as
                                            // UnknownError instead.
                                            lResults.Add(System.IO.Path.GetFileName(lCF.FilePath), lCF.Error);
                                        }
                                        catch (Exception e2)
                                        {
                                            lResults.Add(Path.GetFileName(lCF.FilePath), FCError.UnknownError);
                                        }
                                        finally
                                        {
                                            // The progress value is the file's one-based position
                                            // in the list, so after the third of five files the
                                            // bar shows 3.
                                            int value = lFileList.IndexOf(lCF) + 1;
                                            Thread.Sleep(1);
                                            Dispatcher.BeginInvoke(DispatcherPriority.Background, new SendOrPostCallback(delegate(object c)
                                            {
                                                progressBar1.SetValue(System.Windows.Controls.Primitives.RangeBase.ValueProperty, (double)value);
                                            }), null);
                                        }
                                    }
                                    // Two flags sort the run into three outcomes: all succeeded, a
                                    // mix, or all failed. Each outcome gets its own message and
                                    // icon.
                                    bool success = false;
                                    bool problem = false;
                                    foreach (FCError lRE in lResults.Values)
                                    {
                                        if (lRE == FCError.NoError)
                                            success = true;
                                        else
                                            problem = true;
                                    }
                                    // Full success shows a short message whose wording depends on
                                    // whether one file or several were processed.
                                    if (success && !problem)
                                    {
                                        Dispatcher.BeginInvoke(DispatcherPriority.Background, new SendOrPostCallback(delegate(object c)
                                        {
                                            if (lFileList.Count > 1)
                                                lMessage = EasyCrypter.Properties.Resources.AllFilesSuccessEnc;
                                            else
                                                lMessage = EasyCrypter.Properties.Resources.FileSuccessEnc;
                                            MessageBox.Show(lMessage, EasyCrypter.Properties.Resources.Title);
                                        }), null);
                                    }
                                    else
                                        if (success && problem)
                                        {
                                            Dispatcher.BeginInvoke(DispatcherPriority.Background, new SendOrPostCallback(delegate(object c)
                                            {
                                                string strSuccess = "";
                                                string strProblem = "";
                                                foreach (KeyValuePair<string, FCError> KeyVal in lResults)
                                                {
                                                    if (KeyVal.Value == FCError.NoError)
                                                        strSuccess += KeyVal.Key + " " + EasyCrypter.Properties.Resources.FileSuccessEncShort + "\n";
                                                    else
                                                    {
                                                        strProblem += EasyCrypter.Properties.Resources.Problem + ": " + KeyVal.Key + " " + ExtraFunctions.GetErrorString(KeyVal.Value) + "\n";
                                                    }
                                                }
                                                // Mixed results list the failed files with their
                                                // error text first, then the successful ones after a
                                                // blank line.
                                                lMessage = strProblem + "\n\n" + strSuccess;
                                                MessageBox.Show(lMessage, EasyCrypter.Properties.Resources.Title, MessageBoxButton.OK, MessageBoxImage.Exclamation);
                                            }), null);
                                        }
                                        else if (!success && problem)
                                        {
                                            Dispatcher.BeginInvoke(DispatcherPriority.Background, new SendOrPostCallback(delegate(object c)
                                            {
                                                foreach (KeyValuePair<string, FCError> KeyVal in lResults)
                                                {
                                                    lMessage += EasyCrypter.Properties.Resources.Problem + ": " + KeyVal.Key + " " + ExtraFunctions.GetErrorString(KeyVal.Value) + "\n";
                                                }
                                                MessageBox.Show(lMessage, EasyCrypter.Properties.Resources.Title, MessageBoxButton.OK, MessageBoxImage.Hand);
                                            }), null);
                                        }
                                    // After the summary is queued, the progress bar is hidden and
                                    // the status label set to completed; all three run at the same
                                    // priority, in the order they were queued.
                                    Dispatcher.BeginInvoke(DispatcherPriority.Background, new SendOrPostCallback(delegate(object c)
                                    {
                                        progressBar1.SetValue(System.Windows.Controls.ProgressBar.VisibilityProperty, System.Windows.Visibility.Hidden);
                                    }), null);
                                    Dispatcher.BeginInvoke(DispatcherPriority.Background, new SendOrPostCallback(delegate(object c)
                                    {
                                        lblInfo.SetValue(System.Windows.Controls.ContentControl.ContentProperty, EasyCrypter.Properties.Resources.Completed);
                                    }), null);
                                }).Start();
                            }
                            else
                            {
                                MessageBox.Show(EasyCrypter.Properties.Resources.KeysNotConcur);
                                // The recursive call repeats the size check and both key prompts.
                                Encryption(aFileNames);
                            }
                        }
                        else
                        {
                            lblInfo.Content = EasyCrypter.Properties.Resources.Start;
                        }
                    }
                    else
                        lblInfo.Content = EasyCrypter.Properties.Resources.Start;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(EasyCrypter.Properties.Resources.UnknownErrorSorry, EasyCrypter.Properties.Resources.Title);
            }
            finally
            {
                // These controls are enabled again as soon as this method returns, which happens
                // right after the worker thread starts, not when it finishes.
                btnDecrypt.IsEnabled = true;
                btnEncrypt.IsEnabled = true;
                mnDecrypt.IsEnabled = true;
                mnEncrypt.IsEnabled = true;
            }
        }

        /// <summary>
        /// Works like Encryption but asks for the key only once and has no size limit. A null or
        /// empty selection skips straight to enabling the controls.
        /// </summary>
        public void Decryption(string[] aFileNames)
        {
            String lMessage = "";
            if (aFileNames != null)
            {
                if (aFileNames.Length != 0)
                {
                    KeyWindow keyWindow = new KeyWindow();
                    keyWindow.Owner = this;
                    keyWindow.groupBox1.Header = EasyCrypter.Properties.Resources.EnterKeyDe;
                    keyWindow.WindowStartupLocation = WindowStartupLocation.CenterScreen;
                    // Cancelling the key dialog leaves the status label unchanged and processes
                    // nothing.
                    if ((bool)keyWindow.ShowDialog())
                    {
                        string key = keyWindow.InputKey;
                        List<CryptFile> lFileList = new List<CryptFile>();
                        Dictionary<string, FCError> lResults = new Dictionary<string, FCError>();
                        foreach (string item in aFileNames)
                        {
                            StringBuilder lSB = new StringBuilder(255);
                            Int32 lLength = GetLongPathName(item, lSB, lSB.Capacity);
                            lFileList.Add(new CryptFile((lLength == 0 || lLength > lSB.Capacity) ? item : lSB.ToString(), key, CryptAction.Decrypt));
                        }
                        progressBar1.Visibility = System.Windows.Visibility.Visible;
                        progressBar1.Maximum = aFileNames.Length;
                        progressBar1.Minimum = 0;
                        progressBar1.Value = 0;
                        lblInfo.Content = EasyCrypter.Properties.Resources.DecyptingProgress;
                        new Thread(() =>
                        {
                            foreach (CryptFile lCF in lFileList)
                            {
                                try
                                {
                                    lCF.ProcessFile();
                                    // Successful results are keyed by file name alone, while the
                                    // exception path below keys by the full path.
                                    lResults.Add(System.IO.Path.GetFileName(lCF.FilePath), lCF.Error);
                                }
                                catch (Exception e2)
                                {
                                    lResults.Add(lCF.FilePath, FCError.UnknownError);
                                }
                                finally
                                {
                                    int value = lFileList.IndexOf(lCF) + 1;
                                    Thread.Sleep(1);
                                    Dispatcher.BeginInvoke(DispatcherPriority.Background, new SendOrPostCallback(delegate(object c)
                                    {
                                        progressBar1.SetValue(System.Windows.Controls.Primitives.RangeBase.ValueProperty, (double)value);
                                    }), null);
                                }
                            }
                            // The outcome is classified from the results as in Encryption, and the
                            // summaries use the decryption wording.
                            bool success = false;
                            bool problem = false;
                            foreach (KeyValuePair<string, FCError> lResult in lResults)
                            {
                                if (lResult.Value == FCError.NoError)
                                {
                                    success = true;
                                }
                                else
                                {
                                    problem = true;
                                }
                            }
                            if (success && !problem)
                            {
                                Dispatcher.BeginInvoke(DispatcherPriority.Background, new SendOrPostCallback(delegate(object c)
                                {
                                    if (lFileList.Count > 1)
                                        lMessage = EasyCrypter.Properties.Resources.AllFilesSuccessDec;
                                    else
                                        lMessage = EasyCrypter.Properties.Resources.FileSuccessDec;
                                    MessageBox.Show(lMessage, EasyCrypter.Properties.Resources.Title);
                                }), null);
                            }
                            else
                                if (success && problem)
                                {
                                    Dispatcher.BeginInvoke(DispatcherPriority.Background, new SendOrPostCallback(delegate(object c)
                                    {
                                        string strSuccess = "";
                                        string strProblem = "";
                                        foreach (KeyValuePair<string, FCError> KeyVal in lResults)
                                        {
                                            if (KeyVal.Value == FCError.NoError)
                                                strSuccess += KeyVal.Key + " " + EasyCrypter.Properties.Resources.FileSuccessDecShort + "\n";
                                            else
                                            {
                                                strProblem += EasyCrypter.Properties.Resources.Problem + ": " + KeyVal.Key + " " + ExtraFunctions.GetErrorString(KeyVal.Value) + "\n";
                                            }
                                        }
                                        lMessage = strProblem + "\n\n" + strSuccess;
                                        MessageBox.Show(lMessage, EasyCrypter.Properties.Resources.Title, MessageBoxButton.OK, MessageBoxImage.Exclamation);
                                    }), null);
                                }
                                else if (!success && problem)
                                {
                                    Dispatcher.BeginInvoke(DispatcherPriority.Background, new SendOrPostCallback(delegate(object c)
                                    {
                                        foreach (KeyValuePair<string, FCError> KeyVal in lResults)
                                        {
                                            lMessage += EasyCrypter.Properties.Resources.Problem + ": " + KeyVal.Key + " " + ExtraFunctions.GetErrorString(KeyVal.Value) + "\n";
                                        }
                                        MessageBox.Show(lMessage, EasyCrypter.Properties.Resources.Title, MessageBoxButton.OK, MessageBoxImage.Hand);
                                    }), null);
                                }
                            Dispatcher.BeginInvoke(DispatcherPriority.Background, new SendOrPostCallback(delegate(object c)
                            {
                                progressBar1.SetValue(System.Windows.Controls.ProgressBar.VisibilityProperty, System.Windows.Visibility.Hidden);
                            }), null);
                            Dispatcher.BeginInvoke(DispatcherPriority.Background, new SendOrPostCallback(delegate(object c)
                            {
                                lblInfo.SetValue(System.Windows.Controls.ContentControl.ContentProperty, EasyCrypter.Properties.Resources.Completed);
                            }), null);
                        }).Start();
                    }
                }
            }
            // Runs as soon as the worker thread is started, or right away when nothing was
            // selected or the key prompt was cancelled.
            btnDecrypt.IsEnabled = true;
            btnEncrypt.IsEnabled = true;
            mnDecrypt.IsEnabled = true;
            mnEncrypt.IsEnabled = true;
        }
        /// <summary>
        /// Win32 call that expands a short path into its long form. It returns the length written
        /// on success, the required buffer size when the buffer is too small, and 0 on failure; the
        /// callers keep the original path in the last two cases.
        /// </summary>
        [DllImport("kernel32.dll", CharSet = CharSet.Auto)]
        public static extern int GetLongPathName(
           [MarshalAs(UnmanagedType.LPTStr)]
           string path,
           [MarshalAs(UnmanagedType.LPTStr)]
           StringBuilder longPath,
           int longPathLength
           );
    }
}
