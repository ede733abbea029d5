/*
 * Holds a cominfo block, a license_key block, a database file path and a config version,
 * serialized with Newtonsoft.Json. Some properties are written under shorter JSON keys. The
 * constructors give every top-level member a default, so none is null after construction.
 */
using System;
using Newtonsoft.Json;

namespace selveFen.Entity
{
    public class LicenseConfig
    {
        public cominfo cominfo { get; set; }
        public license_key license_key { get; set; }
        /// <summary>
        /// 数据库文件的路径
        /// </summary>
        public string dbpath { get; set; }

        /// <summary>
        /// 配置文件版本
        /// </summary>
        public string ConfigVersion { get; set; }
        
        public LicenseConfig() 
        {
           
            this.license_key = new license_key();
          
            this.cominfo = new cominfo();
          
            this.dbpath = string.Empty;
          
            this.ConfigVersion = "2.0.0.0";

        }
    }
    /// <summary>
    /// 授权信息 
    /// </summary>
    public  class cominfo
    {
        [JsonProperty("mbid")]
        public string MotherboardId { get; set; }
        public string hddid { get; set; }
        public string cpumodel { get; set; }
        [JsonProperty("mac")]
        public string MacAddress { get; set; }
    }
    public  class license_key
    {
       
        public string edtime { get; set; }
        [JsonProperty("dbpwd")]
        public string DbPassword { get; set; }

        public license_key()
        {
            // DateTime.MinValue formatted as yyyy-MM-dd gives 0001-01-01, so edtime defaults to a
            // parseable date rather than null.
            this.edtime = DateTime.MinValue.ToString("yyyy-MM-dd");

            this.DbPassword = string.Empty;
        }
    }
}
