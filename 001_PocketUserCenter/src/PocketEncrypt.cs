/*
 * Encrypts strings and hashes files. EncodeString and DecodeString use DES with a fixed key and IV
 * and carry the cipher text as Base64, so DecodeString reverses EncodeString; ConstEncodeString
 * encrypts the words true or false the same way. Both crypto paths return the exception message
 * instead of throwing, so a failure comes back as an ordinary string. The MD5 helpers return the
 * digest as lowercase hex.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.IO;
using System.Security.Cryptography;

namespace PocketUserCenter
{
    class PocketEncrypt
    {
        public enum ConstStr 
        {
            Str_Ture,
            Str_False
        }
        /// <summary>
        /// DES takes the ASCII bytes of these strings directly as key and IV, so each must encode
        /// to exactly 8 bytes. Otherwise CreateEncryptor throws and the message is returned in
        /// place of cipher text.
        /// </summary>
        private const string key_taldeMex = "KEYPLACE";
        private const string vetor_taldeMex = "IVPLACE0";
       public static string EncodeString(string str)
       {
            return EncodeStringInfo(str,key_taldeMex,vetor_taldeMex);
        }

       public static string DecodeString(string str)
       {
            return DecodeStringInfo(str, key_taldeMex, vetor_taldeMex);
        }
       /// <summary>
       /// Lets callers get the encrypted form of true or false without holding the key.
       /// </summary>
       public static string ConstEncodeString(ConstStr t) 
       {
            String needCodeStr = "";
            switch(t)
            {
                case ConstStr.Str_Ture:
                       needCodeStr = "true";
                    break;
                case ConstStr.Str_False:
                        needCodeStr = "false";
                    break;
            }
           return EncodeStringInfo(needCodeStr, key_taldeMex, vetor_taldeMex);
       }
       
       private static string EncodeStringInfo(string data, string Key_64 , string Iv_64)

        {
            string sKey = Key_64;
            string sIV = Iv_64;

            try
            {

          
                byte[] bKey = System.Text.Encoding.ASCII.GetBytes(sKey);
                byte[] bIV = System.Text.Encoding.ASCII.GetBytes(sIV);

                DESCryptoServiceProvider cryptoProvider = new DESCryptoServiceProvider();


                MemoryStream msEncrypt = new MemoryStream();
                CryptoStream csEncrypt = new CryptoStream(msEncrypt, cryptoProvider.CreateEncryptor(bKey, bIV), CryptoStreamMode.Write);
                StreamWriter swEncrypt = new StreamWriter(csEncrypt);

                swEncrypt.Write(data);
                swEncrypt.Flush();
                // FlushFinalBlock pads and writes the last block; reading the buffer before it
                // would lose the tail of the cipher text.
                csEncrypt.FlushFinalBlock();
                swEncrypt.Flush();
                // GetBuffer returns the whole internal array, which can be longer than the data,
                // so only Length bytes are encoded.
                string result = Convert.ToBase64String(msEncrypt.GetBuffer(), 0, (int)msEncrypt.Length);
                return result;


            }
            catch (Exception e)
            {
                return e.Message;
            }
        }


       private static string DecodeStringInfo(string data, string Key_64, string Iv_64)
        {
            string sKey = Key_64;
            string sIV = Iv_64;
            try
            {
                byte[] bKey = System.Text.Encoding.ASCII.GetBytes(sKey);
                byte[] bIV = System.Text.Encoding.ASCII.GetBytes(sIV);

                // Input that is not valid Base64, or cipher text made with another key, throws and
                // yields the exception message.
                byte[] Data = Convert.FromBase64String(data);//对经过Base64处理的字符串进行解码
                DESCryptoServiceProvider DSPpro = new DESCryptoServiceProvider();


                MemoryStream msDecipher = new System.IO.MemoryStream(Data);
                CryptoStream csDecipher = new CryptoStream(msDecipher, DSPpro.CreateDecryptor(bKey, bIV), CryptoStreamMode.Read);
                StreamReader srDecipher = new StreamReader(csDecipher);

                string result = srDecipher.ReadToEnd();
                return result;


            }
            catch (Exception e)
            {
                return e.Message;
            }
        }
        /// <summary>
        /// Returns an empty string when the file cannot be opened or read. Each byte becomes two
        /// lowercase hex digits (0x0A gives 0a), so a successful result has 32 characters.
        /// </summary>
        public static string GetFileMd5String(string filename)
        {

            try
            {
                MD5CryptoServiceProvider md5Provider;
                FileStream fs;
                fs = new System.IO.FileStream(filename, System.IO.FileMode.Open, System.IO.FileAccess.Read);
                md5Provider = new MD5CryptoServiceProvider();
                md5Provider.Initialize();
                byte[] hashBytes = md5Provider.ComputeHash(fs);
                md5Provider.Clear();
                fs.Close();
                StringBuilder sb = new StringBuilder();
                foreach (byte b in hashBytes)
                {
                    sb.Append(b.ToString("x2"));
                }

                return sb.ToString();
            }
            catch (System.SystemException err)
            {


            }

            return "";
        }
         /// <summary>
         /// Hashes from the stream's current position to its end and then closes the stream, so the
         /// caller must not use it afterwards. Exceptions are not caught here.
         /// </summary>
         public static string GetFileStreamMd5String(Stream fs)
        {

            MD5CryptoServiceProvider md5Provider;
       
            md5Provider = new MD5CryptoServiceProvider();
            md5Provider.Initialize();
            byte[] hashBytes = md5Provider.ComputeHash(fs);
                md5Provider.Clear();
                fs.Close();
                StringBuilder sb = new StringBuilder();
                foreach (byte b in hashBytes)
                {
                    sb.Append(b.ToString("x2"));
                }

                return sb.ToString();
        
        }
    }
}
