using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using App.Dialogs;
using DbLikeSQLite;
using selveFen.Class;

namespace selveFen.From.FmYSrp.Child
{
    /// <summary>
    /// 修改任务的执行记录 tblYsdoM
    /// </summary>
    public class FmYsrp_EditSx : Form
    {
        public FmYsrp_EditSx(string id)
        {
            InitializeComponent();
            keyID = id;
        }

        private string keyID = string.Empty;
        private DblikeSql csql;
        private TaskInvoiceService db;
        private DataTable dtDoM;
        private Point mouseOffset;
        private bool isMouseDown;

        private IContainer components = null;
        private Panel panelMain;
        private Label lblTitle;
        private Button btnClose;
        private DataGridView dgvDoM;
        private Label lblEditSource;
        private TextBox txtEditSource;
        private Label lblStatus;
        private Button btnSave;
        private Button btnCancel;

        private void FmYsrp_EditSx_Load(object sender, EventArgs e)
        {
            if (csql == null)
            {
                csql = selveFen.Helpers.AppContext.Instance.csql;
            }
            if (db == null)
            {
                db = new TaskInvoiceService();
            }
            lblStatus.Text = "";

            OperationResult<DataTable> result = csql.Query("select ID, FID, SupSta, DoDate, DoCode, DoAmount, DoTaxRate, CANCEL_NOTE from tblYsdoM where FID='" + keyID.Replace("'", "''") + "' order by DoDate");
            if (!result.Success || result.Data.Rows.Count <= 0)
            {
                lblStatus.Text = "没有执行记录";
                btnSave.Enabled = false;
                return;
            }
            dtDoM = result.Data;
            dtDoM.AcceptChanges();
            dgvDoM.DataSource = dtDoM;
            dgvDoM.Columns["ID"].ReadOnly = true;
            dgvDoM.Columns["FID"].ReadOnly = true;
            dgvDoM.Columns["SupSta"].ReadOnly = true;
        }

        private async void btnSave_Click(object sender, EventArgs e)
        {
            // 检查授权
            var licenseResult = await LicenseValidator.VerifyLicense(LicenseValidator.GetLicenseSavePath());
            if (!licenseResult.IsValid)
            {
                MessageDialog.ShowMessage("授权验证失败：" + licenseResult.Message, 48, "提示");
                return;
            }
            Save();
        }

        private void Save()
        {
            Tuple<bool, string> saveResult;
            dgvDoM.EndEdit();
            (dgvDoM.CurrentRow?.DataBoundItem as DataRowView)?.EndEdit();
            if (dtDoM == null || dtDoM.GetChanges(DataRowState.Modified) == null)
            {
                MessageDialog.ShowMessage("没有修改", (int)MessageBoxIcon.Information, "提示");
                return;
            }
            if (txtEditSource.Text.Trim() == string.Empty)
            {
                MessageDialog.ShowMessage("请输入修改原因", (int)MessageBoxIcon.Warning, "提示");
                txtEditSource.Focus();
                return;
            }

            foreach (DataRow r in dtDoM.Rows)
            {
                if (r.RowState != DataRowState.Modified)
                {
                    continue;
                }
                var _inParams = new Dictionary<string, string>();
                _inParams.Add("ID", r["ID"].ToString());
                _inParams.Add("FID", r["FID"].ToString());
                _inParams.Add("SupSta", r["SupSta"].ToString());
                _inParams.Add("ColB", r["DoDate"].ToString());
                _inParams.Add("ColD", r["DoCode"].ToString());
                _inParams.Add("ColF", r["DoAmount"].ToString());
                _inParams.Add("ColI", r["DoTaxRate"].ToString());
                _inParams.Add("CANCEL_NOTE", r["CANCEL_NOTE"].ToString());
                _inParams.Add("EditSource", txtEditSource.Text.Trim());
                saveResult = db.YsdoMEdit(_inParams);
                if (!saveResult.Item1)
                {
                    MessageDialog.ShowMessage("保存数据时出错：" + saveResult.Item2, (int)MessageBoxIcon.Error, "错误");
                    return;
                }
            }

            MessageDialog.ShowMessage("保存成功", (int)MessageBoxIcon.Information, "提示");
            DialogResult = DialogResult.OK;
            Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            Close();
        }

        private void mainForm_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left)
            {
                return;
            }

