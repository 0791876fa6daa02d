using System;
using System.Collections.Generic;
using Microsoft.Win32;
using System.Windows;
using System.IO;
using System.Security.Permissions;
using System.Diagnostics;

namespace FileCoder.Objects
{
    /// <summary>
    /// Registration built from three digit strings: a 16-digit question and a 16-digit answer, both
    /// stored encrypted in fc.dll beside the exe, and an 8-digit number kept in the registry.
    /// </summary>
    public class Registration
    {
        // реестр для хранения ключа
        const string cSoftKey = "Software\\BelsaVio\\EasyCrypter";
        const string cCryptKey = "CHANGE_ME_CRYPT_KEY";
        const string cKeyName = "Key";

        // является ли прогрмма зарегестрированной
        private Boolean mIsRegister;
        // показывать предупреждение
        private Boolean mIsWarning;
        // номер регистрации
        private string mRegNum;
        // вопрос
        private string mQuestion;
        // ответ
        private string mAnswer;

        // dll файл программы
        private string cDllFile = System.IO.Path.GetDirectoryName(Process.GetCurrentProcess().MainModule.FileName) + "/fc.dll";

        /// <summary>
        /// Инициализация объекта
        /// </summary>
        public void Init()
        {
            // ReadKeys resets all three values to "" on any failure, so the checks below fail.
            ReadKeys();
            // проверяем каждый ключ на корректность
            if (IsValidValue(mAnswer, 16) && IsValidValue(mRegNum, 8) && IsValidValue(mQuestion, 16) )
                // и проверяем валидность получившегося ключа
                mIsRegister = Validate();
            else
                mIsRegister = false;
            mIsWarning = ReadWarning();
        }

        /// <summary>
        /// Проверка ключа на валидность
        /// </summary>
        /// <returns></returns>
        public Boolean Validate()
        {
            // получаем массивы из наших стрингов
            int[] vQuestion = GetArray(mQuestion);
            // Fewer digits than the indexes below use throws, and non-digits throw in GetArray.
            int[] vAnswer = GetArray(mAnswer);
            int[] vRegNum = GetArray(mRegNum);

            // сверяем целый список ключей
            if (vAnswer[0] != vRegNum[6])
                return false;
            else if (vAnswer[1] != vQuestion[13])
                return false;
            else if (vAnswer[2] != GetFirstSymbol(vQuestion[4] + 1))
                return false;
            else if (vAnswer[3] != vQuestion[6])
                return false;
            else if (vAnswer[4] != GetFirstSymbol(vQuestion[12] * vRegNum[3]))
                return false;
            else if (vAnswer[5] != GetFirstSymbol(vQuestion[13] * vRegNum[2] + 1))
                return false;
            else if (vAnswer[6] != GetFirstSymbol(vQuestion[14] * vRegNum[1] * 7))
                return false;
            else if (vAnswer[7] != GetFirstSymbol(vQuestion[15] * vRegNum[0]))
                return false;
            else if (vAnswer[8] != vQuestion[5])
                return false;
            else if (vAnswer[9] != GetFirstSymbol(vRegNum[5] + vQuestion[7]))
                return false;
            else if (vAnswer[10] != vRegNum[7])
                return false;
            else if (vAnswer[11] != vRegNum[4])
                return false;
            else if (vAnswer[12] != GetFirstSymbol(vQuestion[0] + vQuestion[8] + 1))
                return false;
            else if (vAnswer[13] != GetFirstSymbol(vQuestion[1] + vQuestion[9]))
                return false;
            else if (vAnswer[14] != vQuestion[10])
                return false;
            else if (vAnswer[15] != GetFirstSymbol(vQuestion[3] + vQuestion[11]))
                return false;

            return true;
        }


