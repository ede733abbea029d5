using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DbLikeSQLite;
using selveFen.Class;
using Xunit;
using S = StringTable.StringTable;

namespace selveFen.Tests
{
    public class LoginTests
    {
        private static T F<T>(object form, string name) => DialogAnswerer.Field<T>(form, name);

        private static loginForm2 Loaded()
        {
            var form = new loginForm2();
            Ui.Call(form, "loginForm2_Load", form, EventArgs.Empty);
            Ui.Pump(1500);
            return form;
        }

        /// <summary>Fills the login window and presses the login button; returns the message shown, if any.</summary>
        private static string Login(loginForm2 form, string path, string account, string password, bool upgrade = false, bool remember = false)
        {
            F<Label>(form, "lblFilePath").Text = path;
            F<TextBox>(form, "txtDatabaseFile").Text = Path.GetFileName(path);
            F<TextBox>(form, "txtAccount").Text = account;
            F<TextBox>(form, "txtPassword").Text = password;
            F<RadioButton>(form, "rbUpgrade").Checked = upgrade;
            F<RadioButton>(form, "rbLogin").Checked = !upgrade;
            F<CheckBox>(form, "chkRemote").Checked = remember;
            using (var dialogs = new DialogAnswerer())
            {
                Ui.Call(form, "btnLogin_Click", form, EventArgs.Empty);
                var button = F<Button>(form, "btnLogin");
                var until = DateTime.Now.AddSeconds(20);
                while (!button.Enabled && DateTime.Now < until) Ui.Pump(20);
                return dialogs.Last;
            }
        }

        [Fact]
        public void ExportWritesTheTemplateBookAndRefusesAnExistingFile()
        {
            string path = TestBook.Export();
            var link = DblikeSql.dbLink(path, TestBook.Password, false);
            Assert.True(link.Success, link.Message);
            Assert.Equal("1", link.Data.Query("select st from tblYsUser where userid='admin'").Data.Rows[0][0]);

            using (var dialogs = new DialogAnswerer())
            {
                Assert.Null(loginForm2.ExtractDatabase(path));
                Assert.Equal(S.Get(1990), dialogs.Last);
            }
        }

