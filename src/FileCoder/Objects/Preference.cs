using System;
using Microsoft.Win32;
using System.IO;
using System.Diagnostics;
using System.Security.Principal;
using System.Windows.Forms;

namespace FileCoder.Objects
{
    /// <summary>
    /// App options live under HKCU; the autostart entry lives in the per-user Run key.
    /// </summary>
    public static class Preference
    {
        const string cWinPath = "Software\\Microsoft\\Windows\\CurrentVersion\\Run";
        const string cAppPath = "Software\\BelsaVio\\EasyCrypter";

        /// <summary>
        /// Запускать программу вместе с системой
        /// </summary>
        public static void SetLoadWithOS()
        {
            RegistryKey preg = Registry.CurrentUser.CreateSubKey(cWinPath);

            // The stored command adds -autorun, which FCApplication reads as a start with the
            // system. The path is the running exe's directory plus a fixed file name.
            preg.SetValue("EasyCrypter", Path.GetDirectoryName(Process.GetCurrentProcess().MainModule.FileName) + "\\EasyCrypter.exe -autorun");
            preg.Close();
        }

        /// <summary>
        /// Отменить запуск программы вместе с системой
        /// </summary>
        public static void UnSetLoadWithOS()
        {
            RegistryKey preg = Registry.CurrentUser.CreateSubKey(cWinPath);
            // DeleteValue with one argument throws when the value is absent, so this must not be
            // called twice without SetLoadWithOS in between.
            preg.DeleteValue("EasyCrypter");
            preg.Close();
        }

        /// <summary>
        /// Сворачивать программу в tray
        /// </summary>
        public static void SetMinimizeToTray()
        {
            RegistryKey preg = Registry.CurrentUser.CreateSubKey(cAppPath);
            preg.SetValue("IsMinimize", "1");
            preg.Close();
        }

        /// <summary>
        /// Проверять обновление программы при запуске
        /// </summary>
        public static void SetCheckForUpdate()
        {
            RegistryKey preg = Registry.CurrentUser.CreateSubKey(cAppPath);
            preg.SetValue("CheckForUpdate", "1");
            preg.Close();
        }

        /// <summary>
        /// Не проверять обновление при запуске
        /// </summary>
        public static void UnSetCheckForUpdate()
        {
            RegistryKey preg = Registry.CurrentUser.CreateSubKey(cAppPath);
            preg.SetValue("CheckForUpdate", "0");
            preg.Close();
        }



        /// <summary>
        /// Не сворачивать программу в tray
        /// </summary>
        public static void UnSetMinimizeToTray()
        {
            RegistryKey preg = Registry.CurrentUser.CreateSubKey(cAppPath);

            // Throws in the same way when IsMinimize was never set.
            preg.DeleteValue("IsMinimize");
            preg.Close();
        }

        /// <summary>
        /// Выбор языка
        /// </summary>
        /// <param name="aLang">"en" for English and other for Russian</param>
        public static void SetLanguage(String aLang)
        {
            RegistryKey preg = Registry.CurrentUser.CreateSubKey(cAppPath);
            preg.SetValue("Language", aLang);
            preg.Close();
        }

        /// <summary>
        /// Is language EN
        /// </summary>
        /// <returns></returns>
        public static Boolean IsEng()
        {
            try
            {
                    // A missing key makes OpenSubKey return null, and a missing value makes obj
                    // null. Both throw, so English is the default.
                    RegistryKey rk = Registry.CurrentUser.OpenSubKey(cAppPath);
                    Object obj = rk.GetValue("Language");
                    rk.Close();
                    return (obj.ToString() == "en");
            }
            catch
            {
                return true;
            }
        }

        /// <summary>
        /// Получить информацию, сворачивать ли програму в tray
        /// </summary>
        /// <returns></returns>
        public static bool GetIsMinimizeToTray()
        {
            try
            {
                // A missing key or value lands in the catch and means not minimized.
                RegistryKey rk = Registry.CurrentUser.OpenSubKey(cAppPath);
                object obj = rk.GetValue("IsMinimize");
                rk.Close();
                return (obj.ToString() == "1");
            }
            catch
            {
                return false;
            }
        }


        /// <summary>
        /// Проверять/не проверять обновление при запуске
        /// </summary>
        /// <returns>Возвращает true если нужно проверять обновления</returns>
        public static bool GetIsCheckForUpdate()
        {
            try
            {
                RegistryKey rk = Registry.CurrentUser.OpenSubKey(cAppPath);
                object obj = rk.GetValue("CheckForUpdate");
                rk.Close();
                // A missing key or value counts as a first run, and the option is switched on and
                // stored.
                return (obj.ToString() == "1");
            }
            catch
            {
                // Если это первый раз, то устанавливаем опцию Check For Update
                Preference.SetCheckForUpdate();
                return true;
            }
        }

        /// <summary>
        /// Запуск с системой
        /// </summary>
        /// <returns></returns>
        public static bool GetIsLoadWithOS()
        {
            try
            {
                RegistryKey rk = Registry.CurrentUser.OpenSubKey(cWinPath);
                object obj = rk.GetValue("EasyCrypter");
                rk.Close();
                // Any non-empty value under this name counts, whatever path it holds.
                return (obj.ToString() != "");
            }
            catch
            {
                return false;
            }
        }

    }
}
