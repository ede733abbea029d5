/*
 * Runs a borderless login window that checks a stored license, lets the user pick or extract a
 * database file, and validates an account against that file. On load it locks the upgrade option
 * and shows the locked LED, awaits LicenseValidator, then refills the fields from a JSON file in
 * the user's application-data folder. Login takes the full path from lblFilePath, checks the
 * inputs and calls LoginValidate, which opens the database, checks the user row, network date and
 * machine code, and fills AppContext. The JSON file is rewritten only after a login whose edit
 * flag matches AppContext, and isLicenseRequired is shared by the load, LED and mode-restore code.
 */
using DbLikeSQLite;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Windows.Forms;
using App.Dialogs;
using selveFen.Class;
using selveFen.Helpers;
using AppContext = selveFen.Helpers.AppContext;


namespace selveFen
{
    /// <summary>
    /// Sets DialogResult.OK only after a successful login; the close button exits the whole
    /// application instead.
    /// </summary>
    public class loginForm2 : Form
    {
        // ============================
        // 窗体拖动支持
        // ============================
        private Point dragPoint;
        /// <summary>
        /// True only between a left-button press and release on panelLeft or panelTitleBar;
        /// MouseMove does nothing while it is false.
        /// </summary>
        private bool isDragging = false;

        // 授权未通过标志(红色LED状态)
        private bool isLicenseRequired;

        /// <summary>
        /// Owns imageListLed and toolTip, which InitializeComponent creates with this container, so
        /// Dispose releases them through it.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private Panel panelLeft;
        private Label lblTitle;
        private Label lblDatabaseFile;
        /// <summary>
        /// Read-only and shows just the file name, while lblFilePath carries the full path that
        /// login actually uses.
        /// </summary>
        private TextBox txtDatabaseFile;
        private Button btnSelectFile;
        private Button btnExtractDatabase;
        private Label lblMode;
        private RadioButton rbUpgrade;
        private RadioButton rbLogin;
        private Label lblPassword;
        private Label lblAccount;
        private TextBox txtAccount;
        private TextBox txtPassword;
        private CheckBox chkRemote;
        private Button btnLogin;
        private Label lblFooter;
        private Label lblStatus;
        private Label lblBrand;
        private Label lblFeature1;
        private Label lblFeature2;
        private Label lblFeature3;
        private Label lblSlogan;
        private Panel panelTitleBar;
        private Button btnClose;
        /// <summary>
        /// Holds the full database path; btnLogin_Click reads its Text as the file to open, so
        /// clearing it, as _SetStatus does, makes the next login stop at the empty-path check.
        /// </summary>
        private Label lblFilePath;
        private Panel panelLogo;
        /// <summary>
        /// Image index 0 is shown when the license verifies, 1 while a license is required, and 2
        /// as the hover image in that required state.
        /// </summary>
        private ImageList imageListLed;
        private Panel panelLed;
        private ToolTip toolTip;

        /// <summary>
        /// Only builds the controls; license and saved-field work happens in loginForm2_Load.
        /// </summary>
        public loginForm2()
        {
            InitializeComponent();
        }

        // ============================
        // 窗体加载
        // ============================
        private async void loginForm2_Load(object sender, EventArgs e)
        {
            // 默认红色LED,锁定"升级"选项
            panelLed.BackgroundImage = imageListLed.Images[1];
            // The locked state is set before the await, so if verification fails or the license
            // file is absent the form simply stays as set here.
            lblStatus.Text = StringTable.StringTable.Get(3184);
            rbUpgrade.Enabled = false;
            isLicenseRequired = true;
            // rbLogin is checked so that a disabled rbUpgrade can never be the selected mode.
            rbLogin.Checked = true;

            // 异步读取授权文件并验证
            var existingLicenseResult = await LicenseValidator.VerifyLicense(LicenseValidator.GetLicenseSavePath());

            // On success only the LED, status text, upgrade option and flag change; nothing needs
            // undoing on failure because the locked state came first.
            if (existingLicenseResult.IsValid)
            {
                // 设置LED图片(绿色 = 授权正常)
                panelLed.BackgroundImage = imageListLed.Images[0];
                lblStatus.Text = "";

                // 解锁界面控件
                rbUpgrade.Enabled = true; // 启用"升级"选项
                isLicenseRequired = false;        // 取消闪烁标志
            }

            // ========================================
            // 自动填充上次保存的登录信息
            // ========================================
            var licenseData = LoadLoginData();

            // Each saved field is applied only when its key exists, so an empty dictionary from
            // LoadLoginData leaves the designer defaults. This key is the one SaveLoginData pairs
            // with the full path.
            if (licenseData.ContainsKey(StringTable.StringTable.Get(66308)))
            {
                lblFilePath.Text = licenseData[StringTable.StringTable.Get(66308)];    // 数据库路径
            }

            // Restores the display name that was saved alongside the path.
            if (licenseData.ContainsKey(StringTable.StringTable.Get(66324)))
            {
                txtDatabaseFile.Text = licenseData[StringTable.StringTable.Get(66324)];
            }

            if (licenseData.ContainsKey(StringTable.StringTable.Get(66340)))
            {
                // Upgrade is restored only if the saved value is the marker SaveLoginData writes
                // for edit mode and the license check above cleared isLicenseRequired; this must
                // run after the await or the flag would still be true.
                if (licenseData[StringTable.StringTable.Get(66340)].ToString() == StringTable.StringTable.Get(4234) && !isLicenseRequired)
                {
                    rbUpgrade.Checked = true; // 选择"升级"选项
                }
                else
                {
                    rbLogin.Checked = true; // 选择"登录"选项
                }
            }

            if (licenseData.ContainsKey(StringTable.StringTable.Get(43468)))
            {
                txtAccount.Text = licenseData[StringTable.StringTable.Get(43468)].ToString();  // 用户名
            }

            if (licenseData.ContainsKey(StringTable.StringTable.Get(43484)))
            {
                // Holds a real password only when the last saved login had chkRemote checked;
                // otherwise SaveLoginData stored an empty string here.
                txtPassword.Text = licenseData[StringTable.StringTable.Get(43484)].ToString();
            }

            // 远程登录选项
            if (licenseData.ContainsKey(StringTable.StringTable.Get(66356)))
            {
                // Any saved value other than the marker, including the one written for an
                // unchecked box, leaves the box unchecked.
                if (licenseData[StringTable.StringTable.Get(66356)].ToString() == StringTable.StringTable.Get(4234))
                {
                    chkRemote.Checked = true;
                }
                else
                {
                    chkRemote.Checked = false;  // 取消远程登录选项
                }
            }
        }

        // ============================
        // 关闭按钮点击
        // ============================
        private void btnClose_Click(object sender, EventArgs e)
        {
            // Ends the application rather than just this form, so no DialogResult reaches the
            // caller.
            Application.Exit();
        }

