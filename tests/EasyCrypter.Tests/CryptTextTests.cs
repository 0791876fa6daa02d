/*
 * Tests CryptText, which takes text and a key, works out from the text itself whether to encrypt
 * or decrypt, and sets Text and Error when ProcessText runs. The Process helper checks the chosen
 * action before processing, so a wrong choice fails before any crypt step runs.
 */
using FileCoder.Objects;
using Xunit;

namespace EasyCrypter.Tests
{
    /// <summary>
    /// The text job as the Text window drives CryptText
    /// </summary>
    public class CryptTextTests : CleanRegistry
    {
        private const string cKey = "secretkey";

        // "hello world" encrypted once with cKey
        private const string cCipher = "<BEGIN OF ENCRYPTED TEXT>39410C6FD71D5DB61DF9ED8092147BA76EFDC50B1CF0467F<END OF ENCRYPTED TEXT>";

        private static CryptText Process(string aText, string aKey, CryptAction aExpected)
        {
            CryptText crText = new CryptText(aText, aKey);
            // Plain "hello world" must give Encrypt, and text inside the begin and end markers
            // must give Decrypt.
            Assert.Equal(aExpected, crText.GetCryptAction());
            crText.ProcessText();
            return crText;
        }

        [Fact]
        public void EncryptedTextWithItsInfoBlockDecryptsToTheOriginal()
        {
            CryptText encrypted = Process("hello world", cKey, CryptAction.Encrypt);

            Assert.Equal(FCError.NoError, encrypted.Error);
            // The output is the two markers with only uppercase hexadecimal digits between them.
            Assert.Matches("^<BEGIN OF ENCRYPTED TEXT>[0-9A-F]+<END OF ENCRYPTED TEXT>$", encrypted.Text);

            // Extra text after the end marker must not change the chosen action or the decrypted
            // result.
            CryptText decrypted = Process(encrypted.Text + "\n\nThis text was encrypted with EasyCrypter.", cKey, CryptAction.Decrypt);

            Assert.Equal(FCError.NoError, decrypted.Error);
            Assert.Equal("hello world", decrypted.Text);
        }

        [Fact]
        public void HexOfNonAsciiTextConvertsBack()
        {
            // StrToHex and HexToStr must carry Cyrillic characters through unchanged, not only
            // ASCII.
            Assert.Equal("Привет, world", ExtraFunctions.HexToStr(ExtraFunctions.StrToHex("Привет, world")));
        }

        [Fact]
        public void WrongPasswordGivesAnError()
        {
            // cCipher is a fixed value made with cKey, so decrypting it with any other password
            // must report an error.
            CryptText decrypted = Process(cCipher, "wrongpass", CryptAction.Decrypt);

            Assert.NotEqual(FCError.NoError, decrypted.Error);
        }
    }
}
