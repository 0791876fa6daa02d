// Stand-in for the WPF Localization library (WPFLocalization), which NuGet does not serve.
// It holds the one member the program calls: setting UICulture makes every later resource
// lookup use that culture.
using System.Globalization;
using System.Threading;

namespace WPFLocalization
{
    public static class LocalizationManager
    {
        /// <summary>
        /// UI culture of the current thread; a new value is also the default for new threads
        /// </summary>
        public static CultureInfo UICulture
        {
            get
            {
                return Thread.CurrentThread.CurrentUICulture;
            }
            set
            {
                Thread.CurrentThread.CurrentUICulture = value;
                CultureInfo.DefaultThreadCurrentUICulture = value;
            }
        }
    }
}
