using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using App.Dialogs;
using FennedexMethod;
using DbLikeSQLite;
using selveFen.Class;

namespace selveFen.From.FmYSrp.Child
{
    /// <summary>
    /// 新增（任务ID）或修改（执行记录ID）一条执行记录 tblYsdoM
    /// </summary>
    public class FmYsrp_AddS : Form
    {
        public FmYsrp_AddS(bool isAdd, string id)
        {
            InitializeComponent();
            this.isAdd = isAdd;
            keyID = id;
        }

        private bool isAdd;
        private string keyID = string.Empty;
        private string taskID = string.Empty;
        private string supSta = string.Empty;
        private DblikeSql csql;
        private TaskInvoiceService db;
        private Point mouseOffset;
        private bool isMouseDown;

        private IContainer components = null;
        private Panel panelMain;
        private Label lblTitle;
        private Button btnClose;
        private TableLayoutPanel tableLayoutPanel;
        private Label lblTask;
        private TextBox txtTask;
        private Label lblDate;
        private DateTimePicker dtpDate;
        private Label lblCode;
        private TextBox txtCode;
        private Label lblAmount;
        private TextBox txtAmount;
        private Label lblAmountUpper;
        private Label lblTaxRate;
        private TextBox txtTaxRate;
        private Label lblNote;
        private TextBox txtNote;
        private Label lblEditSource;
        private TextBox txtEditSource;
        private Label lblStatus;
        private Button btnSave;
        private Button btnCancel;

        private void FmYsrp_AddS_Load(object sender, EventArgs e)
        {
            OperationResult<DataTable> result;
            DataRow r;

            if (csql == null)
            {
                csql = selveFen.Helpers.AppContext.Instance.csql;
            }
            if (db == null)
            {
                db = new TaskInvoiceService();
            }
            lblStatus.Text = "";
            lblEditSource.Visible = !isAdd;
            txtEditSource.Visible = !isAdd;

            if (isAdd)
            {
                taskID = keyID;
                result = csql.Query("select * from tblYs where ID='" + keyID.Replace("'", "''") + "'");
                if (!result.Success || result.Data.Rows.Count <= 0)
                {
                    lblStatus.Text = "数据异常";
                    btnSave.Enabled = false;
                    return;
                }
                r = result.Data.Rows[0];
                txtTask.Text = r["ID"].ToString() + "  " + r["ProvideUnit"].ToString();
                txtTaxRate.Text = r["TranTaxRate"].ToString();
                return;
            }

            result = csql.Query("select * from tblYsdoM where ID='" + keyID.Replace("'", "''") + "'");
            if (!result.Success || result.Data.Rows.Count <= 0)
            {
                lblStatus.Text = "数据异常";
                btnSave.Enabled = false;
                return;
            }
            r = result.Data.Rows[0];
            taskID = r["FID"].ToString();
            supSta = r["SupSta"].ToString();
            txtTask.Text = taskID;
            dtpDate.Value = DateTime.Parse(r["DoDate"].ToString());
            txtCode.Text = r["DoCode"].ToString();
            txtAmount.Text = r["DoAmount"].ToString();
            txtTaxRate.Text = r["DoTaxRate"].ToString();
            txtNote.Text = r["CANCEL_NOTE"].ToString();
        }

