/*
 * Encrypts text to Base64 and decrypts it back with AES, with both methods setting the same key
 * and IV, so Decrypt reverses Encrypt. Each call builds and disposes its own Aes instance, so the
 * methods share no state and need no call order.
 */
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
        // RSA public key that licence signatures are verified with; its private half is kept nowhere.
        public const string PublicXmlKey = "<RSAKeyValue><Modulus>tJa3vGuDdTae6+R9zb5w0KXAYnnrW1+0kGWAVh0HnWWcyitFXuJJMDU+K9WewNRsG3lm1a2Q3hu07N5Jz5kiYnUANcuB74S8SEfwjrJaNeypj5QxFvZL/JydBmLMl5ZFwRPmBg+vO0IHFet5H+d4OicNl4Ie0U0KEuIIP41CSvYsmSh//NxWBIBDV2RWM5+iSgl42TS8G4LMF391dCxtOpj80CXGSIjCL5l++RCGbpx3dkIhOCO2q4UplmaUSXUg+2qN/VJHrG5PWLqe8WjIy1lof46h+DaiHXJvGboChnz1DoFoqJVXY7KV9cjg/j/1oGeqTjVpw0EpkkXt37pR5Q==</Modulus><Exponent>AQAB</Exponent></RSAKeyValue>";

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string Encrypt(string o)
        {
            using (var u = Aes.Create())
            {
                // A 32-byte key selects 256-bit AES; a byte length other than 16, 24 or 32 would
                // throw here.
                u.Key = Encoding.UTF8.GetBytes("REPLACE_WITH_32_BYTE_KEY_VALUE!!"); // 32 bytes
                u.IV = Encoding.UTF8.GetBytes("REPLACE_16B_IV!!"); // 16 bytes

                using (var v = u.CreateEncryptor(u.Key, u.IV))
                using (var w = new MemoryStream())
                using (var x = new CryptoStream(w, v, CryptoStreamMode.Write))
                {
                    byte[] y = Encoding.UTF8.GetBytes(o);
                    x.Write(y, 0, y.Length);
                    // Writes the padded last block, which w would otherwise lack. Example: the 5
                    // bytes of "hello" pad to 16, giving 24 Base64 characters.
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

                // A null or non-Base64 o throws while w is being built, before any decryption.
                using (var v = u.CreateDecryptor(u.Key, u.IV))
                using (var w = new MemoryStream(Convert.FromBase64String(o)))
                using (var x = new CryptoStream(w, v, CryptoStreamMode.Read))
                using (var y = new StreamReader(x))
                {
                    // The reader decodes as UTF-8 by default, matching Encrypt; altered ciphertext
                    // usually fails padding removal here with a CryptographicException.
                    return y.ReadToEnd();
                }
            }
        }
    }
}
