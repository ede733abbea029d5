using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DbLikeSQLite;
using NPOI.SS.UserModel;
using Sqlite.From.Reports;
using Xunit;

namespace selveFen.Tests
{
    /// <summary>
    /// Closes the modal forms a panel action opens (task forms with OK, after Before has run) and answers the
    /// file dialog with SaveAs; records the names of the forms it closed.
    /// </summary>
    public sealed class ModalCloser : IDisposable
    {
        private readonly Timer timer = new Timer { Interval = 30 };
        public readonly List<string> Closed = new List<string>();
        private readonly HashSet<Form> handled = new HashSet<Form>();
        public Action Before { get; set; }
        public string SaveAs { get; set; }

        public ModalCloser()
        {
            timer.Tick += (s, e) =>
            {
                foreach (Form form in Application.OpenForms.Cast<Form>().ToList().Where(f => f.Visible && handled.Add(f)))
                {
                    var owner = form.GetType().GetField("owner", BindingFlags.Instance | BindingFlags.NonPublic)?.GetValue(form) as FileDialog;
                    if (owner != null)
                    {
                        ((ComboBox)typeof(FileDialog).GetField("fileNameComboBox", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(owner)).Text = SaveAs;
                        typeof(FileDialog).GetMethod("OnClickOpenSaveButton", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(owner, new object[] { null, EventArgs.Empty });
                    }
                    else if (form.GetType().Namespace?.StartsWith("selveFen.From") == true)
                    {
                        Before?.Invoke();
                        Closed.Add(form.GetType().Name);
                        form.DialogResult = DialogResult.OK;
                        form.Close();
                    }
                }
            };
            timer.Start();
        }

        public void Dispose()
        {
            timer.Stop();
            timer.Dispose();
        }
    }

    public class ReportPanelTests
    {
        private static T F<T>(object target, string name) => DialogAnswerer.Field<T>(target, name);

        private static string Day(int days) => DateTime.Today.AddDays(days).ToString("yyyy-MM-dd");

        /// <summary>Five ledger tasks: id, SupSta/DoSta, supplier, customer, DocDate, TaskDate, void note, contact (created today).</summary>
        private static void Seed(DblikeSql db)
        {
            var rows = new[]
            {
                new[] { "T-A", "0", "0", "甲", "客户一", "2026-01-05", Day(0), "", "1.5万" },
                new[] { "T-B", "1", "2", "乙", "客户一", "2026-02-10", Day(0), "", "2亿" },
                new[] { "T-C", "2", "1", "甲", "客户二", "2026-02-28", Day(-100), "", "100" },
                new[] { "T-D", "3", "3", "乙", "客户二", "2026-02-15", Day(-100), "", "abc" },
                new[] { "T-E", "0", "0", "甲", "客户三", "2026-03-01", Day(-40), "作废", "" },
            };
            db.Exec(rows.Select(r => "insert into tblYs(ID,SupSta,DoSta,ProvideUnit,ClientUnit,DocDate,TaskDate,CANCEL_NOTE,TaskMate," +
                "CreateTime,TranTaxRate,TranAmount,SsAmount,TranAmites,TranTaxes) values('" + string.Join("','", r) + "','" + Day(0) + " 09:00:00',0.13,100,0,100,13)").ToArray());
        }

        /// <summary>Shows the panel on a form; its Load (OnLoadData) runs as the designer wires it.</summary>
        private static Form Host(out ColumnLayoutPanel panel)
        {
            var host = new Form { Width = 1200, Height = 700 };
            panel = new ColumnLayoutPanel { Dock = DockStyle.Fill };
            host.Controls.Add(panel);
            host.Show();
            Ui.Pump(100);
            return host;
        }

        private static string Search(ColumnLayoutPanel panel, string type)
        {
            F<ComboBox>(panel, "YearComboBox").Text = type;
            Ui.Call(panel, "OnSearchClick", F<Button>(panel, "SearchButton"), EventArgs.Empty);
            return Ids(panel);
        }

        private static string Ids(ColumnLayoutPanel panel) =>
            string.Join(",", F<DataGridView>(panel, "ResultGrid").Rows.Cast<DataGridViewRow>().Select(r => r.Cells["ID"].Value).OrderBy(v => v));

        [Fact]
        public void LoadStartsAtTheMonthsFirstFillsTheListsAndLaysOutTheColumns()
        {
            var db = TestBook.Open();
            Seed(db);
            db.Exec("update ColumnLayout set csTgefhi=-1, ccDUXDIE=1 where c4s2aXLE='ClientUnit'", "update ColumnLayout set cJcUwyB9=0 where c4s2aXLE='DoSta'");
            using (Host(out var panel))
            {
                Assert.Equal(new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1), F<DateTimePicker>(panel, "StartDatePicker").Value);
                Assert.Equal("客户二,客户三,客户一", string.Join(",", F<ComboBox>(panel, "CustomerComboBox").Items.Cast<string>()));
                Assert.Equal("甲,乙", string.Join(",", F<ComboBox>(panel, "SupplierComboBox").Items.Cast<string>()));
                var columns = F<DataGridView>(panel, "ResultGrid").Columns.Cast<DataGridViewColumn>().OrderBy(c => c.DisplayIndex).ToList();
                var shown = db.Query("select c4s2aXLE from ColumnLayout where cJcUwyB9=1 order by ccDUXDIE desc, csTgefhi").Data.Rows.Cast<DataRow>();
                Assert.Equal(string.Join(",", shown.Select(r => r[0])), string.Join(",", columns.Take(28).Select(c => c.Name)));
                Assert.True(columns.Take(2).All(c => c.Frozen && c.Visible) && !columns.Skip(2).Any(c => c.Frozen));
                Assert.Equal("CreateTime,CreateUserID,DoSta,UpdateTime", string.Join(",", columns.Skip(28).Where(c => !c.Visible).Select(c => c.Name).OrderBy(n => n)));
            }
        }

        [Fact]
        public void SearchAndQuickRangesFilterTheRowsWithTheirCount()
        {
            var db = TestBook.Open();
            Seed(db);
            using (Host(out var panel))
            {
                var enable = F<CheckBox>(panel, "EnableCheckBox");
                enable.Checked = true;
                Assert.True(F<DateTimePicker>(panel, "StartDatePicker").Enabled && F<DateTimePicker>(panel, "EndDatePicker").Enabled);
                Assert.Equal("单据日期", F<ComboBox>(panel, "CategoryComboBox").Text);
                enable.Checked = false;
                Assert.False(F<ComboBox>(panel, "CategoryComboBox").Enabled || F<DateTimePicker>(panel, "StartDatePicker").Enabled);

                Assert.Equal("T-A,T-B,T-C,T-D", Search(panel, "全部"));
                Assert.Equal("Total Pemasukan\r\n4", F<Button>(panel, "SummaryButton").Text);
                enable.Checked = true;
                F<DateTimePicker>(panel, "StartDatePicker").Value = new DateTime(2026, 2, 1);
                F<DateTimePicker>(panel, "EndDatePicker").Value = new DateTime(2026, 2, 28);
                Assert.Equal("T-B,T-C,T-D", Search(panel, "全部"));
                F<ComboBox>(panel, "CustomerComboBox").Text = "客户二";
                Assert.Equal("T-C,T-D", Search(panel, "全部"));
                F<ComboBox>(panel, "SupplierComboBox").Text = "甲";
                Assert.Equal("T-C", Search(panel, "全部"));
                Assert.Equal("Total Pemasukan\r\n1", F<Button>(panel, "SummaryButton").Text);

                var quick = new Dictionary<string, string>
                {
                    { "ThisMonthButton", "T-A" }, { "LastWeekButton", "T-C,T-E" }, { "LastYearButton", "T-C" },
                    { "LastMonthButton", "T-A" }, { "LastQuarterButton", "T-C" },
                };
                foreach (var q in quick)
                {
                    Ui.Call(panel, "OnQuickRangeClick", F<Button>(panel, q.Key), EventArgs.Empty);
                    Assert.Equal(q.Key + ":" + q.Value, q.Key + ":" + Ids(panel));
                }
            }
        }

        [Fact]
        public void TypeOptionsAndDateColumnsEachSelectTheirRows()
        {
            var db = TestBook.Open();
            Seed(db);
            var dates = new[] { "DocDate", "ReceiveDate", "TaskDate", "DoDate", "InvoiceDate" };
            db.Exec(dates.Select(c => "insert into tblYs(ID,SupSta,DoSta," + c + ",TranTaxRate,TranAmount,SsAmount,TranAmites,TranTaxes) values('R-" + c + "','1','1','2001-05-15',0,1,0,1,0)").ToArray());
            using (Host(out var panel))
            {
                var expected = new[] { "T-A,T-B,T-E", "T-A,T-C,T-E", "T-C", "T-B", "T-A,T-E", "T-E" };
                var types = F<ComboBox>(panel, "YearComboBox").Items.Cast<string>().ToList();
                for (int i = 0; i < expected.Length; i++)
                    Assert.Equal(types[i] + ":" + expected[i], types[i] + ":" + string.Join(",", Search(panel, types[i]).Split(',').Where(id => id.StartsWith("T-"))));

                F<CheckBox>(panel, "EnableCheckBox").Checked = true;
                F<DateTimePicker>(panel, "StartDatePicker").Value = new DateTime(2001, 5, 15);
                F<DateTimePicker>(panel, "EndDatePicker").Value = new DateTime(2001, 5, 15);
                var category = F<ComboBox>(panel, "CategoryComboBox");
                for (int i = 0; i < dates.Length; i++)
                {
                    category.SelectedIndex = i;
                    Assert.Equal(category.Text + ":R-" + dates[i], category.Text + ":" + Search(panel, "全部"));
                }
            }
        }

        [Fact]
        public void SelectedCellsShowSumAverageAndCount()
        {
            var db = TestBook.Open();
            Seed(db);
            using (Host(out var panel))
            {
                Search(panel, "全部");
                var grid = F<DataGridView>(panel, "ResultGrid");
                grid.ClearSelection();
                foreach (DataGridViewRow row in grid.Rows)
                    row.Cells["TaskMate"].Selected = true;
                Ui.Call(panel, "InvokeOnUiThread", grid, EventArgs.Empty);
                Assert.Equal("总和：2亿1万5100|平均值：6667万1700|总数量：4", string.Join("|", F<TextBox>(panel, "NoteTextBox").Lines.Where(l => l != "")));
                grid.ClearSelection();
                Ui.Call(panel, "InvokeOnUiThread", grid, EventArgs.Empty);
                Assert.Equal("没有统计数据", F<TextBox>(panel, "NoteTextBox").Text);
            }
        }

        [Fact]
        public void UnitValuesAndLargeNumbersReadAndFormatInWanAndYi()
        {
            var panel = new ColumnLayoutPanel();
            var parsed = new[] { "1亿5000", "3千", "2.5万元", "1.5百万", "万" }.Select(v => (double)Ui.Call(panel, "ParseUnitValue", v)).ToList();
            Assert.Equal(new[] { 100005000, 3000, 25000, 1500000, double.NaN }, parsed);
            Assert.Equal("1亿2345万6789.5", ColumnLayoutPanel.TrimEndZeroAfterDot((string)Ui.Call(panel, "FormatWithUnits", 123456789.5, 4)));
            Assert.Equal("-1万5000", Ui.Call(panel, "FormatLargeNumber", -15000.0));
            Assert.Equal("-1亿2345万6789.5", ColumnLayoutPanel.TrimEndZeroAfterDot((string)Ui.Call(panel, "FormatWithUnits", -123456789.5, 4)));
        }

        [Fact]
        public void ExportWritesTheGridToXlsxAndXlsAndReportsAFileItCannotWrite()
        {
            var db = TestBook.Open();
            Seed(db);
            string dir = TestBook.NewFolder();
            using (var answers = new DialogAnswerer())
            using (var modal = new ModalCloser())
            using (Host(out var panel))
            {
                Search(panel, "全部");
                var grid = F<DataGridView>(panel, "ResultGrid");
                foreach (string ext in new[] { ".xlsx", ".xls" })
                {
                    modal.SaveAs = Path.Combine(dir, "台账" + ext);
                    Ui.Call(panel, "ExportToExcel", F<Button>(panel, "ExportButton"), EventArgs.Empty);
                    Assert.Equal("导出Excel成功!!,保存路径:" + modal.SaveAs, answers.Last);
                    using (var book = WorkbookFactory.Create(modal.SaveAs))
                    {
                        ISheet sheet = book.GetSheetAt(0);
                        Assert.StartsWith("工序客户信息导出时间:", sheet.GetRow(0).GetCell(0).StringCellValue);
                        Assert.Contains("打印人:admin", sheet.GetRow(0).GetCell(0).StringCellValue);
                        var headers = sheet.GetRow(1).Cells.Select(c => c.StringCellValue).ToList();
                        Assert.Equal(grid.Columns.Cast<DataGridViewColumn>().Select(c => c.HeaderText.ToLower()), headers);
                        Assert.True(book.GetFontAt(sheet.GetRow(1).GetCell(0).CellStyle.FontIndex).IsBold);
                        for (int r = 0; r < grid.Rows.Count; r++)
                            for (int c = 0; c < grid.Columns.Count; c++)
                            {
                                object value = ((DataRowView)grid.Rows[r].DataBoundItem)[grid.Columns[c].DataPropertyName];
                                ICell cell = sheet.GetRow(r + 2).GetCell(c);
                                object read = value is double || value is long ? (object)cell.NumericCellValue : cell.StringCellValue;
                                Assert.Equal(value is DBNull ? "" : value is long ? Convert.ToDouble(value) : value, read);
                                if (value is double)
                                    Assert.Equal("0.00", cell.CellStyle.GetDataFormatString());
                                if (!(value is DBNull))
                                    Assert.Equal(NPOI.SS.UserModel.BorderStyle.Thin, cell.CellStyle.BorderBottom);
                            }
                    }
                }
                foreach (string bad in new[] { "台账.csv", "台账.xlsb" })
                {
                    modal.SaveAs = Path.Combine(dir, bad);
                    Ui.Call(panel, "ExportToExcel", F<Button>(panel, "ExportButton"), EventArgs.Empty);
                    Assert.StartsWith("导出Excel失败!!", answers.Last);
                    Assert.Contains(bad.EndsWith(".csv") ? "不支持的文件格式：.csv" : "cannot write .xlsb", answers.Last);
                    Assert.False(File.Exists(modal.SaveAs));
                }
            }
        }

        [Fact]
        public void CsvExportWritesTheShownColumnsAndRows()
        {
            var db = TestBook.Open();
            Seed(db);
            using (var answers = new DialogAnswerer())
            using (var modal = new ModalCloser { SaveAs = Path.Combine(TestBook.NewFolder(), "台账.csv") })
            using (Host(out var panel))
            {
                Search(panel, "全部");
                Ui.Call(panel, "ExportAsync", F<ToolStripMenuItem>(panel, "CsvMenuItem"), EventArgs.Empty);
                Ui.Pump();
                Assert.Equal("导出CSV成功!!,保存路径:" + modal.SaveAs, answers.Last);
                var grid = F<DataGridView>(panel, "ResultGrid");
                var shown = grid.Columns.Cast<DataGridViewColumn>().Where(c => c.Visible).OrderBy(c => c.DisplayIndex).ToList();
                var expected = new[] { string.Join("|", shown.Select(c => c.HeaderText)) }.Concat(grid.Rows.Cast<DataGridViewRow>()
                    .Select(r => string.Join("|", shown.Select(c => Convert.ToString(((DataRowView)r.DataBoundItem)[c.DataPropertyName])))));
                var read = File.ReadAllLines(modal.SaveAs).Select(l => string.Join("|", l.Substring(1, l.Length - 2).Split(new[] { "\",\"" }, StringSplitOptions.None)));
                Assert.Equal(expected, read);
            }
        }

        [Fact]
        public void RowActionsOpenTheTaskReloadTheRowRecomputeAndAdd()
        {
            var db = TestBook.Open();
            Seed(db);
            using (var answers = new DialogAnswerer())
            using (var modal = new ModalCloser())
            using (Host(out var panel))
            {
                Search(panel, "全部");
                var grid = F<DataGridView>(panel, "ResultGrid");
                Func<string, DataGridViewRow> row = id => grid.Rows.Cast<DataGridViewRow>().First(r => (string)r.Cells["ID"].Value == id);
                Action<string> select = id => grid.CurrentCell = row(id).Cells["ID"];
                select("T-A");
                modal.Before = () => db.Exec("update tblYs set TaskRemind='已核对' where ID='T-A'");
                Ui.Call(panel, "ShowRowDetails", grid, new DataGridViewCellEventArgs(0, row("T-A").Index));
                Assert.Equal("FmYsrp_Info", modal.Closed.Single());
                Assert.Equal("已核对", row("T-A").Cells["TaskRemind"].Value);

                db.Exec("update tblYs set TaskRemind='已复核' where ID='T-A'");
                Ui.Call(panel, "RefreshAsync", F<ToolStripMenuItem>(panel, "RefreshMenuItem"), EventArgs.Empty);
                Ui.Pump();
                Assert.Equal("已复核", row("T-A").Cells["TaskRemind"].Value);
                Func<IEnumerable<object>> ids = () => grid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells["ID"].Value).OrderBy(v => v);
                var before = ids().ToList();
                grid.Sort(grid.Columns["ID"], System.ComponentModel.ListSortDirection.Descending);   // grid rows no longer in the table's order
                db.Exec("update tblYs set TaskRemind=null where ID='T-A'");
                select("T-A");
                Ui.Call(panel, "RefreshAsync", F<ToolStripMenuItem>(panel, "RefreshMenuItem"), EventArgs.Empty);
                Ui.Pump();
                Assert.Equal(DBNull.Value, row("T-A").Cells["TaskRemind"].Value);
                Assert.Equal(before, ids());
                grid.ClearSelection();
                Ui.Call(panel, "RefreshAsync", F<ToolStripMenuItem>(panel, "RefreshMenuItem"), EventArgs.Empty);
                Assert.Equal("任务编号为null不能更新!!", answers.Last);
                select("T-A");

                Ui.Call(panel, "InsertTaskInfo", F<ToolStripMenuItem>(panel, "PrintMenuItem"), EventArgs.Empty);
                Assert.Equal(13.0, db.Query("select SsAmount from tblYs where ID='T-A'").Data.Rows[0][0]);

                modal.Before = null;
                foreach (string action in new[] { "OpenAddForm", "OpenAddPForm", "OpenAddSForm" })
                    Ui.Call(panel, action);
                Ui.Pump();
                Assert.Equal("FmYsrp_Info,AddRecordForm,FmYsrp_AddP,FmYsrp_AddS", string.Join(",", modal.Closed));
                select("T-D");
                Ui.Call(panel, "OpenAddPForm");
                Assert.Equal("所选任务已全部开票或已关闭，不能再开票！", answers.Last);
                Ui.Call(panel, "OpenAddSForm");
                Assert.Equal("所选任务已全部收款或已关闭，不能再收款！", answers.Last);

                TestBook.Open(editMode: true);
                foreach (string action in new[] { "OpenAddForm", "OpenAddPForm", "OpenAddSForm" })
                {
                    Ui.Call(panel, action);
                    Ui.Pump(100);
                    Assert.Equal(action + ":授权验证失败，无法使用该功能", action + ":" + answers.Last);
                }
                Assert.Equal(4, modal.Closed.Count);
            }
        }
    }
}
