/*
 * Static helpers that check, convert and compare ADO.NET DataTable data, and that build SQL text
 * and display strings from it. Most checking methods report through a Dictionary<string,string>:
 * "bool" is "1" on success, or "0" with a message under "ng". They catch exceptions into that
 * message instead of throwing. procCompareDataLog and its private helpers instead let exceptions,
 * including ArgumentException from their checks, reach the caller. SQL pieces are built as quoted
 * string literals, with each value passed through cSqlStr first. CStringToUpMoney drives
 * ConvertIntegerPart, GetUnit, ConvertDecimalPart, ConvertDigit and CleanupZeros to spell an
 * amount in uppercase Chinese numerals. procCompareDataLog runs validation, sorting, comparison
 * and table building in sequence to turn stored row versions into a change log.
 */
using Newtonsoft.Json;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Data;
using System.Globalization;

namespace FennedexMethod
{
    /// <summary>
    /// The class has no fields; every method is static, so calls share nothing except the objects
    /// passed in.
    /// </summary>
    public class CMod
    {
        /// <summary>
        /// Builds the result shape used by bll_checkDataEdit, with five keys. "bool" starts at "0"
        /// and "ng" holds a preset message, so any path that returns before "bool" is set to "1"
        /// reports failure. The sqls, data and key entries stay empty in this file.
        /// </summary>
        private static Dictionary<string,string> newdictF()
        {
            Dictionary<string, string> dict = new Dictionary<string, string>();
            dict.Add("bool", "0");
            dict.Add("ng", "程序未执行完跳出");
            dict.Add("sqls", "");
            dict.Add("data", "");
            dict.Add("key", "");

            return dict;
        }
        /// <summary>
        /// Marks the given dictionary as failed and stores the message. It changes and returns the
        /// same instance, so callers may either return its result or call it and then return dict.
        /// </summary>
        private static Dictionary<string, string> ngdictf(Dictionary<string,string> dict,string ng)
        {
            dict["bool"] = "0";
            dict["ng"] = ng;
            return dict;
        }
        /// <summary>
        /// Checks a table of rows to create or edit and returns the newdictF-shaped result. Checks
        /// run in a fixed order and stop at the first failure: operator id, mode range, required
        /// column list, row count, column count when editing, presence of required columns,
        /// presence and non-blank values of the iskeynull columns plus editid, then uniqueness of
        /// editid values. Any exception is caught, and its full text goes under "ng".
        /// </summary>
        public static Dictionary<string,string> bll_checkDataEdit(DataTable dt, string doUserID, int mode = 0, List<string> lscheckKeys = null, List<string> iskeynull = null, string editid = "")
        {
            // 生成Dictionary変数
            Dictionary<string, string> dict = newdictF();
            try
            {
                if (doUserID == "")
                {
                    return ngdictf(dict,"未填写 操作人(douserid)");
                }
                // Only the values 0, 1 and 2 pass this check.
                if (mode < 0 || mode > 2)
                {
                    ngdictf(dict,"未填写 操作模式(mode)");
                    return dict;
                }
                if (lscheckKeys == null || lscheckKeys.Count == 0)
                {
                    ngdictf(dict,"未填写 dt中必有列位");
                    return dict;
                }
                if (dt?.Rows.Count <= 0)
                {
                    ngdictf(dict,"未填写 修改建立功能");
                    return dict;
                }
                // When an edit id is given, the table needs the id column plus at least one other
                // column to change.
                if (editid != "" && dt.Columns.Count < 2)
                {
                    ngdictf(dict,"未传入修改列");
                    return dict;
                }

                // DataTableCheckKey matches column names without regard to case. Its message is
                // reported here with "dt " in front.
                Dictionary<string, string> dic2 = DataTableCheckKey(dt, lscheckKeys);
                if (dic2["bool"] != "1")
                {
                    ngdictf(dict,"dt " + dic2["ng"].ToString());
                    return dict;
                }

                // && binds tighter than ||, so this block runs when iskeynull has items or when an
                // edit id is given, even if iskeynull is null.
                if (iskeynull != null && iskeynull.Count > 0 || editid != "")
                {
                    if (iskeynull == null)
                    {
                        iskeynull = new List<string>();
                    }
                    // The edit id joins the not-blank list, so a blank id fails in the loop below
                    // with the not-filled message. When the caller passed a list, that same list
                    // object gains the edit id.
                    if (editid != "" && iskeynull.IndexOf(editid) < 0)
                    {
                        iskeynull.Add(editid);
                    }
                    // The columns are checked before their cells are read, so a missing column is
                    // reported by name and the row indexer below does not throw.
                    Dictionary<string, string> dic3 = DataTableCheckKey(dt, iskeynull);
                    if (dic3["bool"] != "1")
                    {
                        ngdictf(dict,"dt " + dic3["ng"].ToString());
                        return dict;
                    }
                    foreach (DataRow dr in dt.Rows)
                    {
                        foreach (string iskeynullItem in iskeynull)
                        {
                            // Values are trimmed first, so a cell holding only spaces counts as
                            // missing; DBNull also prints as an empty string. The message names
                            // the first blank column found, scanning rows in order and columns in
                            // list order.
                            string val = dr[iskeynullItem].ToString().Trim();
                            if (val == "")
                            {
                                return ngdictf(dict,"未填写 显示" + iskeynullItem + "值");
                            }
                        }
                    }

                }

                // 修改列位 必须唯一
                if (editid != "")
                {
                    foreach (DataRow dr in dt.Rows)
                    {
                        if (dr[editid].ToString() == "")
                        {
                            ngdictf(dict, "传入要修改的 " + editid + " 不能为空");
                            return dict;
                        }
                    }

                    // cDatatableToList returns the distinct non-empty values of the column. Blanks
                    // were already rejected, so a count below the row count means a repeated id.
                    // Example: ids A, B, A give two distinct values against three rows, so the
                    // check fails.
                    List<string> listed = cDatatableToList(dt, editid, "");
                    if (listed.Count != dt.Rows.Count)
                    {
                        ngdictf(dict, "传入要修改id 不能重复");
                        return dict;
                    }
                }

                    // Reached only when every earlier check passed.
                    dict["bool"] = "1";
                return dict;

            }
            catch (Exception e)
            {
                dict["bool"] = "0";
                dict["ng"] = e.ToString();
                return dict;
            }
        }

            #region 转html code 字符串
            /// <summary>
            /// 转为字符串 
            /// </summary>
            public static void cArrayToUpper(ref string[] lc)
        {
            // Uppercases each element in place with the current culture; the array itself is not
            // replaced. A null element throws.
            for (int i = 0; i <= lc.Length - 1; i++)
            {
                lc[i] = lc[i].ToUpper();
            }
        }

        
        /// <summary>
        /// Lowercase counterpart of cArrayToUpper, which also changes the elements in place.
        /// </summary>
        public static void cArrayToLower(ref string[] lc)
        {
            for (int i = 0; i <= lc.Length - 1; i++)
            {
                lc[i] = lc[i].ToLower();
            }
        }

