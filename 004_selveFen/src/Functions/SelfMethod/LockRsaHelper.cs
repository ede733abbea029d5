using System;
using System.Security.Cryptography;
using System.Text;

namespace selveFen.Functions.SelfMethod
{
    /// <summary>
    /// 授权文件签名校验（RSA + SHA256，签名为 Base64）
    /// </summary>
    public static class LockRsaHelper
    {
        public static bool VerifyWithPublicKey(string data, string signature, string publicKeyXml)
        {
            try
            {
                using (var rsa = new RSACryptoServiceProvider())
                {
                    rsa.FromXmlString(publicKeyXml);
                    return rsa.VerifyData(Encoding.UTF8.GetBytes(data), new SHA256CryptoServiceProvider(), Convert.FromBase64String(signature));
                }
            }
            catch
            {
                return false;
            }
        }
    }
}
