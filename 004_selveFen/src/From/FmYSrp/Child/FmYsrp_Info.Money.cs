/*
 * Turns a database cell value into a two-decimal money string with group separators, giving "0.00"
 * for null, DBNull, empty or zero, and returning text that cannot be parsed unchanged.
 */
using FennedexMethod;
using DbLikeSQLite;
using Newtonsoft.Json;
using System;
using System.Windows.Forms;
using Sqlite.From.Reports;
using selveFen.Helpers;

namespace selveFen.From.FmYSrp.Child
{
    public partial class FmYsrp_Info : Form
    {
        internal static string FmtMoney(object o)
        {
            if (o == null || o == DBNull.Value) return "0.00";
            string s = o.ToString();
            if (string.IsNullOrEmpty(s)) return "0.00";
            decimal v;
            if (!decimal.TryParse(s, out v)) return s;
            if (v == 0) return "0.00";
            // 负数带符号也格式化
            string formatted = Math.Abs(v).ToString("N2");
            if (v < 0) formatted = "-" + formatted;
            return formatted;
        }
    }
}
