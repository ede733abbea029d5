using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Text;
using System.Linq;
using System.Windows.Forms;
using DbLikeSQLite;
using selveFen.Class;
using selveFen.From.FmYSrp.Child;
using Xunit;

namespace selveFen.Tests
{
    public class TaskTests
    {
        private static Dictionary<string, string> D(params string[] kv)
        {
            var d = new Dictionary<string, string>();
            for (int i = 0; i < kv.Length; i += 2) d[kv[i]] = kv[i + 1];
            return d;
        }

        private static Dictionary<string, string> NewTask(string amount = "100") =>
            D("ProvideUnit", "甲公司", "AppID", "30", "DocDate", "2026-01-05", "Deposit", "0", "TranAmount", amount,
              "ReceiveDate", "2026-01-05", "TaskMate", "", "TaskRemind", "", "CANCEL_NOTE", "");

        private static string AddTask(TaskInvoiceService s, string amount = "100")
        {
            var r = s.YsTaskAdd(NewTask(amount));
            Assert.True(r.Item1, r.Item2);
            return r.Item2;
        }

        private static string Invoices(params string[] rows) =>
            "[" + string.Join(",", rows.Select((r, i) => r.StartsWith("{") ? r :
                "{\"InvoiceSN\":\"" + (i + 1) + "\",\"InvoicCode\":\"C" + r + "-" + i + "\",\"InvoiceTime\":\"2026-01-06\",\"InvoiomTranAmount\":\"" + r + "\",\"InvoiomTranTax\":\"0\"}")) + "]";

        private static DataRow Task(DblikeSql db, string id) => db.Query("select * from tblYs where ID='" + id + "'").Data.Rows[0];

        [Fact]
        public void TaskAddRefusesBadInputAndNumbersIdsPerDay()
        {
            TestBook.Open(editMode: true);
            var s = new TaskInvoiceService();
            Assert.Equal("字段字典不能为空", s.YsTaskAdd(D()).Item2);
            var refusals = new Dictionary<string, string>
            {
                { "ProvideUnit", "ProvideUnit为必填字段且不能为空" }, { "AppID", "AppID必须为小于等于40的非负整数" },
                { "Deposit", "TranAmount必须为非负数，如 100.50 表示¥1.005亿" }, { "TranTaxRate", "TranTaxRate必须为非负数，如 0.1300 表示13%" },
            };
            foreach (var bad in new[] { D("ProvideUnit", " "), D("AppID", "-1"), D("Deposit", "-1"), D("TranTaxRate", "x") })
            {
                var d = NewTask();
                foreach (var kv in bad) d[kv.Key] = kv.Value;
                var r = s.YsTaskAdd(d);
                Assert.False(r.Item1);
                Assert.Equal(refusals[bad.Keys.First()], r.Item2);
            }
            var fine = NewTask();
            fine["Deposit"] = "1.005";
            Assert.Equal("TranAmount必须为最多2位小数，如 100.50 表示¥1.005亿", s.YsTaskAdd(fine).Item2);
            fine["Deposit"] = "0";
            fine["TranTaxRate"] = "0.12345";
            Assert.Equal("TranTaxRate必须为最多4位小数，如 0.1300 表示13%", s.YsTaskAdd(fine).Item2);

            string day = DateTime.Now.ToString("yyyyMMdd") + "YS";
            Assert.Equal(day + "001", AddTask(s));
            Assert.Equal(day + "002", AddTask(s));
        }

