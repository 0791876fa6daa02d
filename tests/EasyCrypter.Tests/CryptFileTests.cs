/*
 * Tests round trips of files through CryptFile, which takes a path, key and action, rewrites the
 * file in place when ProcessFile runs, and reports the outcome through Error. xUnit builds a new
 * instance of the class for each test, so each test gets its own temp file in mPath, and Dispose
 * deletes that file afterwards. The base constructor clears the program's registry entries before
 * each test. Test parallelization is turned off for the whole assembly, so tests in different
 * classes do not run at once.
 */
using System;
using System.IO;
using System.Text;
using System.Threading;
using FileCoder.Objects;
using Xunit;

namespace EasyCrypter.Tests
{
    /// <summary>
    /// Encrypt files and Decrypt files as the main window runs them through CryptFile
    /// </summary>
    public class CryptFileTests : CleanRegistry, IDisposable
    {
        /// <summary>
        /// Changing this key breaks cEncrypted, which the error tests write to disk and expect this
        /// key to match.
        /// </summary>
        private const string cKey = "secretkey";

        // "hello world" encrypted once with cKey
        private const string cEncrypted = "PEZDMkNGPpuIznFCBbvRh5lHy19JerXAtx91wQl/uA==";

        private readonly byte[] mPlain = Encoding.UTF8.GetBytes("hello world");
        /// <summary>
        /// GetTempFileName creates an empty file, so mPath already exists before a test writes to
        /// it.
        /// </summary>
        private readonly string mPath = Path.GetTempFileName();

        public void Dispose()
        {
            File.Delete(mPath);
        }

        /// <summary>
        /// Each call builds a new CryptFile, so encryption and decryption share no object state and
        /// meet only through the file on disk.
        /// </summary>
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
            // The encrypted file must start with the "<FC2CF>" marker, and the plaintext must not
            // appear in it.
            Assert.StartsWith("<FC2CF>", encrypted);
            Assert.DoesNotContain("hello", encrypted);

            Assert.Equal(FCError.NoError, Process(CryptAction.Decrypt, cKey));
            Assert.Equal(mPlain, File.ReadAllBytes(mPath));

            // zero bytes at the end belong to the file, as at the end of a zip archive
            byte[] zeroEnd = { 0x50, 0x4B, 5, 6, 1, 2, 3, 4, 0, 0 };
            File.WriteAllBytes(mPath, zeroEnd);
            // The ten bytes, including the two trailing zeros, must come back byte for byte, so
            // trailing zero bytes must not be trimmed.
            Assert.Equal(FCError.NoError, Process(CryptAction.Encrypt, cKey));
            Assert.Equal(FCError.NoError, Process(CryptAction.Decrypt, cKey));
            Assert.Equal(zeroEnd, File.ReadAllBytes(mPath));
        }

        [Fact]
        public void TwoBatchesAtOnceKeepEveryFile()
        {
            // Batch 0 holds 20 files of 20000 bytes and batch 1 holds 20 files of 20001 bytes. The
            // length after decryption then shows which batch a file's content came from.
            string[][] batches = { new string[20], new string[20] };
            for (int i = 0; i < 20; i++)
            {
                for (int b = 0; b < 2; b++)
                {
                    batches[b][i] = Path.GetTempFileName();
                    File.WriteAllBytes(batches[b][i], new byte[20000 + b]);
                }
            }
            Thread[] threads = new Thread[2];
            for (int b = 0; b < 2; b++)
            {
                // The batch is copied into a local first. A lambda that captured b would read the
                // shared loop variable after it had moved on.
                string[] batch = batches[b];
                threads[b] = new Thread(() =>
                {
                    foreach (string path in batch)
                        new CryptFile(path, cKey, CryptAction.Encrypt).ProcessFile();
                });
                threads[b].Start();
            }
            // Both threads must finish before decryption starts, so every file is fully encrypted
            // first.
            threads[0].Join();
            threads[1].Join();

            for (int b = 0; b < 2; b++)
            {
                foreach (string path in batches[b])
                {
                    // Decryption runs on one thread. A file from batch 1, for example, must come
                    // back at 20001 bytes.
                    new CryptFile(path, cKey, CryptAction.Decrypt).ProcessFile();
                    Assert.Equal(20000 + b, File.ReadAllBytes(path).Length);
                    File.Delete(path);
                }
            }
        }

        [Fact]
        public void FilesThatCannotBeProcessedAreLeftUnchanged()
        {
            // Encrypting an already encrypted file must report DoubleCrypt and leave its bytes as
            // they were.
            byte[] encrypted = Convert.FromBase64String(cEncrypted);
            File.WriteAllBytes(mPath, encrypted);
            Assert.Equal(FCError.DoubleCrypt, Process(CryptAction.Encrypt, cKey));
            Assert.Equal(encrypted, File.ReadAllBytes(mPath));

            File.WriteAllBytes(mPath, mPlain);
            // Decrypting a file that was never encrypted must report NoCryptFileError and leave
            // the plain bytes as they were.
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

            // The test accepts any error here, not one specific code, but the file's bytes must be
            // unchanged.
            Assert.NotEqual(FCError.NoError, Process(CryptAction.Decrypt, "wrongpass"));
            Assert.Equal(encrypted, File.ReadAllBytes(mPath));
        }
    }
}
