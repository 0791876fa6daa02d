/*
 * Static helpers for converting between strings, byte arrays and hexadecimal text, for slicing and
 * joining byte arrays, for building fixed-length key arrays, and for mapping FCError codes to
 * resource messages. All text conversion goes through UTF-8, so StrToHex and HexToStr reverse each
 * other, except that HexToStr strips NUL characters. The hex readers differ in strictness:
 * HexToStr throws on bad pairs, while GetBytes silently filters out non-hex characters.
 */
namespace FileCoder.Objects
{
    using System;
    using EasyCrypter.Properties;
    using System.Collections.Generic;
    using System.Linq;
    using System.Text;

    /// <summary>
    /// Класс, содержащий разные полезные функции
    /// </summary>
    public class ExtraFunctions
    {
        public static Byte[] StringToByteArray(String aString)
        {
            return Encoding.UTF8.GetBytes(aString);
        }

        public static String ByteArrayToString(Byte[] AByteArray)
        {
            return Encoding.UTF8.GetString(AByteArray);
            
        }

        /// <summary>
        /// Returns a new array with the bytes of aFirstArray followed by those of aSecondArray; for
        /// example, {1,2} and {3} give {1,2,3}.
        /// </summary>
        public static Byte[] SumArrays(Byte[] aFirstArray, Byte[] aSecondArray)
        {
            List<Byte> resultList = new List<Byte>();
            resultList.AddRange(aFirstArray);
            resultList.AddRange(aSecondArray);
            return resultList.ToArray();
        }

        /// <summary>
        /// Returns a copy without the first aQuantity bytes; a count larger than the array makes
        /// RemoveRange throw.
        /// </summary>
        public static Byte[] RemoveFromBeginArray(Byte[] aNeedArray, Int32 aQuantity)
        {
            List<Byte> resultList = new List<Byte>();
            resultList.AddRange(aNeedArray);
            resultList.RemoveRange(0, aQuantity);
            return resultList.ToArray();
        }

        /// <summary>
        /// Returns a copy of the first aQuantity bytes; GetRange throws if the array is shorter.
        /// </summary>
        public static Byte[] GetArrayFromBegin(Byte[] aNeedArray, Int32 aQuantity)
        {
            List<Byte> resultList = new List<Byte>();
            resultList.AddRange(aNeedArray);
            return resultList.GetRange(0, aQuantity).ToArray();
        }

        public static String StrToHex(String aDataString)
        {

            // BitConverter gives dash-separated uppercase pairs, so "AB" becomes "41-42", and
            // removing the dashes leaves "4142".
            byte[] ba = (new UTF8Encoding()).GetBytes(aDataString);
            string hex = BitConverter.ToString(ba);
            hex = hex.Replace("-", "");

            return hex;
        }

        public static String HexToStr(String aHexString)
        {
            List<Byte> bytes = new List<Byte>();

            // Walks the string two characters at a time and ignores a trailing odd character, so
            // "41424" yields only 0x41 and 0x42. A non-hex pair makes Int32.Parse throw
            // FormatException.
            for (int i = 0; i <= aHexString.Length - 2; i += 2)
            {
                String hs = aHexString.Substring(i, 2);
                Int32 decval = Int32.Parse(hs, System.Globalization.NumberStyles.HexNumber);
                bytes.Add(Convert.ToByte(decval));
            }
            // the bytes are UTF-8, as StrToHex writes them
            StringBuilder ascii = new StringBuilder(ByteArrayToString(bytes.ToArray()));
            // Every NUL character is dropped from the decoded text, wherever it occurs.
            ascii = ascii.Replace("\0","");
            return ascii.ToString();
        }

        public static String ByteArrayToHex(Byte[] aBytes)
        {
            String hexString = "";
            for (int i = 0; i < aBytes.Length; i++)
            {
                // Each byte becomes two uppercase hex digits, so {0x0A, 0xFF} gives "0AFF"; an
                // empty array gives an empty string.
                hexString += aBytes[i].ToString("X2");
            }
            return hexString;
        }

        public static Boolean InHexFormat(String hexString)
        {
            Boolean res = true;
            // Spaces are ignored, but any other non-hex character fails the check; an empty or
            // all-space string counts as hex.
            hexString = hexString.Replace(" ", "");
            foreach(char c in hexString)
            {
                if (!IsHexDigit(c))
                {
                    res = false;
                    break;
                }
            }

            return res;

        }
        public static Boolean IsHexDigit(Char c)
        {
            Int32 Num;
            Int32 byteA = Convert.ToInt32('A');
            Int32 byte0 = Convert.ToInt32('0');
            c = Char.ToUpper(c);
            Num = Convert.ToInt32(c);
            
            // After upper-casing, accepts 'A' to 'F' (codes 65 to 70) and '0' to '9'. For example,
            // 'f' becomes 'F' and passes, while 'G' fails.
            if ((Num >= byteA) && (Num < (byteA + 6)))
                return true;
            if ((Num >= byte0) && (Num < (byte0 + 10)))
                return true;

            return false;
        }