        #endregion
        #region json 转table
        /// <summary>
        /// dt json 转datatable 
        /// </summary>
        /// <param name="js"></param>
        /// <returns></returns>
        public static DataTable cJsonToDatatable(string js)
        {
            // Newtonsoft's DataTable converter reads a JSON array of objects. Each object becomes
            // a row, and its property names become the columns.
            return JsonConvert.DeserializeObject<DataTable>(js);
        }
        /// <summary>
        /// json 转 list
        /// </summary>
        /// <param name="js"></param>
        /// <returns></returns>
        public static List<string> cJsonToList(string js)
        {
            // Expects a JSON array whose items convert to strings, for example ["a","b"].
            return JsonConvert.DeserializeObject<List<string>>(js);
        }
        /// <summary>
        /// json 格式中字段包 转 table
        /// </summary>
        /// <param name="js"></param>
        /// <param name="key"></param>
        /// <returns></returns>
        public static DataTable cJsonToDatatable(string js,string key)
        {
            
            // Nested JSON stays in the Hashtable as Newtonsoft token objects. ToString turns the
            // token under key back into JSON text, which the one-argument overload parses into a
            // DataTable. A missing key yields null, and ToString then throws.
            Hashtable ht = JsonConvert.DeserializeObject<Hashtable>(js);
            return cJsonToDatatable(ht[key].ToString());
        }
        /// <summary>
        /// obj 转 json string
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public static string cObjToJson(object obj)
        {
            // Uses Newtonsoft's default settings. A DataTable becomes an array of row objects, the
            // same form that cJsonToDatatable reads back.
            return JsonConvert.SerializeObject(obj);
        }
        /// <summary>
        /// json 转 dictionary
        /// </summary>
        /// <param name="js"></param>
        /// <returns></returns>
        public static Dictionary<string, object> cJsonToDictionary(string js)
        {
            // Nested objects and arrays stay as Newtonsoft token objects inside the values; they
            // do not become dictionaries or lists.
            return JsonConvert.DeserializeObject<Dictionary<string, object>>(js);
        }
        /// <summary>
        /// dt 转dictionary <string,string>
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        public static Dictionary<string, string> cDatatableToDictionary(DataTable dt)
        {
            // The first column is the key and the second the value for each row. The table needs
            // at least two columns, and a repeated first-column value makes Dictionary.Add throw.
            Dictionary<string, string> dict = new Dictionary<string, string>();
            foreach (DataRow dr in dt.Rows)
            {

                dict.Add(dr[0].ToString(), dr[1].ToString());
            }
            return dict;
        }
        /// <summary>
        /// dt 转List 可选条件项 
        /// </summary>
        /// <param name="dt"></param>
        /// <param name="col"></param>
        /// <param name="wh"></param>
        /// <returns></returns>
        public static List<string> cDatatableToList(DataTable dt, string col, string wh = "")
        {
            List<string> ls = new List<string>();
            try
            {
                if (wh == "")
                {
                    // ToTable(true, col) gives a one-column table of distinct values. The loop
                    // then drops empty strings, DBNull included, and keeps the values in the order
                    // they first appear.
                    DataTable dd = dt.DefaultView.ToTable(true, new string[] { col });
                    foreach (DataRow dr in dd.Rows)
                    {
                        string val = dr[col].ToString();
                        if (val != "" && ls.IndexOf(val) == -1)
                        {
                            ls.Add(val);
                        }
                    }
                }
                else
                {

                    // wh is a DataTable filter expression, for example "status='A'". The matching
                    // rows go through the DataRow[] overload, which applies the same non-empty,
                    // no-repeat rule.
                    DataRow[] drs = dt.Select(wh);
                    ls = cDatatableToList(drs, col);

                }
            }
            catch (Exception)
            {

                // Rethrows the exception unchanged, so no partial list reaches the caller.
                throw;
            }
            return ls;
        }
        /// <summary>
        /// drs 转list
        /// </summary>
        /// <param name="drs"></param>
        /// <param name="col"></param>
        /// <returns></returns>
        public static List<string> cDatatableToList(DataRow[] drs, string col)
        {
            List<string> ls = new List<string>();
            try
            {

                // Values compare exactly and case-sensitively on their string form. A column
                // missing from the rows' table makes the indexer throw.
                foreach (DataRow dr in drs)
                {
                    string val = dr[col].ToString();
                    if (val != "" && ls.IndexOf(val) == -1)
                    {
                        ls.Add(val);
                    }
                }

            }
            catch (Exception)
            {

                throw;
            }
            return ls;
        }
        #endregion

        #region 显示内容的转换
        /// <summary>
        /// DateTime 转换成 Unix 时间戳格式
        /// </summary>
        /// <param name="t">时间</param>
        /// <param name="isMilliseconds">毫秒/   ps: 一般系统的时间戳是10位，若是13位的时间戳，那么则是毫秒的时间戳</param>
        /// <returns></returns>
        public static string cTimeToUnix(DateTime t, bool isMilliseconds = false)
        {
            // The epoch is created as UTC, so subtracting it from the UTC-converted time gives the
            // elapsed span directly.
            DateTime startTime = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
            t = t.ToUniversalTime(); // 本地时间先转成 UTC 再与 UTC 纪元相减
            // ToUniversalTime treats an Unspecified kind as local time. Convert.ToInt64 rounds to
            // the nearest whole number: 1970-01-01 00:00:10.6 UTC gives "11" in seconds and
            // "10600" in milliseconds.
            if (isMilliseconds)
                return Convert.ToInt64((t - startTime).TotalMilliseconds).ToString();
            else
                return Convert.ToInt64((t - startTime).TotalSeconds).ToString();
        }
        /// <summary>
        /// Unix 时间戳格式转DateTime
        /// </summary>
        /// <param name="t"></param>
        /// <param name="isMilliseconds"> 毫秒/   ps: 一般系统的时间戳是10位，若是13位的时间戳，那么则是毫秒的时间戳</param>
        /// <returns></returns>
        public static DateTime cUnixToTime(long t, bool isMilliseconds = false)
        {
            // The 1970 epoch is shifted into the machine's time zone through
            // TimeZone.CurrentTimeZone, so the result is a local time.
            DateTime date = TimeZone.CurrentTimeZone.ToLocalTime(new System.DateTime(1970, 1, 1));
            // One millisecond is 10,000 ticks and one second 10,000,000 ticks. So t = 90 in
            // seconds adds 900,000,000 ticks, one and a half minutes past the epoch.
            if (isMilliseconds)
                return date.AddTicks(t * 10000);
            else
                return date.AddTicks(t * 10000000);
        }

        /// <summary>
        /// Spells a decimal amount string in uppercase Chinese financial numerals with the 元, 角 and
        /// 分 units. Only the first two fraction digits are used; later digits are dropped without
        /// rounding. Any non-digit left after cleanup becomes 零 in ConvertDigit. Example: "1005.30"
        /// gives 壹仟零伍元叁角.
        /// </summary>
        public static string CStringToUpMoney(string dxs)
        {
            if (string.IsNullOrWhiteSpace(dxs))
                return "零元整";
            // A leading minus becomes 负 followed by the spelling of the rest, so "-5" gives 负伍元整.
            if (dxs.StartsWith("-"))
                return "负" + CStringToUpMoney(dxs.Substring(1));

            // 清理输入格式
            dxs = dxs.Replace(",", ""); // 移除千位分隔符
            if (dxs.StartsWith("."))
                dxs = "0" + dxs; // 处理前导小数点情况

            dxs = dxs.TrimStart('0'); // 移除前导零
            // Trimming zeros can empty the string ("000" becomes "") or leave a leading dot ("0.5"
            // becomes ".5"). Both cases get a single 0 back in front.
            if (string.IsNullOrEmpty(dxs) || dxs.StartsWith("."))
                dxs = "0" + dxs;

            // 分割整数和小数部分
            int dotIndex = dxs.IndexOf('.');
            string result = "";

            if (dotIndex == -1) // 无小数部分
            {
                result = ConvertIntegerPart(dxs);
                result += "整"; // 添加整标记
            }
            else
            {
                string integerPart = dxs.Substring(0, dotIndex);
                string decimalPart = dxs.Substring(dotIndex + 1);

                result = ConvertIntegerPart(integerPart);
                result += ConvertDecimalPart(decimalPart);

                // An empty or all-zero fraction, as in "1.00", still ends with 整 after the integer
                // spelling.
                if (string.IsNullOrEmpty(decimalPart) || decimalPart.All(c => c == '0'))
                    result += "整";
            }

            // 清理多余零
            result = CleanupZeros(result);
            // Example "0.5": the integer part gives 零元 and the fraction 伍角. Cleanup turns 零元伍角
            // into 元伍角, and this step makes it 零元伍角 again.
            if (result.StartsWith("元"))
                result = "零" + result; // 整数部分为零: 清理去掉了"零元"的零

            return result;
        }

        /// <summary>
        /// Walks the digits left to right; position counts from the right, starting at 1. A
        /// non-zero digit emits numeral plus unit. A zero emits 零 only before a non-zero digit, or
        /// the bare unit when that unit is 元, 亿, or 万 with a non-zero digit among up to three
        /// digits before it. Example "1005": 壹仟, nothing for the first 0, 零 for the second, then
        /// 伍元, giving 壹仟零伍元.
        /// </summary>
        private static string ConvertIntegerPart(string integerPart)
        {
            if (string.IsNullOrEmpty(integerPart) || integerPart == "0")
                return "零元";

            string result = "";
            int length = integerPart.Length;

            for (int i = 0; i < length; i++)
            {
                int position = length - i; // 位置：从右往左
                string digit = integerPart.Substring(i, 1);
                string upperDigit = ConvertDigit(digit);
                string unit = GetUnit(position, upperDigit == "零");

                // 处理零的特殊规则
                string part;
                if (upperDigit == "零")
                {
                    // 检查是否应该添加零
                    bool addZero = true;
                    // 不在末尾且下一位不是零
                    if (i < length - 1)
                    {
                        // A zero followed by another zero is left out, so a run of zeros
                        // contributes at most one 零.
                        string nextDigit = integerPart.Substring(i + 1, 1);
                        if (nextDigit == "0")
                        {
                            addZero = false;
                        }
                    }

                    // 特殊单位处理
                    if (unit == "元" || unit == "亿" || unit == "万" && integerPart.Substring(Math.Max(0, i - 3), Math.Min(i, 3)).Trim('0') != "")
                    {
                        // && binds tighter than ||, so the look-back condition applies only to 万.
                        // Example "100000": the zero at position 5 carries 万 and the digit before
                        // it is 1, so 万 is kept, and the whole amount spells 壹拾万元整.
                        part = unit;
                    }
                    else
                    {
                        // 普通零的处理
                        part = addZero ? "零" : "";
                    }
                }
                else
                {
                    part = upperDigit + unit;
                }

                result += part;
            }

            return result;
        }