        // ============================
        // 拖动窗体
        // ============================
        private void panelTitleBar_MouseDown(object sender, MouseEventArgs e)
        {
            // Only the left button starts a drag; other buttons leave isDragging unchanged.
            if (e.Button == MouseButtons.Left)
            {
                // 记录鼠标按下时的坐标
                dragPoint = new Point(e.X, e.Y);
                isDragging = true;
            }
        }

        /// <summary>
        /// dragPoint and e are both in the sender's coordinates, so the sender's offset cancels:
        /// PointToScreen treats e as form-client coordinates, and with no border the form's
        /// Location equals its client origin. Pressing at (10,5) and moving to (30,15) shifts the
        /// form by (20,10).
        /// </summary>
        private void panelTitleBar_MouseMove(object sender, MouseEventArgs e)
        {
            if (isDragging)
            {
                // 将坐标转换为屏幕坐标
                Point currentScreenPos = this.PointToScreen(new Point(e.X, e.Y));

                // 计算窗体新位置（当前屏幕坐标 - 鼠标按下时的坐标差值）
                currentScreenPos.Offset(-dragPoint.X, -dragPoint.Y);
                this.Location = currentScreenPos;
            }
        }

        private void panelTitleBar_MouseUp(object sender, MouseEventArgs e)
        {
            // Releasing any button ends the drag.
            isDragging = false;
        }

        // ============================
        // 设置状态文本
        // ============================
        private void _SetStatus(string text)
        {
            // Also forces the label visible and clears lblFilePath, so the selected database is
            // forgotten until the user picks one again.
            lblStatus.Text = text;
            lblStatus.Visible = true;
            // 清空路径文本
            lblFilePath.Text = "";
        }

        // ============================
        // 选择本地数据库文件
        // ============================
        private void btnSelectFile_Click(object sender, EventArgs e)
        {
            // 显示开启文件对话框
            using OpenFileDialog openFileDialog = new OpenFileDialog();
            // The same filter entry is used by the save dialog in btnExtractDatabase_Click.
            openFileDialog.Filter = StringTable.StringTable.Get(1850);
            if (openFileDialog.ShowDialog() != DialogResult.OK)
            {
                return;
            }

            string selectedPath = openFileDialog.FileName;

            // A rejected path leaves both the text box and lblFilePath at their previous values.
            if (!ValidateFileName(selectedPath, out string errorMsg))
            {
                MessageDialog.ShowMessage(errorMsg, (int)MessageBoxIcon.Warning, StringTable.StringTable.Get(1904));
                return;
            }

            // 显示选择的文件名（不包含路径）
            txtDatabaseFile.Text = openFileDialog.SafeFileName;
            // 显示完整路径
            lblFilePath.Text = selectedPath;
        }

        // ============================
        // 校验文件名规则
        // ============================
        private bool ValidateFileName(string filePath, out string errorMessage)
        {
            // Checks run in order and the first failure wins: empty path, empty base name,
            // full-path pattern, then base-name pattern. A file named ".db" has an empty name
            // without extension, so it fails at the second check before any regex runs.
            errorMessage = string.Empty;

            if (string.IsNullOrWhiteSpace(filePath))
            {
                errorMessage = StringTable.StringTable.Get(2224);
                return false;
            }

            string fileName = Path.GetFileNameWithoutExtension(filePath);
            if (string.IsNullOrWhiteSpace(fileName))
            {
                errorMessage = StringTable.StringTable.Get(2240);
                return false;
            }

            // The first pattern is matched against the whole path and the second only against the
            // name without extension, so the directory part can fail the first test even when the
            // name itself is fine.
            if (!Regex.IsMatch(filePath, StringTable.StringTable.Get(2264)))
            {
                errorMessage = StringTable.StringTable.Get(2322);
                return false;
            }

            if (!Regex.IsMatch(fileName, StringTable.StringTable.Get(2412)))
            {
                errorMessage = StringTable.StringTable.Get(2454);
                return false;
            }

            return true;
        }

        // ============================
        // 登录按钮点击
        // ============================
        private async void btnLogin_Click(object sender, EventArgs e)
        {
            // Disabled for the whole awaited login so a second click cannot start a parallel
            // validation; finally re-enables it on every exit, including the early returns.
            btnLogin.Enabled = false;
            try
            {
                // Uses the full path from lblFilePath, not the display name in txtDatabaseFile.
                string filePath = lblFilePath.Text;
                bool isEdit = false;

                // 检查是否勾选"升级"选项
                if (rbUpgrade.Checked == true)
                {
                    isEdit = true;  // 升级/编辑用户模式
                }

                // 获取输入数据
                string username = txtAccount.Text.Trim();
                // Unlike the account, the password is not trimmed, so surrounding spaces are part
                // of what is compared with the stored value.
                string localPwd = txtPassword.Text;

                // 基础空值校验
                if (string.IsNullOrEmpty(filePath))
                {
                    MessageDialog.ShowMessage(StringTable.StringTable.Get(66014), (int)MessageBoxIcon.Warning, StringTable.StringTable.Get(1904)); return;
                }
                if (string.IsNullOrWhiteSpace(username))
                {
                    MessageDialog.ShowMessage(StringTable.StringTable.Get(66036), (int)MessageBoxIcon.Warning, StringTable.StringTable.Get(1904)); return;
                }

                // 升级验证
                if (username != StringTable.StringTable.Get(43722) && isEdit)
                {
                    // Upgrade mode is accepted only for the one account name held in the string
                    // table; any other name stops here, before the password check.
                    MessageDialog.ShowMessage(StringTable.StringTable.Get(66052), (int)MessageBoxIcon.Warning, StringTable.StringTable.Get(1904));
                    return;
                }

                if (string.IsNullOrWhiteSpace(localPwd))
                {
                    MessageDialog.ShowMessage(StringTable.StringTable.Get(66110), (int)MessageBoxIcon.Warning, StringTable.StringTable.Get(1904)); return;
                }
                // 检查文件是否存在
                if (!File.Exists(filePath))
                {
                    // The message names the display file name, not the full path.
                    MessageDialog.ShowMessage(txtDatabaseFile.Text + StringTable.StringTable.Get(66126), (int)MessageBoxIcon.Warning, StringTable.StringTable.Get(1904));
                    return;
                }

                // The database password is a fixed string-table entry, and isEdit is passed on as
                // the isroot flag that controls the link and whether login history is written.
                var result = await LoginValidate(filePath, StringTable.StringTable.Get(66198), username, localPwd, isEdit);

                if (result)
                {
                    // 编辑模式与数据库权限不一致
                    if (AppContext.Instance.IsEdit != isEdit)
                    {
                        // A mismatch between the mode chosen on the form and
                        // AppContext.Instance.IsEdit stops here, before anything is saved, and the
                        // form stays open.
                        MessageDialog.ShowMessage(StringTable.StringTable.Get(66250), (int)MessageBoxIcon.Warning, StringTable.StringTable.Get(1904));
                        return;
                    }

                    // 构建登录数据字典
                    Dictionary<string, string> loginData = new Dictionary<string, string>();

                    // These keys are exactly the ones loginForm2_Load looks for; changing one on
                    // either side loses that field on the next start.
                    loginData.Add(StringTable.StringTable.Get(66308), filePath);
                    loginData.Add(StringTable.StringTable.Get(66324), txtDatabaseFile.Text);

                    // The two mode markers written here are compared in loginForm2_Load, where
                    // only the first selects upgrade.
                    if (isEdit)
                        loginData.Add(StringTable.StringTable.Get(66340), StringTable.StringTable.Get(4234));
                    else
                        loginData.Add(StringTable.StringTable.Get(66340), StringTable.StringTable.Get(11140));


                    loginData.Add(StringTable.StringTable.Get(43468), username);

                    // 远程登录时保存密码,本地登录时用空表示
                    if (chkRemote.Checked)
                    {
                        loginData.Add(StringTable.StringTable.Get(66356), StringTable.StringTable.Get(4234));      // 是否远程登录
                        // The password is stored only with chkRemote checked; otherwise an empty
                        // value is stored so the next start leaves the password box blank.
                        loginData.Add(StringTable.StringTable.Get(43484), localPwd);
                    }
                    else
                    {
                        loginData.Add(StringTable.StringTable.Get(66356), StringTable.StringTable.Get(11140));     // 是否远程登录
                        loginData.Add(StringTable.StringTable.Get(43484), "");
                    }

                    // 保存为JSON
                    SaveLoginData(loginData);
                    // 登录成功,设置对话框结果并关闭窗体
                    this.DialogResult = DialogResult.OK;
                    // DialogResult is set before Close so the caller sees OK once the form closes.
                    this.Close(); // 关闭登录窗体返回主程序

                    // 清理敏感数据由GC处理
                    filePath = null;
                    username = null;
                    localPwd = null;
                }
            }
            catch (Exception ex)
            {
                // Any exception from saving or closing is shown as an error and leaves the form
                // open.
                MessageDialog.ShowMessage(ex.Message, (int)MessageBoxIcon.Error, StringTable.StringTable.Get(1904));
            }
            finally
            {
                btnLogin.Enabled = true;
            }
        }