        [Fact]
        public void InvoiceAddRefusals()
        {
            var db = TestBook.Open(editMode: true);
            var s = new TaskInvoiceService();
            string id = AddTask(s);
            Func<string, string, string> add = (task, json) => s.YsInvoiceAdd(D("ID", task, "invoJsonData", json, "CANCEL_NOTE", "")).Item2;
            Assert.Equal("invoJsonData为必填字段且不能为空", s.YsInvoiceAdd(D("ID", id)).Item2);
            Assert.Equal("应收信息不存在", add("NONE", Invoices("10")));
            Assert.Equal("第 1 條發票記錄，缺少必填字段: 发票代码", add(id, "[{\"InvoiceSN\":\"1\",\"InvoiceTime\":\"2026-01-06\",\"InvoiomTranAmount\":\"1\",\"InvoiomTranTax\":\"0\"}]"));
            Assert.Equal("第 1 條發票記錄，未稅金額必須為數字", add(id, Invoices("abc")));
            Assert.Equal("第 1 條發票記錄，未稅金額必須為數字", add(id, Invoices("1.005")));
            Assert.Equal("第 1 條發票記錄，開票日期日期必須为日期", add(id, Invoices("{\"InvoiceSN\":\"1\",\"InvoicCode\":\"A\",\"InvoiceTime\":\"x\",\"InvoiomTranAmount\":\"1\",\"InvoiomTranTax\":\"0\"}")));
            string same = "{\"InvoiceSN\":\"1\",\"InvoicCode\":\"A\",\"InvoiceTime\":\"2026-01-06\",\"InvoiomTranAmount\":\"1\",\"InvoiomTranTax\":\"0\"}";
            Assert.Equal("第 2 條發票記錄，發票序號与当前明细中的其他发票重复", add(id, Invoices(same, same)));
            Assert.Equal("总金额必须大于0", add(id, Invoices("0")));
            Assert.Equal("发票总金额超过订单总金额", add(id, Invoices("60", "41")));
            Assert.Equal("", add(id, Invoices(same)));
            Assert.Equal("第 1 條發票記錄，發票序號与当前明细中的其他发票重复", add(id, Invoices(same)));
            db.Exec("update tblYsInvoice set SupSta='2'");   // a void invoice no longer counts toward the total
            Assert.Equal("", add(id, Invoices("100")));
            db.Exec("update tblYs set SupSta='3' where ID='" + id + "'");
            Assert.Equal("此状态不允许新增发票", add(id, Invoices("1")));
            Assert.Equal("此状态不允许新增发票", s.YsInvoiceEdit(D("ID", id, "invoJsonData", Invoices("1"))).Item2);   // nor editing on a closed task
        }

        [Fact]
        public void ExecAddRefusals()
        {
            var db = TestBook.Open(editMode: true);
            var s = new TaskInvoiceService();
            string id = AddTask(s);
            Func<string, string, string, string, string> add = (task, date, amount, rate) =>
                s.YsdoMAdd(D("ID", task, "ColB", date, "ColD", "D1", "ColF", amount, "ColI", rate)).Item2;
            Assert.Equal("ColD为必填字段且不能为空", s.YsdoMAdd(D("ID", id, "ColB", "2026-01-07", "ColF", "1", "ColI", "1")).Item2);
            Assert.Equal("ColB必须为日期", add(id, "x", "1", "1"));
            Assert.Equal("ColF必须为大于0的小数", add(id, "2026-01-07", "0", "1"));
            Assert.Equal("ColF必须为最多2位小数，如 100.50 表示¥1.005亿", add(id, "2026-01-07", "1.005", "1"));
            Assert.Equal("ColI必须为大于0的小数，如 0.1300 表示13%", add(id, "2026-01-07", "1", "0"));
            Assert.Equal("TranTaxRate必须为最多4位小数，如 0.1300 表示13%", add(id, "2026-01-07", "1", "0.12345"));
            Assert.Equal("应收信息不存在", add("NONE", "2026-01-07", "1", "1"));
            Assert.Equal("新增金额已大于应收总金额", add(id, "2026-01-07", "100.01", "1"));
            db.Exec("update tblYs set DoSta='3' where ID='" + id + "'");
            Assert.Equal("订单状态不允许新增", add(id, "2026-01-07", "1", "1"));
        }

