// Stand-in for Windows WMI (System.Management) under Mono, whose own System.Management throws
// NotImplementedException. Only the types and members that selveFen's LicenseValidator and
// HardwareInfoCollector call are here; the Win32_* instances come from MachineData.cs, which reads
// this machine's /proc, /sys and /etc/machine-id.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace System.Management
{
    /// <summary>Runs a WQL query of the form <c>SELECT &lt;props|*&gt; FROM &lt;class&gt; [WHERE &lt;prop&gt; = '&lt;value&gt;']</c>.</summary>
    public class ManagementObjectSearcher : IDisposable
    {
        private static readonly Regex Wql = new Regex(
            @"^\s*SELECT\s+(?<props>\*|\w+(\s*,\s*\w+)*)\s+FROM\s+(?<cls>\w+)(\s+WHERE\s+(?<wp>\w+)\s*=\s*'(?<wv>[^']*)')?\s*$",
            RegexOptions.IgnoreCase | RegexOptions.CultureInvariant);

        private readonly string _query;

        public ManagementObjectSearcher(string queryString) { _query = queryString ?? ""; }

        /// <summary>
        /// The matching instances. A query outside the form above (e.g. ASSOCIATORS OF) and a
        /// class this stand-in does not know give an empty collection, as does a WHERE on a property
        /// the class lacks (on Windows the latter two are an error, which the callers catch and treat
        /// as "nothing found").
        /// </summary>
        public ManagementObjectCollection Get()
        {
            Match m = Wql.Match(_query);
            if (!m.Success)
                return new ManagementObjectCollection(new List<ManagementObject>());

            IEnumerable<Dictionary<string, object>> rows = MachineData.Instances(m.Groups["cls"].Value);
            if (m.Groups["wp"].Success)
            {
                string wp = m.Groups["wp"].Value, wv = m.Groups["wv"].Value;
                rows = rows.Where(r => r.TryGetValue(wp, out object v) && v != null
                                       && string.Equals(v.ToString(), wv, StringComparison.OrdinalIgnoreCase));
            }

            string props = m.Groups["props"].Value.Trim();
            string[] wanted = props == "*" ? null : props.Split(',').Select(p => p.Trim()).ToArray();
            return new ManagementObjectCollection(rows.Select(r => new ManagementObject(Project(r, wanted))).ToList());
        }

        private static Dictionary<string, object> Project(Dictionary<string, object> row, string[] wanted)
        {
            if (wanted == null)
                return row;
            var result = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
            foreach (string name in wanted)
                result[name] = row.TryGetValue(name, out object v) ? v : null;
            return result;
        }

        public void Dispose() { }
    }

    /// <summary>A WMI class, e.g. <c>new ManagementClass("Win32_Processor")</c>; only GetInstances is provided.</summary>
    public class ManagementClass : IDisposable
    {
        private readonly string _className;

        public ManagementClass(string path)
        {
            // "root\cimv2:Win32_Processor" and "Win32_Processor" both name the class after the last ':'.
            path = path ?? "";
            _className = path.Substring(path.LastIndexOf(':') + 1).Trim();
        }

        public ManagementObjectCollection GetInstances()
        {
            return new ManagementObjectCollection(MachineData.Instances(_className).Select(r => new ManagementObject(r)).ToList());
        }

        public void Dispose() { }
    }

    /// <summary>The instances a query returns; enumerate with <c>foreach (ManagementObject o in ...)</c>.</summary>
    public class ManagementObjectCollection : IEnumerable, IDisposable
    {
        private readonly List<ManagementObject> _items;

        internal ManagementObjectCollection(List<ManagementObject> items) { _items = items; }

        public IEnumerator GetEnumerator() { return _items.GetEnumerator(); }

        public void Dispose() { }
    }

    /// <summary>One instance. Property names are case-insensitive; a name the instance lacks reads as null.</summary>
    public class ManagementBaseObject
    {
        private readonly Dictionary<string, object> _values;

        internal ManagementBaseObject(Dictionary<string, object> values)
        {
            _values = values;
            Properties = new PropertyDataCollection(this);
        }

        public object this[string propertyName]
        {
            get { return _values.TryGetValue(propertyName ?? "", out object v) ? v : null; }
        }

        public PropertyDataCollection Properties { get; }
    }

    public class ManagementObject : ManagementBaseObject
    {
        internal ManagementObject(Dictionary<string, object> values) : base(values) { }
    }

    public class PropertyDataCollection
    {
        private readonly ManagementBaseObject _owner;

        internal PropertyDataCollection(ManagementBaseObject owner) { _owner = owner; }

        public PropertyData this[string propertyName]
        {
            get { return new PropertyData(_owner[propertyName]); }
        }
    }

    public class PropertyData
    {
        internal PropertyData(object value) { Value = value; }

        public object Value { get; }
    }
}
