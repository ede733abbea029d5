/*
 * Builds a dashboard of outstanding invoice balances and shows it in the embedded browser control.
 * On construction the control reads an HTML template from the assembly's embedded resources and
 * queries the shared database connection for open invoices and monthly totals. It aggregates these
 * into a DashboardData object, serializes that to camel-case JSON and substitutes it for a
 * placeholder in the template. GetDashboardData fills the headline totals, the top five debtors,
 * the aging buckets and a nine-month trend, then projects payments for the last three months from
 * the average payment ratio of the earlier months. Any exception during loading is shown in an
 * error dialog rather than rethrown.
 */
using App.Dialogs;
using DbLikeSQLite;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using selveFen.Entity;
using selveFen.Helpers;

namespace selveFen.From.FmHome
{
    public partial class FmHome : UserControl
    {
        /// <summary>
        /// Taken from the application-wide context the first time the dashboard loads; both queries
        /// run through it.
        /// </summary>
        private DblikeSql csql;

        public FmHome()
        {
            InitializeComponent();
            // Called after InitializeComponent because it writes to webView, which that call
            // creates.
            LoadDashboard();
        }
        private void FmHome_Load(object sender, EventArgs e)
        {
        }
        private void LoadDashboard()
        {
            if (csql == null)
                csql = Helpers.AppContext.Instance.csql;
            try
            {
                // The name must match the embedded file's namespace-qualified resource name; a
                // mismatch throws in LoadEmbeddedResource and ends in the catch below.
                var htmlTemplate = LoadEmbeddedResource("selveFen.html.userdashboard.html");
                var data = GetDashboardData();
                // With camel-case naming, a property such as ReceivableAmount appears as
                // receivableAmount in the JSON, and Formatting.None keeps the whole object on one
                // line.
                var settings = new JsonSerializerSettings { ContractResolver = new Newtonsoft.Json.Serialization.CamelCasePropertyNamesContractResolver(), Formatting = Newtonsoft.Json.Formatting.None };
                var json = JsonConvert.SerializeObject(data, settings);
                // Every occurrence of the placeholder is replaced as plain text, so the JSON is
                // inserted into the page exactly as serialized.
                var html = htmlTemplate.Replace("__DASHBOARD_DATA__", json);
                webView.DocumentText = html;
            }
            catch (Exception ex)
            {
                MessageDialog.ShowMessage("加载仪表盘失败: " + ex.Message, (int)MessageBoxIcon.Error, "错误");
            }
        }
        private string LoadEmbeddedResource(string resourceName)
        {
            var assembly = Assembly.GetExecutingAssembly();
            using (var stream = assembly.GetManifestResourceStream(resourceName))
            {
                // GetManifestResourceStream returns null for an unknown name, so this turns a
                // missing resource into an exception that carries the name.
                if (stream == null) throw new Exception("资源不存在: " + resourceName);
                using (var reader = new StreamReader(stream))
                {
                    return reader.ReadToEnd();
                }
            }
        }
        /// <summary>
        /// Returns fixed figures in the same shape as GetDashboardData, with four aging buckets and
        /// nine months labeled by month number only.
        /// </summary>
        private DashboardData GetDemoData()
        {
            var result = new DashboardData();
            result.ReceivableAmount = 9873200m;
            result.ReceivableCount = 104;
            result.DueAmount = 3210000m;
            result.DueCount = 18;
            result.OverdueAmount = 1289500m;
            result.OverdueCount = 12;
            result.BadDebtAmount = 428300m;
            result.BadDebtCount = 5;
            result.PendingAmount = 2456800m;
            result.PendingCount = 23;

            result.TopCustomers = new List<CustomerDebt>
            {
                new CustomerDebt { CustomerName = "宁波华信电子科技股份有限公司", Amount = 1826400m, Count = 7 },
                new CustomerDebt { CustomerName = "浙江万华工程机械制造有限公司", Amount = 1562300m, Count = 4 },
                new CustomerDebt { CustomerName = "杭州安恒信息技术有限公司", Amount = 1245800m, Count = 1 },
                new CustomerDebt { CustomerName = "温州天虹包装制品有限公司", Amount = 987200m, Count = 3 },
                new CustomerDebt { CustomerName = "绍兴中纺棉业有限公司", Amount = 712500m, Count = 8 }
            };

            result.AgingData = new List<AgingItem>
            {
                new AgingItem { Range = "未到期", Amount = 862500m, Count = 7 },
                new AgingItem { Range = "1-30天", Amount = 356200m, Count = 4 },
                new AgingItem { Range = "31-60天", Amount = 52800m, Count = 1 },
                new AgingItem { Range = "61-90天", Amount = 18000m, Count = 0 }
            };

            result.Months = new List<string> { "01月", "02月", "03月", "04月", "05月", "06月", "07月", "08月", "09月" };
            result.ReceivableSeries = new List<decimal> { 1850000, 2100000, 2420000, 2780000, 3020000, 3350000, 3500000, 3700000, 3900000 };
            result.InvoiceSeries = new List<decimal> { 1620000, 1880000, 2150000, 2510000, 2780000, 3100000, 3250000, 3400000, 3600000 };
            result.PaymentSeries = new List<decimal> { 1430000, 1690000, 1980000, 1300000, 2560000, 2890000, 2100000, 2300000, 2500000 };

            return result;
        }
        /// <summary>
        /// Both queries go through one Query call, and the resulting DataSet is read as open
        /// invoices in table 0 and monthly sums in table 1. When the call reports failure, an empty
        /// DashboardData is returned.
        /// </summary>
        private DashboardData GetDashboardData()
        {
            var sqls = new List<string>();
            sqls.Add(@"SELECT i.InvoiceNo, i.Amount, i.PaymentReceived, i.Balance, i.OrderDate, i.DueDate,
                    c.CompanyName, c.ContactName
                    FROM Invoices i LEFT JOIN Customers c ON i.CustomerId = c.CustomerId WHERE i.Balance > 0");
            var today = DateTime.Now;
            // If today is in month M, startMonth is the first day of M-5 and endMonth is the first
            // day of M+3. The query adds one month to endMonth, so rows through the end of M+3 are
            // included, nine months in all.
            var startMonth = today.Date.AddMonths(-5).ToString("yyyy-MM") + "-01";
            var endMonth = today.Date.AddMonths(3).ToString("yyyy-MM") + "-01";
            sqls.Add(@"SELECT strftime('%Y-%m', i.OrderDate) AS month, COALESCE(SUM(i.Amount - i.PaymentReceived),0) AS recAmt,
                    COALESCE(SUM(i.Amount),0) AS invAmt, COALESCE(SUM(i.PaymentReceived),0) AS payAmt
                    FROM Invoices i WHERE i.OrderDate >= '" + startMonth + "' AND i.OrderDate < date('" + endMonth
                    + "', '+1 month') GROUP BY strftime('%Y-%m', i.OrderDate) ORDER BY month");
            var r1 = csql.Query(sqls);
            if (!r1.Success)
                return new DashboardData();
            var ds = r1.Data;
            var data = new DashboardData();
            // Keyed by company name. Invoices with no matching customer share the empty-string
            // key, because DBNull converts to an empty string.
            var customerDebtDict = new Dictionary<string, (decimal amount, int count)>();
            foreach (DataRow row in ds.Tables[0].Rows)
            {
                var bal = Convert.ToDecimal(row["Balance"]);
                var dueDate = Convert.ToDateTime(row["DueDate"]);
                var name = row["CompanyName"].ToString();
                var pending = Convert.ToDecimal(row["Amount"]);
                if (pending > 0) { data.PendingAmount += pending; data.PendingCount++; }
                // Overdue means the due date is before today. Due-soon covers today through the
                // 29th day ahead. Bad debt means the due date is more than 90 days past, and those
                // rows are also counted as overdue.
                if (dueDate.Date < today.Date && bal > 0) { data.OverdueAmount += bal; data.OverdueCount++; }
                if (dueDate.Date >= today.Date && dueDate.Date < today.Date.AddDays(30) && bal > 0) { data.DueAmount += bal; data.DueCount++; }
                if (dueDate.Date.AddDays(90) < today.Date && bal > 0) { data.BadDebtAmount += bal; data.BadDebtCount++; }
                if (bal > 0) { data.ReceivableAmount += bal; data.ReceivableCount++; }
                if (customerDebtDict.ContainsKey(name))
                    customerDebtDict[name] = (customerDebtDict[name].amount + bal, customerDebtDict[name].count + 1);
                else customerDebtDict[name] = (bal, 1);
            }
            // Sorts customers by summed balance and keeps at most five.
            data.TopCustomers = customerDebtDict.OrderByDescending(kv => kv.Value.amount).Take(5)
                .Select(kv => new CustomerDebt { CustomerName = kv.Key, Amount = kv.Value.amount, Count = kv.Value.count }).ToList();
            // 账龄统计
            var aging = new List<AgingItem>
            {
                new AgingItem { Range="未到期", Amount=0, Count=0 },
                new AgingItem { Range="1-30天", Amount=0, Count=0 },
                new AgingItem { Range="31-60天", Amount=0, Count=0 },
                new AgingItem { Range="61-90天", Amount=0, Count=0 },
                new AgingItem { Range="90天以上", Amount=0, Count=0 }
            };
            // A second pass over the same rows. Invoices not yet due (overdueDays of 0 or less) go
            // to the first bucket whatever their balance, while the later buckets need a positive
            // balance. For example, a due date 45 days ago lands in 31-60.
            foreach (DataRow row in ds.Tables[0].Rows)
            {
                var amt = Convert.ToDecimal(row["Balance"]);
                var dueDate = Convert.ToDateTime(row["DueDate"]);
                var overdueDays = (today.Date - dueDate.Date).Days;
                if (overdueDays <= 0) { aging[0].Amount += amt; aging[0].Count++; continue; }
                if (amt <= 0) continue;
                if (overdueDays <= 30) { aging[1].Amount += amt; aging[1].Count++; }
                else if (overdueDays <= 60) { aging[2].Amount += amt; aging[2].Count++; }
                else if (overdueDays <= 90) { aging[3].Amount += amt; aging[3].Count++; }
                else { aging[4].Amount += amt; aging[4].Count++; }
            }
            data.AgingData = aging;
            // 趋势数据（按月聚合）
            data.Months = new List<string>();
            // Labels use yyyy-MM so they match the strftime month strings from the query and
            // IndexOf can line rows up; index 5 is the current month.
            for (int i = 0; i < 9; i++)
            {
                var month = today.Date.AddMonths(-5 + i);
                data.Months.Add(month.ToString("yyyy-MM"));
            }
            // Nine zero entries, so months that return no rows stay at zero.
            data.ReceivableSeries = new List<decimal>(new decimal[9]);
            data.InvoiceSeries = new List<decimal>(new decimal[9]);
            data.PaymentSeries = new List<decimal>(new decimal[9]);

            if (ds.Tables.Count > 1 && ds.Tables[1].Rows.Count > 0)
            {
                foreach (DataRow row in ds.Tables[1].Rows)
                {
                    var mName = row["month"].ToString();
                    int mIdx = data.Months.IndexOf(mName);
                    // Months outside the nine labels are ignored.
                    if (mIdx < 0) continue;
                    data.ReceivableSeries[mIdx] = Convert.ToDecimal(row["recAmt"]);
                    data.InvoiceSeries[mIdx] = Convert.ToDecimal(row["invAmt"]);
                    data.PaymentSeries[mIdx] = Convert.ToDecimal(row["payAmt"]);
                }
            }
            if (data.ReceivableSeries.Count < 5)
                return data;
            // 以前五个月的平均回款率预测后三个月的回款
            decimal ratioSum = 0;
            int ratioCount = 0;
            // Averages payment divided by receivable over indices 0-4, the five months before the
            // current one, skipping months with no receivable. For example, 70/100 and 150/200
            // give (0.7 + 0.75) / 2 = 0.725.
            for (int i = 0; i < 5; i++)
            {
                if (data.ReceivableSeries[i] > 0)
                {
                    ratioSum += data.PaymentSeries[i] / data.ReceivableSeries[i];
                    ratioCount++;
                }
            }
            // Falls back to 0.7 when none of those five months had a positive receivable.
            decimal ratio = ratioCount > 0 ? ratioSum / ratioCount : 0.7m;
            // Indices 6-8 are the three months after the current one. The current month at index 5
            // keeps its queried value, and only months with a positive receivable are overwritten.
            for (int i = 6; i <= 8; i++)
                if (data.ReceivableSeries[i] > 0) data.PaymentSeries[i] = data.ReceivableSeries[i] * ratio;
            return data;
        }
    }
}
