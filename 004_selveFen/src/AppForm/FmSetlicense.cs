using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using App.Dialogs;
using selveFen.Class;

namespace selveFen
{
    /// <summary>
    /// 授权设置：显示本机机器码，导入授权文件并保存到授权路径
    /// </summary>
    public class FmSetlicense : Form
    {
        private TextBox txtMachineCode;
        private TextBox txtLicense;
        private Button btnOpen;
        private Button btnSave;

        public FmSetlicense()
        {
            Text = "授权设置";
            StartPosition = FormStartPosition.CenterParent;
            Owner = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Visible); // 以打开它的窗口（登录窗口）为所有者，CenterParent 在其上居中
            ClientSize = new Size(520, 300);
            Font = new Font("微软雅黑", 10F);
            Controls.Add(new Label { Text = "本机机器码：", Location = new Point(16, 18), AutoSize = true });
            txtMachineCode = new TextBox { Name = "txtMachineCode", ReadOnly = true, Location = new Point(120, 14), Width = 380 };
            Controls.Add(txtMachineCode);
            Controls.Add(new Label { Text = "授权内容：", Location = new Point(16, 56), AutoSize = true });
            txtLicense = new TextBox { Name = "txtLicense", Multiline = true, ScrollBars = ScrollBars.Vertical, Location = new Point(16, 80), Size = new Size(484, 160) };
            Controls.Add(txtLicense);
            btnOpen = new Button { Name = "btnOpen", Text = "打开授权文件", Location = new Point(16, 252), Size = new Size(140, 34) };
            btnOpen.Click += btnOpen_Click;
            Controls.Add(btnOpen);
            btnSave = new Button { Name = "btnSave", Text = "保存授权", Location = new Point(360, 252), Size = new Size(140, 34) };
            btnSave.Click += btnSave_Click;
            Controls.Add(btnSave);
            Load += FmSetlicense_Load;
        }

        private async void FmSetlicense_Load(object sender, EventArgs e)
        {
            txtMachineCode.Text = await LicenseValidator.GetLocalMachineCode();
        }

        private void btnOpen_Click(object sender, EventArgs e)
        {
            using (var dialog = new OpenFileDialog { Filter = "授权文件(*.lic)|*.lic|所有文件(*.*)|*.*" })
            {
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    txtLicense.Text = File.ReadAllText(dialog.FileName, Encoding.UTF8).Trim();
                }
            }
        }

        private async void btnSave_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrWhiteSpace(txtLicense.Text))
            {
                MessageDialog.ShowMessage("请先打开或粘贴授权文件内容", (int)MessageBoxIcon.Warning, "提示");
                return;
            }

            // 先验证新授权内容，验证通过才替换已保存的授权文件
            string newLicensePath = Path.GetTempFileName();
            File.WriteAllText(newLicensePath, txtLicense.Text.Trim(), Encoding.UTF8);
            var result = await LicenseValidator.VerifyLicense(newLicensePath);
            if (!result.IsValid)
            {
                MessageDialog.ShowMessage("授权验证失败：" + result.Message, (int)MessageBoxIcon.Warning, "提示");
            }
            else
            {
                File.Copy(newLicensePath, LicenseValidator.GetLicenseSavePath(), true);
            }
            File.Delete(newLicensePath);

            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
