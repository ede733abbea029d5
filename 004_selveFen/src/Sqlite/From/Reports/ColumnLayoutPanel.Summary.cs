using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Management;
using WelviLor;
using FennedexMethod;
using selveFen.Helpers;
using Newtonsoft.Json;
using DbLikeSQLite;

namespace Sqlite.From.Reports
{
    public partial class ColumnLayoutPanel : UserControl
    {
        /// <summary>
        /// 统计展示框（统计选中单元格的总和、平均值和数量）
        /// </summary>
        private void ComputeSummary()
        {
            string ss;
            double num, result;

            try
            {
                // 1. 无选中数据时，显示默认文本并返回
                if (ResultGrid.SelectedCells.Count == 0) { NoteTextBox.Text = "没有统计数据"; return; }
                // 2. 初始化集合和变量
                List<double> numbers = new List<double>();
                List<string> strlist = new List<string>();
                StringBuilder sb = new StringBuilder();
                // 3. 遍历选中单元格，收集数值并统计非数字数据
                foreach (DataGridViewCell cell in ResultGrid.SelectedCells)
                {
                    if (cell.Value == null) continue; // 跳过未赋值单元格
                    if (cell.Value == DBNull.Value) continue; // 跳过空值单元格
                    // 3.1 非数字数据处理（trim去除前后空格）
                    if (!double.TryParse(cell.Value.ToString().Trim(), out num))
                    {
                        ss = cell.Value.ToString().Trim();
                        // 3.1.1 解析中文单位数值
                        result = ParseUnitValue(ss);
                        // 3.1.2 有效解析结果加入数值集合，否则计入非数字数据
                        if (!double.IsNaN(result))
                        {
                            numbers.Add(result);
                        }
                        else
                        {
                            strlist.Add(ss);
                        }
                        continue;
                    }
                    // 3.2 数字数据直接加入统计集合
                    numbers.Add(num);
                }
                sb = new StringBuilder();
                // 4. 统计数值并拼接展示文本（集合非空时执行统计）
                if (numbers.Count > 0)
                {
                    double sum = numbers.Sum(); // 求和
                    double avg = numbers.Average();  // 平均数
                    double max = numbers.Max(); // 最大值
                    double min = numbers.Min(); // 最小值
                    sb.AppendLine($"总和：{FormatLargeNumber(sum)}");
                    string aa = TrimEndZeroAfterDot(FormatWithUnits(avg, 4));
                    sb.AppendLine("平均值：" + $"{aa}");
                }
                else
                {
                    sb.AppendLine($"总和：{0}"); // 无数据时总和为0
                    sb.AppendLine($"平均值：{0}");
                }
                // 5. 总数量（数值与非数字数据之和）
                sb.AppendLine($"总数量：{numbers.Count + strlist.Count}");
                NoteTextBox.Text = sb.ToString(); // 确保文本总是最新
                NoteTextBox.ForeColor = Color.Black;
            }
            catch (Exception ex)
            {
                NoteTextBox.Text = "统计异常：" + ex.Message;
                NoteTextBox.ForeColor = Color.Red;
            }
        }

        /// <summary>
        /// 去除小数点后末尾的所有0，以及随之多余的小数点；不含小数点时返回原字符串
        /// </summary>
        /// <param name="numStr">待处理的数字字符串</param>
        /// <returns>处理后的结果字符串</returns>
        public static string TrimEndZeroAfterDot(string numStr)
        {
            if (!numStr.Contains('.')) return numStr;
            // 自定义截取逻辑：去除最后小数点后所有0
            string result = numStr.TrimEnd('0').TrimEnd('.');
            return result;
        }

        /// <summary>
        /// 解析带中文单位的数值字符串
        /// </summary>
        /// <param name="text">原始字符串（如"1.7亿"/"500万"/"100千"）</param>
        /// <returns>解析后的数值（无结果返回 double.NaN）</returns>
        private double ParseUnitValue(string text)
        {
            // 1. 空值直接返回
            if (string.IsNullOrWhiteSpace(text))
            {
                return double.NaN;
            }
            // 2. 清洗单位文本
            string cleanedStr = text.Replace("万元", "万");
            // 中文单位及其倍数
            var unitDict = new Dictionary<string, double>
            {
                { "亿", 100000000 },      // 1亿
                { "千万", 10000000 },     // 1千万
                { "一千万", 10000000 },   // 兼容"一千万"
                { "百万", 1000000 },      // 1百万
                { "万", 10000 },          // 1万
                { "万元", 10000 },        // 1万元
                { "千", 1000 },           // 1千
                { "百", 100 }             // 1百
            };
            // 3. 以单位结尾的数值（如"1.7亿"）
            foreach (var kv in unitDict)
            {
                if (cleanedStr.EndsWith(kv.Key) && double.TryParse(cleanedStr.Substring(0, cleanedStr.Length - kv.Key.Length), out double prefixVal))
                {
                    return prefixVal * kv.Value;
                }
            }

            // 4. "数字+单位+数字"格式（如"1亿5000"）
            foreach (var kv in unitDict.OrderByDescending(x => x.Key.Length))
            {
                int unitIndex = cleanedStr.IndexOf(kv.Key);
                if (unitIndex > 0) // 确保是"数字+单位"格式，而非纯单位
                {
                    string numPart = cleanedStr.Substring(unitIndex + kv.Key.Length);
                    if (double.TryParse(cleanedStr.Substring(0, unitIndex), out double prefixVal) && double.TryParse(numPart, out double numVal))
                    {
                        return (prefixVal * kv.Value) + numVal;
                    }
                }
            }

            // 5. 去除单位后整体解析
            foreach (var kv in unitDict)
            {
                if (cleanedStr.Contains(kv.Key))
                {
                    if (double.TryParse(cleanedStr.Replace(kv.Key, ""), out double val))
                    {
                        return val * kv.Value;
                    }
                }
            }

            return double.NaN;
        }