        [Fact]
        public void RecomputeSetsNonePartialDoneAndClosed()
        {
            var db = TestBook.Open(editMode: true);
            var s = new TaskInvoiceService();
            string id = AddTask(s);
            Func<string> sta = () => { var r = Task(db, id); return r["SupSta"] + "/" + r["DoSta"]; };
            Assert.True(s.F5Taskinfo(id, "test").Item1);
            Assert.Equal("0/0", sta());
            Assert.True(s.YsInvoiceAdd(D("ID", id, "invoJsonData", Invoices("40"), "CANCEL_NOTE", "")).Item1);
            Assert.True(s.YsdoMAdd(D("ID", id, "ColB", "2026-01-07", "ColD", "D1", "ColF", "30", "ColI", "0.13")).Item1);
            Assert.Equal("1/1", sta());
            Assert.True(s.YsInvoiceAdd(D("ID", id, "invoJsonData", Invoices("60"), "CANCEL_NOTE", "")).Item1);
            Assert.Equal("2/1", sta());
            Assert.True(s.YsdoMAdd(D("ID", id, "ColB", "2026-01-08", "ColD", "D2", "ColF", "70", "ColI", "0.13")).Item1);
            Assert.Equal("3/3", sta());
            var task = Task(db, id);
            Assert.Equal(100.0, task["InvoiceTotal"]);
            Assert.Equal(100.0, task["DoAmount"]);
            Assert.Equal(13.0, task["DoTax"]);
            Assert.Equal("D1,D2", task["DoCode"]);
        }

        private static T F<T>(object form, string name) => DialogAnswerer.Field<T>(form, name);

        private static string S(int id) => global::StringTable.StringTable.Get(id);

        /// <summary>The page FmYsrp_Info hands the browser: under Mono the control keeps no DocumentText, so LoadHtml writes it to its temp file.</summary>
        private static string Page() => File.ReadAllText(new DirectoryInfo(Path.GetTempPath()).GetFiles("*" + S(42142)).OrderBy(f => f.LastWriteTimeUtc).Last().FullName, Encoding.GetEncoding(S(42156)));   // the page the form wrote last

        private static void Link(FmYsrp_Info info, string verb, string kind, string data) =>
            Ui.Call(info, "webBrowser_Navigating", null, new WebBrowserNavigatingEventArgs(new Uri(S(42262) + verb + "|" + kind + "|" + data), ""));

        private static DialogResult Save(Form form, string handler, DialogAnswerer answers, params object[] args)
        {
            Ui.Call(form, handler, args);
            Ui.Pump(100);
            return form.DialogResult;
        }

        [Fact]
        public void ReceiptsAndExecutionRecordsThroughTheirForms()
        {
            var db = TestBook.Open(editMode: true);
            string id = AddTask(new TaskInvoiceService());
            using (var answers = new DialogAnswerer())
            {
                var zx = new FmYsrp_EditZx(id);
                zx.Show();
                Assert.Equal(id, F<TextBox>(zx, "txtCode").Text);
                F<TextBox>(zx, "txtAmount").Text = "20";
                F<TextBox>(zx, "txtNote").Text = "收到定金";
                Assert.Equal(DialogResult.OK, Save(zx, "btnSave_Click", answers, null, EventArgs.Empty));
                Assert.Equal(20.0, Task(db, id)["InvoiceIn"]);
                var log = db.Query("select * from tblYsEditLog where YsID='" + id + "'").Data;
                Assert.Equal("InvoiceIn//20.00/收到定金", string.Join("/", log.Rows[0]["FieldName"], log.Rows[0]["OldValue"], log.Rows[0]["NewValue"], log.Rows[0]["CANCEL_NOTE"]));

                var add = new FmYsrp_AddS(true, id);
                add.Show();
                F<TextBox>(add, "txtCode").Text = "D1";
                F<TextBox>(add, "txtAmount").Text = "30";
                Assert.Equal("叁拾元整", F<Label>(add, "lblAmountUpper").Text);
                F<TextBox>(add, "txtTaxRate").Text = "0.13";
                Assert.Equal(DialogResult.OK, Save(add, "Save", answers));
                string execId = db.Query("select ID from tblYsdoM where FID='" + id + "'").Data.Rows[0][0].ToString();

                var edit = new FmYsrp_AddS(false, execId);
                edit.Show();
                Assert.Equal("30", F<TextBox>(edit, "txtAmount").Text);
                F<TextBox>(edit, "txtAmount").Text = "35";
                Assert.Equal(DialogResult.None, Save(edit, "Save", answers));
                Assert.Equal("请输入修改原因", answers.Last);
                F<TextBox>(edit, "txtEditSource").Text = "金额有误";
                Assert.Equal(DialogResult.OK, Save(edit, "Save", answers));

                var sx = new FmYsrp_EditSx(id);
                sx.Show();
                F<DataTable>(sx, "dtDoM").Rows[0]["DoCode"] = "D9";
                F<TextBox>(sx, "txtEditSource").Text = "单号有误";
                Assert.Equal(DialogResult.OK, Save(sx, "Save", answers));
            }
            var exec = db.Query("select * from tblYsdoM where FID='" + id + "'").Data.Rows[0];
            Assert.Equal("35/D9/单号有误", exec["DoAmount"] + "/" + exec["DoCode"] + "/" + exec["EditSource"]);
            Assert.Equal(2, db.Query("select * from tblYsdoMDatalog").Data.Rows.Count);
            var task = Task(db, id);
            Assert.Equal("35/D9/1", task["DoAmount"] + "/" + task["DoCode"] + "/" + task["DoSta"]);
        }

