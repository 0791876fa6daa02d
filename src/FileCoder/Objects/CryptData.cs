using System;
using System.Security.Cryptography;
using System.IO;

namespace FileCoder.Objects
{
    /// <summary>
    /// Abstract class for logic about crypt data
    /// </summary>
    public abstract class CryptData
    {
        /// <summary>
        /// The key length for TripleDESCryptoServiceProvider 
        /// algorithm.
        /// </summary>
        protected const Int32 cKeySize = 24;

        /// <summary>
        /// Shortest key text CryptText accepts before doubling it.
        /// </summary>
        protected const Int32 cMinKeySize = 10;

        private byte[] mData;
        private byte[] mKey;
        private byte[] mIV;
        protected FCError mError;


        /// <summary>
        /// Initialization of object logic for crypting
        /// </summary>
        public abstract void Init();

        /// <summary>
        /// Read and transform crypt data into byte array
        /// </summary>
        public abstract void ReadData();

        /// <summary>
        /// Write and transform crypt data from byte array
        /// </summary>
        public abstract void WriteData();


        public CryptData()
        {
        }
        /// <summary>
        /// Constructor with data and key for crypt objects
        /// </summary>
        /// <param name="aData">Array of byte data for encoding</param>
        /// <param name="aKey">Key for encoding</param>
        public CryptData(byte[] aData, string aKey)
        {
            mData = aData;
            // The key text is turned into a fixed 24-byte array, the size TripleDES needs.
            mKey = ExtraFunctions.CreateArrayFromString(aKey, cKeySize);
        }

        /// <summary>
        /// Encrypt data (tested on binary data)
        /// </summary>
        /// <returns>
        /// Encrypted value or null value if 
        /// cryptographic exception
        /// </returns>
        public byte[] EncryptData()
        {
            try
            {
                // A new provider makes a random IV on each call, so encrypting the same data twice
                // gives different output.
                TripleDESCryptoServiceProvider
                    vTDES = new TripleDESCryptoServiceProvider();
                // saving IV vector
                mIV = vTDES.IV;
                vTDES.Key = mKey;
                MemoryStream vMemStream = new MemoryStream();
                CryptoStream vCrypStream = new CryptoStream(
                    vMemStream,
                    vTDES.CreateEncryptor(),
                    CryptoStreamMode.Write);
                vCrypStream.Write(mData, 0, mData.Length);
                // FlushFinalBlock writes the padded last block. With default PKCS7 padding, 5 data
                // bytes give 8 bytes of ciphertext, 16 with the IV.
                vCrypStream.FlushFinalBlock();
                
                // creating data with IV vector
                byte[] vRet = ExtraFunctions.SumArrays(mIV, vMemStream.ToArray());
                vCrypStream.Close();
                vMemStream.Close();

                return vRet;
            }
            catch (CryptographicException)
            {
                mError = FCError.CryptError;
                return null;
            }
        }

        /// <summary>
        /// Decryption data 
        /// </summary>
        /// <returns>
        /// Decrypted value or null if CrypthographicExceptin
        /// </returns>
        public byte[] DecryptData()
        {
            try
            {
                // creating IV vector length
                mIV = TripleDES.Create().IV;
                // getting IV vector
                mIV = ExtraFunctions.GetArrayFromBegin(mData, mIV.Length);
                // removing IV vector part
                mData = ExtraFunctions.RemoveFromBeginArray(mData, mIV.Length);

                MemoryStream vMemStream = new MemoryStream(mData);
                CryptoStream vCrypStream = new CryptoStream(
                    vMemStream,
                    new TripleDESCryptoServiceProvider().CreateDecryptor(
                    mKey,
                    mIV),
                    CryptoStreamMode.Read);
                // reading to the end gives the decrypted bytes without the padding
                MemoryStream vResult = new MemoryStream();
                vCrypStream.CopyTo(vResult);
                return vResult.ToArray();
            }
            catch (CryptographicException ex)
            {
                // The error kind is chosen by searching the stack trace text for method names.
                if(ex.StackTrace.Contains("ThrowCryptogaphicException"))
                    mError = FCError.WrongKeyError;
                else if (ex.StackTrace.Contains("TransformFinalBlock"))
                    mError = FCError.WrongDataError;
                else
                    mError = FCError.CryptError;
                return null;
            }
        }


        public byte[] Data
        {
            set
            {
                mData = value;
            }
            get
            {
                return mData;
            }
        }

        public byte[] Key
        {
            set
            {
                mKey = value;
            }
            get
            {
                return mKey;
            }
        }

        public byte[] IV
        {
            set
            {
                mIV = value;
            }
            get
            {
                return mIV;
            }
        }
    }
}
