/*
 * Encrypts or decrypts one file in place. The constructor stores the path, the action and a
 * fixed-size key built from the password. ProcessFile then calls Init to check and read the whole
 * file into Data, and uses the marker check to refuse encrypting twice or decrypting an unmarked
 * file. It runs EncryptData or DecryptData, writes the result to a temp file and lets WriteData
 * swap it over the original. Encrypted output starts with the <FC2CF> marker, which is how the
 * file is recognised later, and outcomes are reported through mError, exposed as Error.
 */
namespace FileCoder.Objects
{
    using System;
    using EasyCrypter.Properties;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Text;
    using System.IO;

    public class CryptFile : CryptData
    {
        /// <summary>
        /// A single fixed path in the system temp folder, the same for every instance, which is why
        /// writes to it are serialised by cTempLock.
        /// </summary>
        private readonly String cTempFile = Path.GetTempPath() + "fctempfile.tmp";
        /// <summary>
        /// Seven ASCII characters, so its UTF-8 form is also seven bytes; the header strip in
        /// ProcessFile relies on the character count matching the byte count.
        /// </summary>
        private const String cKeyWord = "<FC2CF>";
        // the temp file is shared, so one file at a time goes through it
        private static readonly Object cTempLock = new Object();
        String mPath;
        CryptAction mAction;

        public CryptFile()
            : base()
        { }

        public CryptFile(String aPath, String aKey, CryptAction aCryptAction)
        {
            mPath = aPath;
            // A short key is doubled once, so "abc" becomes "abcabc". CreateArrayFromString then
            // truncates or zero-pads its UTF-8 bytes to cKeySize.
            if (aKey.Length < cMinKeySize)
            {
                aKey += aKey;
            }
            this.Key = ExtraFunctions.CreateArrayFromString(aKey, cKeySize);
            mAction = aCryptAction;
        }

        private Boolean CheckCrypted()
        {
            Byte[] readArray = new Byte[cKeyWord.Length];
            FileStream mFS = new FileStream(mPath, FileMode.Open, FileAccess.Read);
            // Requires the file to be strictly longer than the marker, so a file of exactly seven
            // bytes counts as not encrypted, even if it equals the marker.
            if (mFS.Length > cKeyWord.Length)
            {
                mFS.Read(readArray, 0, cKeyWord.Length);
                System.Text.Decoder decoder = System.Text.Encoding.UTF8.GetDecoder();
                Char[] chars = new char[cKeyWord.Length];
                decoder.GetChars(readArray, 0, readArray.Length, chars, 0);
                String str = new String(chars);

                mFS.Close();
                return (str == cKeyWord);
            }
            else
            {
                mFS.Close();
                return false;
            }
        }

        private Boolean CanOpenFile()
        {
            try
            {
                // Clearing attributes first lets a read-only file be opened here, since File.Open
                // with only a mode asks for read-write access. The stream is closed immediately
                // because it serves only as a probe.
                File.SetAttributes(this.mPath, FileAttributes.Normal);
                System.IO.Stream mS = System.IO.File.Open(this.mPath, System.IO.FileMode.Open);
                mS.Close();
                return true;
            }
            catch
            {
                return false;
            }
        }

        private Boolean IsNotEmpty()
        {
            System.IO.Stream mS = System.IO.File.Open(this.mPath, System.IO.FileMode.Open);
            Int64 length = mS.Length;
            mS.Close();
            return (length > 0);
        }