        /// <summary>
        /// Maps a 1-based position from the right to its unit. Within each group of four, positions
        /// give nothing, 拾, 佰 and 仟; these are left out for a zero digit. The first position of the
        /// second group gets a 万 prefix and of the third group 亿. Example: position 5 gives level
        /// 4/4=1 and 4%4=0, so 万; position 9 gives 亿. Level 3 and above has no case, so positions
        /// 13 and up get no group mark. Position 1 always ends with 元.
        /// </summary>
        private static string GetUnit(int position, bool isZero)
        {
            int unitLevel = (position - 1) / 4; // 亿/万级别
            int positionInUnit = (position - 1) % 4; // 十/百/千级别

            string unit = "";

            if (!isZero)
            {
                switch (positionInUnit)
                {
                    case 0: unit = ""; break;
                    case 1: unit = "拾"; break;
                    case 2: unit = "佰"; break;
                    case 3: unit = "仟"; break;
                }
            }

            // 添加万/亿
            if (positionInUnit == 0 && unitLevel > 0)
            {
                switch (unitLevel)
                {
                    case 1: unit = "万" + unit; break;
                    case 2: unit = "亿" + unit; break;
                }
            }

            // 特殊处理个位单位
            if (position == 1)
            {
                unit += "元";
            }

            return unit;
        }

        /// <summary>
        /// Handles up to two fraction digits. A non-zero first digit adds 角 and a non-zero second
        /// adds 分. A zero first digit followed by a non-zero second adds 零 between them. Example:
        /// "05" gives 零伍分, so "1.05" spells 壹元零伍分.
        /// </summary>
        private static string ConvertDecimalPart(string decimalPart)
        {
            if (string.IsNullOrEmpty(decimalPart))
                return "";

            string result = "";

            // Math.Min caps the loop at two digits, so "1.239" spells only 壹元贰角叁分.
            for (int i = 0; i < Math.Min(decimalPart.Length, 2); i++)
            {
                string digit = decimalPart.Substring(i, 1);
                digit = ConvertDigit(digit);
                    if (digit != "零")
                    {
                        if (i == 0) result += digit + "角";
                        if (i == 1) result += digit + "分";
                    }
                    else if (i == 0 && decimalPart.Length > 1)
                    {
                        // 处理中间零的情况：角分中间已经有值，这里需要保留零
                        string nextDigit = decimalPart.Substring(1, 1);
                        if (nextDigit != "0")
                        {
                            result += "零";
                        }
                    }
            }

            return result;
        }

        /// <summary>
        /// Post-processes the joined spelling. It collapses repeated 零, drops 零 just before 元, 万 or
        /// 亿, removes one leading 零, and closes a result that has no 角 or 分 with 元整 or 整. Example:
        /// 零元整 from "0" becomes 元整 here, and CStringToUpMoney then puts the leading 零 back.
        /// </summary>
        private static string CleanupZeros(string input)
        {
            string result = input;

            // 清理多余零（精确去重）
            while (result.Contains("零零"))
            {
                result = result.Replace("零零", "零");
            }

            // 清理单位前的多余零
            result = result.Replace("零元", "元");
            result = result.Replace("零万", "万");
            result = result.Replace("零亿", "亿");

            // 去掉开头的零
            if (result.StartsWith("零"))
            {
                result = result.Substring(1);
            }

            // 确保结尾是整或元
            if (!result.Contains("角") && !result.Contains("分") && !result.EndsWith("整"))
            {
                // A result already ending in 元 gets only 整; any other result gets 元整.
                if (!result.EndsWith("元"))
                {
                    result += "元";
                }
                result += "整";
            }

            return result;
        }
        #region 转成大写汉字（金额转换）

        /// <summary>
        /// Returns the uppercase numeral for a single-digit string. Text that does not parse, and
        /// any parsed value outside 0..9 such as "12", maps to 零.
        /// </summary>
        private static string ConvertDigit(string numStr)
        {
            int num;
            if (!int.TryParse(numStr, out num))
                return "零";

            switch (num)
            {
                case 0: return "零";
                case 1: return "壹";
                case 2: return "贰";
                case 3: return "叁";
                case 4: return "肆";
                case 5: return "伍";
                case 6: return "陆";
                case 7: return "柒";
                case 8: return "捌";
                case 9: return "玖";
                default: return "零";
            }
        }

        #endregion
        /// <summary>
        /// M 的格式化
        /// </summary>
        /// <param name="M"></param>
        /// <returns></returns>
        public static string cMtoString(double M)
        {

            // Adds thousands separators to the integer part of the number's default string form.
            // The sign is removed first so the comma loop counts only digits, then put back.
            string cc = M.ToString();
            bool negative = false;
            if (cc.StartsWith("-")) { negative = true; cc = M.ToString().Substring(1); }
            string[] parts = cc.Split(new char[] { '.' });
            // Commas go in every three digits from the right, stopping before index 1 so none
            // lands at the start. Example: -1234567.5 has integer part 1234567, which gets commas
            // at 4 and then 1, giving 1,234,567; the result is -1,234,567.5.
            for (int i = parts[0].Length - 3; i >= 1 ; i += -3)
            {
                parts[0] = parts[0].Insert(i, ",");

            }
            cc = String.Join(".", parts);
            if (negative) cc = "-" + cc;
            return cc;

        }
        /// <summary>
        /// Counts display width, with each ASCII character as 1 and every other character as 2.
        /// ASCIIEncoding replaces each non-ASCII character with '?' (63), so every 63 counts 2.
        /// Literal '?' characters also encode to 63 and are reduced back to 1 afterwards. Example:
        /// "a中?" gives bytes 97, 63, 63, totalling 5, minus one literal '?', so 4.
        /// </summary>
        public static int getStrLength(String str)
        {
            if (String.IsNullOrEmpty(str))
                return 0;
            ASCIIEncoding ascii = new ASCIIEncoding();
            // 半角为1 全角为2
            int TotalCount = 0;
            byte[] buffer = ascii.GetBytes(str);
            for (int i = 0; i < buffer.Count(); i++)
            {
                if (buffer[i] == 63)
                { TotalCount += 2; }
                else
                { TotalCount++; }
            }
            TotalCount -= str.Count(c => c == '?'); // 真实的半角 ? 也编码为 63，只算 1
            return TotalCount;
        }
        #endregion
        #region 写sql 并填写变量
        /// <summary>
        /// sql 字符值中的单引号转义
        /// </summary>
        /// <param name="val"></param>
        /// <returns></returns>
        private static string cSqlStr(string val)
        {
            // Doubles each single quote so the value can sit inside a '...' literal; for example
            // O'Neil becomes O''Neil. Null becomes an empty string.
            return (val ?? "").Replace("'", "''");
        }
        /// <summary>
        /// sql int 语句
        /// </summary>
        /// <param name="h"></param>
        /// <param name="TabName"></param>
        /// <returns></returns>
        public static string cToSqlint(Hashtable h, string TabName)
        {
            // Column names and values come from the same key array in the same order, so entry i
            // of each list refers to the same key. Every value is written as a quoted string
            // whatever its type, and a null value makes ToString throw. Example: keys a=1 and
            // b=x'y into T give INSERT INTO T (a,b) VALUES ('1','x''y'), in the Hashtable's
            // enumeration order.
            string[] hkeys = new string[h.Count];
            h.Keys.CopyTo(hkeys, 0);
            List<string> hKeyName = new List<string>();
            List<string> hKeyVal = new List<string>();
            foreach (string val in hkeys)
            {
                hKeyName.Add(val);
                hKeyVal.Add(cSqlStr(h[val].ToString()));
            }
            return "INSERT INTO " + TabName + " (" + string.Join(",", hKeyName.ToArray()) + ") VALUES ('" + string.Join("','", hKeyVal.ToArray()) + "')";
        }