        /// <summary>
        /// Функция проверяет валидность ключа и записывает его в реестр
        /// </summary>
        /// <param name="aAnswer">Ответ для проверки</param>
        /// <returns>Истинно если ответ правильный</returns>
        public Boolean NewReg(string aAnswer)
        {
            // сохраняем ключ в переменную класса
            try
            {
                // записываем новый ключ
                mAnswer = aAnswer;

                // проверяем каждый ключ на корректность
                if (IsValidValue(aAnswer, 16) && IsValidValue(mRegNum, 8) && IsValidValue(mQuestion, 16))
                    // и проверяем валидность получившегося ключа
                {
                    if (Validate())
                    {
                        // если програма зарегистрирована, то записываем значение 
                        // в реестр и в файл
                        mIsRegister = true;
                        // Registry and file are written only after Validate succeeds.
                        WriteRegister(cKeyName, mRegNum);
                        // The answer block goes at offset 32, right after the 32-byte question
                        // block.
                        WriteToFile(aAnswer, 32);
                        return true;
                    }
                    else
                        return false;
                }
                else
                    return false;
            }
            catch (Exception)
            {
                
                return false;
            }
        }


        // ***************************  ВСПОМОГАТЕЛЬНЫЕ ФУНКЦИИ ********************* 

        /// <summary>
        /// Проверяет ключ на валидность перед его обработкой
        /// </summary>
        /// <param name="aForCheck">Строка для проверки</param>
        /// <returns>Истина если строка нормально обрабатывается</returns>
        private static Boolean IsValidValue(string aForCheck, int aNeededLength)
        {
            try
            {
                Boolean value = false;
                if (aForCheck.Length < aNeededLength)
                    value = false;

                int result;
                List<string> arrayForCheck = new List<string>();
                arrayForCheck.Add(aForCheck.Substring(0, 8));
                if (aForCheck.Length > 8)
                    arrayForCheck.Add(aForCheck.Substring(8, 8));

                foreach (string element in arrayForCheck)
                {
                    value = int.TryParse(element, out result);
                    if (!value)
                    {
                        break;
                    }
                }
                return value;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Получить первый символ числа (1200 -> 1)
        /// </summary>
        /// <param name="aByteFrom">Число</param>
        /// <returns>Первый символ числа</returns>
        private int GetFirstSymbol(int aByteFrom)
        {
            string from = aByteFrom.ToString();
            string bufer = from.Substring(0, 1);
            return int.Parse(bufer);
        }

        /// <summary>
        /// Получить массив из стринга
        /// </summary>
        /// <param name="aStringToArray">Стринг, из которого делают массив</param>
        /// <returns>Массив</returns>
        private int[] GetArray(string aStringToArray)
        {
            List<int> value = new List<int>();
            foreach (char element in aStringToArray.ToCharArray())
            {
                value.Add(int.Parse(element.ToString()));

            }
            return value.ToArray();
        }

        /// <summary>
        /// Загрузить ключи
        /// </summary>
        private void ReadKeys()
        {
            try
            {
                // Each block is 32 bytes; NUL characters are stripped from the decrypted text.
                mQuestion = ReadFromFile(0, 32).Replace("\0", "");
                mAnswer = ReadFromFile(32, 32).Replace("\0", "");
                // A missing registry value gives null, and ToString throws into the catch.
                mRegNum = ReadRegisterValue(cKeyName).ToString();
            }
            catch
            {
                mRegNum = "";
                mQuestion = "";
                mAnswer = "";
            }
        }

        /// <summary>
        /// Чтение значения реестра
        /// </summary>
        /// <param name="aKey">Имя ключа</param>
        /// <returns>Значение ключа</returns>
        public object ReadRegisterValue(string aKey)
        {
            try
            {
                RegistryKey rk = Registry.CurrentUser.OpenSubKey(cSoftKey);
                object retVal = rk.GetValue(aKey);
                rk.Close();
                return retVal;
            }
            catch
            {
                return "";
            }
        }


        public void WriteRegister(string aKey, object aWriteString)
        {
            RegistryKey preg = Registry.CurrentUser.CreateSubKey(cSoftKey);
            preg.SetValue(aKey, aWriteString);
            preg.Close();
        }

        /// <summary>
        /// Установка предупреждения при запуске
        /// </summary>
        public void SetWarning()
        {
            WriteRegister("Warning", 1);
            mIsWarning = true;
        }

        /// <summary>
        /// Чтение данных о том, следует выдавать предупреждение при откркытии программы
        /// </summary>
        /// <returns></returns>
        private Boolean ReadWarning()
        {
            object str = ReadRegisterValue("Warning");
            if (str != null)
                return (str.ToString() == "1");
            else
                return false;

        }

        /// <summary>
        /// Установить номер регистрации
        /// </summary>
        /// <param name="aRegNum">Строка содержащая номер регистрации</param>
        public void SetRegNum(string aRegNum)
        {
            WriteRegister(cKeyName, aRegNum);
            mRegNum = aRegNum;
        }
        
        /// <summary>
        /// Чтение данных из системы регистрации
        /// Не коректные данные возвращают ""!
        /// </summary>
        /// <param name="aPosition">Откуда читать</param>
        /// <param name="aQuantityToRead">Сколько читать</param>
        /// <returns></returns>

        private string ReadFromFile(int aPosition, int aQuantityToRead)
        {
            try
            {
                // If the file is shorter, Read fills less and the rest stays zero.
                byte[] result = new byte[aQuantityToRead];

                FileIOPermission perm = new FileIOPermission(FileIOPermissionAccess.Read, cDllFile);
                perm.Assert();

                FileStream cryptoFile = new FileStream(cDllFile, FileMode.Open, FileAccess.Read);
                cryptoFile.Seek(aPosition, SeekOrigin.Begin);
                cryptoFile.Read(result, 0, aQuantityToRead);

                // The CryptText only supplies the key bytes. Data is then replaced with the raw
                // block: the 8-byte IV followed by the ciphertext.
                CryptData data = new CryptText(ExtraFunctions.ByteArrayToString(result), cCryptKey);
                data.Data = result;

                byte[] decrRes = data.DecryptData();

                cryptoFile.Close();
                return ExtraFunctions.ByteArrayToString(decrRes);
            }
            catch (Exception)
            {        
                return "";
            }
        }

        private void WriteToFile(string aStrToWrite, int aPosition)
        {

            FileStream cryptoFile = new FileStream(cDllFile, FileMode.Append, FileAccess.Write);

            // шифруем строчку
            CryptData data = new CryptText(aStrToWrite, cCryptKey);
            data.Data = ExtraFunctions.StringToByteArray(aStrToWrite);
            byte[] encrRes = data.EncryptData();

            // меняем указатель в фаиле.
            cryptoFile.Seek(aPosition, SeekOrigin.Begin);
            cryptoFile.Write(encrRes, 0, encrRes.Length);
            cryptoFile.Close();
        }

        /// <summary>
        /// Считывает вопрос для регистрации
        /// Если случается ошибка чтения, значит регистрации еще не было
        /// В этом случае мы создаем новый вопрос
        /// </summary>
        /// <returns></returns>
        public string GetQuestion()
        {
            if (mQuestion == "")
            {
                string str = ReadFromFile(0, 32);
                // This path returns the decrypted text without stripping NULs and leaves mQuestion
                // unset.
                if (str != "")
                {
                    return str;
                }
                else
                {
                    // длина вопроса
                    int length = 4;
                    // вопрос
                    string question = "";
                    // сгенерировать вопрос
                    Random rand = new Random();
                    // 4 groups of 4 digits give the 16-digit question that Validate indexes.
                    for (int i = 0; i < length; i++)
                    {
                        string subquestion = "";
                        for (int j = 0; j < length; j++)
                        {
                            // The upper bound of Random.Next is exclusive, so only digits 0 to 8
                            // appear.
                            int integer = rand.Next(0, 9);
                            subquestion += integer.ToString();
                        }
                        question += subquestion;

                    }
                    WriteToFile(question, 0);
                    mQuestion = question;
                    return question;
                }
            }
            else
                return mQuestion;
        }

        /// <summary>
        /// Предупреждение при открытии аппликухи
        /// </summary>
        public Boolean IsWarning
        {
            get
            {
                return mIsWarning;
            }
        }

        /// <summary>
        /// Является ли прогрмма зарегестрированной
        /// </summary>
        public Boolean IsRegister
        {
            get
            {
                return mIsRegister;
            }
        }

        /// <summary>
        /// Номер регистрации
        /// </summary>
        public string RegNum
        {
            get
            {
                return mRegNum;
            }
        }

        /// <summary>
        /// Ответ на вопрос
        /// </summary>
        public string Answer
        {
            get
            {
                return mAnswer;
            }
            set
            {
                mAnswer = value;
            }
        }

}
}