        [Fact]
        public void ReceiptFormsSaveOnlyBehindTheLicence()
        {
            var db = TestBook.Open(editMode: true);
            var s = new TaskInvoiceService();
            string id = AddTask(s);
            Assert.True(s.YsdoMAdd(D("ID", id, "ColB", "2026-01-07", "ColD", "D1", "ColF", "30", "ColI", "0.13")).Item1);
            using (var answers = new DialogAnswerer())
            {
                var add = new FmYsrp_AddS(true, id);
                add.Show();
                F<TextBox>(add, "txtCode").Text = "D2";
                F<TextBox>(add, "txtAmount").Text = "10";
                var sx = new FmYsrp_EditSx(id);
                sx.Show();
                F<DataTable>(sx, "dtDoM").Rows[0]["DoCode"] = "D9";
                F<TextBox>(sx, "txtEditSource").Text = "单号有误";
                foreach (Form form in new Form[] { add, sx })
                {
                    Ui.Call(form, "btnSave_Click", null, EventArgs.Empty);
                    Ui.Pump(1000);
                    Assert.Equal(DialogResult.None, form.DialogResult);
                    form.Close();
                }
                Assert.Equal(Enumerable.Repeat("授权验证失败：授权文件缺失(由试用期改变)", 2), answers.Messages);
            }
            Assert.Equal("D1", string.Join(",", db.Query("select DoCode from tblYsdoM").Data.Rows.Cast<DataRow>().Select(r => r[0])));
        }

        [Fact]
        public void ReceiptEditorSavesAValueTypedIntoTheCurrentRow()
        {
            var db = TestBook.Open(editMode: true);
            var s = new TaskInvoiceService();
            string id = AddTask(s, "200");
            Assert.True(s.YsdoMAdd(D("ID", id, "ColB", "2026-01-07", "ColD", "D1", "ColF", "100", "ColI", "0.13")).Item1);
            using (var answers = new DialogAnswerer())
            {
                var sx = new FmYsrp_EditSx(id);
                sx.Show();
                var grid = F<DataGridView>(sx, "dgvDoM");
                grid.CurrentCell = grid.Rows[0].Cells["DoAmount"];
                Assert.True(grid.BeginEdit(true));
                grid.EditingControl.Text = "150";
                F<TextBox>(sx, "txtEditSource").Text = "金额有误";
                Assert.Equal(DialogResult.OK, Save(sx, "Save", answers));
            }
            Assert.Equal(150.0, db.Query("select DoAmount from tblYsdoM").Data.Rows[0][0]);
        }