        /// <summary>
        /// Returns one col='value' fragment for each key not listed in lcnokey; the match against
        /// lcnokey is exact and case-sensitive. The fragments come back unjoined, for the caller to
        /// combine after SET.
        /// </summary>
        public static List<string> cToSqlset(Hashtable h, string[] lcnokey)
        {
            string[] hkeys = new string[h.Count];
            h.Keys.CopyTo(hkeys, 0);
            List<string> ls = new List<string>();
            foreach (string val in hkeys)
            {
                if (lcnokey.ToList().IndexOf(val) < 0)
                {
                    ls.Add(val + "='" + cSqlStr(h[val].ToString()) + "'");
                }
            }

            return ls;
        }
        /// <summary>
        /// Builds one INSERT per row and leaves out columns whose value prints as empty, DBNull
        /// included. A row where every column is empty gives no statement, so the list can be
        /// shorter than the row count.
        /// </summary>
        public static List<string> cToSqlint(DataTable dt, string TabName)
        {

            List<string> lssql = new List<string>();

            foreach (DataRow dr in dt.Rows)
            {
                List<string> hKeyName = new List<string>();
                List<string> hKeyVal = new List<string>();
                foreach (DataColumn dc in dt.Columns)
                {
                    if (dr[dc.ColumnName].ToString() != "")
                    {
                        hKeyName.Add(dc.ColumnName);
                        hKeyVal.Add(cSqlStr(dr[dc.ColumnName].ToString()));
                    }
                }
                if (hKeyName.Count > 0)
                {
                    string sql = "INSERT INTO " + TabName + " (" + string.Join(",", hKeyName.ToArray()) + ") VALUES ('" + string.Join("','", hKeyVal.ToArray()) + "')";
                    lssql.Add(sql);
                }

            }
            return lssql;
        }

        /// <summary>
        /// An empty list gives "". Otherwise, ["A","B'C"] with dbKey id gives id in ('A','B''C').
        /// </summary>
        public static string cToSqlwhin(List<string> ls, string dbKey)
        {
            if (ls.Count == 0) return "";
            return dbKey + " in " + "('" + string.Join("','", ls.Select(s => cSqlStr(s))) + "')";
        }
        /// <summary>
        /// Array form of the list overload; a null array throws in ToList.
        /// </summary>
        public static string cToSqlwhin(string[] lc, string dbKey)
        {

            return cToSqlwhin(lc.ToList(), dbKey);
        }
        /// <summary>
        /// select 中有 （key,dbKey）列
        /// 查select  中key 列内容 写入 dbKey 列位 符合内容范围 组装wh 条件
        /// </summary>
        /// <param name="drs"></param>
        /// <param name="Key"></param>
        /// <param name="dbKey"></param>
        /// <param name="symbol"></param>
        /// <returns></returns>
        public static string cToSqlwhin(DataRow[] drs, string Key, string dbKey, string symbol = "")
        {

            // Collects the Key column's values, trimmed and uppercased, and builds an IN condition
            // on dbKey through the list overload. The column is checked only against the first
            // row's table; no rows or a missing column give "". With a symbol, each value is split
            // and every piece is kept: "a;b;" with ";" gives A, B and an empty piece, and pieces
            // are not trimmed again. Repeats are dropped by exact match.
            List<string> ls = new List<string>();
            if (drs.Length == 0)
            {
                return "";
            }
            if (!drs[0].Table.Columns.Contains(Key))
            {
                return "";
            }

            foreach (DataRow dr in drs)
            {
                string val = dr[Key].ToString().Trim().ToUpper();
                if (symbol != "")
                {
                    string[] vals = dr[Key].ToString().Trim().ToUpper().Split(new string[] { symbol }, StringSplitOptions.None);
                    for (int ii = 0, jj = vals.Length - 1; ii <= jj; ii++)
                    {
                        if (ls.IndexOf(vals[ii]) < 0)
                        {
                            ls.Add(vals[ii]);
                        }
                    }

                }
                else
                {
                    if (ls.IndexOf(val) < 0)
                    {

                        ls.Add(val);
                    }
                }

            }

            if (ls.Count > 0)
            {
                return cToSqlwhin(ls, dbKey);
            }
            else return "";


        }
        /// <summary>
        /// dt   中有 （key,dbKey）列
        /// 查dt  中key 列内容 写入 dbKey 列位 符合内容范围 组装wh 条件
        /// </summary>
        /// <param name="dt"></param>
        /// <param name="Key"></param>
        /// <param name="dbKey"></param>
        /// <param name="symbol"></param>
        /// <returns></returns>
        public static string cToSqlwhin(DataTable dt, string Key, string dbKey, string symbol = "")
        {

            // Applies the same rules as the DataRow[] overload to all rows of dt; a null table
            // also gives "".
            List<string> ls = new List<string>();
            if (dt == null || dt.Rows.Count == 0)
            { 
             return "";
            }
            if (!dt.Columns.Contains(Key))
            {
                return "";
            }

            foreach (DataRow dr in dt.Rows)
            {
                string val = dr[Key].ToString().Trim().ToUpper();
                if (symbol != "")
                {
                    string[] vals = dr[Key].ToString().Trim().ToUpper().Split(new string[] { symbol }, StringSplitOptions.None);
                    for (int ii = 0, jj = vals.Length - 1; ii <= jj; ii++)
                    {
                        if (ls.IndexOf(vals[ii]) < 0)
                        {
                            ls.Add(vals[ii]);
                        }
                    }

                }
                else
                {
                    if (ls.IndexOf(val) < 0)
                    {

                        ls.Add(val);
                    }
                }

            }

            if (ls.Count > 0)
            {
                return cToSqlwhin(ls, dbKey);
            }
            else return "";


        }
        #endregion
        #region 基础操作 变化
        /// <summary>
        /// 是不是 int
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public static bool Cint(string str)
        {
            // int.TryParse with the current culture accepts surrounding spaces and a leading sign.
            // Decimals and values outside Int32 fail, and null gives false.
            int o = 0;

            return int.TryParse(str, out o);
        }

        /// <summary>
        /// 获取 类下 的 属性 字符
        /// </summary>
        /// <param name="Models"></param>
        /// <returns></returns>
        public static List<string> GetModelsKeys(object Models)
        {
            // Lists the names of the public properties of the object's runtime type through
            // reflection; fields are not included. A null object throws.
            List<string> lc = new List<string>();
            PropertyInfo[] m_info = Models.GetType().GetProperties();
            foreach (PropertyInfo p in m_info)
            {
                lc.Add(p.Name);
            }
            return lc;
        }
        #endregion

        #region datatable 处理
        /// <summary>
        /// 复制dt table 按照 条件 
        /// </summary>
        /// <param name="dt"></param>
        /// <param name="wh"></param>
        /// <param name="sort"></param>
        /// <returns></returns>
        public static DataTable CopyData(DataTable dt, string wh = "", string sort = "")
        {
            // Clone copies only the schema, so the returned table has dt's columns even when no
            // row qualifies.
            DataTable dtnew = dt.Clone();

            if (dt.Rows.Count == 0)
            {
                return dtnew;
            }

            if (string.IsNullOrEmpty(wh) && string.IsNullOrEmpty(sort))
            {
                foreach (DataRow dr in dt.Rows)
                {

                    dtnew.ImportRow(dr);
                }
            }
            else
            {
                // Select applies the filter expression and sort string, for example wh "qty>0" and
                // sort "name DESC". An empty wh with a sort keeps every row, in sorted order.
                // ImportRow keeps each row's values and row state.
                DataRow[] nDtr = dt.Select(wh, sort);
                foreach (DataRow dr in nDtr)
                {

                    dtnew.ImportRow(dr);
                }
            }
            return dtnew;
        }
        /// <summary>
        /// 复制dr[]
        /// </summary>
        /// <param name="drs"></param>
        /// <returns></returns>
        public static DataTable CopyData(DataRow[] drs)
        {
            // Builds columns from the first row's column names and types only, without keys or
            // constraints. Rows.Add copies the values into new rows, which start in the Added
            // state. Every row must match the first row's column layout.
            DataTable dt = new DataTable();
            if (drs.Length == 0) return dt; // 无行可复制（如 Select 未选中）: 返回空表
            //复制列
            foreach (DataColumn dc in drs[0].Table.Columns)
            {
                dt.Columns.Add(dc.ColumnName, dc.DataType);
            }

            //循环添加
            foreach (DataRow dr in drs)
            {

                dt.Rows.Add(dr.ItemArray);
            }
            return dt;

        }


