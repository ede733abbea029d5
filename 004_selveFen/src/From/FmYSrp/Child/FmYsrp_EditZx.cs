/*
 * A borderless dialog that loads one task row by key, shows its details read-only, takes an amount
 * and a note, and submits them. The Load handler fills the shared csql and db fields, and the save
 * button relies on them having been filled there. The amount box is filtered three ways: KeyPress
 * blocks most keystrokes, TextChanged cleans pasted or edited text through CheckInput, and Leave
 * shows the converted text beside it. The three panel mouse handlers share mouseOffset and
 * isMouseDown so the form can be dragged without a title bar.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Media;
using System.Windows.Forms;
using System.Text;
using App.Dialogs;
using FennedexMethod;
using DbLikeSQLite;
using selveFen.Class;

namespace selveFen.From.FmYSrp.Child
{
    public class FmYsrp_EditZx : Form
    {
        public FmYsrp_EditZx(string id)
        {
            InitializeComponent();
            // Set after InitializeComponent but read only in Load, so an empty id leaves every
            // field blank and shows the status text.
            keyID = id;
        }

        private string keyID = string.Empty;
        private DblikeSql csql;
        private TaskInvoiceService db;
        private Point mouseOffset;
        private bool isMouseDown;
        private string InputNumber = "";

        private IContainer components = null;
        private Label lblCode;
        private Label lblSection;
        private Label lblClient;
        private Label lblHouse;
        private Label lblRemark;
        private Label lblBillDate;
        private TableLayoutPanel tableLayoutPanel;
        private TextBox txtRemark;
        private Label lblHeader;
        private Label lblAmount;
        private TextBox txtAmount;
        private TextBox txtCode;
        private TextBox txtClient;
        private TextBox txtHouse;
        private TextBox txtBillDate;
        private Button btnClose;
        private Label lblStatus;
        private Button btnCancel;
        private Button btnSave;
        private Label lblTitle;
        private Panel panelMain;
        private Label lblNote;
        private TextBox txtNote;
        private Label lblInvoiceDate;
        private TextBox txtInvoiceDate;
        private Label lblAmountUpper;

        private void FmYsrp_EditZx_Load(object sender, EventArgs e)
        {
            OperationResult<DataTable> result = null;
            DataRow r = null;
            decimal d;

            if (csql == null)
            {
                csql = selveFen.Helpers.AppContext.Instance.csql;
            }
            if (db == null)
            {
                db = new TaskInvoiceService();
            }
            lblStatus.Text = "";

            if (string.Equals(keyID, string.Empty))
            {
                lblStatus.Text = "数据异常";
                return;
            }

            // Single quotes in the key are doubled because the key is concatenated into the SQL
            // text; rows whose Type is either of the two excluded values are never loaded.
            result = csql.Query("Select * From v_YsBillPayTask Where IDKEY='" + keyID.Replace("'", "''") +
                "' and (Type<>'再负' and Type<>'被负')");

            if (!result.Success || result.Data.Rows.Count <= 0)
            {
                lblStatus.Text = "数据异常";
                return;
            }

            r = result.Data.Rows[0];

            txtCode.Text = r["Code"].ToString();
            txtClient.Text = r["ClientDwName"].ToString();
            // DateTime.Parse throws if BillDate is empty or not a date, so this field assumes a
            // valid stored date.
            txtBillDate.Text = DateTime.Parse(r["BillDate"].ToString()).ToString("yyyy-MM-dd");
            txtHouse.Text = r["HouseID"].ToString();
            txtInvoiceDate.Text = r["InvoiceDate"].ToString();
            txtRemark.Text = r["Remark"].ToString();

            // An empty amount leaves the box blank and returns early; a value that fails TryParse
            // below is shown as 0.00.
            if (r["BcodeAmt"].ToString() == "")
            {
                txtAmount.Text = "";
                return;
            }
            d = 0;
            decimal.TryParse(r["BcodeAmt"].ToString(), out d);

            // Setting Text here raises txtAmount_TextChanged, whose CheckInput drops the group
            // separators, so 1234.5 shows as 1,234.50 and is then rewritten to 1234.50.
            txtAmount.Text = d.ToString("#,##0.00");
        }

        private void mainForm_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left)
            {
                return;
            }

            // The offset is the press point inside the panel, kept so the form moves with the
            // cursor instead of jumping to it.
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

            // Example: pressing at (10, 5) and moving to screen point (500, 300) puts the form at
            // (490, 295).
            mousePos = PointToScreen(new Point(e.X, e.Y));
            mousePos.Offset(-mouseOffset.X, -mouseOffset.Y);
            Location = mousePos;
        }

        private void mainForm_MouseUp(object sender, MouseEventArgs e)
        {
            this.isMouseDown = false;
        }


        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            Close();
        }

        private void txtAmount_Leave(object sender, EventArgs e)
        {
            lblAmountUpper.Text = CMod.CStringToUpMoney(txtAmount.Text);
        }

        private void txtAmount_TextChanged(object sender, EventArgs e)
        {
            string checkedText;
            string inputText;
            int i_old;
            TextBox tb;
            tb = sender as TextBox;
            if (tb == null)
            {
                return;
            }

            if (string.IsNullOrEmpty(tb.Text))
            {
                // Clearing the box is always accepted so the user can start over.
                InputNumber = tb.Text;
                return;
            }

            inputText = tb.Text;
            checkedText = CheckInput(inputText);
            if (inputText == checkedText)
            {
                InputNumber = checkedText;
                return;
            }

            // 处理中间修改的情况
            i_old = tb.SelectionStart;
            tb.Text = checkedText;
            tb.SelectionStart = Math.Max(0, i_old - (inputText.Length - checkedText.Length));
            SystemSounds.Beep.Play();
        }


        /// <summary>
        /// Keeps digits, at most one '.' that follows at least one digit, and one sign only as the
        /// first kept character; everything else is dropped. Examples: "1.2.3" gives "1.23", "-3-4"
        /// gives "-34", and a lone "+" gives "".
        /// </summary>
        private string CheckInput(string inputText)
        {
            int i;
            StringBuilder _sb;
            char chTmp;
            string s;
            bool bflag = false, is_sign = false;
            if (string.IsNullOrEmpty(inputText))
            {
                return inputText;
            }

            _sb = new StringBuilder();
            for (i = 0; i < inputText.Length; i++)
            {
                chTmp = inputText[i];
                if (Char.IsDigit(chTmp))
                {
                    _sb.Append(chTmp);
                }
                else if (chTmp == '.')
                {
                    if (bflag || _sb.Length <= 0)
                    {
                        continue;
                    }
                    _sb.Append(chTmp);
                    bflag = true;
                }
                else if (chTmp == '-' || chTmp == '+')
                {
                    if (is_sign || _sb.Length != 0)
                        continue;

                    _sb.Append(chTmp);
                    is_sign = true;
                }
            }

            s = _sb.ToString();
            if (s.Length == 1 && s[0] == '+')
            {
                return "";
            }

            if (s.StartsWith("."))
            {
                s = string.Concat("", s);
            }

            // Leading zeros are stripped only from whole numbers, so "00012" becomes "12" while
            // "0.5" and "0" are returned unchanged.
            if (s.Length <= 1 || s[0] != '0' || !char.IsDigit(s[1]) || s.Contains("."))
            {
                return s;
            }

            s = s.TrimStart(new[] { '0' });
            if (!string.IsNullOrEmpty(s) && (char.IsDigit(s[0]) || s[0] == '.'))
            {
                return s;
            }

            return string.Concat("", s);
        }


        private void txtAmount_KeyPress(object sender, KeyPressEventArgs e)
        {
            TextBox tb = sender as TextBox;
            if (tb == null)
            {
                return;
            }
            // Control characters such as backspace and clipboard shortcuts pass through, which is
            // why TextChanged must still clean pasted text.
            if (Char.IsControl(e.KeyChar))
            {
                return;
            }
            if (char.IsDigit(e.KeyChar))
            {
                return;
            }

            if (e.KeyChar == '.')
            {
                // A decimal point is refused in an empty box or when one is already present,
                // matching the rule in CheckInput.
                if (tb.Text.Contains(".") || tb.Text.Length == 0)
                {
                    e.Handled = true;
                }
                return;
            }

            if (e.KeyChar == '+' || e.KeyChar == '-')
            {
                // A sign is accepted only in an empty box with the caret at the start.
                if (tb.Text.Length != 0 || tb.SelectionStart != 0)
                {
                    e.Handled = true;
                }
                return;
            }

            e.Handled = true;
        }



        private void btnSave_Click(object sender, EventArgs e)
        {
            Tuple<bool, string> saveResult;
            decimal val = 0;
            if (!decimal.TryParse(txtAmount.Text, out val))
            {
                MessageDialog.ShowMessage("收款金额输入错误", (int)MessageBoxIcon.Information, "错误");
                txtAmount.Focus();
                return;
            }

            // Rejects more than two decimals. Example: 1.234 rounds to 1.23, which differs, so it
            // is refused.
            if (val != Math.Round(val, 2))
            {
                MessageDialog.ShowMessage("收款金额小数点后只允许2位", (int)MessageBoxIcon.Information, "错误");
                txtAmount.Focus();
                return;
            }

            if (txtNote.Text.Trim() == string.Empty)
            {
                MessageDialog.ShowMessage("请输入收款说明", (int)MessageBoxIcon.Information, "错误");
                txtNote.Focus();
                return;
            }

            var _inParams = new Dictionary<string, string>();
            _inParams.Add("ID", keyID);
            // Sent with exactly two decimals, so 12.5 is passed as "12.50".
            _inParams.Add("InvoiceIn", val.ToString("0.00"));
            _inParams.Add("EditSource", txtNote.Text.Trim());
            if (MessageDialog.ShowMessage("确认要收款！！", (int)MessageBoxButtons.YesNo | (int)MessageBoxIcon.Question, "青禾提醒！！") != DialogResult.OK)
            {
                return;
            }

            // Item1 reports success and Item2 carries the error text. On failure the dialog stays
            // open so the user can retry.
            saveResult = db.YsTaskEdit(_inParams);
            if (!saveResult.Item1)
            {
                MessageDialog.ShowMessage("保存数据时出错：" + saveResult.Item2, (int)MessageBoxIcon.Error, "错误");
                return;
            }

            MessageDialog.ShowMessage("收款成功", (int)MessageBoxIcon.Information, "提示");
            DialogResult = DialogResult.OK;
            Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The close button acts as the form's CancelButton and shares the cancel handler. The
        /// panel fills the borderless form and carries the drag handlers, and Load is hooked last.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FmYsrp_EditZx));
            this.lblCode = new Label();
            this.lblSection = new Label();
            this.lblClient = new Label();
            this.lblHouse = new Label();
            this.lblRemark = new Label();
            this.lblBillDate = new Label();
            this.txtRemark = new TextBox();
            this.lblHeader = new Label();
            this.btnClose = new Button();
            this.lblAmount = new Label();
            this.txtAmount = new TextBox();
            this.txtCode = new TextBox();
            this.txtHouse = new TextBox();
            this.txtBillDate = new TextBox();
            this.lblStatus = new Label();
            this.btnCancel = new Button();
            this.btnSave = new Button();
            this.tableLayoutPanel = new TableLayoutPanel();
            this.lblAmountUpper = new Label();
            this.lblInvoiceDate = new Label();
            this.lblNote = new Label();
            this.txtNote = new TextBox();
            this.txtClient = new TextBox();
            this.txtInvoiceDate = new TextBox();
            this.lblTitle = new Label();
            this.panelMain = new Panel();
            this.tableLayoutPanel.SuspendLayout();
            this.panelMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblCode
            // 
            this.lblCode.AutoSize = true;
            this.lblCode.Dock = DockStyle.Fill;
            this.lblCode.Font = new Font("", 10F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.lblCode.ForeColor = Color.FromArgb(44, 62, 80);
            this.lblCode.Location = new Point(3, 38);
            this.lblCode.Name = "lblCode";
            this.lblCode.Size = new Size(94, 38);
            this.lblCode.TabIndex = 3;
            this.lblCode.Text = "任务编号";
            this.lblCode.TextAlign = ContentAlignment.MiddleRight;
            // 
            // lblSection
            // 
            this.lblSection.AutoSize = true;
            this.lblSection.Dock = DockStyle.Fill;
            this.lblSection.Font = new Font("", 10F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(134)));
            this.lblSection.ForeColor = Color.FromArgb(44, 62, 80);
            this.lblSection.Location = new Point(3, 152);
            this.lblSection.Name = "lblSection";
            this.lblSection.Size = new Size(94, 38);
            this.lblSection.TabIndex = 3;
            this.lblSection.Text = "收款";
            this.lblSection.TextAlign = ContentAlignment.MiddleRight;
            // 
            // lblClient
            // 
            this.lblClient.AutoSize = true;
            this.lblClient.Dock = DockStyle.Fill;
            this.lblClient.Font = new Font("", 10F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.lblClient.ForeColor = Color.FromArgb(44, 62, 80);
            this.lblClient.Location = new Point(3, 76);
            this.lblClient.Name = "lblClient";
            this.lblClient.Size = new Size(94, 38);
            this.lblClient.TabIndex = 3;
            this.lblClient.Text = "客户";
            this.lblClient.TextAlign = ContentAlignment.MiddleRight;
            // 
            // lblHouse
            // 
            this.lblHouse.AutoSize = true;
            this.lblHouse.Dock = DockStyle.Fill;
            this.lblHouse.Font = new Font("", 10F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.lblHouse.ForeColor = Color.FromArgb(44, 62, 80);
            this.lblHouse.Location = new Point(427, 38);
            this.lblHouse.Name = "lblHouse";
            this.lblHouse.Size = new Size(199, 38);
            this.lblHouse.TabIndex = 3;
            this.lblHouse.Text = "单位";
            this.lblHouse.TextAlign = ContentAlignment.MiddleRight;
            // 
            // lblRemark
            // 
            this.lblRemark.AutoSize = true;
            this.lblRemark.Dock = DockStyle.Fill;
            this.lblRemark.Font = new Font("", 10F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.lblRemark.ForeColor = Color.FromArgb(44, 62, 80);
            this.lblRemark.Location = new Point(427, 114);
            this.lblRemark.Name = "lblRemark";
            this.lblRemark.Size = new Size(199, 38);
            this.lblRemark.TabIndex = 3;
            this.lblRemark.Text = "备注";
            this.lblRemark.TextAlign = ContentAlignment.MiddleRight;
            // 
            // lblBillDate
            // 
            this.lblBillDate.AutoSize = true;
            this.lblBillDate.Dock = DockStyle.Fill;
            this.lblBillDate.Font = new Font("", 10F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.lblBillDate.ForeColor = Color.FromArgb(44, 62, 80);
            this.lblBillDate.Location = new Point(3, 114);
            this.lblBillDate.Name = "lblBillDate";
            this.lblBillDate.Size = new Size(94, 38);
            this.lblBillDate.TabIndex = 3;
            this.lblBillDate.Text = "单据日期";
            this.lblBillDate.TextAlign = ContentAlignment.MiddleRight;
            // 
            // txtRemark
            // 
            this.txtRemark.BackColor = SystemColors.Info;
            this.txtRemark.Dock = DockStyle.Fill;
            this.txtRemark.Font = new Font("", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.txtRemark.ForeColor = Color.FromArgb(243, 156, 18);
            this.txtRemark.Location = new Point(632, 117);
            this.txtRemark.Name = "txtRemark";
            this.txtRemark.ReadOnly = true;
            this.txtRemark.Size = new Size(243, 31);
            this.txtRemark.TabIndex = 5;
            // 
            // lblHeader
            // 
            this.lblHeader.AutoSize = true;
            this.lblHeader.Dock = DockStyle.Fill;
            this.lblHeader.Font = new Font("", 10F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(134)));
            this.lblHeader.ForeColor = Color.FromArgb(44, 62, 80);
            this.lblHeader.Location = new Point(3, 0);
            this.lblHeader.Name = "lblHeader";
            this.lblHeader.Size = new Size(94, 38);
            this.lblHeader.TabIndex = 3;
            this.lblHeader.Text = "任务";
            this.lblHeader.TextAlign = ContentAlignment.MiddleRight;
            // 
            // btnClose
            // 
            this.btnClose.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.btnClose.BackColor = Color.Transparent;
            this.btnClose.DialogResult = DialogResult.Cancel;
            this.btnClose.FlatAppearance.BorderSize = 0;
            this.btnClose.FlatStyle = FlatStyle.Flat;
            this.btnClose.ForeColor = Color.FromArgb(44, 62, 80);
            this.btnClose.Image = ((Image)(resources.GetObject("btnClose.Image")));
            this.btnClose.Location = new Point(870, 24);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new Size(32, 32);
            this.btnClose.TabIndex = 2;
            this.btnClose.UseVisualStyleBackColor = false;
            this.btnClose.Click += new EventHandler(this.btnCancel_Click);
            // 
            // lblAmount
            // 
            this.lblAmount.AutoSize = true;
            this.lblAmount.Dock = DockStyle.Fill;
            this.lblAmount.Font = new Font("", 10F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.lblAmount.ForeColor = Color.FromArgb(44, 62, 80);
            this.lblAmount.Location = new Point(3, 190);
            this.lblAmount.Name = "lblAmount";
            this.lblAmount.Size = new Size(94, 38);
            this.lblAmount.TabIndex = 3;
            this.lblAmount.Text = "收款金额";
            this.lblAmount.TextAlign = ContentAlignment.MiddleRight;
            // 
            // txtAmount
            // 
            this.txtAmount.Dock = DockStyle.Fill;
            this.txtAmount.Font = new Font("", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.txtAmount.Location = new Point(103, 193);
            this.txtAmount.Name = "txtAmount";
            this.txtAmount.Size = new Size(243, 31);
            this.txtAmount.TabIndex = 5;
            this.txtAmount.TextChanged += new EventHandler(this.txtAmount_TextChanged);
            this.txtAmount.KeyPress += new KeyPressEventHandler(this.txtAmount_KeyPress);
            this.txtAmount.Leave += new EventHandler(this.txtAmount_Leave);
            // 
            // txtCode
            // 
            this.txtCode.BackColor = SystemColors.Info;
            this.txtCode.Dock = DockStyle.Fill;
            this.txtCode.Font = new Font("", 9F);
            this.txtCode.Location = new Point(103, 41);
            this.txtCode.Name = "txtCode";
            this.txtCode.ReadOnly = true;
            this.txtCode.Size = new Size(243, 31);
            this.txtCode.TabIndex = 8;
            // 
            // txtHouse
            // 
            this.txtHouse.BackColor = SystemColors.Info;
            this.txtHouse.Dock = DockStyle.Fill;
            this.txtHouse.Font = new Font("", 9F);
            this.txtHouse.Location = new Point(632, 41);
            this.txtHouse.Name = "txtHouse";
            this.txtHouse.ReadOnly = true;
            this.txtHouse.Size = new Size(243, 31);
            this.txtHouse.TabIndex = 9;
            // 
            // txtBillDate
            // 
            this.txtBillDate.BackColor = SystemColors.Info;
            this.txtBillDate.Dock = DockStyle.Fill;
            this.txtBillDate.Font = new Font("", 9F);
            this.txtBillDate.Location = new Point(103, 117);
            this.txtBillDate.Name = "txtBillDate";
            this.txtBillDate.ReadOnly = true;
            this.txtBillDate.Size = new Size(243, 31);
            this.txtBillDate.TabIndex = 10;
            // 
            // lblStatus
            // 
            this.lblStatus.AutoSize = true;
            this.lblStatus.Font = new Font("", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.lblStatus.ForeColor = Color.FromArgb(231, 76, 60);
            this.lblStatus.Location = new Point(27, 394);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new Size(42, 24);
            this.lblStatus.TabIndex = 6;
            this.lblStatus.Text = "";
            // 
            // btnCancel
            // 
            this.btnCancel.FlatAppearance.BorderColor = Color.FromArgb(52, 73, 94);
            this.btnCancel.FlatStyle = FlatStyle.Flat;
            this.btnCancel.Font = new Font("", 10F);
            this.btnCancel.ForeColor = Color.FromArgb(44, 62, 80);
            this.btnCancel.Location = new Point(732, 373);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(170, 65);
            this.btnCancel.TabIndex = 5;
            this.btnCancel.Text = "取消";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            // 
            // btnSave
            // 
            this.btnSave.BackColor = Color.FromArgb(52, 73, 94);
            this.btnSave.FlatAppearance.BorderSize = 0;
            this.btnSave.FlatStyle = FlatStyle.Flat;
            this.btnSave.Font = new Font("", 10F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.btnSave.ForeColor = Color.FromArgb(243, 156, 18);
            this.btnSave.Location = new Point(547, 373);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new Size(170, 65);
            this.btnSave.TabIndex = 5;
            this.btnSave.Text = "确认收款";
            this.btnSave.UseVisualStyleBackColor = false;
            this.btnSave.Click += new EventHandler(this.btnSave_Click);
            // 
            // tableLayoutPanel
            // 
            this.tableLayoutPanel.ColumnCount = 5;
            this.tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 100F));
            this.tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this.tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 75F));
            this.tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 205F));
            this.tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this.tableLayoutPanel.Controls.Add(this.lblAmountUpper, 2, 5);
            this.tableLayoutPanel.Controls.Add(this.lblCode, 0, 1);
            this.tableLayoutPanel.Controls.Add(this.lblSection, 0, 4);
            this.tableLayoutPanel.Controls.Add(this.lblClient, 0, 2);
            this.tableLayoutPanel.Controls.Add(this.lblHouse, 3, 1);
            this.tableLayoutPanel.Controls.Add(this.lblInvoiceDate, 3, 2);
            this.tableLayoutPanel.Controls.Add(this.lblRemark, 3, 3);
            this.tableLayoutPanel.Controls.Add(this.lblBillDate, 0, 3);
            this.tableLayoutPanel.Controls.Add(this.lblNote, 0, 6);
            this.tableLayoutPanel.Controls.Add(this.txtNote, 1, 6);
            this.tableLayoutPanel.Controls.Add(this.txtRemark, 4, 3);
            this.tableLayoutPanel.Controls.Add(this.lblHeader, 0, 0);
            this.tableLayoutPanel.Controls.Add(this.lblAmount, 0, 5);
            this.tableLayoutPanel.Controls.Add(this.txtAmount, 1, 5);
            this.tableLayoutPanel.Controls.Add(this.txtCode, 1, 1);
            this.tableLayoutPanel.Controls.Add(this.txtClient, 1, 2);
            this.tableLayoutPanel.Controls.Add(this.txtHouse, 4, 1);
            this.tableLayoutPanel.Controls.Add(this.txtInvoiceDate, 4, 2);
            this.tableLayoutPanel.Controls.Add(this.txtBillDate, 1, 3);
            this.tableLayoutPanel.Location = new Point(24, 71);
            this.tableLayoutPanel.Name = "tableLayoutPanel";
            this.tableLayoutPanel.RowCount = 8;
            this.tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 38F));
            this.tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 38F));
            this.tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 38F));
            this.tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 38F));
            this.tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 38F));
            this.tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 38F));
            this.tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 38F));
            this.tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            this.tableLayoutPanel.Size = new Size(878, 286);
            this.tableLayoutPanel.TabIndex = 4;
            // 
            // lblAmountUpper
            // 
            this.lblAmountUpper.AutoSize = true;
            this.tableLayoutPanel.SetColumnSpan(this.lblAmountUpper, 3);
            this.lblAmountUpper.Dock = DockStyle.Fill;
            this.lblAmountUpper.Font = new Font("", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.lblAmountUpper.ForeColor = Color.FromArgb(127, 140, 141);
            this.lblAmountUpper.Location = new Point(352, 190);
            this.lblAmountUpper.Name = "lblAmountUpper";
            this.lblAmountUpper.Size = new Size(523, 38);
            this.lblAmountUpper.TabIndex = 8;
            this.lblAmountUpper.Text = "";
            this.lblAmountUpper.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // lblInvoiceDate
            // 
            this.lblInvoiceDate.AutoSize = true;
            this.lblInvoiceDate.Dock = DockStyle.Fill;
            this.lblInvoiceDate.Font = new Font("", 10F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.lblInvoiceDate.ForeColor = Color.FromArgb(44, 62, 80);
            this.lblInvoiceDate.Location = new Point(427, 76);
            this.lblInvoiceDate.Name = "lblInvoiceDate";
            this.lblInvoiceDate.Size = new Size(199, 38);
            this.lblInvoiceDate.TabIndex = 3;
            this.lblInvoiceDate.Text = "开票日期";
            this.lblInvoiceDate.TextAlign = ContentAlignment.MiddleRight;
            // 
            // lblNote
            // 
            this.lblNote.AutoSize = true;
            this.lblNote.Dock = DockStyle.Fill;
            this.lblNote.Font = new Font("", 10F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.lblNote.ForeColor = Color.FromArgb(44, 62, 80);
            this.lblNote.Location = new Point(3, 228);
            this.lblNote.Name = "lblNote";
            this.lblNote.Size = new Size(94, 38);
            this.lblNote.TabIndex = 3;
            this.lblNote.Text = "收款说明";
            this.lblNote.TextAlign = ContentAlignment.MiddleRight;
            // 
            // txtNote
            // 
            this.tableLayoutPanel.SetColumnSpan(this.txtNote, 4);
            this.txtNote.Dock = DockStyle.Fill;
            this.txtNote.Font = new Font("", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.txtNote.Location = new Point(103, 231);
            this.txtNote.Name = "txtNote";
            this.txtNote.Size = new Size(772, 31);
            this.txtNote.TabIndex = 5;
            // 
            // txtClient
            // 
            this.txtClient.BackColor = SystemColors.Info;
            this.txtClient.Dock = DockStyle.Fill;
            this.txtClient.Font = new Font("", 9F);
            this.txtClient.Location = new Point(103, 79);
            this.txtClient.Name = "txtClient";
            this.txtClient.ReadOnly = true;
            this.txtClient.Size = new Size(243, 31);
            this.txtClient.TabIndex = 8;
            // 
            // txtInvoiceDate
            // 
            this.txtInvoiceDate.BackColor = SystemColors.Info;
            this.txtInvoiceDate.Dock = DockStyle.Fill;
            this.txtInvoiceDate.Font = new Font("", 9F);
            this.txtInvoiceDate.Location = new Point(632, 79);
            this.txtInvoiceDate.Name = "txtInvoiceDate";
            this.txtInvoiceDate.ReadOnly = true;
            this.txtInvoiceDate.Size = new Size(243, 31);
            this.txtInvoiceDate.TabIndex = 9;
            // 
            // lblTitle
            // 
            this.lblTitle.AutoSize = true;
            this.lblTitle.Font = new Font("", 14F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(134)));
            this.lblTitle.ForeColor = Color.FromArgb(44, 62, 80);
            this.lblTitle.Location = new Point(21, 24);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new Size(129, 37);
            this.lblTitle.TabIndex = 0;
            this.lblTitle.Text = "收款";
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
            this.panelMain.Location = new Point(0, 0);
            this.panelMain.Name = "panelMain";
            this.panelMain.Size = new Size(930, 465);
            this.panelMain.TabIndex = 5;
            this.panelMain.MouseDown += new MouseEventHandler(this.mainForm_MouseDown);
            this.panelMain.MouseMove += new MouseEventHandler(this.mainForm_MouseMove);
            this.panelMain.MouseUp += new MouseEventHandler(this.mainForm_MouseUp);
            // 
            // FmYsrp_EditZx
            // 
            this.AutoScaleDimensions = new SizeF(9F, 18F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.btnClose;
            this.ClientSize = new Size(930, 465);
            this.Controls.Add(this.panelMain);
            this.FormBorderStyle = FormBorderStyle.None;
            this.Name = "FmYsrp_EditZx";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "FmYsrp_EditZx";
            this.Load += new EventHandler(this.FmYsrp_EditZx_Load);
            this.tableLayoutPanel.ResumeLayout(false);
            this.tableLayoutPanel.PerformLayout();
            this.panelMain.ResumeLayout(false);
            this.panelMain.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