        public static Byte[] GetBytes(String hexString)
        {
            String HexAlphabet = "";
            foreach (char c in hexString)
            {
                // Non-hex characters such as spaces or dashes are skipped rather than rejected, so
                // "1A-2B" reads as "1A2B".
                if (IsHexDigit(c))
                    HexAlphabet += c;
            }

            // An odd count drops the last digit, so "1A2B3" becomes "1A2B" and yields {0x1A,
            // 0x2B}.
            if ((HexAlphabet.Length % 2) != 0)
            {
                HexAlphabet = HexAlphabet.Substring(0, HexAlphabet.Length - 1);
            }

            int numbChars = HexAlphabet.Length / 2;
            byte[] bytes = new byte[numbChars];
            int i = 0, j = 0;
            String hex;
            for ( i = 0; i < bytes.Length; i++)
            {
                hex = new String(new Char[] { HexAlphabet[j], HexAlphabet[j + 1] });
                bytes[i] = ExtraFunctions.HexToByte(hex);
                j += 2;
            }
            return bytes;
        }
        
        private static byte HexToByte(string hex)
        {
            // Only one- or two-character strings are accepted; GetBytes always passes two.
            if (hex.Length > 2 || hex.Length <= 0)
                throw new ArgumentException("hex must be 1 or 2 characters in length");
            byte newByte = byte.Parse(hex, System.Globalization.NumberStyles.HexNumber);
            return newByte;
        }

        /// <summary>
        /// Create array fom string
        /// </summary>
        /// <param name="aString">string to transform</param>
        /// <param name="aLength">length of result array</param>
        /// <returns>Return array of the string </returns>
        public static Byte[] CreateArrayFromString(String aString, Int32 aLength)
        {
            try
            {
                // Builds exactly aLength bytes: longer input is cut to its first aLength UTF-8
                // bytes, and shorter input is padded with zero bytes. For example, "abc" with
                // aLength 5 gives 61 62 63 00 00.
                List<Byte> resultArray = new List<byte>(aLength);
                Byte[] stringArray = StringToByteArray(aString);
                if (stringArray.Length > aLength)
                {
                    Byte[] resultString = new Byte[aLength];
                    Array.Copy(stringArray, 0, resultString, 0, aLength);
                    resultArray.AddRange(resultString);
                }
                else
                {
                    Int32 zeroArrayLength = aLength - stringArray.Length;
                    resultArray.AddRange(stringArray);
                    resultArray.AddRange(new Byte[zeroArrayLength]);
                }
                return resultArray.ToArray();

            }
            catch(Exception) 
            {
                // Any exception, such as the one a negative aLength causes, yields null instead of
                // an array.
                return null;
            }
        }

        public static String GetErrorString(FCError aErrorKey)
        {
            
            // Translates an error code into its localized resource text. NoError maps to the
            // encryption-success message, and any code without a case falls to the generic
            // unknown-error text.
            switch (aErrorKey)
            {
                case FCError.NoError:
                    {
                        return Resources.FileSuccessEnc;
                    }
                case FCError.CryptError:
                    {
                        return Resources.ErEncryptionError;
                    }
                case FCError.DoubleCrypt:
                    {
                        return Resources.ErFileCiphered;
                    }
                case FCError.EmptyFileError:
                    {
                        return Resources.ErEmptyFileError;
                    }
                case FCError.InitError:
                    {
                        return Resources.ErInitError;
                    }
                case FCError.NoCryptFileError:
                    {
                        return Resources.ErNoCryptFileError;
                    }
                case FCError.OpenFileError:
                    {
                        return Resources.ErOpenFileError;
                    }
                case FCError.ProcessFileError:
                    {
                        return Resources.ErProcessFileError;
                    }
                case FCError.ProcessTextError:
                    {
                        return Resources.ErProcessTextError;
                    }
                case FCError.ReadDataFileError:
                    {
                        return Resources.ErReadDataFileError;
                    }
                case FCError.WriteDataFileError:
                    {
                        return Resources.ErWriteDataFileError;
                    }
                case FCError.WrongDataError:
                    {
                        return Resources.ErWrongDataError;
                    }
                case FCError.WrongKeyError:
                    {
                        return Resources.ErWrongKeyError;
                    }
               
                default:
                    {
                        return Resources.UnknownErrorSorry;
                    }
            }
        }

        
    }
}
