/*
 * Loads three JSON configuration files from the application's base directory, each named by a
 * StringTable lookup, and deserializes them with Newtonsoft.Json into a DbConfig list, a
 * LicenseConfig and an upLikeConfig. The methods share no state, can be called in any order, and
 * reread their file on every call. Errors are swallowed rather than thrown: the first two readers
 * fall back to an empty list or a new default object, while GetUpLikeConfig returns null for an
 * empty file or any error.
 */
using System;
using System.Collections.Generic;
using System.IO;
using selveFen.Entity;
using Newtonsoft.Json;
using System.Runtime.CompilerServices;
namespace selveFen.Class
{
        /// <summary>
        /// 合并配置文件读取类
        /// </summary>
    public static class cGetFile
    {
        #region 获取数据库配置
        /// <summary>
        /// 获取数据库配置
        /// </summary>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<DbConfig> GetDbConfigs()
        {
            // Starts as an empty list, so a missing file, empty text or a read or parse error
            // still yields a usable empty result.
            List<DbConfig> lformDbConfig = new List<DbConfig>();
            string baseFilePath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, StringTable.StringTable.Get(64828));
            try
            {
                if (File.Exists(baseFilePath))
                {
                    string jsonString = File.ReadAllText(baseFilePath);
                    if (jsonString != "")
                    {
                        lformDbConfig = JsonConvert.DeserializeObject<List<DbConfig>>(jsonString);
                    }
                }
            }
            catch (Exception)
            {
                // The assignment above runs only after deserialization succeeds, so an exception
                // returns the still-empty list and never partial data.
                return lformDbConfig;
            }
            return lformDbConfig;
        }
        #endregion

        #region 许可配置项
        /// <summary>
        /// 许可配置文件
        /// </summary>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static LicenseConfig GetLicenseConfigs()
        {
            LicenseConfig lformDbConfig = new LicenseConfig();
            string baseFilePath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, StringTable.StringTable.Get(64860));
            try
            {
                if (File.Exists(baseFilePath))
                {
                    string jsonString = File.ReadAllText(baseFilePath);
                    if (jsonString != "")
                    {
                        lformDbConfig = JsonConvert.DeserializeObject<LicenseConfig>(jsonString);
                    }
                }
            }
            catch (Exception)
            {
                return lformDbConfig;
            }
            return lformDbConfig;
        }

        /// <summary>
        /// 获取upLikeConfig配置
        /// </summary>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static upLikeConfig GetUpLikeConfig()
        {
            upLikeConfig lformDbConfig = new upLikeConfig();
            string baseFilePath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, StringTable.StringTable.Get(64902));
            try
            {
                if (File.Exists(baseFilePath))
                {
                    string jsonString = File.ReadAllText(baseFilePath);
                    if (jsonString != "")
                    {
                        lformDbConfig = JsonConvert.DeserializeObject<upLikeConfig>(jsonString);
                    }
                    else
                    {
                        // Unlike the other readers, an empty file here gives null instead of a
                        // default instance, while a missing file still returns the new default.
                        lformDbConfig = null;
                    }
                }
            }
            catch (Exception)
            {
                // Any read or parse failure gives null, so callers must check for null before use.
                return null;
            }
            return lformDbConfig;
        }
        #endregion
    }
}