        /// <summary>
        /// dataset 按照列 收集内容
        /// </summary>
        /// <param name="key"></param>
        /// <param name="ds"></param>
        /// <returns></returns>
        public static List<string> GetDataList(string key, DataSet ds)
        {

            // Gathers the distinct uppercased values of column key from every table in the set,
            // skipping empty ones. Each table must contain the column, or the row indexer throws.
            List<string> lssm = new List<string>();
            for (int i = 0; i < ds.Tables.Count; i++)
            {
                DataTable dt = ds.Tables[i];
                foreach (DataRow dr in dt.Rows)
                {
                    string sm = dr[key].ToString().ToUpper();
                    if (sm == "") { continue; }
                    else
                    if (lssm.IndexOf(sm) < 0) { lssm.Add(sm); }

                }
            }
            return lssm;
        }
        /// <summary>
        ///  dt 按照列 收集内容
        /// </summary>
        /// <param name="key"></param>
        /// <param name="dt"></param>
        /// <returns></returns>
        public static List<string> GetDataList(string key, DataTable dt)
        {

            // Unlike the DataSet overload, empty values are kept, so "" can appear once in the
            // result.
            List<string> lssm = new List<string>();

            foreach (DataRow dr in dt.Rows)
            {
                string sm = dr[key].ToString().ToUpper();
                if (lssm.IndexOf(sm) < 0) { lssm.Add(sm); }

            }

            return lssm;
        }
        /// <summary>
        /// DR[] 按照列 收集内容
        /// </summary>
        /// <param name="key"></param>
        /// <param name="drs"></param>
        /// <returns></returns>
        public static List<string> GetDataList(string key, DataRow[] drs)
        {

            // Same rule over an array of rows, with the empty value also kept.
            List<string> lssm = new List<string>();

            foreach (DataRow dr in drs)
            {
                string sm = dr[key].ToString().ToUpper();
                if (lssm.IndexOf(sm) < 0) { lssm.Add(sm); }

            }

            return lssm;
        }
        /// <summary>
        /// hash表 转dr并插入到 dt 中
        /// </summary>
        /// <param name="dt"></param>
        /// <param name="h"></param>
        /// <param name="ng"></param>
        /// <returns></returns>
        public static bool DataTableAddHashtable(ref DataTable dt, Hashtable h, string ng = "")
        {
            // All keys are checked against the columns first, so a missing column stops the method
            // before any row is created. Values are assigned as strings and converted by the
            // column: "12" into an Int32 column works, "abc" throws. Rows.Add comes after the
            // loop, so a failed assignment leaves the table without the new row.
            List<string> ls = new List<string>();
            foreach (string key in h.Keys)
            {
                if (dt.Columns[key] == null)
                {
                    ls.Add(key);
                }
            }
            if (ls.Count > 0)
            {
                ng = "dt 中无 " + string.Join(";", ls.ToArray()) + "列.";
                return false;
            }
            
            DataRow nDr = dt.NewRow();

            foreach (string key in h.Keys)
            {
                try
                {
                    nDr[key] = h[key].ToString();
                }
                catch (Exception)
                {

                    ng = key + " 数据类型与 dt表 不符，加入失败!";
                    return false;
                }
               

            }

            dt.Rows.Add(nDr);
            return true;
        }
        /// <summary>
        /// dictionary 转 dr 插入到 dt 中
        /// </summary>
        /// <param name="dt"></param>
        /// <param name="dic"></param>
        /// <param name="ng"></param>
        /// <returns></returns>
        public static bool DataTableAddDictionary(ref DataTable dt, Dictionary<string, string> dic,ref string ng, bool check = true)
        {
            // With check on, every key must name a column; otherwise nothing is added and ng lists
            // the missing names joined by ';'.
            if (check)
            {
                List<string> ls = new List<string>();
                foreach (string key in dic.Keys)
                {
                    if (dt.Columns[key] == null)
                    {
                        ls.Add(key);
                    }
                }
                if (ls.Count > 0)
                {
                    ng = "dt 中无 " + string.Join(";", ls.ToArray()) + "列.";
                    return false;
                }
            }
            DataRow nDr = dt.NewRow();
            foreach (string key in dic.Keys)
            {
                try
                {
                    // With check off, keys that have no matching column are skipped here and do
                    // not fail the call.
                    if (!check && dt.Columns[key] == null) { continue; }
                    nDr[key] = dic[key].ToString();
                }
                catch (Exception e)
                {

                    ng = key + " 数据类型与 dt表 不符，加入失败! \r\n" + e.Message.ToString();
                    return false;
                }

            }

            // Reached only when every assignment succeeded; a partly filled row from a failed
            // attempt is never added.
            dt.Rows.Add(nDr);
            return true;
        }
        /// <summary>
        /// Dictionary 转dr 按照 idkey 定位 修改dt 内数据
        /// </summary>
        /// <param name="dt"></param>
        /// <param name="dic"></param>
        /// <param name="ng"></param>
        /// <returns></returns>
        public static bool DataTableEditDictionary(ref DataTable dt, Dictionary<string, string> dic, string idkey, ref string ng, bool check = true)
        {

            // Finds the row to change by dic's idkey value and overwrites the listed columns in
            // place in dt. Only the first matching row is edited, and a column is assigned only
            // when its string form differs from the new value. Both the id entry and the id column
            // must exist before anything else is checked.
            if (!dic.ContainsKey(idkey))
            {
                ng = "在 dic 中未找到 " + idkey + " 列，无法定位数 dt 数据!";
                return false;
            }
            if (dt.Columns.IndexOf(idkey) < 0)
            {
                ng = "在 dt 中未找到 " + idkey + " 列，无法定位数 dt 数据!";
                return false;
            }
            if (check)
            {
                List<string> ls = new List<string>();
                foreach (string key in dic.Keys)
                {
                    if (dt.Columns[key] == null)
                    {
                        ls.Add(key);
                    }
                }
                if (ls.Count > 0)
                {
                    ng = "dt 中无 " + string.Join(";", ls.ToArray()) + "列.";
                    return false;
                }
            }
            // The id goes through cSqlStr so that a quote inside it does not end the filter
            // literal; for example id O'1 becomes idkey='O''1'.
            DataRow[] drs = dt.Select(idkey + "='" + cSqlStr(dic[idkey].ToString()) + "'");
            if (drs.Length == 0)
            { 
            ng = "未在 dt 中找到数据!";
                return false;
            }

            foreach (string key in dic.Keys)
            {
                if (!check && dt.Columns[key] == null) { continue; }
                if (drs[0][key].ToString() != dic[key].ToString())
                {
                    drs[0][key] = dic[key].ToString();
                }
            }
            return true;
        }

