/*
 * Builds a device fingerprint from hardware identifiers read through WMI queries. Each getter
 * returns the first usable value it finds. Errors are printed to the console and swallowed, so a
 * getter returns an empty string, or "UnknownMotherboard" for the board model, rather than
 * throwing. GenerateDeviceHash calls all four getters and hashes their joined results, so it still
 * yields a hash when some or all queries fail.
 */
using System;
using System.IO;
using System.Management;
using System.Security.Cryptography;
using System.Text;

/// <summary>
/// 硬件信息采集器
/// </summary>
public class HardwareInfoCollector
{
    // 获取主板序列号
    public string GetMotherboardSerial()
    {
        try
        {
            using (ManagementObjectSearcher searcher = new ManagementObjectSearcher("SELECT * FROM Win32_BaseBoard"))
            {
                foreach (ManagementObject obj in searcher.Get())
                {
                    object value = obj["SerialNumber"];
                    if (value != null)
                    {
                        string serial = value.ToString()?.Trim();
                        // Values containing the "To be filled" placeholder text are skipped, so
                        // the next board object is tried, and "" is returned if none qualifies.
                        if (!string.IsNullOrEmpty(serial) &&
                            serial.IndexOf("To be filled", StringComparison.OrdinalIgnoreCase) == -1)
                        {
                            return serial;
                        }
                    }
                }
            }
        }
        catch (Exception ex)
        {
            Console.WriteLine("获取主板序列号失败: " + ex.Message);
        }
        return "";
    }

    // 获取系统盘序列号
    public string GetSystemDiskSerial()
    {
        try
        {
            string sysDir = Environment.SystemDirectory;
            // For example, "C:\Windows\system32" gives the root "C:\", trimmed to "C:", which is
            // the DeviceID form that Win32_LogicalDisk uses.
            string sysDriveLetter = Path.GetPathRoot(sysDir).TrimEnd('\\');

            // Walks logical disk to partition to physical drive to physical media, because the
            // serial number is only reached through that association chain.
            using (ManagementObjectSearcher partitionSearcher = new ManagementObjectSearcher(
                "ASSOCIATORS OF {Win32_LogicalDisk.DeviceID='" + sysDriveLetter + "'} WHERE AssocClass = Win32_LogicalDiskToPartition"))
            {
                foreach (ManagementObject partition in partitionSearcher.Get())
                {
                    string partitionId = partition["DeviceID"]?.ToString();
                    if (!string.IsNullOrEmpty(partitionId))
                    {
                        using (ManagementObjectSearcher diskSearcher = new ManagementObjectSearcher(
                            $"ASSOCIATORS OF {{Win32_DiskPartition.DeviceID='{partitionId}'}} WHERE AssocClass = Win32_DiskDriveToDiskPartition"))
                        {
                            foreach (ManagementBaseObject drive in diskSearcher.Get())
                            {
                                // Backslashes are doubled because the drive DeviceID is placed
                                // inside a WQL string literal, where a single backslash acts as an
                                // escape character.
                                using (ManagementObjectSearcher mediaSearcher = new ManagementObjectSearcher(
                                    string.Format("SELECT SerialNumber FROM Win32_PhysicalMedia WHERE Tag = '{0}'", drive["DeviceID"]?.ToString().Replace("\\", "\\\\"))))
                                {
                                    foreach (ManagementBaseObject media in mediaSearcher.Get())
                                    {
                                        string serial = media["SerialNumber"]?.ToString()?.Trim();
                                        if (!string.IsNullOrEmpty(serial))
                                        {
                                            return serial;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
        catch (Exception ex)
        {
            Console.WriteLine("获取系统盘序列号失败: " + ex.Message);
        }
        return "";
    }

    // 获取CPU信息
    public string GetCpuModel()
    {
        try
        {
            using (ManagementObjectSearcher cpuSearcher = new ManagementObjectSearcher("SELECT * FROM Win32_Processor"))
            {
                foreach (ManagementObject obj in cpuSearcher.Get())
                {
                    string cpuModel = obj["Name"]?.ToString()?.Trim();
                    if (!string.IsNullOrEmpty(cpuModel))
                    {
                        return cpuModel;
                    }
                }
            }
        }
        catch (Exception ex)
        {
            Console.WriteLine("获取CPU信息失败: " + ex.Message);
        }
        return "";
    }

    // 获取主板型号
    public string GetMotherboardModel()
    {
        try
        {
            string product = "";
            string manufacturer = "";

            // 获取产品型号
            using (ManagementObjectSearcher productSearcher = new ManagementObjectSearcher(
                "SELECT Product FROM Win32_ComputerSystemProduct"))
            {
                foreach (ManagementObject productObj in productSearcher.Get())
                {
                    // If the query returns several objects, the last one's value wins. A missing
                    // property becomes "".
                    product = productObj["Product"]?.ToString()?.Trim() ?? "";
                }
            }

            // 获取制造商
            using (ManagementObjectSearcher manufacturerSearcher = new ManagementObjectSearcher(
                "SELECT Manufacturer FROM Win32_ComputerSystemProduct"))
            {
                foreach (ManagementObject manufacturerObj in manufacturerSearcher.Get())
                {
                    manufacturer = manufacturerObj["Manufacturer"]?.ToString()?.Trim() ?? "";
                }
            }

            // Product comes before manufacturer. Line breaks are turned into spaces so the value
            // stays on one line.
            string cleanProduct = (product + " " + manufacturer).Replace("\r", " ").Replace("\n", " ");
            // When both parts are empty the joined string is a single space, so that case is
            // checked as well.
            return string.IsNullOrEmpty(cleanProduct) || cleanProduct == " "
                ? "UnknownMotherboard"
                : cleanProduct;
        }
        catch (Exception ex)
        {
            Console.WriteLine("获取主板型号失败: " + ex.Message);
            return "UnknownMotherboard";
        }
    }

    // 生成设备指纹哈希
    public string GenerateDeviceHash()
    {
        string motherboard = GetMotherboardSerial();
        string systemDisk = GetSystemDiskSerial();
        string cpuModel = GetCpuModel();
        string mbModel = GetMotherboardModel();
        // Field order and the "|" separators are part of the fingerprint, so reordering fields
        // changes every hash. If every query fails, the input is "|||UnknownMotherboard".
        string merged = motherboard + "|" + systemDisk + "|" + cpuModel + "|" + mbModel;
        using (SHA256 sha = SHA256.Create())
        {
            byte[] hashBytes = sha.ComputeHash(Encoding.UTF8.GetBytes(merged));
            // The 32-byte SHA-256 digest becomes 64 lowercase hex characters with the dashes
            // removed.
            return BitConverter.ToString(hashBytes).Replace("-", "").ToLower();
        }
    }
}
