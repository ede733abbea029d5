using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Runtime.CompilerServices;

namespace Crypto
{
    /// <summary>
    /// AES-CBC encryption/decryption with PKCS#7 padding, returns Base64.
    /// </summary>
    internal class AesHelper
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string Encrypt(string o)
        {
            using (var u = Aes.Create())
            {
                u.Key = Encoding.UTF8.GetBytes("REPLACE_WITH_32_BYTE_KEY_VALUE!!"); // 32 bytes
                u.IV = Encoding.UTF8.GetBytes("REPLACE_16B_IV!!"); // 16 bytes

                using (var v = u.CreateEncryptor(u.Key, u.IV))
                using (var w = new MemoryStream())
                using (var x = new CryptoStream(w, v, CryptoStreamMode.Write))
                {
                    byte[] y = Encoding.UTF8.GetBytes(o);
                    x.Write(y, 0, y.Length);
                    x.FlushFinalBlock();
                    return Convert.ToBase64String(w.ToArray());
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string Decrypt(string o)
        {
            using (var u = Aes.Create())
            {
                u.Key = Encoding.UTF8.GetBytes("REPLACE_WITH_32_BYTE_KEY_VALUE!!");
                u.IV = Encoding.UTF8.GetBytes("REPLACE_16B_IV!!");

                using (var v = u.CreateDecryptor(u.Key, u.IV))
                using (var w = new MemoryStream(Convert.FromBase64String(o)))
                using (var x = new CryptoStream(w, v, CryptoStreamMode.Read))
                using (var y = new StreamReader(x))
                {
                    return y.ReadToEnd();
                }
            }
        }
    }
}
