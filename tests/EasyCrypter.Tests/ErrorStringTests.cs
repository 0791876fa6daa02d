/*
 * Checks that GetErrorString returns text for each FCError member and that the text follows the UI
 * culture set through LocalizationManager.
 */
using System;
using System.Globalization;
using System.Threading;
using FileCoder.Objects;
using WPFLocalization;
using Xunit;

namespace EasyCrypter.Tests
{
    public class ErrorStringTests : CleanRegistry
    {
        [Fact]
        public void EveryErrorHasAMessage()
        {
            // Enum.GetValues includes any member added to FCError later. The member name is the
            // failure message, so a failing run names the error that lacks text.
            foreach (FCError error in Enum.GetValues(typeof(FCError)))
            {
                Assert.False(string.IsNullOrEmpty(ExtraFunctions.GetErrorString(error)), error.ToString());
            }
        }

        [Fact]
        public void RussianCultureGivesRussianMessages()
        {
            // The setter also changes DefaultThreadCurrentUICulture, so the finally block restores
            // this thread's culture and clears that default. Otherwise later tests and new threads
            // would inherit ru-RU.
            CultureInfo culture = Thread.CurrentThread.CurrentUICulture;
            try
            {
                LocalizationManager.UICulture = new CultureInfo("en-US");
                string english = ExtraFunctions.GetErrorString(FCError.WrongKeyError);
                LocalizationManager.UICulture = new CultureInfo("ru-RU");
                string russian = ExtraFunctions.GetErrorString(FCError.WrongKeyError);

                Assert.NotEqual(english, russian);
                // Only Cyrillic letters, whitespace and punctuation may appear, so any Latin
                // letter or digit fails the test.
                Assert.Matches(@"^[\p{IsCyrillic}\s\p{P}]+$", russian);
            }
            finally
            {
                LocalizationManager.UICulture = culture;
                CultureInfo.DefaultThreadCurrentUICulture = null;
            }
        }
    }
}
