using System;
using System.Collections.Generic;
using Microsoft.Win32;

namespace FileCoder.Objects
{
    /// <summary>
    /// 12-digit registration number stored as "Key" under HKCU and checked by fixed digit rules.
    /// </summary>
    public class Register
    {
        // реестр для хранения ключа
        const string cSoftKey = "Software\\BelsaVio\\EasyCrypter";

        // является ли прогрмма зарегестрированной
        private Boolean mIsRegister;
        // показывать предупреждение
        private Boolean mIsWarning;
        // номер регистрации
        private string mRegNum;

        /// <summary>
        /// Инициализация объекта
        /// </summary>
        public void Init()
        {
            try
            {
                // записываем значения из реестра
                mRegNum = Convert.ToString(ReadRegisterValue("Key"));

                // проверяем каждый ключ на корректность
                if (IsValidValue(mRegNum, 12))
                    // и проверяем валидность получившегося ключа
                    mIsRegister = Validate();
                else
                    mIsRegister = false;
                mIsWarning = ReadWarning();
            }
            catch
            {
                // Any failure in Init overwrites the stored Key with an empty string.
                this.WriteRegister("Key", "");
            }
        }

        /// <summary>
        /// Проверка ключа на валидность
        /// </summary>
        /// <returns></returns>
        public Boolean Validate()
        {
            // получаем массивы из наших стрингов
            int[] vRegestrationKey = GetArray(mRegNum);

            // сверяем целый список ключей
            if (vRegestrationKey[0] != GetFirstSymbol(vRegestrationKey[2] * vRegestrationKey[7]))
                return false;
            else if (vRegestrationKey[1] != vRegestrationKey[10])
                return false;
            else if (vRegestrationKey[3] != GetFirstSymbol(vRegestrationKey[4] + 1))
                return false;
            else if (vRegestrationKey[5] != GetFirstSymbol(vRegestrationKey[7] * vRegestrationKey[11] + 1))
                return false;
            else if (vRegestrationKey[6] != GetFirstSymbol(vRegestrationKey[2] * vRegestrationKey[4] * 7))
                return false;
            else if (vRegestrationKey[8] != vRegestrationKey[7])
                return false; 
            else if (vRegestrationKey[9] != GetFirstSymbol(vRegestrationKey[10] + vRegestrationKey[11]))
                return false;

            return true;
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
                // A non-digit character throws FormatException here.
                value.Add(int.Parse(element.ToString()));

            }
            return value.ToArray();
        }

        /// <summary>
        /// Получить первый символ числа (1200 -> 1)
        /// </summary>
        /// <param name="aByteFrom">Число</param>
        /// <returns>Первый символ числа</returns>
        private int GetFirstSymbol(int aByteFrom)
        {
            // Leading decimal digit, e.g. 56 gives 5, 7 gives 7, 0 gives 0.
            string from = aByteFrom.ToString();
            string bufer = from.Substring(0, 1);
            return int.Parse(bufer);
        }       

        /// <summary>
        /// Функция проверяет валидность ключа и записывает его в реестр
        /// </summary>
        /// <param name="aRegNum">Номер регистрации для проверки</param>
        /// <returns>Истинно если номер правильный</returns>
        public Boolean NewReg(string aRegNum)
        {
            // сохраняем ключ в переменную класса
            try
            {
                // записываем новый ключ
                mRegNum = aRegNum;

                // проверяем каждый ключ на корректность
                if (IsValidValue(mRegNum, 12))
                    // и проверяем валидность получившегося ключа
                {
                    if (Validate())
                    {
                        // если програма зарегистрирована, то записываем значение 
                        // в реестр

                        mIsRegister = true;
                        // Key is written to the registry only after Validate succeeds.
                        this.WriteRegister("Key", mRegNum);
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
        /// Установка предупреждения при запуске
        /// </summary>
        public void SetWarning()
        {
            // Stored as a DWORD; ReadWarning compares its ToString() with "1".
            WriteRegister("Warning", 1);
            mIsWarning = true;
        }

        /// <summary>
        /// Установить номер регистрации
        /// </summary>
        /// <param name="aRegNum">Строка содержащая номер регистрации</param>
        public void SetRegNum(string aRegNum)
        {
            WriteRegister("Key", aRegNum);
            mRegNum = aRegNum;
        }

        public void WriteRegister(string aKey, object aWriteString)
        {
            RegistryKey preg = Registry.CurrentUser.CreateSubKey(cSoftKey);
            preg.SetValue(aKey, aWriteString);
            preg.Close();
        }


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
                if (aForCheck.Length < aNeededLength )
                    value = false;

                int result;
                List<string> arrayForCheck = new List<string>();
                // A string shorter than 8 throws here and yields false. "123456789012" is checked
                // as "12345678" and "9012".
                arrayForCheck.Add(aForCheck.Substring(0, 8));
                if (aForCheck.Length > 8 )
                    arrayForCheck.Add(aForCheck.Substring(8, aForCheck.Length - 8));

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
                // A missing subkey returns "", while a missing value under an existing key returns
                // null.
                return "";
            }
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
    }
}
