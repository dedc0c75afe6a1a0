using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace Hashing
{
    /// <summary>
    /// MD5 checksums of files, streams and strings (lower-case hex), and the reversible encoding
    /// (DES, Base64 text) used for values kept in the registry and for addresses passed to the
    /// services. The code reaches these under several names, kept as one-line forwards.
    /// </summary>
    public static class FileHashHelper
    {
        // DES key and IV of this add-in's own encoded values (8 ASCII bytes each).
        private static readonly byte[] Key = Encoding.ASCII.GetBytes("TmxHash1");
        private static readonly byte[] IV = Encoding.ASCII.GetBytes("TmxHsIV2");

        private static string ToHex(byte[] hash)
        {
            StringBuilder sb = new StringBuilder(hash.Length * 2);
            foreach (byte b in hash)
            {
                sb.Append(b.ToString("x2"));
            }
            return sb.ToString();
        }

        /// <summary>MD5 of the stream from its current position to the end; "" on failure.</summary>
        public static string HashStream(Stream stream)
        {
            try
            {
                using (MD5 md5 = MD5.Create())
                {
                    return ToHex(md5.ComputeHash(stream));
                }
            }
            catch
            {
                return "";
            }
        }

        /// <summary>MD5 of a file's bytes; "" when it cannot be read.</summary>
        public static string HashFile(string path)
        {
            try
            {
                using (FileStream fs = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                {
                    return HashStream(fs);
                }
            }
            catch
            {
                return "";
            }
        }

        /// <summary>MD5 of the UTF-8 bytes of a string.</summary>
        public static string ComputeHash(string text)
        {
            using (MD5 md5 = MD5.Create())
            {
                return ToHex(md5.ComputeHash(Encoding.UTF8.GetBytes(text ?? "")));
            }
        }

        public static string ComputeFileHash(string path) { return HashFile(path); }
        public static string GetFileHash(string path) { return HashFile(path); }
        public static string GetFileMd5(string path) { return HashFile(path); }
        public static string GetMD5HashFromFile(string path) { return HashFile(path); }
        public static string MD5File(string path) { return HashFile(path); }
        public static string GetChecksum(string path) { return HashFile(path); }

        /// <summary>True while another process holds the file open for writing.</summary>
        public static bool IsFileLocked(string path)
        {
            if (!File.Exists(path))
            {
                return false;
            }
            try
            {
                using (FileStream fs = new FileStream(path, FileMode.Open, FileAccess.ReadWrite, FileShare.None))
                {
                    return false;
                }
            }
            catch (IOException)
            {
                return true;
            }
            catch (UnauthorizedAccessException)
            {
                return false;
            }
        }

        /// <summary>Encrypts text with DES and returns it as Base64; null stays null.</summary>
        public static string Encrypt(string text)
        {
            if (text == null)
            {
                return null;
            }
            using (DESCryptoServiceProvider des = new DESCryptoServiceProvider())
            using (MemoryStream ms = new MemoryStream())
            {
                using (CryptoStream cs = new CryptoStream(ms, des.CreateEncryptor(Key, IV), CryptoStreamMode.Write))
                {
                    byte[] data = Encoding.UTF8.GetBytes(text);
                    cs.Write(data, 0, data.Length);
                    cs.FlushFinalBlock();
                }
                return Convert.ToBase64String(ms.ToArray());
            }
        }

        /// <summary>Reverses Encrypt; text that is not such a value is returned unchanged.</summary>
        public static string Decrypt(string text)
        {
            if (string.IsNullOrEmpty(text))
            {
                return text;
            }
            try
            {
                byte[] data = Convert.FromBase64String(text);
                using (DESCryptoServiceProvider des = new DESCryptoServiceProvider())
                using (MemoryStream ms = new MemoryStream())
                {
                    using (CryptoStream cs = new CryptoStream(ms, des.CreateDecryptor(Key, IV), CryptoStreamMode.Write))
                    {
                        cs.Write(data, 0, data.Length);
                        cs.FlushFinalBlock();
                    }
                    return Encoding.UTF8.GetString(ms.ToArray());
                }
            }
            catch (FormatException)
            {
                return text;
            }
            catch (CryptographicException)
            {
                return text;
            }
        }

        public static string Encode(string text) { return Encrypt(text); }
        public static string EncodeString(string text) { return Encrypt(text); }
        public static string EncodeText(string text) { return Encrypt(text); }
        public static string Decode(string text) { return Decrypt(text); }
        public static string DecodeString(string text) { return Decrypt(text); }
        public static string DecodeText(string text) { return Decrypt(text); }
    }
}