        /// <summary>
        /// 获取表下的所有列头字符
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        public static List<string> GetDataComs(DataTable dt)
        {
            // Returns the column names in the table's column order.
            return (from DataColumn item in dt.Columns select item.ColumnName).ToList();
        }
        /// <summary>
        /// 检查dt 是否 有lskey中的列
        /// </summary>
        /// <param name="dt"></param>
        /// <param name="lskey"></param>
        /// <returns></returns>
        public static Dictionary<string, string> DataTableCheckKey(DataTable dt, List<string> lskey)
        {
            // Both lists are lowercased before Except, so names match without regard to case, and
            // Except drops repeats. The missing names are joined with ';' under "ng". An
            // exception, such as one from a null table or list, is caught into "ng" with "bool"
            // left at "0".
            Dictionary<string, string> dict = new Dictionary<string, string>();
            dict.Add("bool", "0");
            dict.Add("ng", "");
            try
            {
                List<string> lclckey = new List<string>();
                foreach (string ckey in lskey)
                {
                    lclckey.Add(ckey.ToLower());
                }
                List<string> lctbl = new List<string>();
                for (int i=0;i<dt.Columns.Count;i++)
                {
                    lctbl.Add(dt.Columns[i].ColumnName.ToLower());
                }
                List<string> lcto = lclckey.Except(lctbl).ToList();
                if (lcto.Count > 0)
                {
                    dict["ng"] = "未传入 " + String.Join(";", lcto.ToArray());
                    return dict;
                }

                dict["bool"] = "1";
                return dict;
            }
            catch (Exception e)
            {
                dict["ng"] = e.Message.ToString();
                return dict;
            }
        }
        /// <summary>
        /// 检查2给dr 内容是不是一样
        /// </summary>
        /// <param name="drold"></param>
        /// <param name="drnew"></param>
        /// <param name="lskey"> 要检测的 列col</param>
        /// <param name="nockkey">不检测的 列col</param>
        /// <returns></returns>
        public static Dictionary<string, string> DataRowCheckVal(DataRow drold, DataRow drnew, List<string> lskey, List<string> nockkey=null)
        {
            // Compares two rows over the lskey columns, skipping those in nockkey, and puts a SET
            // fragment for the changed columns under "sqlset". Names are lowercased, and the
            // fragment uses the lowercased names. Example: old Name "A" and new Name "B" with
            // lskey ["Name"] give name='B'. "bool" is "1" once every column exists, even when
            // nothing changed; sqlset then stays empty.
            Dictionary<string, string> dict = new Dictionary<string, string>();
            dict.Add("bool", "0");
            dict.Add("ng", "");
            dict.Add("sqlset", ""); 
            try
            {

                List<string> lsa = new List<string>();
                List<string> lsc = new List<string>();
                foreach (string c in lskey)
                {
                    lsc.Add(c.ToLower());
                }
                List<string> lsd = new List<string>();
                if (nockkey != null)
                {
                    foreach (string dd in nockkey)
                    {
                        lsd.Add(dd.ToLower());
                    }
                }
                foreach (string ce in lsc)
                {
                    if (lsd.IndexOf(ce) != -1)
                    {
                    }
                    else
                    {
                        if (!drold.Table.Columns.Contains(ce))
                        {
                            dict["ng"] = "drold 没有" + ce + "列";
                            return dict;
                        }
                        if (!drnew.Table.Columns.Contains(ce))
                        {
                            dict["ng"] = "drnew 没有" + ce + "列";
                            return dict;
                        }
                        // Exact string comparison, so "1" against "1.0", or a difference only in
                        // letter case, counts as a change.
                        if (drold[ce].ToString() != drnew[ce].ToString())
                        {
                            lsa.Add(ce + "='" + cSqlStr(drnew[ce].ToString()) + "'");
                        }
                    }
                   
                }
                if (lsa.Count > 0)
                {
                    dict["sqlset"] = String.Join(",", lsa.ToArray());
                }
            
                    dict["bool"] = "1";
                return dict;
            }
            catch (Exception e)
            {
                dict["ng"] = e.Message.ToString();
                return dict;
            }
        }

        /// <summary>
        /// 检查不修改N/A 列位 只修改有值的列位
        /// </summary>
        /// <param name="drold"></param>
        /// <param name="drnew"></param>
        /// <param name="lskey"></param>
        /// <param name="nockkey"></param>
        /// <returns></returns>
        public static Dictionary<string, string> DataRowCheckValNA(DataRow drold, DataRow drnew, List<string> lskey, List<string> nockkey = null)
        {
            // Works like DataRowCheckVal with two rules on the new value. An empty value means
            // leave the column as is and is skipped; N/A in any case means clear it to an empty
            // string. Example: old "x" and new "n/a" give col=''; old "" and new "N/A" give
            // nothing, since both end up empty.
            Dictionary<string, string> dict = new Dictionary<string, string>();
            dict.Add("bool", "0");
            dict.Add("ng", "");
            dict.Add("sqlset", "");
            try
            {

                List<string> lsa = new List<string>();
                List<string> lsc = new List<string>();
                foreach (string c in lskey)
                {
                    lsc.Add(c.ToLower());
                }
                List<string> lsd = new List<string>();
                if (nockkey != null)
                {
                    foreach (string dd in nockkey)
                    {
                        lsd.Add(dd.ToLower());
                    }
                }
                foreach (string ce in lsc)
                {
                    if (lsd.IndexOf(ce) != -1)
                    {
                    }
                    else
                    {
                        if (!drold.Table.Columns.Contains(ce))
                        {
                            dict["ng"] = "drold 没有" + ce + "列";
                            return dict;
                        }
                        if (!drnew.Table.Columns.Contains(ce))
                        {
                            dict["ng"] = "drnew 没有" + ce + "列";
                            return dict;
                        }
                        string oldd = drold[ce].ToString();
                        string newd = drnew[ce].ToString();
                        if (newd == "")
                        {
                            continue;
                        }
                        if(newd.ToUpper() == "N/A")
                        {
                            newd = "";
                        }
                        if (oldd != newd)
                        {
                            lsa.Add(ce + "='" + cSqlStr(newd) + "'");
                        }
                    }

                }
                if (lsa.Count > 0)
                {
                    dict["sqlset"] = String.Join(",", lsa.ToArray());
                }

                dict["bool"] = "1";
                return dict;
            }
            catch (Exception e)
            {
                dict["ng"] = e.Message.ToString();
                return dict;
            }
        }
        /// <summary>
        /// 检查2个DT 中包含内容是不是 一样
        /// </summary>
        /// <param name="dtold"></param>
        /// <param name="dtnew"></param>
        /// <param name="oldid"></param>
        /// <param name="newid"></param>
        /// <param name="dtedit">共同有的列 key old new</param>
        /// <param name="lskey">共同检测的列位</param>
        /// <returns></returns>
        public static Dictionary<string, string> DataTableCheckVal(DataTable dtold, DataTable dtnew, string oldid, string newid,ref DataTable dtedit,List<string> lskey = null)
        {
            // Matches each dtnew row to the first dtold row whose oldid equals its newid value.
            // For each compared column whose string values differ, it writes one dtedit row (id,
            // key, old, new). Compared columns are lskey when given, each required in both tables,
            // or otherwise every dtold column except oldid that dtnew also has. "0" with a message
            // comes back both on an error and when nothing differs, so the message tells the cases
            // apart.
            Dictionary<string, string> dict = new Dictionary<string, string>();
            dict.Add("bool", "0");
            dict.Add("ng", "");

            // dtedit is replaced before any check, so the caller always receives a new four-column
            // table. After a failure part way through the rows, it keeps the rows added up to that
            // point.
            dtedit = new DataTable();
            dtedit.Columns.Add("id", typeof(string));
            dtedit.Columns.Add("key", typeof(string));
            dtedit.Columns.Add("old", typeof(string));
            dtedit.Columns.Add("new", typeof(string));

            try
            {
                // The call stops here only when both tables have zero rows. An empty dtnew on its
                // own ends later with the no-change message.
                if (dtold?.Rows.Count <= 0 && dtnew?.Rows.Count <= 0)
                {
                    dict["ng"] = "未传入dtold 或 dtnew 数据!";
                    return dict;
                }

                if (!dtold.Columns.Contains(oldid))
                {
                    dict["ng"] = "dtold 中没有 " + oldid + " 列!";
                    return dict;
                }
                if (!dtnew.Columns.Contains(newid))
                {
                    dict["ng"] = "dtnew 中没有 " + newid + " 列!";
                    return dict;
                }
                List<string> lsnames = new List<string>();
                if (lskey != null && lskey.Count > 0)
                {
                   for (int i=0;i< lskey.Count; i++)
                    {
                        string col = lskey[i].ToString();
                        if (dtnew.Columns.Contains(col) && dtold.Columns.Contains(col))
                        {
                            lsnames.Add(col);
                        }
                        else
                        {
                            dict["ng"] = "未找到列 " + col + "，无法修改!";
                            return dict;
                        }
                    }

                }
                else
                {
                    //默认除了dtold.oldid ，取 2个dt 中共同有的列
                    for (int i = 0; i < (dtold.Columns.Count); i++)
                    {
                        string cname = dtold.Columns[i].ColumnName;
                        if (cname == oldid)
                        {
                            continue;
                        }
                        if (dtnew.Columns.Contains(cname) == true)
                        {
                            lsnames.Add(cname);
                        }

                    }
                }

                // Reached when lskey was not given and the tables share no column besides oldid.
                if (lsnames.Count <= 0)
                {
                    dict["ng"] = "未找到新旧dt中一样的列，无法修改!";
                    return dict;
                }

                foreach (DataRow ddr in dtnew.Rows)
                {
                    // An empty id in any dtnew row stops the whole comparison.
                    string oid = ddr[newid].ToString();
                    if (oid == "")
                    {
                        dict["ng"] = "dtnew 中" + newid + " 列 不能有空值!";
                        return dict;
                    }
                    // Only dr[0] is used, so an id repeated in dtold is compared against its first
                    // match.
                    DataRow[] dr = dtold.Select(oldid + "='" + cSqlStr(oid) + "'");
                    if (dr.Length == 0)
                    {
                        dict["ng"] = "在dtold 中 未找到数据 (" + oldid + " :" + oid + ")，无法修改!";
                        return dict;
                    }
                    else
                    {
                        foreach (string kfor in lsnames)
                        {
                            string oldd = dr[0][kfor].ToString();
                            string newd = ddr[kfor].ToString();
                            if (oldd != newd)
                            {
                                dtedit.Rows.Add(oid, kfor, oldd, newd);
                            }
                        }

                    }

                }
                if (dtedit.Rows.Count <= 0)
                {
                    dict["ng"] = "没有找到可修改项!";
                    return dict;
                }
                dict["bool"] = "1";
                return dict;
            }
            catch (Exception e)
            {
                dict["ng"] = e.Message.ToString();
                return dict;
            }
        }