        [Fact]
        public void ReceiptEditRecomputesItsTax()
        {
            var db = TestBook.Open(editMode: true);
            var s = new TaskInvoiceService();
            string id = AddTask(s, "1000");
            Assert.True(s.YsdoMAdd(D("ID", id, "ColB", "2026-01-07", "ColD", "D1", "ColF", "400", "ColI", "0.13")).Item1);
            string execId = db.Query("select ID from tblYsdoM").Data.Rows[0][0].ToString();
            var r = s.YsdoMEdit(D("ID", execId, "FID", id, "SupSta", "1", "ColB", "2026-01-07", "ColD", "D1", "ColF", "450", "ColI", "0.13", "EditSource", "金额有误"));
            Assert.True(r.Item1, r.Item2);
            Assert.Equal("58.5/58.5", db.Query("select DoTax from tblYsdoM").Data.Rows[0][0] + "/" + Task(db, id)["DoTax"]);
            Assert.True(s.YsdoMAdd(D("ID", id, "ColB", "2026-01-08", "ColD", "D2", "ColF", "500", "ColI", "0.13")).Item1);
            r = s.YsdoMEdit(D("ID", execId, "FID", id, "SupSta", "1", "ColB", "2026-01-07", "ColD", "D1", "ColF", "550", "ColI", "0.13", "EditSource", "金额有误"));
            Assert.Equal("新增金额已大于应收总金额", r.Item2);   // 550 with the other receipt's 500 passes 1000
        }

        [Fact]
        public void VoidInvoicesLeaveTheTaskTotals()
        {
            var db = TestBook.Open(editMode: true);
            var s = new TaskInvoiceService();
            string id = AddTask(s);
            Assert.True(s.YsInvoiceAdd(D("ID", id, "invoJsonData", Invoices("40", "20"), "CANCEL_NOTE", "")).Item1);
            db.Exec("update tblYsInvoice set SupSta='2' where InvoicCode='C40-0'");
            Assert.True(s.F5Taskinfo(id, "test").Item1);
            var task = Task(db, id);
            Assert.Equal("20/C20-1/1", task["InvoiceTotal"] + "/" + task["FinSolId"] + "/" + task["SupSta"]);
        }

        [Fact]
        public void TaskDetailBuildsItsPageFollowsLinksAndReloadsAfterItsForms()
        {
            var db = TestBook.Open(editMode: true);
            var s = new TaskInvoiceService();
            string id = AddTask(s);
            Assert.True(s.YsInvoiceAdd(D("ID", id, "invoJsonData", Invoices("40"), "CANCEL_NOTE", "")).Item1);
            string invoiceId = db.Query("select ID from tblYsInvoice where FID='" + id + "'").Data.Rows[0][0].ToString();
            DataTable shown = null;
            object invoiceCode = null;
            using (var answers = new DialogAnswerer())
            using (var addS = new FormCloser<FmYsrp_AddS>(f =>
            {
                F<TextBox>(f, "txtCode").Text = "DO-7";
                F<TextBox>(f, "txtAmount").Text = "30";
                F<TextBox>(f, "txtTaxRate").Text = "0.13";
                Ui.Call(f, "Save");
            }))
            using (var cancelled = new FormCloser<FmYsrp_EditZx>(f => { }))
            using (var invoiceForm = new FormCloser<FmYsrp_AddP>(f => invoiceCode = F<DataGridView>(f, "pageGrid").Rows[0].Cells[S(11366)].Value))
            using (var logs = new FormCloser<FmDataShow>(f => shown = F<DataTable>(f, "dataTable")))
            {
                var info = new FmYsrp_Info(id);
                info.Show();
                Ui.Pump(100);
                string page = Page();
                Assert.Contains("C40-0", page);
                Assert.Contains(S(42262) + S(42480), page);
                Assert.True(F<Button>(info, "nextButton").Visible);

                Ui.Call(info, "OnEditZxClick", null, EventArgs.Empty);
                Assert.Equal(1, cancelled.Seen);
                Ui.Call(info, "OnAddSClick", null, EventArgs.Empty);
                Assert.Equal(1, addS.Seen);
                Assert.Contains("DO-7", Page());

                string edited = "[{\"ID\":\"" + invoiceId + "\",\"SupSta\":\"1\",\"InvoiceSN\":\"1\",\"InvoicCode\":\"C40-X\",\"InvoiceTime\":\"2026-01-06\",\"InvoiomTranAmount\":\"40\",\"InvoiomTranTax\":\"0\"}]";
                db.Exec("update tblYsInvoice set UpdateTime='2026-01-06 09:00:00'");
                Assert.True(s.YsInvoiceEdit(D("ID", id, "invoJsonData", edited, "CANCEL_NOTE", "", "EditSource", "代码有误")).Item1);
                Link(info, S(42612), S(20106), invoiceId);
                Assert.Equal(1, logs.Seen);
                DataRow code = shown.Select("修改项='" + S(25170) + "'")[0];
                Assert.Equal("C40-0/C40-X/代码有误", code[S(24538)] + "/" + code[S(24548)] + "/" + code["修改原因"]);
                Link(info, S(42612), S(20144), db.Query("select ID from tblYsdoM where FID='" + id + "'").Data.Rows[0][0].ToString());
                Assert.Equal(S(24420), answers.Last); // a receipt not yet edited has no change rows

                Link(info, S(42480), S(20106), invoiceId);
                Assert.Equal(1, invoiceForm.Seen);
                Assert.Equal("C40-X", invoiceCode);
                Link(info, "nosuch", S(20084), id);
                Assert.Equal(S(42658) + "nosuch", answers.Last);

                Ui.Call(info, "OnOkClicked", null, EventArgs.Empty);
                Assert.Equal(DialogResult.OK, info.DialogResult);
                Assert.False(info.Visible);
            }
        }