            mouseOffset = new Point(e.X, e.Y);
            isMouseDown = true;
        }

        private void mainForm_MouseMove(object sender, MouseEventArgs e)
        {
            Point mousePos;
            if (!isMouseDown)
            {
                return;
            }

            mousePos = PointToScreen(new Point(e.X, e.Y));
            mousePos.Offset(-mouseOffset.X, -mouseOffset.Y);
            Location = mousePos;
        }

        private void mainForm_MouseUp(object sender, MouseEventArgs e)
        {
            this.isMouseDown = false;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.panelMain = new Panel();
            this.lblTitle = new Label();
            this.btnClose = new Button();
            this.dgvDoM = new DataGridView();
            this.lblEditSource = new Label();
            this.txtEditSource = new TextBox();
            this.lblStatus = new Label();
            this.btnSave = new Button();
            this.btnCancel = new Button();
            ((ISupportInitialize)(this.dgvDoM)).BeginInit();
            this.panelMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblTitle
            // 
            this.lblTitle.AutoSize = true;
            this.lblTitle.Font = new Font("微軟正黑體", 14F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(134)));
            this.lblTitle.ForeColor = Color.FromArgb(44, 62, 80);
            this.lblTitle.Location = new Point(21, 24);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Text = "修改执行记录";
            // 
            // btnClose
            // 
            this.btnClose.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.btnClose.DialogResult = DialogResult.Cancel;
            this.btnClose.FlatStyle = FlatStyle.Flat;
            this.btnClose.Location = new Point(870, 24);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new Size(32, 32);
            this.btnClose.Text = "×";
            this.btnClose.Click += new EventHandler(this.btnCancel_Click);
            // 
            // dgvDoM
            // 
            this.dgvDoM.AllowUserToAddRows = false;
            this.dgvDoM.AllowUserToDeleteRows = false;
            this.dgvDoM.BackgroundColor = Color.White;
            this.dgvDoM.Location = new Point(24, 71);
            this.dgvDoM.Name = "dgvDoM";
            this.dgvDoM.RowHeadersVisible = false;
            this.dgvDoM.Size = new Size(878, 240);
            this.dgvDoM.TabIndex = 0;
            // 
            // lblEditSource
            // 
            this.lblEditSource.Font = new Font("微軟正黑體", 10F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.lblEditSource.Location = new Point(24, 322);
            this.lblEditSource.Name = "lblEditSource";
            this.lblEditSource.Size = new Size(94, 31);
            this.lblEditSource.Text = "修改原因";
            this.lblEditSource.TextAlign = ContentAlignment.MiddleRight;
            // 
            // txtEditSource
            // 
            this.txtEditSource.Location = new Point(124, 322);
            this.txtEditSource.Name = "txtEditSource";
            this.txtEditSource.Size = new Size(778, 31);
            this.txtEditSource.TabIndex = 1;
            // 
            // lblStatus
            // 
            this.lblStatus.AutoSize = true;
            this.lblStatus.ForeColor = Color.FromArgb(231, 76, 60);
            this.lblStatus.Location = new Point(27, 394);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Text = "";
            // 
            // btnSave
            // 
            this.btnSave.BackColor = Color.FromArgb(44, 62, 80);
            this.btnSave.FlatStyle = FlatStyle.Flat;
            this.btnSave.ForeColor = Color.White;
            this.btnSave.Location = new Point(547, 373);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new Size(170, 65);
            this.btnSave.Text = "保存";
            this.btnSave.UseVisualStyleBackColor = false;
            this.btnSave.Click += new EventHandler(this.btnSave_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.FlatStyle = FlatStyle.Flat;
            this.btnCancel.Location = new Point(732, 373);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(170, 65);
            this.btnCancel.Text = "取消";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            // 
            // panelMain
            // 
            this.panelMain.BackColor = Color.FromArgb(245, 247, 250);
            this.panelMain.BorderStyle = BorderStyle.FixedSingle;
            this.panelMain.Controls.Add(this.lblStatus);
            this.panelMain.Controls.Add(this.btnCancel);
            this.panelMain.Controls.Add(this.btnSave);
            this.panelMain.Controls.Add(this.txtEditSource);
            this.panelMain.Controls.Add(this.lblEditSource);
            this.panelMain.Controls.Add(this.dgvDoM);
            this.panelMain.Controls.Add(this.lblTitle);
            this.panelMain.Controls.Add(this.btnClose);
            this.panelMain.Dock = DockStyle.Fill;
            this.panelMain.Name = "panelMain";
            this.panelMain.MouseDown += new MouseEventHandler(this.mainForm_MouseDown);
            this.panelMain.MouseMove += new MouseEventHandler(this.mainForm_MouseMove);
            this.panelMain.MouseUp += new MouseEventHandler(this.mainForm_MouseUp);
            // 
            // FmYsrp_EditSx
            // 
            this.AutoScaleDimensions = new SizeF(9F, 18F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.btnClose;
            this.ClientSize = new Size(930, 465);
            this.Controls.Add(this.panelMain);
            this.FormBorderStyle = FormBorderStyle.None;
            this.Name = "FmYsrp_EditSx";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "FmYsrp_EditSx";
            this.Load += new EventHandler(this.FmYsrp_EditSx_Load);
            ((ISupportInitialize)(this.dgvDoM)).EndInit();
            this.panelMain.ResumeLayout(false);
            this.panelMain.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
