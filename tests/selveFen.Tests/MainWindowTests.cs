using System;
using System.Linq;
using System.Reflection;
using selveFen.Entity;
using selveFen.From.FmHome;
using Xunit;

namespace selveFen.Tests
{
    public class MainWindowTests
    {
        private static string Day(int offset) => DateTime.Today.AddDays(offset).ToString("yyyy-MM-dd");

        private static string Month(int offset) => DateTime.Today.AddMonths(offset).ToString("yyyy-MM") + "-05";

        private static DashboardData Dashboard(FmHome home) =>
            (DashboardData)typeof(FmHome).GetMethod("GetDashboardData", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(home, null);

        [Fact]
        public void HomePageBuildsItsDashboardWithoutError()
        {
            TestBook.Open();
            using (var dialogs = new DialogAnswerer())
            {
                var home = new FmHome();
                Assert.Empty(dialogs.Messages);
                string page = (string)typeof(FmHome).GetMethod("LoadEmbeddedResource", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(home, new object[] { "selveFen.html.userdashboard.html" });
                Assert.Contains("var data = __DASHBOARD_DATA__;", page);
                Assert.Contains("data.topCustomers", page);
            }
        }

        [Fact]
        public void DashboardFiguresFollowTheInvoices()
        {
            var db = TestBook.Open();
            var sql = new System.Collections.Generic.List<string>();
            for (int i = 1; i <= 6; i++)
                sql.Add($"insert into Customers values ('C{i}','客户{i}','')");
            sql.Add($"insert into Invoices values ('due','C1','{Day(-5)}','{Day(10)}',1000,400,600)");
            sql.Add($"insert into Invoices values ('notdue','C2','{Day(-5)}','{Day(40)}',300,0,300)");
            sql.Add($"insert into Invoices values ('today','C3','{Day(-5)}','{Day(0)}',50,0,50)");
            sql.Add($"insert into Invoices values ('od30','C4','{Day(-40)}','{Day(-30)}',200,0,200)");
            sql.Add($"insert into Invoices values ('od31','C5','{Day(-60)}','{Day(-31)}',80,0,80)");
            sql.Add($"insert into Invoices values ('od91','C6','{Day(-200)}','{Day(-91)}',70,0,70)");
            sql.Add($"insert into Invoices values ('paid','C6','{Month(-1)}','{Day(-1)}',500,500,0)");
            db.Exec(sql.ToArray());

            var data = Dashboard(new FmHome());
            Assert.Equal(1300m, data.ReceivableAmount);
            Assert.Equal(6, data.ReceivableCount);
            Assert.Equal(new[] { 650m, 2 }, new[] { data.DueAmount, data.DueCount });
            Assert.Equal(new[] { 350m, 3 }, new[] { data.OverdueAmount, data.OverdueCount });
            Assert.Equal(new[] { 70m, 1 }, new[] { data.BadDebtAmount, data.BadDebtCount });
            Assert.Equal(new[] { "客户1", "客户2", "客户4", "客户5", "客户6" }, data.TopCustomers.Select(c => c.CustomerName));
            Assert.Equal(new[] { 950m, 200m, 80m, 70m }, data.AgingData.Select(a => a.Amount));
        }

        [Fact]
        public void ForecastUsesTheAverageCollectionRateOfTheFirstFiveMonths()
        {
            var db = TestBook.Open();
            db.Exec($"insert into Invoices values ('m1','C1','{Month(-5)}','{Month(-4)}',1000,500,500)",
                $"insert into Invoices values ('m2','C1','{Month(-4)}','{Month(-3)}',1000,100,900)",
                $"insert into Invoices values ('f1','C1','{Month(2)}','{Month(3)}',600,0,600)");

            var data = Dashboard(new FmHome());
            Assert.Equal(9, data.Months.Count);
            Assert.Equal(DateTime.Today.AddMonths(2).ToString("yyyy-MM"), data.Months[7]);
            // months -5 and -4 collected 500/500 and 100/900 of what was still receivable: average 0.5555...
            Assert.Equal(600m * ((500m / 500m + 100m / 900m) / 2), data.PaymentSeries[7]);
        }
    }
}