        [Fact]
        public void TaskDetailVoidsInvoicesTogglesTheTaskAndShowsItsChangeLog()
        {
            var db = TestBook.Open(editMode: true);
            var s = new TaskInvoiceService();
            string id = AddTask(s);
            Assert.True(s.YsInvoiceAdd(D("ID", id, "invoJsonData", Invoices("40", "20"), "CANCEL_NOTE", "")).Item1);
            Func<string, string> rows = sql => string.Join(";", db.Query(sql).Data.Rows.Cast<DataRow>().Select(r => r[0].ToString()));
            DataTable shown = null;
            using (var answers = new DialogAnswerer())
            using (var logs = new FormCloser<FmDataShow>(f => shown = F<DataTable>(f, "dataTable")))
            {
                var info = new FmYsrp_Info(id);
                info.Show();
                Ui.Pump(100);
                Link(info, S(42570), S(20106), rows("select ID from tblYsInvoice order by ID"));
                Assert.Equal("2/Remove;2/Remove", rows("select SupSta||'/'||EditSource from tblYsInvoice order by ID"));
                Assert.True(s.YsdoMAdd(D("ID", id, "ColB", "2026-01-07", "ColD", "D1", "ColF", "30", "ColI", "0.13")).Item1);
                db.Exec("update tblYsdoM set SupSta='Jewelry'");   // a temporary receipt is made official
                Link(info, S(42570), S(20144), rows("select ID from tblYsdoM"));
                Assert.Equal("1/" + S(26176), rows("select SupSta||'/'||EditSource from tblYsdoM"));

                Link(info, S(42570), S(20084), id);
                Assert.Equal(id, rows("select ID from tblYs where " + S(6304))); // the ledger's 作废 filter
                Link(info, S(42612), S(20084), id);
                Assert.Equal(1, logs.Seen);
                DataRow note = shown.Select("修改项='作废说明'").Single();
                Assert.Equal("(空)/作废/Remove", note[S(24538)] + "/" + note[S(24548)] + "/" + note["修改原因"]);
                DataRow invoiced = shown.Select("修改项='开票状态'").First();
                Assert.Equal("0/1", invoiced[S(24538)] + "/" + invoiced[S(24548)]);

                Link(info, S(42570), S(20084), id);
                Assert.Equal("", Task(db, id)["CANCEL_NOTE"].ToString());
                Assert.Contains("Confirm Add " + id + "?", answers.Messages);
                db.Exec("update tblYs set SupSta='3' where ID='" + id + "'");
                Link(info, S(42570), S(20084), id);
                Assert.Equal("Hóa đơn đã bán!", answers.Last);
                info.Close();
            }
        }