        /// <summary>
        /// 检查2个DT 中包含内容是不是 一样 不修改N/A 列位 只修改有值的列位
        /// </summary>
        /// <param name="dtold"></param>
        /// <param name="dtnew"></param>
        /// <param name="oldid"></param>
        /// <param name="newid"></param>
        /// <param name="dtedit">共同有的列 key old new</param>
        /// <param name="lskey">共同检测的列位</param>
        /// <returns></returns>
        public static Dictionary<string, string> DataTableCheckValNA(DataTable dtold, DataTable dtnew, string oldid, string newid, ref DataTable dtedit, List<string> lskey = null)
        {
            // Uses the same matching and column choice as DataTableCheckVal, with
            // DataRowCheckValNA's value rules. An empty new value is skipped, and N/A in any case
            // stands for an empty value.
            Dictionary<string, string> dict = new Dictionary<string, string>();
            dict.Add("bool", "0");
            dict.Add("ng", "");

            dtedit = new DataTable();
            dtedit.Columns.Add("id", typeof(string));
            dtedit.Columns.Add("key", typeof(string));
            dtedit.Columns.Add("old", typeof(string));
            dtedit.Columns.Add("new", typeof(string));

            try
            {
                if (dtold?.Rows.Count <= 0 && dtnew?.Rows.Count <= 0)
                {
                    dict["ng"] = "未传入dtold 或 dtnew 数据!";
                    return dict;
                }

                if (!dtold.Columns.Contains(oldid))
                {
                    dict["ng"] = "dtold 中没有 " + oldid + " 列!";
                    return dict;
                }
                if (!dtnew.Columns.Contains(newid))
                {
                    dict["ng"] = "dtnew 中没有 " + newid + " 列!";
                    return dict;
                }
                List<string> lsnames = new List<string>();
                if (lskey != null && lskey.Count > 0)
                {
                    for (int i = 0; i < lskey.Count; i++)
                    {
                        string col = lskey[i].ToString();
                        if (dtnew.Columns.Contains(col) && dtold.Columns.Contains(col))
                        {
                            lsnames.Add(col);
                        }
                        else
                        {
                            dict["ng"] = "未找到列 " + col + "，无法修改!";
                            return dict;
                        }
                    }

                }
                else
                {
                    //默认除了dtold.oldid ，取 2个dt 中共同有的列
                    for (int i = 0; i < (dtold.Columns.Count); i++)
                    {
                        string cname = dtold.Columns[i].ColumnName;
                        if (cname == oldid)
                        {
                            continue;
                        }
                        if (dtnew.Columns.Contains(cname) == true)
                        {
                            lsnames.Add(cname);
                        }

                    }
                }

                if (lsnames.Count <= 0)
                {
                    dict["ng"] = "未找到新旧dt中一样的列，无法修改!";
                    return dict;
                }

                foreach (DataRow ddr in dtnew.Rows)
                {
                    string oid = ddr[newid].ToString();
                    if (oid == "")
                    {
                        dict["ng"] = "dtnew 中" + newid + " 列 不能有空值!";
                        return dict;
                    }
                    DataRow[] dr = dtold.Select(oldid + "='" + cSqlStr(oid) + "'");
                    if (dr.Length == 0)
                    {
                        dict["ng"] = "在dtold 中 未找到数据 (" + oldid + " :" + oid + ")，无法修改!";
                        return dict;
                    }
                    else
                    {
                        foreach (string kfor in lsnames)
                        {
                            string oldd = dr[0][kfor].ToString();
                            string newd = ddr[kfor].ToString();

                            // Example: old "5" with new "" adds nothing, and old "5" with new
                            // "n/a" records old 5 and new "".
                            if (newd == "") { continue; }
                            if (newd.ToUpper() == "N/A")
                            {
                                newd = "";
                            }
                            if (oldd != newd)
                            {
                                dtedit.Rows.Add(oid, kfor, oldd, newd);
                            }
                        }

                    }

                }
                if (dtedit.Rows.Count <= 0)
                {
                    dict["ng"] = "没有找到可修改项!";
                    return dict;
                }
                dict["bool"] = "1";
                return dict;
            }
            catch (Exception e)
            {
                dict["ng"] = e.Message.ToString();
                return dict;
            }
        }
        /// <summary>
        /// 验证输入参数
        /// </summary>
        private static void ValidateParameters(DataTable sourceData,
                                              string idColumnName,
                                              string editorColumn,
                                              string editTimeColumn,
                                              string editRemarkColumn,
                                              Dictionary<string, string> displayNames)
        {
            // First step of procCompareDataLog. Throws ArgumentException for a null or empty
            // source table, a null or empty name map, or any missing column among the id, editor,
            // time, remark and monitored field columns. Returning normally means every check
            // passed.
            if (sourceData == null || sourceData.Rows.Count == 0)
                throw new ArgumentException("源数据表不能为空");

            if (displayNames == null || displayNames.Count == 0)
                throw new ArgumentException("字段显示名称字典不能为空");

            // 验证所有字段是否存在于数据表中
            var requiredFields = new List<string>
        {
            idColumnName, editorColumn, editTimeColumn, editRemarkColumn
        };

            // The keys of displayNames are the fields compared later, so each must be a column of
            // the table.
            requiredFields.AddRange(displayNames.Keys);

            foreach (var fieldName in requiredFields)
            {
                if (!sourceData.Columns.Contains(fieldName))
                    throw new ArgumentException($"数据表中不存在列: {fieldName}");
            }
        }

        /// <summary>
        /// 按时间排序数据表
        /// </summary>
        private static DataTable SortDataTable(DataTable sourceData, string timeColumn, string dateTimeFormat)
        {
            // 创建数据视图并按时间排序（在副本上，不改动调用方的表）
            sourceData = sourceData.Copy();
            // Sorts a copy by the time column and returns the rows in that order as a new table. A
            // string time column is parsed into an added TempSortTime column, and the sort
            // switches to it; the returned table then includes TempSortTime. If the copy already
            // has a TempSortTime column, the sort stays on the string column and compares as text.
            DataView dv = sourceData.DefaultView;
            dv.Sort = $"{timeColumn} ASC";

            // 如果时间列是字符串格式，需要先转换为实际时间
            if (sourceData.Columns[timeColumn].DataType == typeof(string))
            {
                // 为了排序，创建一个临时的时间列
                if (!sourceData.Columns.Contains("TempSortTime"))
                {
                    sourceData.Columns.Add("TempSortTime", typeof(DateTime));

                    // 将字符串时间转换为DateTime
                    foreach (DataRow row in sourceData.Rows)
                    {
                        // The exact format under the invariant culture is tried first, then
                        // general parsing with the current culture.
                        if (DateTime.TryParseExact(row[timeColumn].ToString(), dateTimeFormat, CultureInfo.InvariantCulture, DateTimeStyles.None, out DateTime dateTime) || DateTime.TryParse(row[timeColumn].ToString(), out dateTime))
                            row["TempSortTime"] = dateTime;
                        else
                            row["TempSortTime"] = DateTime.MinValue; // 无效时间放在最前
                    }

                    dv.Sort = "TempSortTime ASC";
                }
            }

            // ToTable materialises the view in sorted order. GenerateChangeRecords depends on that
            // order when it compares neighbouring rows.
            return dv.ToTable();
        }