        private void txtAmount_TextChanged(object sender, EventArgs e)
        {
            lblAmountUpper.Text = CMod.CStringToUpMoney(txtAmount.Text);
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
            var _inParams = new Dictionary<string, string>();
            _inParams.Add("ID", isAdd ? taskID : keyID);
            _inParams.Add("ColB", dtpDate.Value.ToString("yyyy-MM-dd"));
            _inParams.Add("ColD", txtCode.Text.Trim());
            _inParams.Add("ColF", txtAmount.Text.Trim());
            _inParams.Add("ColI", txtTaxRate.Text.Trim());
            _inParams.Add("CANCEL_NOTE", txtNote.Text.Trim());

            if (isAdd)
            {
                saveResult = db.YsdoMAdd(_inParams);
            }
            else
            {
                if (txtEditSource.Text.Trim() == string.Empty)
                {
                    MessageDialog.ShowMessage("请输入修改原因", (int)MessageBoxIcon.Warning, "提示");
                    txtEditSource.Focus();
                    return;
                }
                _inParams.Add("FID", taskID);
                _inParams.Add("SupSta", supSta);
                _inParams.Add("EditSource", txtEditSource.Text.Trim());
                saveResult = db.YsdoMEdit(_inParams);
            }
            if (!saveResult.Item1)
            {
                MessageDialog.ShowMessage("保存数据时出错：" + saveResult.Item2, (int)MessageBoxIcon.Error, "错误");
                return;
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
            this.tableLayoutPanel = new TableLayoutPanel();
            this.lblTask = new Label();
            this.txtTask = new TextBox();
            this.lblDate = new Label();
            this.dtpDate = new DateTimePicker();
            this.lblCode = new Label();
            this.txtCode = new TextBox();
            this.lblAmount = new Label();
            this.txtAmount = new TextBox();
            this.lblAmountUpper = new Label();
            this.lblTaxRate = new Label();
            this.txtTaxRate = new TextBox();
            this.lblNote = new Label();
            this.txtNote = new TextBox();
            this.lblEditSource = new Label();
            this.txtEditSource = new TextBox();
            this.lblStatus = new Label();
            this.btnSave = new Button();
            this.btnCancel = new Button();
            this.tableLayoutPanel.SuspendLayout();
            this.panelMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // labels
            // 
            this.lblTask.Text = "任务";
            this.lblDate.Text = "执行日期";
            this.lblCode.Text = "执行单号";
            this.lblAmount.Text = "执行金额";
            this.lblTaxRate.Text = "税率";
            this.lblNote.Text = "备注";
            this.lblEditSource.Text = "修改原因";
            foreach (Label label in new Label[] { this.lblTask, this.lblDate, this.lblCode, this.lblAmount, this.lblTaxRate, this.lblNote, this.lblEditSource })
            {
                label.Dock = DockStyle.Fill;
                label.Font = new Font("微軟正黑體", 10F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
                label.TextAlign = ContentAlignment.MiddleRight;
            }
            // 
            // inputs
            // 
            this.txtTask.Dock = DockStyle.Fill;
            this.txtTask.Name = "txtTask";
            this.txtTask.ReadOnly = true;
            this.dtpDate.Dock = DockStyle.Fill;
            this.dtpDate.Format = DateTimePickerFormat.Custom;
            this.dtpDate.CustomFormat = "yyyy-MM-dd";
            this.dtpDate.Name = "dtpDate";
            this.txtCode.Dock = DockStyle.Fill;
            this.txtCode.Name = "txtCode";
            this.txtAmount.Dock = DockStyle.Fill;
            this.txtAmount.Name = "txtAmount";
            this.txtAmount.TextChanged += new EventHandler(this.txtAmount_TextChanged);
            this.lblAmountUpper.Dock = DockStyle.Fill;
            this.lblAmountUpper.Name = "lblAmountUpper";
            this.lblAmountUpper.Text = "";
            this.lblAmountUpper.TextAlign = ContentAlignment.MiddleLeft;
            this.txtTaxRate.Dock = DockStyle.Fill;
            this.txtTaxRate.Name = "txtTaxRate";
            this.txtNote.Dock = DockStyle.Fill;
            this.txtNote.Name = "txtNote";
            this.txtEditSource.Dock = DockStyle.Fill;
            this.txtEditSource.Name = "txtEditSource";
            // 
            // tableLayoutPanel
            // 
            this.tableLayoutPanel.ColumnCount = 3;
            this.tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 100F));
            this.tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this.tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this.tableLayoutPanel.Controls.Add(this.lblTask, 0, 0);
            this.tableLayoutPanel.Controls.Add(this.txtTask, 1, 0);
            this.tableLayoutPanel.Controls.Add(this.lblDate, 0, 1);
            this.tableLayoutPanel.Controls.Add(this.dtpDate, 1, 1);
            this.tableLayoutPanel.Controls.Add(this.lblCode, 0, 2);
            this.tableLayoutPanel.Controls.Add(this.txtCode, 1, 2);
            this.tableLayoutPanel.Controls.Add(this.lblAmount, 0, 3);
            this.tableLayoutPanel.Controls.Add(this.txtAmount, 1, 3);
            this.tableLayoutPanel.Controls.Add(this.lblAmountUpper, 2, 3);
            this.tableLayoutPanel.Controls.Add(this.lblTaxRate, 0, 4);
            this.tableLayoutPanel.Controls.Add(this.txtTaxRate, 1, 4);
            this.tableLayoutPanel.Controls.Add(this.lblNote, 0, 5);
            this.tableLayoutPanel.Controls.Add(this.txtNote, 1, 5);
            this.tableLayoutPanel.Controls.Add(this.lblEditSource, 0, 6);
            this.tableLayoutPanel.Controls.Add(this.txtEditSource, 1, 6);
            this.tableLayoutPanel.SetColumnSpan(this.txtNote, 2);
            this.tableLayoutPanel.SetColumnSpan(this.txtEditSource, 2);
            this.tableLayoutPanel.Location = new Point(24, 71);
            this.tableLayoutPanel.Name = "tableLayoutPanel";
            this.tableLayoutPanel.RowCount = 7;
            for (int i = 0; i < 7; i++)
            {
                this.tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 38F));
            }
            this.tableLayoutPanel.Size = new Size(680, 266);
            this.tableLayoutPanel.TabIndex = 0;
            // 
            // lblTitle
            // 
            this.lblTitle.AutoSize = true;
            this.lblTitle.Font = new Font("微軟正黑體", 14F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(134)));
            this.lblTitle.ForeColor = Color.FromArgb(44, 62, 80);
            this.lblTitle.Location = new Point(21, 24);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Text = "执行记录";
            // 
            // btnClose
            // 
            this.btnClose.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.btnClose.DialogResult = DialogResult.Cancel;
            this.btnClose.FlatStyle = FlatStyle.Flat;
            this.btnClose.Location = new Point(690, 24);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new Size(32, 32);
            this.btnClose.Text = "×";
            this.btnClose.Click += new EventHandler(this.btnCancel_Click);
            // 
            // lblStatus
            // 
            this.lblStatus.AutoSize = true;
            this.lblStatus.ForeColor = Color.FromArgb(231, 76, 60);
            this.lblStatus.Location = new Point(27, 360);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Text = "";
            // 
            // btnSave
            // 
            this.btnSave.BackColor = Color.FromArgb(44, 62, 80);
            this.btnSave.FlatStyle = FlatStyle.Flat;
            this.btnSave.ForeColor = Color.White;
            this.btnSave.Location = new Point(380, 350);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new Size(150, 50);
            this.btnSave.Text = "保存";
            this.btnSave.UseVisualStyleBackColor = false;
            this.btnSave.Click += new EventHandler(this.btnSave_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.FlatStyle = FlatStyle.Flat;
            this.btnCancel.Location = new Point(550, 350);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(150, 50);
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
            this.panelMain.Controls.Add(this.tableLayoutPanel);
            this.panelMain.Controls.Add(this.lblTitle);
            this.panelMain.Controls.Add(this.btnClose);
            this.panelMain.Dock = DockStyle.Fill;
            this.panelMain.Name = "panelMain";
            this.panelMain.MouseDown += new MouseEventHandler(this.mainForm_MouseDown);
            this.panelMain.MouseMove += new MouseEventHandler(this.mainForm_MouseMove);
            this.panelMain.MouseUp += new MouseEventHandler(this.mainForm_MouseUp);
            // 
            // FmYsrp_AddS
            // 
            this.AutoScaleDimensions = new SizeF(9F, 18F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.btnClose;
            this.ClientSize = new Size(740, 420);
            this.Controls.Add(this.panelMain);
            this.FormBorderStyle = FormBorderStyle.None;
            this.Name = "FmYsrp_AddS";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "FmYsrp_AddS";
            this.Load += new EventHandler(this.FmYsrp_AddS_Load);
            this.tableLayoutPanel.ResumeLayout(false);
            this.tableLayoutPanel.PerformLayout();
            this.panelMain.ResumeLayout(false);
            this.panelMain.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
