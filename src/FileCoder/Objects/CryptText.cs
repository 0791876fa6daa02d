/*
 * Encrypts or decrypts a block of text with a key built from a passphrase, through the Triple DES
 * routines of CryptData. Init strips the begin and end markers, and ReadData picks the direction.
 * Text in hex format is parsed to bytes for decryption; any other text becomes bytes for
 * encryption. ProcessText runs the cipher, and WriteData turns the bytes back into Text. Encrypted
 * output becomes marker-wrapped hex, and decrypted output becomes a plain string. Failures are
 * recorded in Error, not thrown, and Init must run before ProcessText.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Security.Cryptography;
using System.Windows;


namespace FileCoder.Objects
{
    public class CryptText : CryptData
    {
        
        const string cBeginText = "<BEGIN OF ENCRYPTED TEXT>";
        const string cEndText = "<END OF ENCRYPTED TEXT>";
        
        private string mText;
        private CryptAction mAction;
        // bufer for crypted/decrypted byte data
        private byte[] mByteBufer;

        public CryptText(string aText, string aKey)
        {
            mText = aText;

            // A key shorter than ten characters is doubled only once, so "abc" becomes "abcabc",
            // which is still below the minimum.
            if (aKey.Length < cMinKeySize)
            {
                aKey += aKey;
            }
            Key = ExtraFunctions.CreateArrayFromString(aKey, cKeySize);
        }

        public void ProcessText()
        {
            try
            {
                byte[] buferData;
                if (mAction == CryptAction.Encrypt)
                {
                    buferData = EncryptData();
                }
                else
                {
                    buferData = DecryptData();
                    // remove zero bytes
                    List<byte> lbuferData = new List<byte>();
                    lbuferData.AddRange(buferData);
                    // Removes every zero byte, including any inside the decrypted text, not only
                    // those at the end.
                    lbuferData.RemoveAll(byt =>  byt == 0);
                    buferData = lbuferData.ToArray();
                }

                mByteBufer = buferData;

                WriteData();
            }
            catch (Exception)
            {
                // A code set earlier is kept: when DecryptData fails it sets WrongKeyError and
                // returns null, AddRange then throws on null, and this catch leaves WrongKeyError
                // in place.
                if (mError == FCError.NoError)
                    mError = FCError.ProcessTextError;
            }
        }

        public override void Init()
        {
            try
            {
                StringBuilder wbufer = new StringBuilder(mText.Trim());
                // если присутствует текст определенного блока
                // то отрезаем его из строки
                int endIndex = wbufer.ToString().IndexOf(cEndText);
                // Everything from the end marker onward is cut, so "<BEGIN…>ABCD<END…>tail" leaves
                // "ABCD"; a marker at index 0 is left for the Replace below.
                if (endIndex > 0)
                    wbufer = wbufer.Remove(endIndex, wbufer.Length - endIndex);
                wbufer = wbufer.Replace(cBeginText, "").Replace(cEndText, "");
                mText = wbufer.ToString();

                ReadData();
            }
            catch (Exception)
            {
                mError = FCError.InitError;
            }
        }

        public override void ReadData()
        {
            try
            {
                if (ExtraFunctions.InHexFormat(mText))
                {
                    Data = ExtraFunctions.GetBytes(mText);
                    mAction = CryptAction.Decrypt;

                }
                else
                {
                    Data = ExtraFunctions.StringToByteArray(mText);
                    mAction = CryptAction.Encrypt;
                }
            }
            catch (Exception)
            {
                mError = FCError.ProcessTextError;
            }
        }

        public override void WriteData()
        {
            try
            {
                if (mAction == CryptAction.Encrypt)
                    mText = cBeginText + 
                        ExtraFunctions.ByteArrayToHex(mByteBufer) +
                        cEndText;
                else
                    mText = ExtraFunctions.
                        ByteArrayToString(mByteBufer);
            }
            catch (Exception)
            {
                mError = FCError.ProcessTextError;
            }
        }

        /// <summary>
        /// Init rewrites mText and also resets Data and mAction through ReadData; the returned
        /// action is then decided on the stripped text.
        /// </summary>
        public CryptAction GetCryptAction()
        {
            try
            {
                Init();
                return ExtraFunctions.InHexFormat(mText) ? CryptAction.Decrypt : CryptAction.Encrypt;
            }
            catch (Exception)
            {
                mError = FCError.UnknownError;
                return CryptAction.Unknown;
            }
        }


        public string Text
        {
            get
            {
                return mText;
            }
            set
            {
                mText = value;
            }
        }

        public CryptAction Action
        {
            get
            {
                return mAction;
            }
            set
            {
                mAction = value;
            }
        }

        public FCError Error
        {
            get
            {
                return mError;
            }
            set
            {
                mError = value;
            }
        }
        
    }
}