        /// <summary>
        /// 格式化金额（整数部分按中文单位转换，余数原样显示）
        /// 整数中文单位：亿（1亿=100000000）、万（1万=10000）
        /// </summary>
        /// <param name="num">要格式化的数值</param>
        /// <returns>格式化后的字符串</returns>
        private string FormatLargeNumber(double num)
        {
            double 亿数, 万数, 余数;
            if (num < 0) return "-" + FormatLargeNumber(-num); // 负数按绝对值换算单位
            if (Math.Abs(num) >= 1E8)
            {
                亿数 = Math.Floor(num / 1E8);
                余数 = num % 1E8;
                if (余数 > 0)
                {
                    return $"{亿数}亿{FormatLargeNumber(余数)}";
                }
                return $"{亿数}亿";
            }
            if (Math.Abs(num) >= 1E4)
            {
                万数 = Math.Floor(num / 1E4);
                余数 = num % 1E4;
                if (余数 > 0)
                {
                    return $"{万数}万{余数}";
                }
                return $"{万数}万";
            }
            return $"{num}";
        }

        /// <summary>
        /// 格式化金额（整数部分按中文单位转换，余数保留指定小数位）
        /// 整数中文单位：亿（1亿=100000000）、万（1万=10000）
        /// </summary>
        private string FormatWithUnits(double num, int decimals)
        {
            double 亿数, 万数, 余数;
            if (num < 0) return "-" + FormatWithUnits(-num, decimals); // 负数按绝对值换算单位
            if (Math.Abs(num) >= 1E8)
            {
                亿数 = Math.Floor(num / 1E8);
                余数 = num % 1E8;
                if (余数 > 0)
                {
                    return $"{亿数}亿{FormatWithUnits(余数, decimals)}";
                }
                return $"{亿数}亿";
            }
            if (Math.Abs(num) >= 1E4)
            {
                万数 = Math.Floor(num / 1E4);
                余数 = num % 1E4;
                if (余数 > 0)
                {
                    return $"{万数}万{余数.ToString($"F{decimals}")}";
                }
                return $"{万数}万";
            }
            // 万级以下保留指定小数
            return num.ToString($"F{decimals}");
        }

        /// <summary>
        /// 从数据库读取列配置并应用到结果表格
        /// </summary>
        public void setDataGridViewColumn()
        {
            if (database == null)
            {
                database = selveFen.Helpers.AppContext.Instance.csql;
            }
            OperationResult<DataTable> queryResult = database.Query("select c4s2aXLE, csTgefhi, ccDUXDIE, cJcUwyB9 from ColumnLayout order by csTgefhi");
            if (!queryResult.Success || queryResult.Data == null)
            {
                return;
            }
            DataTable table = queryResult.Data;
            ApplyColumnConfiguration(ResultGrid, table);
        }

        /// <summary>
        /// 显示或隐藏按钮区域
        /// </summary>
        /// <param name="showButtons">是否显示按钮</param>
        private void ApplyPanelLayout(bool showButtons)
        {
            if (showButtons)
            {
                ThisYearButton.Visible = true;
                ClearFilterButton.Visible = true;
                ExportButton.Visible = true;
                HelpButton.Visible = true;
                ButtonLayout.ColumnStyles[0] = new ColumnStyle(SizeType.Absolute, 128f);
                ButtonLayout.ColumnStyles[1] = new ColumnStyle(SizeType.Absolute, 128f);
                ButtonLayout.ColumnStyles[2] = new ColumnStyle(SizeType.Absolute, 128f);
                ResultGrid.ContextMenuStrip = GridContextMenu;
            }
            else
            {
                ButtonLayout.ColumnStyles[0] = new ColumnStyle(SizeType.Absolute, 0f);
                ButtonLayout.ColumnStyles[1] = new ColumnStyle(SizeType.Absolute, 0f);
                ButtonLayout.ColumnStyles[2] = new ColumnStyle(SizeType.Absolute, 0f);
            }
        }
    }
}