        // 转义SQL字符串中的单引号
        private static string EscapeSqlValue(string value)
        {
            // Doubles each single quote so the value can sit inside a quoted SQL literal; for
            // example a'b becomes a''b. Null passes through as null.
            return value == null ? null : value.Replace("'", "''");
        }

        // 异步验证
        private async Task<bool> LoginValidate(string dbPath, string dbpwd, string username, string pwd, bool isroot)
        {
            try
            {
                // Steps run in a fixed order and the first failure shows its own message and
                // returns false: file exists, link opens, user row found, status matches, password
                // matches, network date obtained, machine code obtained, then in root mode the
                // per-day machine rule and history write. AppContext is initialized only after all
                // of them pass.
                if (!File.Exists(dbPath))
                {
                    MessageDialog.ShowMessage(StringTable.StringTable.Get(66374), (int)MessageBoxIcon.Warning, StringTable.StringTable.Get(1904));
                    return false;
                }

                // 创建到数据库文件的链接
                DbLikeSQLite.OperationResult<DbLikeSQLite.DblikeSql> dbOperation = DbLikeSQLite.DblikeSql.dbLink(dbPath, dbpwd, isroot);
                if (!dbOperation.Success)
                {
                    MessageDialog.ShowMessage(StringTable.StringTable.Get(67460), (int)MessageBoxIcon.Warning, StringTable.StringTable.Get(1904));
                    return false;
                }

                // Re-reads the account box instead of using the username argument; both come from
                // the same trimmed text, so they agree unless the box changes during the awaits.
                string dbuser = txtAccount.Text.Trim(); // 业务数据库账号

                OperationResult<System.Data.DataTable> queryOperation = dbOperation.Data.Query(StringTable.StringTable.Get(66420) + EscapeSqlValue(dbuser) + StringTable.StringTable.Get(324));
                // A failed query and zero rows give the same not-found message; if several rows
                // match, only the first is used.
                if (!queryOperation.Success || queryOperation.Data.Rows.Count == 0)
                {
                    MessageDialog.ShowMessage(StringTable.StringTable.Get(66500) + dbuser + StringTable.StringTable.Get(66510), (int)MessageBoxIcon.Error, StringTable.StringTable.Get(66532));
                    return false;
                }

                // Row 0 supplies the status, password and role checked below and the column later
                // passed to AppContext.Initialize.
                DataRow userdata = queryOperation.Data.Rows[0];

                // 检查账号状态
                if (userdata[StringTable.StringTable.Get(10900)].ToString() != StringTable.StringTable.Get(4234))
                {
                    // Any status other than the marker value rejects the account.
                    MessageDialog.ShowMessage(StringTable.StringTable.Get(66500) + dbuser + StringTable.StringTable.Get(66544), (int)MessageBoxIcon.Error, StringTable.StringTable.Get(66532));
                    return false;
                }

                // 检查数据库密码是否一致
                if (userdata[StringTable.StringTable.Get(43484)].ToString() != pwd)
                {
                    // 密码不一致
                    MessageDialog.ShowMessage(StringTable.StringTable.Get(66500) + dbuser + StringTable.StringTable.Get(66602), (int)MessageBoxIcon.Error, StringTable.StringTable.Get(66532));
                    return false;
                }

                // 检查权限
                bool isAdmin = false;
                // The password check above is an exact, case-sensitive string comparison with the
                // stored column. Admin rights come only from the role column equalling one
                // specific value; anything else leaves isAdmin false.
                if (userdata[StringTable.StringTable.Get(66626)].ToString() == StringTable.StringTable.Get(66642))
                {
                    isAdmin = true;
                }

                DateTime loginTime = DateTime.Now;
                // This local-clock value is replaced by the network date below, and every path
                // that cannot get that date returns false, so it is never the value that gets
                // stored.
                string fullLoginTime = loginTime.ToString(StringTable.StringTable.Get(6670));

                // 获取网络时间
                try
                {
                    DateTime networkTime = await LicenseValidator.GetNetworkTimeWithCacheAsync();

                    // Either of these two results counts as having no network time, the same as an
                    // exception.
                    if (networkTime == DateTime.MinValue || networkTime == new DateTime(2000, 1, 1))
                    {
                        MessageDialog.ShowMessage(StringTable.StringTable.Get(66650), (int)MessageBoxIcon.Warning, StringTable.StringTable.Get(66532));
                        return false;
                    }

                    // Only the date part is kept, so two logins on the same network day give equal
                    // values.
                    fullLoginTime = networkTime.Date.ToString(StringTable.StringTable.Get(6670));
                }
                catch
                {
                    MessageDialog.ShowMessage(StringTable.StringTable.Get(66650), (int)MessageBoxIcon.Warning, StringTable.StringTable.Get(66532));
                    return false;
                }

                // 获取机器码
                string machineCode = await LicenseValidator.GetLocalMachineCode();
                // An empty machine code ends login, so a code is always present when the per-day
                // check below runs.
                if (string.IsNullOrEmpty(machineCode))
                {
                    MessageDialog.ShowMessage(StringTable.StringTable.Get(66690), (int)MessageBoxIcon.Error, StringTable.StringTable.Get(66532));
                    return false;
                }

                // Only edit-mode logins read and write the login-history record; normal logins go
                // straight to AppContext.
                if (isroot)
                {
                    string usernametest = txtAccount.Text.Trim();

                    var usernametestOperation = dbOperation.Data.Query(StringTable.StringTable.Get(66732) + EscapeSqlValue(usernametest) + StringTable.StringTable.Get(324));

                    if (usernametestOperation.Success && usernametestOperation.Data.Rows.Count > 0)
                    {
                        var userCheck = usernametestOperation.Data.Rows[0];
                        // A login on the same network day from a different machine is refused; a
                        // different day, or the same machine, passes and the record is updated.
                        // With a stored date equal to today's and another machine code, this
                        // returns false.
                        var lastlogin = userCheck[StringTable.StringTable.Get(66822)].ToString();
                        var lastMachineCode = userCheck[StringTable.StringTable.Get(66846)].ToString();

                        // 同一天在其他机器上登录过
                        if (lastlogin == fullLoginTime && lastMachineCode != machineCode)
                        {
                            MessageDialog.ShowMessage(StringTable.StringTable.Get(66874), (int)MessageBoxIcon.Warning, StringTable.StringTable.Get(66532));
                            return false;
                        }

                        // Updates the existing record with this machine code, the network date and
                        // the current local time.
                        dbOperation.Data.Edit(string.Concat(
                            StringTable.StringTable.Get(66930),
                            machineCode,
                            StringTable.StringTable.Get(67014),
                            string.Format(StringTable.StringTable.Get(67024), fullLoginTime, DateTime.Now),
                            StringTable.StringTable.Get(67138),
                            EscapeSqlValue(usernametest),
                            StringTable.StringTable.Get(324)));
                    }
                    else
                    {
                        // No record exists yet, so one is inserted with the escaped account,
                        // machine code, network date and local time.
                        dbOperation.Data.Edit(StringTable.StringTable.Get(67170) + string.Format(StringTable.StringTable.Get(67322), EscapeSqlValue(usernametest), machineCode, fullLoginTime, DateTime.Now));
                    }
                }

                // 保存登录信息到AppContext
                AppContext.Instance.Initialize(StringTable.StringTable.Get(67436), dbPath, dbpwd, "", txtAccount.Text.Trim(), userdata[StringTable.StringTable.Get(43494)].ToString(), isroot, isAdmin, dbOperation.Data);

                // Set after Initialize; btnLogin_Click then compares AppContext.Instance.IsEdit
                // with the chosen mode.
                AppContext.Instance.LoginDate = fullLoginTime; // 设置登录日期
                AppContext.Instance.MachineCode = machineCode; // 设置机器码

                // 清理敏感数据由GC处理
                queryOperation = null;
                fullLoginTime = null;

                // 通过所有验证
                return true;
            }
            catch (Exception ex)
            {
                // Exceptions here become a warning and false, so btnLogin_Click's own catch only
                // sees failures from its other steps.
                MessageDialog.ShowMessage(ex.Message, (int)MessageBoxIcon.Warning, StringTable.StringTable.Get(1904));
                return false;
            }
        }

