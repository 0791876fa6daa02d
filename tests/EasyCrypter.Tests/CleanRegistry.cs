using Microsoft.Win32;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace EasyCrypter.Tests
{
    /// <summary>
    /// Base of every test class: each test starts with none of the program's registry entries
    /// </summary>
    public abstract class CleanRegistry
    {
        protected CleanRegistry()
        {
            Registry.CurrentUser.DeleteSubKeyTree("Software\\BelsaVio\\EasyCrypter", false);
            RegistryKey run = Registry.CurrentUser.CreateSubKey("Software\\Microsoft\\Windows\\CurrentVersion\\Run");
            run.DeleteValue("EasyCrypter", false);
            run.Close();
        }
    }
}
