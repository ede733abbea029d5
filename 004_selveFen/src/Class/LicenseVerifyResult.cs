using System.Security.Cryptography;
using System.Management;
using System.Net.NetworkInformation;
using System.Runtime.CompilerServices;

namespace selveFen.Class
{
    /// <summary>
    /// 许可核验结果类
    /// </summary>
    public class LicenseVerifyResult
    {
        /// <summary>
        /// 是否有效
        /// </summary>
        public bool IsValid { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }

        /// <summary>
        /// 核验描述信息
        /// </summary>
        public string Message { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }

        /// <summary>
        /// 许可信息
        /// </summary>
        public LicenseRecord LicenseInfo { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }
        #region 构造函数

        [MethodImpl(MethodImplOptions.NoInlining)]
        public LicenseVerifyResult()
        {
        }
        #endregion
    }
}