        // ============================
        // 保存登录数据为JSON
        // ============================
        private void SaveLoginData(Dictionary<string, string> loginData)
        {
            // Any failure, from serialization to the write, is swallowed, so a login still
            // succeeds and closes the form even if nothing was saved.
            try
            {
                // 序列化为JSON
                string jsonContent = JsonConvert.SerializeObject(loginData, Newtonsoft.Json.Formatting.Indented);

                // 保存路径
                string appDataPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), StringTable.StringTable.Get(1912));

                // 确保目录存在
                if (!Directory.Exists(appDataPath))
                {
                    // Created on demand; the folder and file names come from the same entries
                    // LoadLoginData uses, so both refer to one file.
                    Directory.CreateDirectory(appDataPath);
                }

                // 写入文件
                File.WriteAllText(Path.Combine(appDataPath, StringTable.StringTable.Get(1954)), jsonContent, Encoding.UTF8);

            }
            catch (Exception)
            {
            }
        }
        // ============================
        // 加载登录数据
        // ============================
        private Dictionary<string, string> LoadLoginData()
        {
            // Returns an empty dictionary for a missing file, JSON that deserializes to null, or
            // any read or parse exception, so loginForm2_Load never gets null.
            try
            {
                // 读取路径
                string appDataPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), StringTable.StringTable.Get(1912));

                if (!Directory.Exists(appDataPath))
                {
                    // The folder is created even on a read, leaving it ready for SaveLoginData.
                    Directory.CreateDirectory(appDataPath);
                }

                string filePath = Path.Combine(appDataPath, StringTable.StringTable.Get(1954));

                if (!File.Exists(filePath))
                {
                    return new Dictionary<string, string>();
                }

                // 读取并反序列化
                string jsonContent = File.ReadAllText(filePath, Encoding.UTF8);
                return JsonConvert.DeserializeObject<Dictionary<string, string>>(jsonContent) ?? new Dictionary<string, string>();

            }
            catch (Exception)
            {
                return new Dictionary<string, string>();
            }
        }


        // 从程序集资源中释放数据库文件,返回文件路径
        public static string ExtractDatabase(string targetPath)
        {
            try
            {
                // Refuses to overwrite and returns null after its own message; a missing resource
                // or any exception also returns null, while success returns targetPath unchanged.
                if (File.Exists(targetPath))
                {
                    MessageDialog.ShowMessage(StringTable.StringTable.Get(1990), (int)MessageBoxIcon.Warning, StringTable.StringTable.Get(1904));
                    return null;
                }
                var assembly = Assembly.GetExecutingAssembly();    // 获取当前程序集
                var resourceName = StringTable.StringTable.Get(2028);

                // The embedded resource name comes from the string table;
                // GetManifestResourceStream returns null when no resource has that name.
                using (var stream = assembly.GetManifestResourceStream(resourceName))      // 打开资源流
                {
                    if (stream == null)
                    {
                        MessageDialog.ShowMessage(StringTable.StringTable.Get(2094) + resourceName, (int)MessageBoxIcon.Error, StringTable.StringTable.Get(2110));
                        return null;
                    }

                    // 创建输出文件，写入一次性读取
                    using (var outputStream = new FileStream(targetPath, FileMode.Create))
                    {
                        // FileMode.Create would truncate an existing file, but the existence check
                        // above has already returned in that case.
                        stream.CopyTo(outputStream);
                    }
                }

                return targetPath;
            }
            catch (Exception ex)
            {
                // The message carries the stack trace as well as the exception text.
                MessageDialog.ShowMessage(StringTable.StringTable.Get(2118) + ex.Message + StringTable.StringTable.Get(2132) + ex.StackTrace, (int)MessageBoxIcon.Error, StringTable.StringTable.Get(2110));
                return null;
            }
        }

        // ============================
        // 导出数据库文件
        // ============================
        private void btnExtractDatabase_Click(object sender, EventArgs e)
        {
            // 显示另存为对话框
            using (SaveFileDialog saveFileDialog = new SaveFileDialog())
            {
                // Suggests a default file name and reuses the open-dialog filter, so the extracted
                // file can later be picked with btnSelectFile.
                saveFileDialog.Filter = StringTable.StringTable.Get(1850);
                saveFileDialog.FileName = StringTable.StringTable.Get(2140);
                saveFileDialog.Title = StringTable.StringTable.Get(2162);
                if (saveFileDialog.ShowDialog() != DialogResult.OK)
                {
                    return;
                }

                string filePath = saveFileDialog.FileName;

                // Applies the same naming rules as file selection, so an extracted copy will also
                // pass btnSelectFile_Click.
                if (!ValidateFileName(filePath, out string errorMsg))
                {
                    MessageDialog.ShowMessage(errorMsg, (int)MessageBoxIcon.Warning, StringTable.StringTable.Get(1904));
                    return;
                }

                // Checked here and again in ExtractDatabase; since this check runs first, the
                // ExtractDatabase warning appears only if the file shows up in between.
                if (File.Exists(filePath))
                {
                    MessageDialog.ShowMessage(StringTable.StringTable.Get(1990), (int)MessageBoxIcon.Warning, StringTable.StringTable.Get(1904));
                    return;
                }

                // A null return means ExtractDatabase has already shown its own message, so this
                // adds a second error dialog.
                if (string.IsNullOrEmpty(ExtractDatabase(filePath)))
                {
                    MessageDialog.ShowMessage(StringTable.StringTable.Get(2176), (int)MessageBoxIcon.Error, StringTable.StringTable.Get(2110));
                    return;
                }

                // The extracted path is not copied into lblFilePath; the user still has to select
                // the file to log in with it.
                MessageDialog.ShowMessage(StringTable.StringTable.Get(2200), (int)MessageBoxIcon.Information, StringTable.StringTable.Get(1904));
            }
        }

        // ============================
        // LED灯鼠标交互
        // ============================
        private void panelLed_MouseEnter(object sender, EventArgs e)
        {
            // 红色状态才启用点击交互
            if (isLicenseRequired)
            {
                // Hover swaps image 1 for image 2 only while the license is still required; once
                // verified, the LED stays on image 0.
                panelLed.BackgroundImage = imageListLed.Images[2];
            }
        }

        private void panelLed_MouseLeave(object sender, EventArgs e)
        {
            // 红色状态才启用点击交互
            if (isLicenseRequired)
            {
                // Restores image 1 on leave, under the same condition.
                panelLed.BackgroundImage = imageListLed.Images[1];
            }
        }

        /// <summary>
        /// FmSetlicense opens in every state, and the saved license is re-verified only if that
        /// dialog returns OK. A failed check leaves the form as it was; a pass repeats the unlock
        /// from loginForm2_Load but does not change the selected mode.
        /// </summary>
        private async void panelLed_Click(object sender, EventArgs e)
        {
            if (new FmSetlicense().ShowDialog() != DialogResult.OK)
            {
                return;
            }

            var licenseData = await LicenseValidator.VerifyLicense(LicenseValidator.GetLicenseSavePath());
            if (licenseData.IsValid)
            {
                // 设置LED灯为绿色
                panelLed.BackgroundImage = imageListLed.Images[0];
                lblStatus.Text = "";

                // 验证成功:启用"升级"选项
                rbUpgrade.Enabled = true;

                // 清除红色标志
                isLicenseRequired = false;
            }
        }

        // 释放资源
        protected override void Dispose(bool disposing)
        {
            // Designer components are released only on explicit disposal, not when called from a
            // finalizer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds and places all controls. The form has no border, so panelLeft and panelTitleBar
        /// both get the drag handlers to make it movable. rbUpgrade starts disabled and rbLogin
        /// checked, matching the locked state loginForm2_Load sets again, and lblStatus starts with
        /// the same text entry. imageListLed loads three images from the form resources at indexes
        /// 0 to 2, and panelLed is wired for click and hover.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(loginForm2));
            this.panelLeft = new Panel();
            this.panelLogo = new Panel();
            this.lblFeature1 = new Label();
            this.lblFeature2 = new Label();
            this.lblFeature3 = new Label();
            this.lblFooter = new Label();
            this.lblSlogan = new Label();
            this.lblBrand = new Label();
            this.lblTitle = new Label();
            this.lblDatabaseFile = new Label();
            this.txtDatabaseFile = new TextBox();
            this.btnSelectFile = new Button();
            this.btnExtractDatabase = new Button();
            this.lblMode = new Label();
            this.rbUpgrade = new RadioButton();
            this.rbLogin = new RadioButton();
            this.lblPassword = new Label();
            this.lblAccount = new Label();
            this.txtAccount = new TextBox();
            this.txtPassword = new TextBox();
            this.chkRemote = new CheckBox();
            this.btnLogin = new Button();
            this.lblStatus = new Label();
            this.panelTitleBar = new Panel();
            this.btnClose = new Button();
            this.lblFilePath = new Label();
            this.imageListLed = new ImageList(this.components);
            this.panelLed = new Panel();
            this.toolTip = new ToolTip(this.components);
            this.panelLeft.SuspendLayout();
            this.panelTitleBar.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelLeft
            // 
            this.panelLeft.BackColor = Color.FromArgb(52, 73, 94);
            this.panelLeft.Controls.Add(this.panelLogo);
            this.panelLeft.Controls.Add(this.lblFeature1);
            this.panelLeft.Controls.Add(this.lblFeature2);
            this.panelLeft.Controls.Add(this.lblFeature3);
            this.panelLeft.Controls.Add(this.lblFooter);
            this.panelLeft.Controls.Add(this.lblSlogan);
            this.panelLeft.Controls.Add(this.lblBrand);
            this.panelLeft.Dock = DockStyle.Left;
            this.panelLeft.Location = new Point(0, 0);
            this.panelLeft.Name = StringTable.StringTable.Get(1218);
            this.panelLeft.Size = new Size(455, 636);
            this.panelLeft.TabIndex = 101;
            this.panelLeft.MouseDown += new MouseEventHandler(this.panelTitleBar_MouseDown);
            this.panelLeft.MouseMove += new MouseEventHandler(this.panelTitleBar_MouseMove);
            this.panelLeft.MouseUp += new MouseEventHandler(this.panelTitleBar_MouseUp);
            // 
            // panelLogo
            // 
            this.panelLogo.BackgroundImage = (Image)resources.GetObject(StringTable.StringTable.Get(2512));
            this.panelLogo.BackgroundImageLayout = ImageLayout.Zoom;
            this.panelLogo.Location = new Point(121, 67);
            this.panelLogo.Name = StringTable.StringTable.Get(1234);
            this.panelLogo.Size = new Size(192, 149);
            this.panelLogo.TabIndex = 103;
            // 
            // lblFeature1
            // 
            this.lblFeature1.AutoSize = true;
            this.lblFeature1.BackColor = Color.Transparent;
            this.lblFeature1.Font = new Font(StringTable.StringTable.Get(1250), 10F, FontStyle.Bold);
            this.lblFeature1.ForeColor = Color.White;
            this.lblFeature1.Location = new Point(111, 490);
            this.lblFeature1.Name = StringTable.StringTable.Get(2560);
            this.lblFeature1.Size = new Size(233, 27);
            this.lblFeature1.TabIndex = 102;
            this.lblFeature1.Text = StringTable.StringTable.Get(2576);
            // 
            // lblFeature2
            // 
            this.lblFeature2.AutoSize = true;
            this.lblFeature2.BackColor = Color.Transparent;
            this.lblFeature2.Font = new Font(StringTable.StringTable.Get(1250), 10F, FontStyle.Bold);
            this.lblFeature2.ForeColor = Color.White;
            this.lblFeature2.Location = new Point(100, 452);
            this.lblFeature2.Name = StringTable.StringTable.Get(2606);
            this.lblFeature2.Size = new Size(254, 27);
            this.lblFeature2.TabIndex = 102;
            this.lblFeature2.Text = StringTable.StringTable.Get(2622);
            // 
            // lblFeature3
            // 
            this.lblFeature3.AutoSize = true;
            this.lblFeature3.BackColor = Color.Transparent;
            this.lblFeature3.Font = new Font(StringTable.StringTable.Get(1250), 10F, FontStyle.Bold);
            this.lblFeature3.ForeColor = Color.White;
            this.lblFeature3.Location = new Point(71, 412);
            this.lblFeature3.Name = StringTable.StringTable.Get(2654);
            this.lblFeature3.Size = new Size(312, 27);
            this.lblFeature3.TabIndex = 102;
            this.lblFeature3.Text = StringTable.StringTable.Get(2670);
            // 
            // lblFooter
            // 
            this.lblFooter.AutoSize = true;
            this.lblFooter.Font = new Font(StringTable.StringTable.Get(1250), 8F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.lblFooter.ForeColor = Color.FromArgb(149, 165, 166);
            this.lblFooter.Location = new Point(12, 606);
            this.lblFooter.Name = StringTable.StringTable.Get(1518);
            this.lblFooter.Size = new Size(93, 21);
            this.lblFooter.TabIndex = 112;
            this.lblFooter.Text = StringTable.StringTable.Get(2704);
            // 
            // lblSlogan
            // 
            this.lblSlogan.AutoSize = true;
            this.lblSlogan.BackColor = Color.Transparent;
            this.lblSlogan.Font = new Font(StringTable.StringTable.Get(1250), 14F, FontStyle.Bold);
            this.lblSlogan.ForeColor = Color.White;
            this.lblSlogan.Location = new Point(37, 331);
            this.lblSlogan.Name = StringTable.StringTable.Get(2730);
            this.lblSlogan.Size = new Size(381, 37);
            this.lblSlogan.TabIndex = 102;
            this.lblSlogan.Text = StringTable.StringTable.Get(2746);
            // 
            // lblBrand
            // 
            this.lblBrand.AutoSize = true;
            this.lblBrand.BackColor = Color.Transparent;
            this.lblBrand.Font = new Font(StringTable.StringTable.Get(1250), 28F, FontStyle.Bold);
            this.lblBrand.ForeColor = Color.White;
            this.lblBrand.Location = new Point(60, 224);
            this.lblBrand.Name = StringTable.StringTable.Get(1676);
            this.lblBrand.Size = new Size(334, 75);
            this.lblBrand.TabIndex = 102;
            this.lblBrand.Text = StringTable.StringTable.Get(2780);
            // 
            // lblTitle
            // 
            this.lblTitle.AutoSize = true;
            this.lblTitle.Font = new Font(StringTable.StringTable.Get(1250), 16F, FontStyle.Bold);
            this.lblTitle.ForeColor = Color.FromArgb(44, 62, 80);
            this.lblTitle.Location = new Point(474, 48);
            this.lblTitle.Name = StringTable.StringTable.Get(1550);
            this.lblTitle.Size = new Size(146, 42);
            this.lblTitle.TabIndex = 102;
            this.lblTitle.Text = StringTable.StringTable.Get(2800);
            // 
            // lblDatabaseFile
            // 
            this.lblDatabaseFile.AutoSize = true;
            this.lblDatabaseFile.Font = new Font(StringTable.StringTable.Get(1250), 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(134)));
            this.lblDatabaseFile.ForeColor = Color.FromArgb(44, 62, 80);
            this.lblDatabaseFile.Location = new Point(477, 99);
            this.lblDatabaseFile.Name = StringTable.StringTable.Get(2812);
            this.lblDatabaseFile.Size = new Size(102, 25);
            this.lblDatabaseFile.TabIndex = 103;
            this.lblDatabaseFile.Text = StringTable.StringTable.Get(2828);
            // 
            // txtDatabaseFile
            // 
            this.txtDatabaseFile.BackColor = Color.White;
            this.txtDatabaseFile.Font = new Font(StringTable.StringTable.Get(1250), 9F);
            this.txtDatabaseFile.ForeColor = Color.Black;
            this.txtDatabaseFile.Location = new Point(478, 133);
            this.txtDatabaseFile.Multiline = true;
            this.txtDatabaseFile.Name = StringTable.StringTable.Get(2842);
            this.txtDatabaseFile.ReadOnly = true;
            this.txtDatabaseFile.Size = new Size(324, 36);
            this.txtDatabaseFile.TabIndex = 104;
            // 
            // btnSelectFile
            // 
            this.btnSelectFile.BackColor = Color.FromArgb(52, 73, 94);
            this.btnSelectFile.FlatAppearance.BorderSize = 0;
            this.btnSelectFile.FlatAppearance.MouseDownBackColor = Color.FromArgb(26, 37, 47);
            this.btnSelectFile.FlatAppearance.MouseOverBackColor = Color.FromArgb(44, 62, 80);
            this.btnSelectFile.FlatStyle = FlatStyle.Flat;
            this.btnSelectFile.Font = new Font(StringTable.StringTable.Get(1250), 9F);
            this.btnSelectFile.ForeColor = Color.White;
            this.btnSelectFile.Location = new Point(817, 133);
            this.btnSelectFile.Name = StringTable.StringTable.Get(1658);
            this.btnSelectFile.Size = new Size(112, 36);
            this.btnSelectFile.TabIndex = 105;
            this.btnSelectFile.Text = StringTable.StringTable.Get(2872);
            this.btnSelectFile.UseVisualStyleBackColor = false;
            this.btnSelectFile.Click += new EventHandler(this.btnSelectFile_Click);
            // 
            // btnExtractDatabase
            // 
            this.btnExtractDatabase.FlatStyle = FlatStyle.Popup;
            this.btnExtractDatabase.Font = new Font(StringTable.StringTable.Get(1250), 9F);
            this.btnExtractDatabase.ForeColor = Color.FromArgb(44, 62, 80);
            this.btnExtractDatabase.Location = new Point(817, 83);
            this.btnExtractDatabase.Name = StringTable.StringTable.Get(2884);
            this.btnExtractDatabase.Size = new Size(112, 36);
            this.btnExtractDatabase.TabIndex = 106;
            this.btnExtractDatabase.Text = StringTable.StringTable.Get(2162);
            this.btnExtractDatabase.UseVisualStyleBackColor = true;
            this.btnExtractDatabase.Click += new EventHandler(this.btnExtractDatabase_Click);
            // 
            // lblMode
            // 
            this.lblMode.AutoSize = true;
            this.lblMode.Font = new Font(StringTable.StringTable.Get(1250), 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(134)));
            this.lblMode.ForeColor = Color.FromArgb(44, 62, 80);
            this.lblMode.Location = new Point(477, 208);
            this.lblMode.Name = StringTable.StringTable.Get(2902);
            this.lblMode.Size = new Size(84, 25);
            this.lblMode.TabIndex = 103;
            this.lblMode.Text = StringTable.StringTable.Get(2918);
            // 
            // rbUpgrade
            // 
            this.rbUpgrade.AutoSize = true;
            this.rbUpgrade.Enabled = false;
            this.rbUpgrade.Font = new Font(StringTable.StringTable.Get(1250), 9F);
            this.rbUpgrade.ForeColor = Color.FromArgb(44, 62, 80);
            this.rbUpgrade.Location = new Point(483, 247);
            this.rbUpgrade.Name = StringTable.StringTable.Get(2930);
            this.rbUpgrade.Size = new Size(233, 28);
            this.rbUpgrade.TabIndex = 107;
            this.rbUpgrade.Text = StringTable.StringTable.Get(2958);
            this.rbUpgrade.UseVisualStyleBackColor = true;
            // 
            // rbLogin
            // 
            this.rbLogin.AutoSize = true;
            this.rbLogin.Checked = true;
            this.rbLogin.Font = new Font(StringTable.StringTable.Get(1250), 9F);
            this.rbLogin.ForeColor = Color.FromArgb(44, 62, 80);
            this.rbLogin.Location = new Point(789, 247);
            this.rbLogin.Name = StringTable.StringTable.Get(2984);
            this.rbLogin.Size = new Size(107, 28);
            this.rbLogin.TabIndex = 107;
            this.rbLogin.TabStop = true;
            this.rbLogin.Text = StringTable.StringTable.Get(3012);
            this.rbLogin.UseVisualStyleBackColor = true;
            // 
            // lblPassword
            // 
            this.lblPassword.AutoSize = true;
            this.lblPassword.Font = new Font(StringTable.StringTable.Get(1250), 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(134)));
            this.lblPassword.ForeColor = Color.FromArgb(44, 62, 80);
            this.lblPassword.Location = new Point(478, 383);
            this.lblPassword.Name = StringTable.StringTable.Get(3024);
            this.lblPassword.Size = new Size(48, 25);
            this.lblPassword.TabIndex = 108;
            this.lblPassword.Text = StringTable.StringTable.Get(3050);
            // 
            // lblAccount
            // 
            this.lblAccount.AutoSize = true;
            this.lblAccount.Font = new Font(StringTable.StringTable.Get(1250), 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(134)));
            this.lblAccount.ForeColor = Color.FromArgb(44, 62, 80);
            this.lblAccount.Location = new Point(478, 295);
            this.lblAccount.Name = StringTable.StringTable.Get(1584);
            this.lblAccount.Size = new Size(48, 25);
            this.lblAccount.TabIndex = 109;
            this.lblAccount.Text = StringTable.StringTable.Get(3058);
            // 
            // txtAccount
            // 
            this.txtAccount.BackColor = Color.White;
            this.txtAccount.Font = new Font(StringTable.StringTable.Get(1250), 9F);
            this.txtAccount.ForeColor = Color.Black;
            this.txtAccount.Location = new Point(478, 322);
            this.txtAccount.Multiline = true;
            this.txtAccount.Name = StringTable.StringTable.Get(3066);
            this.txtAccount.Size = new Size(451, 36);
            this.txtAccount.TabIndex = 104;
            // 
            // txtPassword
            // 
            this.txtPassword.BackColor = Color.White;
            this.txtPassword.Font = new Font(StringTable.StringTable.Get(1250), 9F);
            this.txtPassword.ForeColor = Color.Black;
            this.txtPassword.Location = new Point(481, 410);
            this.txtPassword.Multiline = true;
            this.txtPassword.Name = StringTable.StringTable.Get(3092);
            this.txtPassword.PasswordChar = '*';
            this.txtPassword.Size = new Size(448, 36);
            this.txtPassword.TabIndex = 104;
            // 
            // chkRemote
            // 
            this.chkRemote.AutoSize = true;
            this.chkRemote.Font = new Font(StringTable.StringTable.Get(1250), 8F);
            this.chkRemote.ForeColor = Color.FromArgb(149, 165, 166);
            this.chkRemote.Location = new Point(483, 453);
            this.chkRemote.Margin = new Padding(3, 4, 3, 4);
            this.chkRemote.Name = StringTable.StringTable.Get(3118);
            this.chkRemote.Size = new Size(100, 25);
            this.chkRemote.TabIndex = 110;
            this.chkRemote.Text = StringTable.StringTable.Get(3144);
            this.chkRemote.UseVisualStyleBackColor = true;
            // 
            // btnLogin
            // 
            this.btnLogin.BackColor = Color.FromArgb(243, 156, 18);
            this.btnLogin.FlatAppearance.BorderSize = 0;
            this.btnLogin.FlatStyle = FlatStyle.Flat;
            this.btnLogin.Font = new Font(StringTable.StringTable.Get(1250), 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.btnLogin.ForeColor = Color.White;
            this.btnLogin.Location = new Point(483, 502);
            this.btnLogin.Margin = new Padding(3, 4, 3, 4);
            this.btnLogin.Name = StringTable.StringTable.Get(3156);
            this.btnLogin.Size = new Size(446, 49);
            this.btnLogin.TabIndex = 111;
            this.btnLogin.Text = StringTable.StringTable.Get(3176);
            this.btnLogin.UseVisualStyleBackColor = false;
            this.btnLogin.Click += new EventHandler(this.btnLogin_Click);
            // 
            // lblStatus
            // 
            this.lblStatus.AutoSize = true;
            this.lblStatus.Font = new Font(StringTable.StringTable.Get(1250), 8F);
            this.lblStatus.ForeColor = Color.Firebrick;
            this.lblStatus.Location = new Point(477, 606);
            this.lblStatus.Name = StringTable.StringTable.Get(1262);
            this.lblStatus.Size = new Size(420, 21);
            this.lblStatus.TabIndex = 113;
            this.lblStatus.Text = StringTable.StringTable.Get(3184);
            // 
            // panelTitleBar
            // 
            this.panelTitleBar.BackColor = Color.FromArgb(236, 240, 241);
            this.panelTitleBar.Controls.Add(this.btnClose);
            this.panelTitleBar.Dock = DockStyle.Top;
            this.panelTitleBar.Location = new Point(455, 0);
            this.panelTitleBar.Name = StringTable.StringTable.Get(3242);
            this.panelTitleBar.Size = new Size(507, 40);
            this.panelTitleBar.TabIndex = 114;
            this.panelTitleBar.MouseDown += new MouseEventHandler(this.panelTitleBar_MouseDown);
            this.panelTitleBar.MouseMove += new MouseEventHandler(this.panelTitleBar_MouseMove);
            this.panelTitleBar.MouseUp += new MouseEventHandler(this.panelTitleBar_MouseUp);
            // 
            // btnClose
            // 
            this.btnClose.BackColor = Color.Transparent;
            this.btnClose.FlatAppearance.BorderSize = 0;
            this.btnClose.FlatStyle = FlatStyle.Flat;
            this.btnClose.ForeColor = Color.FromArgb(44, 62, 80);
            this.btnClose.Image = (Image)resources.GetObject(StringTable.StringTable.Get(3258));
            this.btnClose.Location = new Point(468, 3);
            this.btnClose.Name = StringTable.StringTable.Get(3288);
            this.btnClose.Size = new Size(36, 34);
            this.btnClose.TabIndex = 99;
            this.btnClose.UseVisualStyleBackColor = false;
            this.btnClose.Click += new EventHandler(this.btnClose_Click);
            // 
            // lblFilePath
            // 
            this.lblFilePath.Font = new Font(StringTable.StringTable.Get(1250), 8F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.lblFilePath.ForeColor = Color.FromArgb(149, 165, 166);
            this.lblFilePath.Location = new Point(479, 172);
            this.lblFilePath.Name = StringTable.StringTable.Get(3306);
            this.lblFilePath.Size = new Size(450, 31);
            this.lblFilePath.TabIndex = 112;
            this.lblFilePath.Tag = StringTable.StringTable.Get(3338);
            // 
            // imageListLed
            // 
            this.imageListLed.ImageStream = (ImageListStreamer)resources.GetObject(StringTable.StringTable.Get(3358));
            this.imageListLed.TransparentColor = Color.Transparent;
            this.imageListLed.Images.SetKeyName(0, StringTable.StringTable.Get(3406));
            this.imageListLed.Images.SetKeyName(1, StringTable.StringTable.Get(3438));
            this.imageListLed.Images.SetKeyName(2, StringTable.StringTable.Get(3472));
            // 
            // panelLed
            // 
            this.panelLed.BackgroundImageLayout = ImageLayout.Zoom;
            this.panelLed.Location = new Point(704, 243);
            this.panelLed.Name = StringTable.StringTable.Get(3506);
            this.panelLed.Size = new Size(32, 32);
            this.panelLed.TabIndex = 115;
            this.toolTip.SetToolTip(this.panelLed, StringTable.StringTable.Get(3522));
            this.panelLed.Click += new EventHandler(this.panelLed_Click);
            this.panelLed.MouseEnter += new EventHandler(this.panelLed_MouseEnter);
            this.panelLed.MouseLeave += new EventHandler(this.panelLed_MouseLeave);
            // 
            // loginForm2
            // 
            this.AutoScaleDimensions = new SizeF(9F, 18F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.FromArgb(236, 240, 241);
            this.ClientSize = new Size(962, 636);
            this.Controls.Add(this.panelLed);
            this.Controls.Add(this.panelTitleBar);
            this.Controls.Add(this.lblStatus);
            this.Controls.Add(this.lblFilePath);
            this.Controls.Add(this.btnLogin);
            this.Controls.Add(this.chkRemote);
            this.Controls.Add(this.lblPassword);
            this.Controls.Add(this.lblAccount);
            this.Controls.Add(this.rbLogin);
            this.Controls.Add(this.rbUpgrade);
            this.Controls.Add(this.btnExtractDatabase);
            this.Controls.Add(this.btnSelectFile);
            this.Controls.Add(this.txtPassword);
            this.Controls.Add(this.txtAccount);
            this.Controls.Add(this.txtDatabaseFile);
            this.Controls.Add(this.lblMode);
            this.Controls.Add(this.lblDatabaseFile);
            this.Controls.Add(this.lblTitle);
            this.Controls.Add(this.panelLeft);
            this.FormBorderStyle = FormBorderStyle.None;
            this.Icon = (Icon)resources.GetObject(StringTable.StringTable.Get(3538));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = StringTable.StringTable.Get(3562);
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = StringTable.StringTable.Get(3562);
            this.Load += new EventHandler(this.loginForm2_Load);
            this.panelLeft.ResumeLayout(false);
            this.panelLeft.PerformLayout();
            this.panelTitleBar.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
