/*
 * Tests the stored preferences by setting them and reading them back through the Get methods. The
 * base constructor clears the registry before each test, so each first assertion checks a default:
 * minimize to tray and load with OS are off, the update check is on, and the language is English.
 */
using Microsoft.Win32;
using FileCoder.Objects;
using Xunit;

namespace EasyCrypter.Tests
{
    /// <summary>
    /// The preferences as the Preferences window and the language switch write and read them
    /// </summary>
    public class PreferenceTests : CleanRegistry
    {
        [Fact]
        public void CloseToTray()
        {
            Assert.False(Preference.GetIsMinimizeToTray());
            Preference.SetMinimizeToTray();
            Assert.True(Preference.GetIsMinimizeToTray());
            Preference.UnSetMinimizeToTray();
            Assert.False(Preference.GetIsMinimizeToTray());
        }

        [Fact]
        public void LoadWithOS()
        {
            Assert.False(Preference.GetIsLoadWithOS());
            Preference.SetLoadWithOS();
            Assert.True(Preference.GetIsLoadWithOS());
            // SetLoadWithOS writes an "EasyCrypter" value under the current user's Run key. The
            // base constructor deletes that value again before each test.
            RegistryKey run = Registry.CurrentUser.OpenSubKey("Software\\Microsoft\\Windows\\CurrentVersion\\Run");
            Assert.EndsWith(" -autorun", (string)run.GetValue("EasyCrypter"));
            run.Close();
            Preference.UnSetLoadWithOS();
            Assert.False(Preference.GetIsLoadWithOS());
        }

        [Fact]
        public void UpdateCheckIsOnUntilTurnedOff()
        {
            // With no stored value, the update check reads as on.
            Assert.True(Preference.GetIsCheckForUpdate());
            Preference.UnSetCheckForUpdate();
            Assert.False(Preference.GetIsCheckForUpdate());
            Preference.SetCheckForUpdate();
            Assert.True(Preference.GetIsCheckForUpdate());
        }

        [Fact]
        public void LanguageIsEnglishUntilRussianIsChosen()
        {
            Assert.True(Preference.IsEng());
            // SetLanguage takes the codes "ru" and "en", and IsEng reads the stored choice back.
            Preference.SetLanguage("ru");
            Assert.False(Preference.IsEng());
            Preference.SetLanguage("en");
            Assert.True(Preference.IsEng());
        }
    }
}
