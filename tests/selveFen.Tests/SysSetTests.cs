using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DbLikeSQLite;
using selveFen.From.FmSysSet;
using Xunit;

namespace selveFen.Tests
{
    /// <summary>The settings page (FmSysSet): accounts, options and the module list, through its own handlers.</summary>
    public class SysSetTests
    {
        private const string Users = "tblYsUser";

        private static T F<T>(FmSysSet page, string name) => DialogAnswerer.Field<T>(page, name);

        /// <summary>A book with admin, account 001 (enabled), 002 (disabled) and no 003, the options and three modules.</summary>
        private static DblikeSql Book(params string[] more)
        {
            var db = TestBook.Open();
            db.Exec(new[]
            {
                "delete from " + Users + " where userid='003'",
                "update " + Users + " set pwd='a1', EmpCode='E0', Tel='t0' where userid='admin'",
                "update " + Users + " set st='1', pwd='p1', Remarks='甲' where userid='001'",
                "update " + Users + " set pwd='p2' where userid='002'",
                "update " + Users + " set UpdateUserID='old'",
                "update t_parameter set VALUE='2' where COD='printName'",
                "update t_parameter set VALUE='1' where COD='F5showcoms'",
                "update t_parameter set VALUE='/tmp/out' where COD='bQlistPath'",
                "delete from Mskjsh1",
                "insert into Mskjsh1(ModuleName, F3cmname, flid, Mrsz, Px) values('textName', '文字', '1', '1', 0), ('picName', '不良', '0', '0', 1), ('printUser', '用户', '1', '', 2)",   // printUser has no binding yet
            }.Concat(more).ToArray());
            return db;
        }

        /// <summary>Shows the page in a form, as the main window does; its Load runs HandleFormLoad.</summary>
        private static FmSysSet Show()
        {
            var form = new Form();
            var page = new FmSysSet();
            form.Controls.Add(page);
            form.Show();
            Ui.Pump(50);
            return page;
        }

        private static DataRow Row(DblikeSql db, string sql) => db.Query(sql).Data.Rows[0];

        private static string[] Modules(DblikeSql db) =>
            db.Query("select ModuleName, flid, Mrsz from Mskjsh1 order by Px").Data.Rows.Cast<DataRow>().Select(r => string.Join("/", r.ItemArray)).ToArray();

        private static string[] Shown(FmSysSet page) =>
            F<ListView>(page, "itemsList").Items.Cast<ListViewItem>().Select(i => i.Tag + ":" + string.Join("/", i.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text))).ToArray();

        [Fact]
        public void OpenLoadsAccountsOptionsAndModuleList()
        {
            Book();
            var page = Show();

            Assert.Equal(1, F<TabControl>(page, "mainTabs").SelectedIndex);
            Assert.Equal(new[] { "admin", "a1", "E0", "t0" }, new[] { "valueTextBox", "descriptionTextBox", "databasePathTextBox", "nameTextBox" }.Select(n => F<TextBox>(page, n).Text));
            Assert.Equal(new[] { "001", "是", "p1", "甲" }, new[] { F<TextBox>(page, "firstDetailTextBox").Text, F<ComboBox>(page, "nameCombo").Text, F<TextBox>(page, "firstLabelTextBox").Text, F<TextBox>(page, "firstValueTextBox").Text });
            Assert.Equal("否", F<ComboBox>(page, "categoryComboBox").Text);
            Assert.True(F<ComboBox>(page, "categoryComboBox").Enabled);
            Assert.Equal(StringTable.StringTable.Get(43572), F<TextBox>(page, "secondDetailTextBox").Text);
            Assert.False(F<ComboBox>(page, "formatComboBox").Enabled);

            Assert.Equal(2, F<ComboBox>(page, "keyComboBox").SelectedIndex);
            Assert.Equal(1, F<ComboBox>(page, "tableComboBox").SelectedIndex);
            Assert.Equal("/tmp/out", F<TextBox>(page, "pathBox").Text);
            // printLabel 0 sets the print flags of its modules (printUser) to 是
            Assert.Equal(new[] { "textName:文字/是/绑定", "picName:不良/否/", "printUser:用户/是/" }, Shown(page));
        }