        /// <summary>
        /// 生成变更记录
        /// </summary>
        private static List<ChangeRecord> GenerateChangeRecords(DataTable sortedData,
                                                               string idColumnName,
                                                               string editorColumn,
                                                               string editTimeColumn,
                                                               string editRemarkColumn,
                                                               Dictionary<string, string> displayNames,
                                                               string dateTimeFormat)
        {
            // Groups the time-sorted rows by id. GroupBy keeps each group's rows in their sorted
            // order, so each row is compared with the previous version of the same object. Each
            // monitored field whose string values differ, ignoring case, yields one record stamped
            // with the later row's time, editor and reason. Example: an id with versions price 5,
            // 6, 6 yields one record, 5 to 6, from the second version.
            List<ChangeRecord> changeRecords = new List<ChangeRecord>();

            // 按ID分组
            var groupedRows = sortedData.Rows.Cast<DataRow>()
                .GroupBy(r => r[idColumnName].ToString())
                .ToList();

            foreach (var group in groupedRows)
            {
                string objectId = group.Key;
                var rows = group.ToList();

                // 如果只有一条记录，跳过（只有新增，没有修改）
                if (rows.Count <= 1) continue;

                // 比较每条相邻记录
                for (int i = 1; i < rows.Count; i++)
                {
                    // Version i is compared with version i-1, so n versions of one object give n-1
                    // comparisons per field.
                    DataRow currentRow = rows[i];
                    DataRow previousRow = rows[i - 1];

                    // 获取当前记录的时间、编辑人和原因
                    DateTime changeTime = GetDateTimeValue(currentRow[editTimeColumn], dateTimeFormat);
                    // DBNull prints as an empty string, so a missing editor or reason becomes "".
                    string editorName = currentRow[editorColumn]?.ToString() ?? "";
                    string changeReason = currentRow[editRemarkColumn]?.ToString() ?? "";

                    // 比较所有被监视的字段
                    foreach (string fieldName in displayNames.Keys)
                    {
                        // 获取旧值和新值
                        string oldValue = previousRow[fieldName]?.ToString() ?? "";
                        // Values differing only in letter case, such as "abc" and "ABC", are
                        // treated as unchanged by the comparison below.
                        string newValue = currentRow[fieldName]?.ToString() ?? "";

                        // 如果值发生变化
                        if (!string.Equals(oldValue, newValue, StringComparison.OrdinalIgnoreCase))
                        {
                            // 创建变更记录
                            var record = new ChangeRecord
                            {
                                ObjectId = objectId, // 使用实际的ID值
                                ChangeTime = changeTime,
                                Editor = editorName,
                                ChangeReason = changeReason,
                                FieldName = fieldName,
                                FieldDisplayName = GetDisplayName(fieldName, displayNames),
                                OldValue = FormatValue(oldValue, sortedData.Columns[fieldName].DataType),
                                NewValue = FormatValue(newValue, sortedData.Columns[fieldName].DataType)
                            };

                            changeRecords.Add(record);
                        }
                    }
                }
            }

            return changeRecords;
        }

        /// <summary>
        /// 获取显示名称
        /// </summary>
        private static string GetDisplayName(string columnName,
                                             Dictionary<string, string> displayNames)
        {
            // Falls back to the column name when no display name is mapped.
            if (displayNames != null && displayNames.ContainsKey(columnName))
                return displayNames[columnName];

            return columnName;
        }

        /// <summary>
        /// 格式化数值
        /// </summary>
        private static string FormatValue(string value, Type dataType)
        {
            // Empty values show as (空). DateTime columns are printed again as yyyy-MM-dd HH:mm:ss,
            // and bool columns as 是 or 否, when the text parses. Any other value, or one that fails
            // to parse, is returned unchanged.
            if (string.IsNullOrEmpty(value))
                return "(空)";

            // 根据数据类型格式化
            if (dataType == typeof(DateTime))
            {
                if (DateTime.TryParse(value, out DateTime dateTime))
                    return dateTime.ToString("yyyy-MM-dd HH:mm:ss");
            }
            else if (dataType == typeof(bool))
            {
                if (bool.TryParse(value, out bool boolVal))
                    return boolVal ? "是" : "否";
            }

            return value;
        }

        /// <summary>
        /// 安全获取时间值
        /// </summary>
        private static DateTime GetDateTimeValue(object value, string dateTimeFormat)
        {
            // Turns a cell into a DateTime. Null or DBNull gives DateTime.MinValue, and a boxed
            // DateTime is returned as is. Text is tried with dateTimeFormat, then with general
            // parsing; anything else gives MinValue.
            if (value == null || value == DBNull.Value)
                return DateTime.MinValue;

            if (value is DateTime dateTime)
                return dateTime;

            if (DateTime.TryParseExact(value.ToString(), dateTimeFormat, CultureInfo.InvariantCulture, DateTimeStyles.None, out DateTime parsed) || DateTime.TryParse(value.ToString(), out parsed))
                return parsed;

            return DateTime.MinValue;
        }

        /// <summary>
        /// 创建结果DataTable
        /// </summary>
        private static DataTable CreateResultDataTable(List<ChangeRecord> changeRecords)
        {
            // One output row per record, in the order GenerateChangeRecords produced them: by id
            // group, then by version, then by the key order of displayNames.
            DataTable resultData = new DataTable("ChangeRecords");

            // 添加列
            resultData.Columns.Add("修改时间", typeof(DateTime));
            resultData.Columns.Add("对象ID", typeof(string));
            resultData.Columns.Add("修改项", typeof(string));
            resultData.Columns.Add("改前值", typeof(string));
            resultData.Columns.Add("改后值", typeof(string));
            resultData.Columns.Add("变更摘要", typeof(string));
            resultData.Columns.Add("修改人", typeof(string));
            resultData.Columns.Add("修改原因", typeof(string));

            // 填充数据
            foreach (var record in changeRecords)
            {
                DataRow newRow = resultData.NewRow();
                newRow["对象ID"] = record.ObjectId;
                newRow["修改时间"] = record.ChangeTime;
                newRow["修改人"] = record.Editor;
                newRow["修改原因"] = record.ChangeReason;
                newRow["修改项"] = record.FieldDisplayName;
                newRow["改前值"] = record.OldValue;
                newRow["改后值"] = record.NewValue;
                newRow["变更摘要"] = GenerateChangeSummary(record);

                resultData.Rows.Add(newRow);
            }

            return resultData;
        }

        /// <summary>
        /// 生成变更摘要
        /// </summary>
        private static string GenerateChangeSummary(ChangeRecord record)
        {
            // Example: display name Price with old 5 and new 6 gives Price: [5] → [6]. Empty
            // values appear as (空) because FormatValue ran first.
            return $"{record.FieldDisplayName}: [{record.OldValue}] → [{record.NewValue}]";
        }

        /// <summary>
        /// 变更记录数据类
        /// </summary>
        private class ChangeRecord
        {
            /// <summary>
            /// Holds one field change of one object between two consecutive versions. ObjectId is
            /// the grouping id as a string, and the value texts are already formatted by
            /// FormatValue.
            /// </summary>
            public DateTime ChangeTime { get; set; }
            public string Editor { get; set; }
            public string ChangeReason { get; set; }
            public string FieldName { get; set; }
            public string FieldDisplayName { get; set; }
            public string OldValue { get; set; }
            public string NewValue { get; set; }
            public string ObjectId { get; set; } // 添加ID属性
        }

        /// <summary>
        /// 处理数据比对并生成日志表
        /// </summary>
        /// <param name="sourceData">源数据表</param>
        /// <param name="idColumnName">ID列名</param>
        /// <param name="editorColumn">编辑人员列名</param>
        /// <param name="editTimeColumn">编辑时间列名</param>
        /// <param name="editRemarkColumn">编辑备注列名</param>
        /// <param name="displayNames">字段显示名称字典</param>
        /// <param name="dateTimeFormat">日期时间格式（可选）</param>
        /// <returns>变更日志表</returns>
        public static DataTable procCompareDataLog(DataTable sourceData,
                                                  string idColumnName,
                                                  string editorColumn,
                                                  string editTimeColumn,
                                                  string editRemarkColumn,
                                                  Dictionary<string, string> displayNames,
                                                  string dateTimeFormat = "yyyy-MM-dd HH:mm:ss")
        {
            // 1. 验证输入参数
            ValidateParameters(sourceData, idColumnName, editorColumn,
                               editTimeColumn, editRemarkColumn, displayNames);

            // 2. 按修改时间排序数据
            DataTable sortedData = SortDataTable(sourceData, editTimeColumn, dateTimeFormat);

            // 3. 处理数据比对并获取变更记录
            List<ChangeRecord> changeRecords = GenerateChangeRecords(
                sortedData, idColumnName, editorColumn,
                editTimeColumn, editRemarkColumn,
                displayNames, dateTimeFormat);

            // 4. 创建并返回结果DataTable
            return CreateResultDataTable(changeRecords);
        }
        #endregion



    }
}