        [Fact]
        public void FileNamesAreCheckedBeforeUse()
        {
            var form = new loginForm2();
            var validate = typeof(loginForm2).GetMethod("ValidateFileName", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
            string Check(string file)
            {
                var args = new object[] { file, null };
                return (bool)validate.Invoke(form, args) ? null : (string)args[1];
            }

            Assert.Null(Check("/home/user/账套2025.db"));
            Assert.Equal(S.Get(2224), Check(" "));
            Assert.Equal(S.Get(2240), Check("/home/user/.db"));
            Assert.Equal(S.Get(2322), Check("/home/user/book.txt"));
            Assert.Equal(S.Get(2454), Check("/home/user/my book.db"));
        }

        [Fact]
        public void EachRefusalGivesItsMessage()
        {
            string path = TestBook.Export();
            var form = new loginForm2();
            Assert.Equal(S.Get(66014), Login(form, "", "admin", "admin"));
            Assert.Equal(S.Get(66036), Login(form, path, " ", "admin"));
            Assert.Equal(S.Get(66052), Login(form, path, "001", "x", upgrade: true));
            Assert.Equal(S.Get(66110), Login(form, path, "admin", ""));
            Assert.Equal("gone.db" + S.Get(66126), Login(form, path + ".gone/gone.db", "admin", "admin"));
            Assert.Equal(S.Get(66500) + "nobody" + S.Get(66510), Login(form, path, "nobody", "x"));
            Assert.Equal(S.Get(66500) + "001" + S.Get(66544), Login(form, path, "001", "x"));
            Assert.Equal(S.Get(66500) + "admin" + S.Get(66602), Login(form, path, "admin", "wrong"));
            Assert.NotEqual(DialogResult.OK, form.DialogResult);
        }

        [Fact]
        public void RightAccountLogsInAndTheLoginIsFilledInAtTheNextStart()
        {
            string path = TestBook.Export();
            var form = new loginForm2();
            Assert.Null(Login(form, path, "admin", "admin"));
            Assert.Equal(DialogResult.OK, form.DialogResult);
            Assert.Equal(path, Helpers.AppContext.Instance.DatabasePath);
            Assert.Equal("admin", Helpers.AppContext.Instance.UserName);
            Assert.False(Helpers.AppContext.Instance.IsEdit);
            Assert.Equal(16, Helpers.AppContext.Instance.MachineCode.Length);

            var next = Loaded();
            Assert.Equal(path, F<Label>(next, "lblFilePath").Text);
            Assert.Equal("admin", F<TextBox>(next, "txtAccount").Text);
            Assert.Equal("", F<TextBox>(next, "txtPassword").Text);
            Assert.True(F<RadioButton>(next, "rbLogin").Checked);

            Assert.Null(Login(new loginForm2(), path, "admin", "admin", remember: true));
            next = Loaded();
            Assert.Equal("admin", F<TextBox>(next, "txtPassword").Text);
            Assert.True(F<CheckBox>(next, "chkRemote").Checked);
        }

        [Fact]
        public void UpgradeLoginWritesTheLoginRecordAndRefusesAnotherMachineTheSameDay()
        {
            string path = TestBook.Export();
            var form = new loginForm2();
            F<TextBox>(form, "txtAccount").Text = "admin";
            Assert.True(Ui.Wait((System.Threading.Tasks.Task<bool>)Ui.Call(form, "LoginValidate", path, TestBook.Password, "admin", "admin", true)));
            Assert.True(Helpers.AppContext.Instance.IsEdit);
            var db = Helpers.AppContext.Instance.csql;
            var record = db.Query("select * from tblYsUserLogin where userid='admin'").Data.Rows[0];
            Assert.Equal(Helpers.AppContext.Instance.MachineCode, record["LoginMachine"]);
            Assert.Equal(Helpers.AppContext.Instance.LoginDate, record["SignInDate"]);

            db.Exec("update tblYsUserLogin set LoginMachine='OTHERMACHINE0000'");
            using (var dialogs = new DialogAnswerer())
            {
                Assert.False(Ui.Wait((System.Threading.Tasks.Task<bool>)Ui.Call(form, "LoginValidate", path, TestBook.Password, "admin", "admin", true)));
                Assert.Equal(S.Get(66874), dialogs.Last);
            }
        }

        [Fact]
        public void ASavedUpgradeLoginDoesNotSelectUpgradeModeWithoutALicence()
        {
            string path = TestBook.Export();
            Ui.Call(new loginForm2(), "SaveLoginData", new System.Collections.Generic.Dictionary<string, string>
                { { "dbpath", path }, { "dbname", Path.GetFileName(path) }, { "isedit", "1" }, { "userid", "admin" } });
            var form = Loaded();
            Assert.True(F<RadioButton>(form, "rbLogin").Checked);

            F<TextBox>(form, "txtPassword").Text = "admin";
            Ui.Call(form, "btnLogin_Click", form, EventArgs.Empty);
            var until = DateTime.Now.AddSeconds(20);
            while (form.DialogResult != DialogResult.OK && DateTime.Now < until) Ui.Pump(20);
            Assert.Equal(DialogResult.OK, form.DialogResult);
            Assert.False(Helpers.AppContext.Instance.IsEdit);
        }

        [Fact]
        public void WithoutAValidLicenceTheLedStaysRedAndSettingOneSaysWhy()
        {
            var form = Loaded();
            Assert.False(F<RadioButton>(form, "rbUpgrade").Enabled);
            Assert.Equal(S.Get(3184), F<Label>(form, "lblStatus").Text);

            File.WriteAllText(LicenseValidator.GetLicenseSavePath(), "saved-licence");
            var setLicence = new FmSetlicense();
            Ui.Call(setLicence, "FmSetlicense_Load", setLicence, EventArgs.Empty);
            Ui.Pump(500);
            Assert.Equal(Ui.Wait(LicenseValidator.GetLocalMachineCode()), F<TextBox>(setLicence, "txtMachineCode").Text);

            F<TextBox>(setLicence, "txtLicense").Text = Crypto.AesHelper.Encrypt("{\"machineCode\":\"X\"}") + "|c2lnbmF0dXJl";
            using (var dialogs = new DialogAnswerer())
            {
                Ui.Call(setLicence, "btnSave_Click", setLicence, EventArgs.Empty);
                Ui.Pump(1000);
                Assert.Equal("授权验证失败：授权文件签名无效", dialogs.Last);
            }
            Assert.Equal("saved-licence", File.ReadAllText(LicenseValidator.GetLicenseSavePath()));
            Assert.Equal(DialogResult.OK, setLicence.DialogResult);
            File.Delete(LicenseValidator.GetLicenseSavePath());
        }

        [Fact]
        public void TheWindowIsDraggedByItsTitleBar()
        {
            var form = new loginForm2 { Location = new Point(100, 100) };
            Ui.Call(form, "panelTitleBar_MouseDown", form, new MouseEventArgs(MouseButtons.Left, 1, 10, 10, 0));
            Ui.Call(form, "panelTitleBar_MouseMove", form, new MouseEventArgs(MouseButtons.None, 0, 60, 40, 0));
            Ui.Call(form, "panelTitleBar_MouseUp", form, new MouseEventArgs(MouseButtons.Left, 1, 60, 40, 0));
            Assert.NotEqual(new Point(100, 100), form.Location);
        }
    }
}