        [Fact]
        public void InvoiceFormTotalsItsGridAndSavesOnlyBehindTheLicence()
        {
            TestBook.Open(editMode: true);
            var s = new TaskInvoiceService();
            string id = AddTask(s);
            Assert.True(s.YsInvoiceAdd(D("ID", id, "invoJsonData", Invoices("40"), "CANCEL_NOTE", "")).Item1);
            using (var answers = new DialogAnswerer())
            {
                var form = new FmYsrp_AddP(id);
                form.Show();
                Ui.Pump(100);
                Assert.Equal(S(12820) + 60m.ToString(S(12804)) + S(12838), F<Label>(form, "totalLabel").Text);
                var grid = F<DataGridView>(form, "pageGrid");
                Assert.False(grid.ReadOnly);
                grid.Rows.Add();
                var cells = grid.Rows[0].Cells;
                cells[S(13018)].Value = "1";
                cells[S(11366)].Value = "C-9";
                cells[S(11328)].Value = "2026-01-09";
                cells[S(11396)].Value = "20.5";
                cells[S(13072)].Value = "0";
                Ui.Call(form, "UpdateTotalLabel", null, null);
                Assert.Equal("合计:20.5元   贰拾元伍角  ", F<Label>(form, "statusLabel2").Text);

                Ui.Call(form, "butenter_Click", null, EventArgs.Empty);
                Ui.Pump(1000);
                Assert.Equal("授权验证失败：授权文件缺失(由试用期改变)", answers.Last);
                Assert.Equal(DialogResult.None, form.DialogResult);
                form.Close();
            }
        }

        [Fact]
        public void TaskFormLoadsForEditAndSavesOnlyBehindTheLicence()
        {
            var db = TestBook.Open(editMode: true);
            var s = new TaskInvoiceService();
            string id = AddTask(s);
            using (var answers = new DialogAnswerer())
            {
                var add = new AddRecordForm();
                add.Show();
                Assert.False(F<TextBox>(add, "emailTextBox").Visible);
                F<TextBox>(add, "nameTextBox").Text = "2";
                F<TextBox>(add, "codeTextBox").Text = ".";   // an amount begun with its decimal point is no number yet
                Assert.Equal("", F<TextBox>(add, "referenceTextBox").Text);
                Ui.Call(add, "saveButton_Click", null, EventArgs.Empty);
                Ui.Pump(1000);
                Assert.Equal(S(67798) + "授权文件缺失(由试用期改变)", answers.Last);
                Assert.Equal(DialogResult.None, add.DialogResult);
                add.Close();

                var edit = new AddRecordForm(id);
                edit.Show();
                Ui.Pump(300);
                DataRow task = Task(db, id);
                Assert.Equal(task[S(12770)].ToString(), F<ComboBox>(edit, "categoryComboBox").Text);
                Assert.Equal(task[S(11036)].ToString(), F<TextBox>(edit, "statusTextBox").Text);
                edit.Close();

                db.Exec("update tblYs set DocDate=null where ID='" + id + "'");   // a task without its document date still opens
                edit = new AddRecordForm(id);
                edit.Show();
                Ui.Pump(300);
                Assert.Equal(task["ReceiveDate"].ToString(), F<ComboBox>(edit, "groupComboBox").Text);
                edit.Close();
            }

            // Below the licence check the form hands its fields to YsTaskEdit under the same keys, with the ID and the edit reason
            var r = s.YsTaskEdit(D(S(5912), id, "TaxRate", "5", "InvoiceIn", "10", S(15848), "调整"));
            Assert.True(r.Item1, r.Item2);
            Assert.Equal(105.0, Task(db, id)["TranAmites"]);
            Assert.Equal(2, db.Query("select * from tblYsDatalog where ID='" + id + "'").Data.Rows.Count);
            var log = db.Query("select FieldName, OldValue, NewValue, CANCEL_NOTE from tblYsEditLog order by ID").Data;
            Assert.Equal("TaxRate||5|调整;InvoiceIn||10|调整", string.Join(";", log.Rows.Cast<DataRow>().Select(x => string.Join("|", x.ItemArray))));
        }
    }
}
