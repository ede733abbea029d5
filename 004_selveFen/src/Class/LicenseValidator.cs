/*
 * Decides whether the application is licensed on this machine. VerifyLicense reads a two-part
 * license file, decrypts its payload and checks the RSA signature. It then compares the embedded
 * machine code, major version and expiry against values gathered locally. The local machine code
 * is an MD5-derived digest of CPU, disk and board serials read through WMI; it is gathered once
 * per process and held in a lazily started task. Expiry is judged against NTP network time, which
 * is turned into an offset from the local clock and reused for 24 hours. Successful checks are
 * cached for 30 minutes, and all this state lives in static fields shared by every caller.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Management;
using System.Net.Sockets;
using System.Reflection;
using System.Security.Cryptography;
using System.Threading.Tasks;
using System.Windows.Forms;
using Newtonsoft.Json;
using selveFen.Functions.SelfMethod;
using Crypto;

namespace selveFen.Class
{
    /// <summary>
    /// 授权验证工具类
    /// </summary>
    public static class LicenseValidator
    {
        // 软件名称（用于生成授权文件路径）
        public const string AppFolderName = "LocalReceivableBook";
        // 授权文件名
        public const string LicenseFileName = "license.lic";

        // 计算机时间和真实时间的秒级偏移（默认为无效值double.NaN）
        private static double _timeOffsetSeconds = double.NaN;
        // 时间偏移的生效时间（初始值为最小时间）
        private static DateTime _timeOffsetEffectiveTime = DateTime.MinValue;
        // 允许的最大时间差（24小时）
        private static readonly TimeSpan _maxValidTimeDiff = TimeSpan.FromHours(24);

        // 校验结果缓存（初始值为null）
        private static LicenseVerifyResult _lastVerifyResult = null;
        // 授权校验结果的缓存时间
        private static DateTime _lastVerifyTime = DateTime.MinValue;
        // 授权校验缓存的有效时长（30分钟）
        private static readonly TimeSpan _verifyCacheTime = TimeSpan.FromMinutes(30);

        // 存储本地机器信息的静态缓存
        private static readonly Lazy<Task<(bool Success, string Message, Dictionary<string, string> Info)>> _machineInfoCache =
            new Lazy<Task<(bool, string, Dictionary<string, string>)>>(() => GetMachineinfoAsync());

        // NTP服务器地址列表
        private static readonly string[] _ntpServers = Environment.GetEnvironmentVariable("SELVEFEN_NTP_SERVERS")?.Split(',') ?? new string[] // 设置 SELVEFEN_NTP_SERVERS（逗号分隔）时改用其中的服务器
        {
            "ntp.aliyun.com",        // 阿里云
            "ntp1.aliyun.com",       // 阿里云备用
            "s2g.time.edu.cn",       // 中国教育网
            "cn.pool.ntp.org"        // 国内NTP池
        };

        /// <summary>
        /// 授权校验主方法
        /// </summary>
        /// <param name="licenseFilePath">授权文件路径</param>
        /// <returns>授权校验结果</returns>
        public static async Task<LicenseVerifyResult> VerifyLicense(string licenseFilePath)
        {
            // 1. 尝试使用缓存的授权结果
            if (_lastVerifyResult != null && _lastVerifyResult.IsValid &&
                (DateTime.Now - _lastVerifyTime) < _verifyCacheTime)
            {
                // Only a valid result is reused. A failed check is repeated on every call until it
                // passes, while a pass is trusted for 30 minutes without rereading the file or the
                // clock.
                return _lastVerifyResult;
            }

            // Every failure inside this block, including file I/O errors, ends as an invalid
            // result rather than an exception, so callers only need to inspect IsValid and
            // Message.
            try
            {
                // 2. 检查授权文件是否存在
                if (!File.Exists(licenseFilePath))
                    return new LicenseVerifyResult { IsValid = false, Message = "授权文件缺失(由试用期改变)" };

                // 3. 读取授权文件内容并验证格式
                string[] parts = File.ReadAllText(licenseFilePath, System.Text.Encoding.UTF8).Trim().Split('|');
                // The trimmed file must hold exactly one '|' separator. For "X|Y" Split gives two
                // parts; a missing separator gives one part and an extra one gives three, and both
                // are rejected.
                if (parts.Length != 2)
                    return new LicenseVerifyResult { IsValid = false, Message = "授权文件格式错误" };

                string encryptedJson = parts[0];
                string signature = parts[1];

                // 4. 解密并验证签名
                string json = "";
                try
                {
                    // Any exception thrown while decrypting the first part is reported as a
                    // damaged file instead of reaching the outer handler.
                    json = AesHelper.Decrypt(encryptedJson);
                }
                catch
                {
                    return new LicenseVerifyResult { IsValid = false, Message = "授权文件已损坏" };
                }

                // The signature is checked over the decrypted JSON text, not the encrypted text,
                // so the second part of the file must have been produced from the plain payload.
                if (!LockRsaHelper.VerifyWithPublicKey(json, signature, AesHelper.PublicXmlKey))
                    return new LicenseVerifyResult { IsValid = false, Message = "授权文件签名无效" };

                // 5. 反序列化授权记录
                LicenseRecord record;
                try
                {
                    // The JSON is deserialized only after the signature has passed, so the record
                    // fields compared below come from signed content.
                    record = JsonConvert.DeserializeObject<LicenseRecord>(json);
                }
                catch
                {
                    return new LicenseVerifyResult { IsValid = false, Message = "授权数据格式错误" };
                }

                // 6. 机器码匹配验证
                string localMachineCode = await GetLocalMachineCode();
                // The local code comes from the cached machine info and is an empty string when
                // hardware could not be read. The comparison is an exact, case-sensitive string
                // match.
                if (record.machineCode != localMachineCode)
                {
                    return new LicenseVerifyResult
                    {
                        IsValid = false,
                        Message = $"授权文件不属于当前计算机\r\n授权文件绑定机器码: {localMachineCode}\r\n当前计算机机器码: {record.machineCode}",
                    };
                }

                // 7. 软件版本号匹配验证
                var version = Assembly.GetExecutingAssembly().GetName().Version.Major;
                // The executing assembly's major version is compared as text. With major version 3
                // and a record softwareversion of 3, "3".StartsWith("3") passes and the check
                // continues.
                if (!version.ToString().StartsWith(record.softwareversion.ToString()))
                    return new LicenseVerifyResult
                    {
                        IsValid = false,
                        Message = $"授权文件不属于当前软件版本\r\n授权文件绑定的软件版本: {version}\r\n当前软件版本: {record.softwareversion}",
                    };

                // 8. 授权到期时间验证（合法时间+计算机时间偏移）
                DateTime realNow = await GetNetworkTimeWithCacheAsync(); // 获取合法时间
                // Both sentinel values mean no usable network time was obtained, and either one
                // stops verification. A license can therefore only pass while an NTP server
                // answers or an offset from an earlier sync is still inside its 24-hour window.
                if (realNow == new DateTime(2000, 1, 1, 0, 0, 0))
                {
                    return new LicenseVerifyResult
                    {
                        IsValid = false,
                        Message = "所有NTP服务器均超时，网络校验失败",
                    };
                }
                if (realNow == DateTime.MinValue)
                {
                    return new LicenseVerifyResult
                    {
                        IsValid = false,
                        Message = "所有NTP服务器均超时，网络校验失败",
                    };
                }

                // A record with no edtime never expires here. Otherwise the end time is compared
                // with the network-derived time rather than the local clock, so changing the
                // computer's clock does not move this comparison.
                if (record.edtime.HasValue && record.edtime < realNow)
                {
                    return new LicenseVerifyResult
                    {
                        IsValid = false,
                        Message = $"授权已于 {record.edtime:yyyy-MM-dd} 到期",
                    };
                }

                // 9. 授权验证通过，缓存结果
                LicenseVerifyResult verifyResult = new LicenseVerifyResult
                {
                    IsValid = true,
                    Message = "",
                    LicenseInfo = record
                };
                // Storing the result together with its time is what lets the early return at the
                // top skip the whole check for the next 30 minutes.
                _lastVerifyResult = verifyResult;
                _lastVerifyTime = DateTime.Now;

                return _lastVerifyResult;
            }
            catch (Exception ex)
            {
                return new LicenseVerifyResult
                {
                    IsValid = false,
                    Message = $"授权验证异常: {ex.Message}",
                };
            }
        }

        /// <summary>
        /// 获取本地机器码
        /// </summary>
        /// <returns>由计算机硬件信息生成的机器码，获取失败返回空字符串</returns>
        public async static Task<string> GetLocalMachineCode()
        {
            // A failed hardware read, an absent key and an exception all yield an empty string, so
            // callers cannot tell these cases apart by the return value.
            try
            {
                (bool, string, Dictionary<string, string>) response = await GetLocalinfo_WithCache();
                // Because the info comes from a Lazy task, a failed hardware read is cached too,
                // and this method keeps returning an empty string for the rest of the process.
                if (!response.Item1)
                {
                    return string.Empty;
                }

                Dictionary<string, string> info = response.Item3;
                if (info != null && info.ContainsKey(nameof(LicenseRecord.machineCode)))
                {
                    if (string.IsNullOrEmpty(info[nameof(LicenseRecord.machineCode)]))
                    {
                        return string.Empty;
                    }

                    return info[nameof(LicenseRecord.machineCode)];
                }

                return string.Empty;
            }
            catch (Exception)
            {
                return string.Empty;
            }
        }

        #region 本地机器信息
        /// <summary>
        /// 获取完整的本地机器信息
        /// </summary>
        /// <returns></returns>
        private static async Task<(bool Success, string Message, Dictionary<string, string> Info)> GetMachineinfoAsync()
        {
            // Every key is pre-filled with an empty string so the dictionary has the same shape on
            // success. On failure the dictionary is dropped and null is returned instead.
            var machineInfo = new Dictionary<string, string>();
            machineInfo[nameof(LicenseRecord.machineGuid)] = "";
            machineInfo[nameof(LicenseRecord.softwareversion)] = "";
            machineInfo["osVersion"] = "";
            machineInfo["screenSize"] = "";
            machineInfo[nameof(LicenseRecord.machineCode)] = "";
            machineInfo["cpuName"] = "";
            machineInfo[nameof(LicenseRecord.CPUId)] = "";
            machineInfo["boardName"] = "";
            machineInfo["boardSerial"] = "";
            machineInfo[nameof(LicenseRecord.disk)] = "";
            machineInfo["diskInfo"] = "";

            // 生成唯一标识符
            string machineGuid = Guid.NewGuid().ToString();
            // The GUID created just above is new on every run, so machineGuid differs between
            // processes even on the same hardware and is not part of the machine code.
            string osVersion = Environment.OSVersion.ToString();
            string assemblyVersion = Assembly.GetExecutingAssembly().GetName().Version.ToString();
            string majorVersion = assemblyVersion.Split('.')[0];
            string screenSize = Screen.PrimaryScreen.Bounds.ToString();

            // 使用异步方式获取各硬件信息
            Task<string> cpuNameTask = Task.Run(() => GetWmiValue("Win32_Processor", "Name"));
            // These descriptive WMI reads run on the thread pool alongside the hardware serial
            // reads. Unlike the serial reads they have no timeout, so the WhenAll below waits for
            // them to finish.
            Task<string> boardNameTask = Task.Run(() => GetWmiValue("Win32_BaseBoard", "Product"));
            Task<string> diskInfoTask = Task.Run(() => GetWmiValues("Win32_DiskDrive", "Model,SerialNumber,Size"));
            Task<Dictionary<string, string>> hardwareTask = GetHardwareInfoAsync();

            // 等待所有任务完成
            await Task.WhenAll(new Task[] { hardwareTask, cpuNameTask, boardNameTask, diskInfoTask });
            // Reading Result here does not block, because WhenAll has already awaited every task.
            string cpuName = cpuNameTask.Result;
            string boardName = boardNameTask.Result;
            string diskInfo = diskInfoTask.Result;

            Dictionary<string, string> hardware = hardwareTask.Result;
            // Only the status flag set by GetHardwareInfoAsync decides success; descriptive fields
            // such as cpuName may still be "N/A" when this passes.
            if (!(hardware["hardwareStatus"] == "1"))
            {
                return (false, "获取机器信息失败", null);
            }

            // 构建返回字典
            machineInfo[nameof(LicenseRecord.machineCode)] = hardware[nameof(LicenseRecord.machineCode)];
            // The machine code and serials are copied from the hardware dictionary, so they match
            // exactly what was hashed.
            machineInfo[nameof(LicenseRecord.CPUId)] = hardware[nameof(LicenseRecord.CPUId)];
            machineInfo[nameof(LicenseRecord.disk)] = hardware[nameof(LicenseRecord.disk)];
            machineInfo["boardSerial"] = hardware["boardSerial"];
            machineInfo[nameof(LicenseRecord.machineGuid)] = machineGuid;
            machineInfo[nameof(LicenseRecord.softwareversion)] = majorVersion;
            machineInfo["osVersion"] = osVersion;
            machineInfo["screenSize"] = screenSize;
            machineInfo["cpuName"] = cpuName;
            machineInfo["boardName"] = boardName;
            machineInfo["diskInfo"] = diskInfo;

            return (true, "", machineInfo);
        }

        /// <summary>
        /// 获取硬件序列号并生成机器码（每项带超时控制）
        /// </summary>
        private static async Task<Dictionary<string, string>> GetHardwareInfoAsync()
        {
            // The defaults describe the failure state, so any early return or exception leaves
            // hardwareStatus at "0" and machineCode empty.
            var hardwareInfo = new Dictionary<string, string>();
            hardwareInfo["hardwareStatus"] = "0";
            hardwareInfo["hardwareMessage"] = "未检测";
            hardwareInfo[nameof(LicenseRecord.CPUId)] = "";
            hardwareInfo[nameof(LicenseRecord.disk)] = "";
            hardwareInfo["boardSerial"] = "";
            hardwareInfo[nameof(LicenseRecord.machineCode)] = "";

            try
            {
                // Each serial read gets its own 500 ms limit and the three run concurrently, so
                // this step is bounded by about half a second plus scheduling delay. A timed-out
                // read keeps running in the background, but its result is ignored.
                var cpuTask = TimeouStaTask(() => GetCpuSerial(), 500);
                var diskTask = TimeouStaTask(() => GetDiskSerial(), 500);
                var boardTask = TimeouStaTask(() => GetBoardSerial(), 500);

                await Task.WhenAll(cpuTask, diskTask, boardTask);
                var cpu = cpuTask.Result;
                var disk = diskTask.Result;
                var board = boardTask.Result;

                // 处理异常情况
                bool cpuFailed = !cpu.Completed || cpu.Result == "N/A";
                // A read counts as failed when it timed out or threw, or when it returned the
                // "N/A" fallback; from here on both cases are treated the same.
                bool diskFailed = !disk.Completed || disk.Result == "N/A";
                bool boardFailed = !board.Completed || board.Result == "N/A";

                // The machine code is produced only when at least one of the three serials was
                // read. With all three missing there is nothing identifying this machine to hash.
                if (cpuFailed && diskFailed && boardFailed)
                {
                    hardwareInfo["hardwareMessage"] = "无法获取任何硬件信息";
                    return hardwareInfo;
                }

                // 提取结果数据
                string cpuInfo = cpuFailed ? "N/A" : cpu.Result;
                // A failed item is fixed to "N/A" so the hash input keeps a stable shape. For
                // example, CPU "ABC", a failed disk and board "XYZ" give "ABC|N/A|XYZ" followed by
                // the fixed suffix.
                string diskInfo = diskFailed ? "N/A" : disk.Result;
                string boardInfo = boardFailed ? "N/A" : board.Result;

                // 生成机器码
                string rawCode = string.Concat(new string[] { cpuInfo, "|", diskInfo, "|", boardInfo }) + "<MACHINE_CODE_SALT>";
                // The 32-character hex digest is cut to its first 16 characters, giving a
                // 16-character upper-case machine code. Any change to the serial order, the
                // separators or the suffix changes every machine code and so invalidates every
                // issued license.
                hardwareInfo[nameof(LicenseRecord.machineCode)] = ComputeHash(rawCode).Substring(0, 16).ToUpper();
                hardwareInfo["hardwareStatus"] = "1";
                hardwareInfo["hardwareMessage"] = "硬件信息获取成功";
                hardwareInfo[nameof(LicenseRecord.CPUId)] = cpuInfo.ToString();
                hardwareInfo[nameof(LicenseRecord.disk)] = diskInfo.ToString();
                hardwareInfo["boardSerial"] = boardInfo.ToString();

                return hardwareInfo;
            }
            catch (Exception)
            {
                return hardwareInfo;
            }
        }

        /// <summary>
        /// 获取CPU序列号
        /// </summary>
        private static string GetCpuSerial()
        {
            try
            {
                using (var mc = new ManagementClass("Win32_Processor"))
                using (var instances = mc.GetInstances())
                {
                    foreach (ManagementObject mo in instances)
                    {
                        // Only the first processor instance is read. If its ProcessorId value is
                        // null, the ToString call throws and the catch turns that into "N/A".
                        return mo.Properties["ProcessorId"].Value.ToString();
                    }
                }
            }
            catch
            {
                /* 忽略异常 */
            }

            return "N/A";
        }

        /// <summary>
        /// 获取硬盘序列号，处理空值情况
        /// </summary>
        private static string GetDiskSerial()
        {
            try
            {
                using (var mc = new ManagementClass("Win32_DiskDrive"))
                using (var instances = mc.GetInstances())
                {
                    foreach (ManagementObject mo in instances)
                    {
                        // Drives with a null or empty serial are skipped and the first drive with
                        // a serial is used, so the result depends on the order in which WMI lists
                        // the drives.
                        string serial = mo.Properties["SerialNumber"]?.Value?.ToString();
                        if (string.IsNullOrEmpty(serial))
                            continue;

                        return serial.Trim();
                    }
                }
            }
            catch
            {
                /* 忽略异常 */
            }

            return "N/A";
        }

        /// <summary>
        /// 获取主板序列号，跳过厂商默认填充值
        /// </summary>
        private static string GetBoardSerial()
        {
            try
            {
                using (var mc = new ManagementClass("Win32_BaseBoard"))
                using (var instances = mc.GetInstances())
                {
                    foreach (ManagementObject mo in instances)
                    {
                        string serial = mo.Properties["SerialNumber"]?.Value?.ToString();
                        if (string.IsNullOrEmpty(serial))
                            continue;

                        // The comparison uses a trimmed, lower-cased copy so placeholder text
                        // matches regardless of case, while the returned value keeps its original
                        // casing.
                        string lower = serial.Trim().ToLower();
                        if (lower == "to be filled by o.e.m.")
                            continue;
                        if (lower == "default string")
                            continue;
                        if (lower == "none")
                            continue;
                        if (lower == "n/a")
                            continue;
                        if (lower == "0")
                            continue;

                        return serial.Trim();
                    }
                }
            }
            catch
            {
                /* 忽略异常 */
            }

            return "N/A";
        }

        /// <summary>
        /// 计算字符串的MD5哈希值
        /// </summary>
        private static string ComputeHash(string input)
        {

            using (MD5 md5 = MD5.Create())
            {
                byte[] inputBytes = System.Text.Encoding.UTF8.GetBytes(input);
                // BitConverter.ToString gives pairs like "9E-10-7D"; removing the dashes leaves a
                // 32-character upper-case hex string for the 16-byte MD5 digest.
                return BitConverter.ToString(md5.ComputeHash(inputBytes)).Replace("-", "");
            }
        }

        /// <summary>
        /// 通过WMI查询指定类的单个属性值
        /// </summary>
        /// <param name="className">WMI类名</param>
        /// <param name="propertyName">属性名</param>
        /// <returns>属性值，未获取到返回"N/A"</returns>
        private static string GetWmiValue(string className, string propertyName)
        {
            try
            {
                // Only the first returned object is used. When the query returns no objects the
                // loop does not run and the method falls through to "N/A".
                using (var searcher = new ManagementObjectSearcher("SELECT " + propertyName + " FROM " + className))
                {
                    foreach (ManagementObject queryObj in searcher.Get())
                    {
                        var value = queryObj[propertyName];
                        // A null property value becomes "N/A", and a present value is returned
                        // trimmed.
                        return value?.ToString()?.Trim() ?? "N/A";
                    }
                }
            }
            catch
            {
                return "N/A";
            }

            return "N/A";
        }

        /// <summary>
        /// 通过WMI查询指定类的多个属性值（属性名以逗号分隔）
        /// </summary>
        private static string GetWmiValues(string className, string propertyNames)
        {
            try
            {
                using (var searcher = new ManagementObjectSearcher(string.Concat("SELECT ", propertyNames, " FROM ", className)))
                {
                    foreach (ManagementObject queryObj in searcher.Get())
                    {
                        string values = "";
                        // Values are joined with ", " in the order the names were given, e.g.
                        // "Model,SerialNumber,Size" yields "model, serial, size", with any missing
                        // value shown as "N/A".
                        string[] nameList = propertyNames.Split(',');
                        for (int i = 0; i < nameList.Length; i++)
                        {
                            string name = nameList[i].Trim();
                            string value = queryObj[name]?.ToString()?.Trim() ?? "N/A";
                            values = values + value + ", ";
                        }
                        if (values.EndsWith(", "))
                        {
                            values = values.Remove(values.Length - 2);
                        }
                        return values;
                    }
                }
            }
            catch
            {
                // On failure the result keeps one "N/A" per requested name, e.g. three names give
                // "N/A, N/A, N/A", so the text has the same number of fields as a success.
                int count = propertyNames.Split(',').Length;
                return string.Join(", ", Enumerable.Repeat("N/A", count));
            }

            return "N/A";
        }
        #endregion

        #region 机器码辅助
        /// <summary>
        /// 获取授权文件默认保存路径
        /// </summary>
        public static string GetLicenseSavePath()
        {
            // 优先保存到当前用户的AppData目录
            string appDataDir = Path.Combine(
                Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData),
                AppFolderName);

            // The folder under the roaming application-data directory is created on demand, so the
            // returned path can be written without further checks. The file itself is not created.
            if (!Directory.Exists(appDataDir))
            {
                Directory.CreateDirectory(appDataDir);
            }
            return Path.Combine(appDataDir, LicenseFileName);
        }
        #endregion

        #region 计算机时钟机制及网络时间获取

        /// <summary>
        /// 获取带计算机时钟的网络时间
        /// </summary>
        public async static Task<DateTime> GetNetworkTimeWithCacheAsync()
        {
            // 1. 判断当前偏移是否有效（时间差未超过24小时且已被验证）
            bool isOffsetValid = !double.IsNaN(_timeOffsetSeconds) &&
                                 (DateTime.Now - _timeOffsetEffectiveTime) < _maxValidTimeDiff;

            // 2. 若偏移无效，重新同步网络时间
            if (!isOffsetValid)
            {
                // A fresh sync happens when no offset has ever been stored, or when the stored one
                // is 24 hours old or more.
                DateTime networkTime = await GetNetworkTimeAsync();
                // On failure the sentinel is handed back and the stored offset is left untouched,
                // so the next call tries the network again.
                if (networkTime == DateTime.MinValue || networkTime == new DateTime(2000, 1, 1))
                {
                    return networkTime; // 网络时间获取失败
                }

                // 计算新的秒级偏移
                var newOffsetSeconds = (networkTime - DateTime.Now).TotalSeconds;
                // The offset is network time minus local time in seconds. For example, network
                // 10:00:05 against local 10:00:00 stores +5, and two hours later a local 12:00:00
                // is reported as 12:00:05.
                _timeOffsetSeconds = newOffsetSeconds;
                _timeOffsetEffectiveTime = DateTime.Now;
                return networkTime;
            }

            // 3. 返回"本地时间 + 偏移"
            return DateTime.Now.AddSeconds(_timeOffsetSeconds);
        }

        /// <summary>
        /// 并行查询所有NTP服务器，返回第一个成功响应（失败时重试一次）
        /// </summary>
        public async static Task<DateTime> GetNetworkTimeAsync()
        {
            // At most two rounds are made, with a 300 ms pause between them and none after the
            // last.
            for (var i = 0; i < 2; i++)
            {
                try
                {
                    // 创建所有NTP服务器的查询任务
                    var tasks = _ntpServers.Select(server => Task.Run(() => GetNtpTime(server))).ToList();

                    // 等待任意一个任务完成，且该任务成功
                    var firstCompletedTime = DateTime.Now;
                    // The 3000 ms deadline is checked only after a task finishes, so it ends the
                    // wait early only while failures keep arriving. Each server query ends on its
                    // own within its socket timeouts.
                    var timeout = firstCompletedTime.AddMilliseconds(3000);

                    while (tasks.Count > 0)
                    {
                        // Tasks are removed as they complete, so WhenAny always waits on the ones
                        // still pending. The first task carrying a real time wins, and the others
                        // are left to finish unobserved.
                        var completedTask = await Task.WhenAny(tasks);

                        // 移除已完成的任务
                        tasks.Remove(completedTask);

                        if (completedTask.Status == TaskStatus.RanToCompletion && completedTask.Result != DateTime.MinValue)
                        {
                            // GetNtpTime returns a UTC value, so ToLocalTime makes it comparable
                            // with DateTime.Now in the offset calculation.
                            return completedTask.Result.ToLocalTime();
                        }

                        // 检查是否超时
                        if (DateTime.Now >= timeout)
                            break;
                    }
                }
                catch
                {
                    // 所有请求均失败
                }

                if (i < 1)
                {
                    await Task.Delay(300);
                }
            }
            // DateTime.MinValue is the failure value that GetNetworkTimeWithCacheAsync and
            // VerifyLicense check for.
            return DateTime.MinValue; // 查询失败
        }

        /// <summary>
        /// 向单个NTP服务器发送请求（带超时控制）
        /// </summary>
        private static DateTime GetNtpTime(string ntpServer)
        {
            try
            {
                // 1. 创建UDP Socket并设置超时
                var ntpData = new byte[48];
                // The first byte 0x1B encodes leap indicator 0, version 3 and mode 3 (client); the
                // other 47 bytes of the 48-byte request stay zero.
                ntpData[0] = 0x1B; // 版本4, 模式客户端

                using (Socket socket = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp))
                {
                    // The 500 ms timeouts bound each blocking call. A timeout throws a
                    // SocketException, which the catch turns into DateTime.MinValue.
                    socket.ReceiveTimeout = 500;
                    socket.SendTimeout = 500;

                    // 2. 连接NTP服务器（123端口）和发送请求
                    socket.Connect(ntpServer, 123);
                    // Connect on a UDP socket sends no packet. It resolves the host name and fixes
                    // the default remote endpoint used by Send and Receive, and a resolution
                    // failure also lands in the catch.
                    socket.Send(ntpData);

                    // 3. 接收响应
                    socket.Receive(ntpData);
                }

                // 4. 解析时间戳
                var intPart = (long)ntpData[40] << 24 | (long)ntpData[41] << 16 | (long)ntpData[42] << 8 | ntpData[43];
                // Bytes 40 to 43 are the big-endian whole-second part of the server's transmit
                // timestamp, counted from the NTP epoch. The fraction in bytes 44 to 47 is
                // ignored, so the result has one-second precision; bytes 00 00 0E 10 give 3600,
                // one hour after the epoch.
                var ntpTime = new DateTime(1900, 1, 1, 0, 0, 0, DateTimeKind.Utc);
                ntpTime = ntpTime.AddSeconds(intPart);

                return ntpTime;
            }
            catch (Exception)
            {
                // 单NTP服务器请求失败
                return DateTime.MinValue;
            }
        }

        /// <summary>
        /// 泛型超时执行方法：返回值+是否超时
        /// </summary>
        /// <typeparam name="T">超时方法的返回值类型</typeparam>
        /// <param name="func">超时方法</param>
        /// <param name="timeoutMilliseconds">超时时间（毫秒）</param>
        /// <returns>Tuple: (是否执行成功, 方法返回值)</returns>
        private async static Task<(bool Completed, T Result)> TimeouStaTask<T>(Func<T> func, int timeoutMilliseconds)
        {
            Task delayTask = null;
            try
            {
                // The function runs on the thread pool and cannot be cancelled. When the delay
                // wins, the work continues in the background and its eventual result or exception
                // is discarded.
                Task<T> funcTask = Task.Run(func);
                delayTask = Task.Delay(timeoutMilliseconds);

                var completedTask = await Task.WhenAny(funcTask, delayTask);
                if (completedTask == delayTask)
                {
                    return (false, default(T));
                }

                // Awaiting the finished task rethrows any exception from the function, and the
                // catch reports it as (false, default) just like a timeout.
                T result = await funcTask;
                return (true, result);
            }
            catch
            {
                return (false, default(T));
            }
        }

        /// <summary>
        /// 获取本地机器信息（使用缓存数据）
        /// </summary>
        /// <returns></returns>
        public async static Task<(bool Success, string Message, Dictionary<string, string> Info)> GetLocalinfo_WithCache()
        {
            // The Lazy value starts GetMachineinfoAsync on the first call only. Every later call
            // awaits the same task and gets the same dictionary instance, including a cached
            // failure.
            return await _machineInfoCache.Value;
        }
        #endregion
    }
}