        [Fact]
        public void AccountEditsAreWrittenOnTabSwitchWithAudit()
        {
            var db = Book();
            var page = Show();
            F<TextBox>(page, "descriptionTextBox").Text = "a'2";   // a quote is kept as typed
            F<ComboBox>(page, "nameCombo").SelectedIndex = 1;
            F<TextBox>(page, "firstLabelTextBox").Text = "p'9";
            F<ComboBox>(page, "categoryComboBox").SelectedIndex = 0;

            F<TabControl>(page, "mainTabs").SelectedIndex = 0;

            var admin = Row(db, "select * from " + Users + " where userid='admin'");
            Assert.Equal(new object[] { "a'2", "admin" }, new[] { admin["pwd"], admin["UpdateUserID"] });
            Assert.StartsWith(DateTime.Now.ToString("yyyy-MM-dd"), admin["UpdateTime"].ToString());
            var first = Row(db, "select * from " + Users + " where userid='001'");
            Assert.Equal(new object[] { "0", "p'9", "admin" }, new[] { first["st"], first["pwd"], first["UpdateUserID"] });   // AppContext's user
            Assert.Equal("1", Row(db, "select st from " + Users + " where userid='002'")["st"]);
        }

        [Fact]
        public void OnlyChangedAccountsAreWrittenAndAFailedSaveSaysSo()
        {
            var db = Book();
            var page = Show();
            F<TextBox>(page, "suffixTextBox").Text = "p3";   // 003 has no row: its combo is off, so nothing is written for it
            Ui.Call(page, "OnApplyClick", F<Button>(page, "applyButton"), EventArgs.Empty);
            Assert.Equal(0L, Row(db, "select count(*) from " + Users + " where UpdateUserID<>'old' or userid='003'")[0]);

            db.Exec("create trigger locked before update on " + Users + " begin select raise(abort, 'locked'); end");
            F<TextBox>(page, "descriptionTextBox").Text = "a2";
            using (var answerer = new DialogAnswerer())
            {
                Ui.Call(page, "OnResetClick", F<Button>(page, "resetButton"), EventArgs.Empty);
                Assert.Equal(new[] { StringTable.StringTable.Get(44264) }, answerer.Messages);
            }
        }

        [Fact]
        public void OptionCombosSaveTheirChoiceAndSetPrintFlags()
        {
            var db = TestBook.Open();   // a fresh book: its module list holds the rows the combos act on
            db.Exec("update t_parameter set VALUE='x' where COD='stockparty'");
            var page = Show();

            F<ComboBox>(page, "keyComboBox").SelectedIndex = 1;      // printName 1: textName not printed
            F<ComboBox>(page, "columnComboBox").SelectedIndex = 2;   // printPic 2: picName printed
            F<ComboBox>(page, "defaultComboBox").SelectedIndex = 1;  // printLabel 1: the print* rows not printed
            F<ComboBox>(page, "targetComboBox").SelectedIndex = 3;

            Assert.Equal(new[] { "textName:文字/否/", "picName:不良/是/", "printName:名称/否/", "printKuNum:数量/否/", "printZhongKuNum:中库数量/否/", "printWaiKuNum:外库数量/否/", "printUser:用户/否/" }, Shown(page));
            Assert.Equal(new object[] { "1", "2", "1", "" },
                new[] { "printName", "printPic", "printLabel", "stockparty" }.Select(k => Row(db, "select VALUE from t_parameter where COD='" + k + "'")[0]));

            Ui.Call(page, "OnResetClick", null, EventArgs.Empty);
            var again = Show();
            Assert.Equal(new[] { 1, 2, 1 }, new[] { "keyComboBox", "columnComboBox", "defaultComboBox" }.Select(n => F<ComboBox>(again, n).SelectedIndex));
            Assert.Equal(Shown(page), Shown(again));
        }

