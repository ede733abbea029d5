using System;
using System.Collections.Generic;
using System.Data;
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
            db.Exec("update tblYs set SupSta='3' where ID='" + id + "'");
            Assert.Equal("此状态不允许新增发票", add(id, Invoices("1")));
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

        private static DialogResult Save(Form form, string handler, DialogAnswerer answers)
        {
            Ui.Call(form, handler, null, EventArgs.Empty);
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
                Assert.Equal(DialogResult.OK, Save(zx, "btnSave_Click", answers));
                Assert.Equal(20.0, Task(db, id)["InvoiceIn"]);
                var log = db.Query("select * from tblYsEditLog where YsID='" + id + "'").Data;
                Assert.Equal("InvoiceIn//20.00/收到定金", string.Join("/", log.Rows[0]["FieldName"], log.Rows[0]["OldValue"], log.Rows[0]["NewValue"], log.Rows[0]["CANCEL_NOTE"]));

                var add = new FmYsrp_AddS(true, id);
                add.Show();
                F<TextBox>(add, "txtCode").Text = "D1";
                F<TextBox>(add, "txtAmount").Text = "30";
                Assert.Equal("叁拾元整", F<Label>(add, "lblAmountUpper").Text);
                F<TextBox>(add, "txtTaxRate").Text = "0.13";
                Assert.Equal(DialogResult.OK, Save(add, "btnSave_Click", answers));
                string execId = db.Query("select ID from tblYsdoM where FID='" + id + "'").Data.Rows[0][0].ToString();

                var edit = new FmYsrp_AddS(false, execId);
                edit.Show();
                Assert.Equal("30", F<TextBox>(edit, "txtAmount").Text);
                F<TextBox>(edit, "txtAmount").Text = "35";
                Assert.Equal(DialogResult.None, Save(edit, "btnSave_Click", answers));
                Assert.Equal("请输入修改原因", answers.Last);
                F<TextBox>(edit, "txtEditSource").Text = "金额有误";
                Assert.Equal(DialogResult.OK, Save(edit, "btnSave_Click", answers));

                var sx = new FmYsrp_EditSx(id);
                sx.Show();
                F<DataTable>(sx, "dtDoM").Rows[0]["DoCode"] = "D9";
                F<TextBox>(sx, "txtEditSource").Text = "单号有误";
                Assert.Equal(DialogResult.OK, Save(sx, "btnSave_Click", answers));
            }
            var exec = db.Query("select * from tblYsdoM where FID='" + id + "'").Data.Rows[0];
            Assert.Equal("35/D9/单号有误", exec["DoAmount"] + "/" + exec["DoCode"] + "/" + exec["EditSource"]);
            Assert.Equal(2, db.Query("select * from tblYsdoMDatalog").Data.Rows.Count);
            var task = Task(db, id);
            Assert.Equal("35/D9/1", task["DoAmount"] + "/" + task["DoCode"] + "/" + task["DoSta"]);
        }
    }
}
