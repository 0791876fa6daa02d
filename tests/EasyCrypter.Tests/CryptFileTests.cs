using System;
using System.IO;
using System.Text;
using FileCoder.Objects;
using Xunit;

namespace EasyCrypter.Tests
{
    /// <summary>
    /// Encrypt files and Decrypt files as the main window runs them through CryptFile
    /// </summary>
    public class CryptFileTests : CleanRegistry, IDisposable
    {
        private const string cKey = "secretkey";

        // "hello world" encrypted once with cKey
        private const string cEncrypted = "PEZDMkNGPpuIznFCBbvRh5lHy19JerXAtx91wQl/uA==";

        private readonly byte[] mPlain = Encoding.UTF8.GetBytes("hello world");
        private readonly string mPath = Path.GetTempFileName();

        public void Dispose()
        {
            File.Delete(mPath);
        }

        private FCError Process(CryptAction aAction, string aKey)
        {
            CryptFile file = new CryptFile(mPath, aKey, aAction);
            file.ProcessFile();
            return file.Error;
        }

        [Fact]
        public void EncryptedFileDecryptsToTheOriginalBytes()
        {
            File.WriteAllBytes(mPath, mPlain);

            Assert.Equal(FCError.NoError, Process(CryptAction.Encrypt, cKey));
            string encrypted = Encoding.UTF8.GetString(File.ReadAllBytes(mPath));
            Assert.StartsWith("<FC2CF>", encrypted);
            Assert.DoesNotContain("hello", encrypted);

            Assert.Equal(FCError.NoError, Process(CryptAction.Decrypt, cKey));
            Assert.Equal(mPlain, File.ReadAllBytes(mPath));
        }

        [Fact]
        public void FilesThatCannotBeProcessedAreLeftUnchanged()
        {
            byte[] encrypted = Convert.FromBase64String(cEncrypted);
            File.WriteAllBytes(mPath, encrypted);
            Assert.Equal(FCError.DoubleCrypt, Process(CryptAction.Encrypt, cKey));
            Assert.Equal(encrypted, File.ReadAllBytes(mPath));

            File.WriteAllBytes(mPath, mPlain);
            Assert.Equal(FCError.NoCryptFileError, Process(CryptAction.Decrypt, cKey));
            Assert.Equal(mPlain, File.ReadAllBytes(mPath));

            File.WriteAllBytes(mPath, new byte[0]);
            Assert.Equal(FCError.EmptyFileError, Process(CryptAction.Encrypt, cKey));
        }

        [Fact]
        public void WrongPasswordGivesAnErrorAndLeavesTheFileUnchanged()
        {
            byte[] encrypted = Convert.FromBase64String(cEncrypted);
            File.WriteAllBytes(mPath, encrypted);

            Assert.NotEqual(FCError.NoError, Process(CryptAction.Decrypt, "wrongpass"));
            Assert.Equal(encrypted, File.ReadAllBytes(mPath));
        }
    }
}