        [Fact]
        public void ExportFolderIsChosenAndSaved()
        {
            var db = Book();
            var page = Show();
            string folder = TestBook.NewFolder();
            var timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                // Mono's file dialog: type the name and press its open button
                foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f.Visible && f.GetType().Name == "DialogForm").ToList())
                {
                    timer.Stop();
                    var flags = System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic;
                    var dialog = form.GetType().GetField("owner", flags).GetValue(form);
                    ((ComboBox)typeof(FileDialog).GetField("fileNameComboBox", flags).GetValue(dialog)).Text = Path.Combine(folder, "选择文件夹");
                    ((Button)typeof(FileDialog).GetField("openSaveButton", flags).GetValue(dialog)).PerformClick();
                }
            };
            timer.Start();

            Ui.Call(page, "BrowseForFile", F<Button>(page, "browseButton"), EventArgs.Empty);
            timer.Dispose();

            Assert.Equal(folder, F<TextBox>(page, "pathBox").Text);
            Assert.Equal(folder, Row(db, "select VALUE from t_parameter where COD='bQlistPath'")[0]);
        }

        [Fact]
        public void ModuleListEditsAreSavedInOrderAndReloaded()
        {
            var db = Book();
            var page = Show();
            var list = F<ListView>(page, "itemsList");
            void Press(string handler, params int[] selected)
            {
                list.SelectedItems.Clear();
                foreach (int i in selected) list.Items[i].Selected = true;
                Ui.Call(page, handler, null, EventArgs.Empty);
            }

            using (var answerer = new DialogAnswerer())
            {
                Press("ResetItemValues", 0, 1);                  // 否, with a warning for 不良
                Assert.Equal(new[] { "请先设置“是否打印不良数量”的值为“是”;建议：部分客户二维码内容需要不良数量;" }, answerer.Messages);
            }
            Press("ClearItemValues", 1);                         // picName 是
            Press("ClearStatusColumn");
            Press("UpdateItemStatuses", 1);                      // 绑定 up to picName
            Press("OnMoveDownClick", 0);                         // textName to the end
            Press("OnMoveUpClick", 2);                           // printUser above it
            Press("OnMoveUpClick", 0);                           // the first cannot move up

            Assert.Equal(new[] { "picName:不良/是/绑定", "printUser:用户/是/", "textName:文字/否/绑定" }, Shown(page));
            Ui.Call(page, "OnResetClick", null, EventArgs.Empty);
            Assert.Equal(new[] { "picName/1/1", "printUser/1/0", "textName/0/1" }, Modules(db));
            Assert.Equal(Shown(page), Shown(Show()));
        }

        [Fact]
        public void LeavingReportsWhetherTheTablePageMustRefresh()
        {
            Book("update t_parameter set VALUE='' where COD in ('printName', 'printPic', 'printLabel')");   // no option sets list flags on load
            var page = Show();
            page.BeforeClose();
            Assert.False(page.Io_F5showcoms);

            F<ListView>(page, "itemsList").Items[2].Selected = true;
            Ui.Call(page, "OnMoveUpClick", null, EventArgs.Empty);
            page.BeforeClose();
            Assert.True(page.Io_F5showcoms);
        }

        [Fact]
        public void EmptiedRequiredBoxWarnsAndTakesFocusBack()
        {
            Book();
            var page = Show();
            var other = F<TextBox>(page, "nameTextBox");
            F<TabControl>(page, "mainTabs").SelectedIndex = 0;
            using (var answerer = new DialogAnswerer())
            {
                foreach (string name in new[] { "firstLabelTextBox", "pathTextBox", "databasePathTextBox" })   // 001 on, 002 off, admin
                {
                    var box = F<TextBox>(page, name);
                    box.Text = "";
                    other.Focus();
                    Ui.Pump(100);
                    Assert.Equal(name != "pathTextBox", box.Focused);
                }
                Assert.Equal(new[] { "内容不能为空！", "内容不能为空！" }, answerer.Messages);
            }
        }
    }
}
