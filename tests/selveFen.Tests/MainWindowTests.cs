using System;
using System.Linq;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using selveFen.Entity;
using selveFen.From.FmHome;
using Xunit;
using S = StringTable.StringTable;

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
            Assert.Equal(new[] { 950m, 200m, 80m, 0m, 70m }, data.AgingData.Select(a => a.Amount));
        }

        [Fact]
        public void AgingKeepsBalancesOverNinetyDaysInTheirOwnBucket()
        {
            var db = TestBook.Open();
            db.Exec($"insert into Invoices values ('od75','C1','{Day(-100)}','{Day(-75)}',30000,0,30000)",
                $"insert into Invoices values ('od120','C1','{Day(-150)}','{Day(-120)}',10000,0,10000)",
                $"insert into Invoices values ('od151','C1','{Day(-180)}','{Day(-151)}',18000,0,18000)");

            var aging = Dashboard(new FmHome()).AgingData;
            Assert.Equal(new[] { "未到期", "1-30天", "31-60天", "61-90天", "90天以上" }, aging.Select(a => a.Range));
            Assert.Equal(new[] { 0m, 0m, 0m, 30000m, 28000m }, aging.Select(a => a.Amount));
            Assert.Equal(new[] { 0, 0, 0, 1, 2 }, aging.Select(a => a.Count));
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
            private static MainForm Opened()
        {
            var form = new MainForm();
            using (new DialogAnswerer())
            {
                form.Show();
                Ui.Pump(300);
            }
            return form;
        }

        private static Control Page(MainForm form) => DialogAnswerer.Field<Panel>(form, "contentPanel2").Controls[0];

        [Fact]
        public void OpeningShowsTheBookTheHomePageAndTheSearchButtonByMode()
        {
            TestBook.Open(editMode: false);
            var form = Opened();
            Assert.Contains(Helpers.AppContext.Instance.DatabasePath, DialogAnswerer.Field<Label>(form, "pathLabel").Text);
            Assert.IsType<FmHome>(Page(form));
            Assert.False(DialogAnswerer.Field<Button>(form, "searchButton").Visible);
            form.Dispose();

            TestBook.Open(editMode: true);
            form = Opened();
            Assert.True(DialogAnswerer.Field<Button>(form, "searchButton").Visible);
            form.Dispose();
        }

        [Fact]
        public void EachMenuButtonShowsItsPageHighlightedAndTitled()
        {
            TestBook.Open(editMode: true);
            var form = Opened();
            var pages = new (string button, Type page)[]
            {
                ("browseButton", typeof(Sqlite.From.Reports.ColumnLayoutPanel)),
                ("searchButton", typeof(From.FmSysSet.FmSysSet)),
                ("printButton", typeof(From.FmInvoiceQuery.FmInvoiceQuery)),
                ("deleteButton", typeof(From.FmCollectionQuery.FmCollectionQuery)),
                ("homeButton", typeof(FmHome)),
            };
            using (new DialogAnswerer())
            {
                foreach (var (name, page) in pages)
                {
                    var button = DialogAnswerer.Field<Button>(form, name);
                    button.PerformClick();
                    Ui.Pump(100);
                    Assert.IsType(page, Page(form));
                    Assert.Equal(Helpers.FlatTheme.DeepBlueGray, button.BackColor);
                    Assert.Equal(button.Tag, DialogAnswerer.Field<Label>(form, "titleLabel").Text);
                }
            }
            form.Dispose();
        }

        [Fact]
        public void MenuCollapsesAndWindowMaximisesMovesAndResizes()
        {
            TestBook.Open();
            var form = Opened();
            var left = DialogAnswerer.Field<Panel>(form, "leftPanel");
            var browse = DialogAnswerer.Field<Button>(form, "browseButton");
            var tips = DialogAnswerer.Field<ToolTip>(form, "helpTips");
            string text = browse.Text;
            Ui.Call(form, "ApplyLocalizedTexts", null, EventArgs.Empty);
            Assert.Equal(80, left.Width);
            Assert.Equal("", browse.Text);
            Assert.Equal(text, tips.GetToolTip(browse));
            Ui.Call(form, "ApplyLocalizedTexts", null, EventArgs.Empty);
            Assert.Equal(220, left.Width);
            Assert.Equal(text, browse.Text);

            var normal = form.Bounds;
            Ui.Call(form, "ApplyWindowLayout", null, EventArgs.Empty);
            Assert.Equal(Screen.FromControl(form).Bounds, form.Bounds);
            Ui.Call(form, "ApplyWindowLayout", null, EventArgs.Empty);
            Assert.Equal(normal, form.Bounds);

            var header = DialogAnswerer.Field<Panel>(form, "contentPanel");
            var start = form.Location;
            Ui.Call(form, "HandleMouseDown", header, new MouseEventArgs(MouseButtons.Left, 1, 300, 10, 0));
            Cursor.Position = new Point(Cursor.Position.X + 40, Cursor.Position.Y + 30);
            Ui.Call(form, "HandleMouseMove", header, new MouseEventArgs(MouseButtons.None, 0, 340, 40, 0));
            Ui.Call(form, "HandleMouseUp", header, new MouseEventArgs(MouseButtons.Left, 1, 340, 40, 0));
            Assert.NotEqual(start, form.Location);

            int width = form.Width;
            Ui.Call(form, "HandleMouseDown", form, new MouseEventArgs(MouseButtons.Left, 1, form.Width - 3, 300, 0));
            Cursor.Position = new Point(Cursor.Position.X + 50, Cursor.Position.Y);
            Ui.Call(form, "HandleMouseMove", form, new MouseEventArgs(MouseButtons.None, 0, form.Width + 47, 300, 0));
            Ui.Call(form, "HandleMouseUp", form, new MouseEventArgs(MouseButtons.Left, 1, form.Width + 47, 300, 0));
            Assert.Equal(width + 50, form.Width);

            form.Dispose();
        }

        [Fact]
        public void HelpAndFeedbackOpen()
        {
            TestBook.Open();
            var form = Opened();
            using (var dialogs = new DialogAnswerer())
            using (var feedback = new FormCloser<FmFeedback>(f => { }))
            {
                Ui.Call(form, "OpenHelpLink", null, EventArgs.Empty);
                Assert.True(dialogs.Messages.Count == 0 || dialogs.Last == S.Get(4696));
                Ui.Call(form, "OpenFeedback", null, EventArgs.Empty);
                Assert.Equal(1, feedback.Seen);
            }
            form.Dispose();
        }

        [Fact]
        public void AutomaticBackupFollowsItsSettings()
        {
            var db = TestBook.Open();
            var form = new MainForm();
            string Sync() => (string)Ui.Call(form, "SynchronizeDatabase");
            string folder = TestBook.NewFolder();

            Assert.Equal(S.Get(4052), Sync());
            db.Exec("update Sys_Backup set Val='0' where Name='NoAutoBak'");
            Assert.Equal(S.Get(4258), Sync());
            db.Exec($"update Sys_Backup set Val='{folder}' where Name='BakPath'", $"update Sys_Backup set Val='{DateTime.Now.AddDays(-29):yyyy-MM-dd HH:mm:ss}' where Name='BakLastDt'");
            Assert.Equal(S.Get(4326), Sync());
            db.Exec($"update Sys_Backup set Val='{DateTime.Now.AddDays(-31):yyyy-MM-dd HH:mm:ss}' where Name='BakLastDt'");
            Assert.Equal(S.Get(4522), Sync());
            Assert.Single(System.IO.Directory.GetFiles(folder, "book_*.db"));
            Assert.Equal(S.Get(4326), Sync());
            form.Dispose();
        }

        [Fact]
        public void ClosingWritesTheSessionRow()
        {
            var db = TestBook.Open();
            db.Exec($"update IWTV_version set Value='{Helpers.AppContext.Instance.MachineCode}'");
            var form = new MainForm();
            Ui.Call(form, "SaveSettingsOnClose", form, new FormClosingEventArgs(CloseReason.UserClosing, false));
            Assert.Equal(Helpers.AppContext.Instance.ToString(), db.Query("select Value from IWTV_version").Data.Rows[0][0]);
            using (var dialogs = new DialogAnswerer(DialogResult.Cancel))
            {
                Ui.Call(form, "ConfirmExit", null, EventArgs.Empty);
                Assert.Single(dialogs.Messages);
            }
            form.Dispose();
        }
            [Fact]
        public void QueryPagesListTheBooksInvoicesAndReceiptsByDateAndKeyword()
        {
            var db = TestBook.Open();
            db.Exec("insert into tblYs (ID, ClientUnit, TranTaxRate, TranAmount, SsAmount, TranAmites, TranTaxes) values ('T1','甲公司',1,100,0,0,0), ('T2','乙公司',1,100,0,0,0)",
                $"insert into tblYsInvoice (FID, InvoicCode, InvoiceTime, InvoiomTranAmount) values ('T1','F001','{Day(-1)}',60), ('T2','F002','{Day(-1)}',40), ('T1','F003','{Day(-400)}',10)",
                $"insert into tblYsdoM (FID, DoCode, DoDate, DoAmount) values ('T1','R001','{Day(0)}',30), ('T2','R002','{Day(0)}',20)");
            var invoices = new From.FmInvoiceQuery.FmInvoiceQuery();
            invoices.RunQuery();
            Assert.Equal(2, ((System.Data.DataTable)DialogAnswerer.Field<DataGridView>(invoices, "grid").DataSource).Rows.Count);
            DialogAnswerer.Field<TextBox>(invoices, "txtKeyword").Text = "甲";
            invoices.RunQuery();
            var rows = ((System.Data.DataTable)DialogAnswerer.Field<DataGridView>(invoices, "grid").DataSource).Rows;
            Assert.Equal("F001", Assert.Single(rows.Cast<System.Data.DataRow>())["发票号码"]);

            var receipts = new From.FmCollectionQuery.FmCollectionQuery();
            DialogAnswerer.Field<TextBox>(receipts, "txtKeyword").Text = "R002";
            receipts.RunQuery();
            rows = ((System.Data.DataTable)DialogAnswerer.Field<DataGridView>(receipts, "grid").DataSource).Rows;
            Assert.Equal("乙公司", Assert.Single(rows.Cast<System.Data.DataRow>())["客户"]);
            Assert.Equal("共 1 条", DialogAnswerer.Field<Label>(receipts, "lblCount").Text);
        }
    }
}