        /// <summary>
        /// Процесс обработки: блок схема.
        /// 1. Определить инициализируемы ли данные: открываемость файла, не пустой ли файл и тд
        /// 2. В зависимости от действия зашифровать или расшифровать файл. Повторное шифрование и расшифровка незашифрованного файла не выполняются.
        /// 3. Записать файл + добавить кей - слово
        /// </summary>
        public void ProcessFile()
        {
            try
            {
                Byte[] resultArray;
                this.Init();
                if (mAction == CryptAction.Encrypt)
                {
                    if (!CheckCrypted())
                    {
                        resultArray = this.EncryptData();
                        Byte[] keyWordArray = ExtraFunctions.StringToByteArray(cKeyWord);
                        // The result is the marker followed by the encrypted bytes.
                        resultArray = ExtraFunctions.SumArrays(keyWordArray, resultArray);
                    }
                    else
                    {
                        mError = FCError.DoubleCrypt;
                        return;
                    }
                }
                else
                {
                    // When decrypting, the marker bytes are still at the front of Data as read by
                    // Init, so they are cut off before DecryptData runs.
                    if (CheckCrypted())
                    {
                        this.Data = ExtraFunctions.RemoveFromBeginArray(this.Data, cKeyWord.Length);

                        resultArray = DecryptData();
                    }
                    else
                    {
                        mError = FCError.NoCryptFileError;
                        return;
                    }
                }

                // The lock covers both writing the temp file and moving it over the original. This
                // keeps two instances in this process from overwriting each other's temp content
                // between the two steps.
                lock (cTempLock)
                {
                    using (FileStream mS = new FileStream(cTempFile, FileMode.Create, FileAccess.ReadWrite))
                    {
                        mS.Write(resultArray, 0, resultArray.Length);
                    }

                    WriteData();
                }

                if (mError == FCError.NoError)
                {
                    Debug.WriteLine("[DEBUG:]:[ProcessFile]:" + mPath + ": " + mAction.ToString() + ": NO ERRORS");
                }
                else
                {
                    Debug.WriteLine("[DEBUG:]:[ProcessFile]:" + mPath + ": " + mAction.ToString() + ": ERRORS");
                }
            }
            catch (Exception ex)
            {
                Debug.WriteLine("[DEBUG:]:[ProcessFile] by" + ex.Message);
                // An earlier, more specific error code is kept; only an otherwise clean run is
                // marked ProcessFileError.
                if (mError == FCError.NoError)
                {
                    mError = FCError.ProcessFileError;
                }
                Debug.WriteLine("[DEBUG:]:[ProcessFile]:" + mPath + ": " + mAction.ToString() + ": ERRORS");
            }

        }
        /// <summary>
        /// Инициализирует считывание ФАЙЛА: проверка открываемости, существования и ПОЛНОЕ считывание
        /// </summary>

        public override void Init()
        {
            if (CanOpenFile())
            {
                if (IsNotEmpty())
                    this.ReadData();
                else
                {
                    mError = FCError.EmptyFileError;
                }
            }
            else
            {
                mError = FCError.OpenFileError;
            }

        }

        public override void ReadData()
        {
            try
            {
                using (FileStream mFS = new FileStream(mPath, FileMode.Open, FileAccess.Read))
                {
                    Byte[] readArray = new Byte[mFS.Length];
                    // Reads the whole file in one call into a buffer sized to its length; the cast
                    // to Int32 limits this to lengths that fit in an Int32.
                    mFS.Read(readArray, 0, (Int32)mFS.Length);
                    this.Data = readArray;
                }
            }
            catch (Exception)
            {
                mError = FCError.OpenFileError;
            }
        }

        /// <summary>
        /// Заменяет исходный файл временным: исходный файл удаляется, временный переименовывается в него.
        /// </summary>
        public override void WriteData()
        {
            try
            {
                // The original is deleted before the temp file is moved in, because File.Move
                // fails when the destination exists. A failure in either step sets
                // WriteDataFileError.
                File.Delete(mPath);
                File.Move(cTempFile, mPath);
            }
            catch
            {
                mError = FCError.WriteDataFileError;
            }
        }

        public String FilePath
        {
            get { return mPath; }
            set { mPath = value; }
        }

        public FCError Error
        {
            get { return mError; }
            set { mError = value; }
        }

    }
}
