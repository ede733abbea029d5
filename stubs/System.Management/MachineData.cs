// Stand-in for Windows WMI under Mono: the Win32_* instances that selveFen queries, answered from this
// machine's /proc/cpuinfo, /sys/class/dmi/id, /sys/block, /proc/device-tree and /etc/machine-id.
//
// Where the machine has no such value (no DMI in a container or an ARM VM, no ProcessorId on Linux at
// all), an identifier is derived from /etc/machine-id: the first hex digits of
// SHA-256("<Class>.<Property>|<what is known>|<machine-id>"). The same machine thus always gives the same
// answer, so the program can compute its machine code, and two machines differ. Descriptive names the
// machine does not have (board product, manufacturer) are null, as WMI gives for a missing value.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

namespace System.Management
{
    internal static class MachineData
    {
        /// <summary>Fresh rows for a class (case-insensitive property names); an unknown class has none.</summary>
        internal static List<Dictionary<string, object>> Instances(string className)
        {
            switch ((className ?? "").ToLowerInvariant())
            {
                case "win32_processor": return new List<Dictionary<string, object>> { Processor() };
                case "win32_diskdrive": return DiskDrives();
                case "win32_baseboard": return new List<Dictionary<string, object>> { BaseBoard() };
                case "win32_computersystemproduct": return new List<Dictionary<string, object>> { ComputerSystemProduct() };
                default: return new List<Dictionary<string, object>>();
            }
        }

        private static Dictionary<string, object> Row()
        {
            return new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
        }

        private static Dictionary<string, object> Processor()
        {
            Dictionary<string, string> cpu = FirstCpuInfoBlock();
            string Field(string key) => cpu.TryGetValue(key, out string v) ? v : "";

            // x86 has "model name"; ARM has only implementer/part numbers.
            string name = Field("model name");
            if (name == "")
                name = Field("Hardware");
            if (name == "" && Field("CPU implementer") != "")
                name = $"ARM implementer {Field("CPU implementer")} part {Field("CPU part")} variant {Field("CPU variant")} revision {Field("CPU revision")}";

            // Linux does not expose the CPUID-based ProcessorId: derive 16 hex digits (its Windows length)
            // from the CPU's identity (not its flags, which change with kernels) and the machine-id.
            string signature = string.Join("|", new[] { "vendor_id", "cpu family", "model", "stepping", "model name",
                "CPU implementer", "CPU architecture", "CPU variant", "CPU part", "CPU revision" }.Select(Field));

            var row = Row();
            row["ProcessorId"] = Derive("Win32_Processor.ProcessorId|" + signature, 16);
            row["Name"] = name == "" ? null : name;
            return row;
        }

        private static List<Dictionary<string, object>> DiskDrives()
        {
            var rows = new List<Dictionary<string, object>>();
            if (!Directory.Exists("/sys/block"))
                return rows;

            // Real disks have a "device" link; loop, zram, ram and device-mapper nodes do not.
            string[] skip = { "loop", "zram", "ram", "dm-", "md", "nbd", "sr", "fd" };
            var disks = Directory.GetDirectories("/sys/block")
                .Where(d => Directory.Exists(Path.Combine(d, "device")))
                .Where(d => !skip.Any(p => Path.GetFileName(d).StartsWith(p, StringComparison.Ordinal)))
                .OrderBy(d => d, StringComparer.Ordinal)
                .ToList();

            for (int i = 0; i < disks.Count; i++)
            {
                string dir = disks[i], name = Path.GetFileName(dir);
                string model = Read(Path.Combine(dir, "device", "model"));
                if (model == null)
                {
                    string driver = UeventDriver(Path.Combine(dir, "device"));
                    model = driver == null ? null : driver + " disk";
                }
                string serial = Read(Path.Combine(dir, "device", "serial")) ?? Read(Path.Combine(dir, "serial"))
                                ?? Read(Path.Combine(dir, "device", "wwid"))
                                ?? Derive("Win32_DiskDrive.SerialNumber|" + name, 20);
                string sectors = Read(Path.Combine(dir, "size"));

                var row = Row();
                row["DeviceID"] = @"\\.\PHYSICALDRIVE" + i;
                row["Model"] = model;
                row["SerialNumber"] = serial;
                row["Size"] = ulong.TryParse(sectors, out ulong n) ? (object)(n * 512UL) : null;
                rows.Add(row);
            }
            return rows;
        }

        private static Dictionary<string, object> BaseBoard()
        {
            var row = Row();
            row["SerialNumber"] = Dmi("board_serial") ?? Derive("Win32_BaseBoard.SerialNumber", 20);
            row["Product"] = Dmi("board_name") ?? DeviceTreeModel();
            row["Manufacturer"] = Dmi("board_vendor");
            return row;
        }

        private static Dictionary<string, object> ComputerSystemProduct()
        {
            var row = Row();
            row["Product"] = Dmi("product_name") ?? DeviceTreeModel();
            row["Manufacturer"] = Dmi("sys_vendor");
            return row;
        }

        private static Dictionary<string, string> FirstCpuInfoBlock()
        {
            var result = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            string text = Read("/proc/cpuinfo") ?? "";
            foreach (string line in text.Split('\n'))
            {
                int colon = line.IndexOf(':');
                if (colon < 0)
                    continue;
                string key = line.Substring(0, colon).Trim(), value = line.Substring(colon + 1).Trim();
                if (key == "processor" && result.ContainsKey("processor"))
                    break; // the first CPU is enough: WMI's one processor package
                if (!result.ContainsKey(key))
                    result[key] = value;
            }
            return result;
        }

        private static string Dmi(string file) { return Read("/sys/class/dmi/id/" + file); }

        private static string DeviceTreeModel() { return Read("/proc/device-tree/model"); }

        /// <summary>The file's text trimmed (NULs too), or null when it is missing, unreadable or empty.</summary>
        private static string Read(string path)
        {
            try
            {
                string s = File.ReadAllText(path).Trim('\0', ' ', '\t', '\r', '\n');
                return s.Length == 0 ? null : s;
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>The DRIVER= line of a device's uevent file (e.g. "virtio_blk"), or null.</summary>
        private static string UeventDriver(string deviceDir)
        {
            string uevent = Read(Path.Combine(deviceDir, "uevent")) ?? "";
            string line = uevent.Split('\n').FirstOrDefault(l => l.StartsWith("DRIVER=", StringComparison.Ordinal));
            return line == null || line.Length == 7 ? null : line.Substring(7).Trim();
        }

        private static string MachineId()
        {
            return Read("/etc/machine-id") ?? Read("/var/lib/dbus/machine-id") ?? Environment.MachineName;
        }

        private static string Derive(string what, int hexDigits)
        {
            using (SHA256 sha = SHA256.Create())
            {
                byte[] hash = sha.ComputeHash(Encoding.UTF8.GetBytes(what + "|" + MachineId()));
                return string.Concat(hash.Select(b => b.ToString("X2"))).Substring(0, hexDigits);
            }
        }
    }
}
