using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace selveFen.From.FmYSrp.Child
{
    /// <summary>
    /// 显示修改记录（procCompareDataLog 的结果）
    /// </summary>
    public class FmDataShow : Form
    {
        public FmDataShow(DataTable dt)
        {
            InitializeComponent();
            dataTable = dt;
        }

        private DataTable dataTable;
        private Point mouseOffset;
        private bool isMouseDown;

        private IContainer components = null;
        private Panel panelMain;
        private Label lblTitle;
        private Button btnClose;
        private DataGridView dgvData;

        private void FmDataShow_Load(object sender, EventArgs e)
        {
            dgvData.DataSource = dataTable;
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

        private void btnClose_Click(object sender, EventArgs e)
        {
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

        private void InitializeComponent()
        {
            this.panelMain = new Panel();
            this.lblTitle = new Label();
            this.btnClose = new Button();
            this.dgvData = new DataGridView();
            ((ISupportInitialize)(this.dgvData)).BeginInit();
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
            this.lblTitle.Size = new Size(129, 37);
            this.lblTitle.TabIndex = 0;
            this.lblTitle.Text = "修改记录";
            // 
            // btnClose
            // 
            this.btnClose.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.btnClose.DialogResult = DialogResult.Cancel;
            this.btnClose.FlatStyle = FlatStyle.Flat;
            this.btnClose.Location = new Point(830, 24);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new Size(70, 32);
            this.btnClose.TabIndex = 2;
            this.btnClose.Text = "关闭";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new EventHandler(this.btnClose_Click);
            // 
            // dgvData
            // 
            this.dgvData.AllowUserToAddRows = false;
            this.dgvData.AllowUserToDeleteRows = false;
            this.dgvData.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right)));
            this.dgvData.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
            this.dgvData.BackgroundColor = Color.White;
            this.dgvData.Location = new Point(24, 71);
            this.dgvData.Name = "dgvData";
            this.dgvData.ReadOnly = true;
            this.dgvData.RowHeadersVisible = false;
            this.dgvData.Size = new Size(878, 360);
            this.dgvData.TabIndex = 1;
            // 
            // panelMain
            // 
            this.panelMain.BackColor = Color.FromArgb(245, 247, 250);
            this.panelMain.BorderStyle = BorderStyle.FixedSingle;
            this.panelMain.Controls.Add(this.dgvData);
            this.panelMain.Controls.Add(this.lblTitle);
            this.panelMain.Controls.Add(this.btnClose);
            this.panelMain.Dock = DockStyle.Fill;
            this.panelMain.Location = new Point(0, 0);
            this.panelMain.Name = "panelMain";
            this.panelMain.Size = new Size(930, 465);
            this.panelMain.TabIndex = 0;
            this.panelMain.MouseDown += new MouseEventHandler(this.mainForm_MouseDown);
            this.panelMain.MouseMove += new MouseEventHandler(this.mainForm_MouseMove);
            this.panelMain.MouseUp += new MouseEventHandler(this.mainForm_MouseUp);
            // 
            // FmDataShow
            // 
            this.AutoScaleDimensions = new SizeF(9F, 18F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.btnClose;
            this.ClientSize = new Size(930, 465);
            this.Controls.Add(this.panelMain);
            this.FormBorderStyle = FormBorderStyle.None;
            this.Name = "FmDataShow";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "FmDataShow";
            this.Load += new EventHandler(this.FmDataShow_Load);
            ((ISupportInitialize)(this.dgvData)).EndInit();
            this.panelMain.ResumeLayout(false);
            this.panelMain.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
