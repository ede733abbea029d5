using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace selveFen.From.FmYSrp.Child
{
    public partial class FmYsrp_Info : Form
    {
        #region 自動產生

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FmYsrp_Info));
            this.buttonPanel = new Panel();
            this.webBrowser1 = new WebBrowser();
            this.printButton = new Button();
            this.exportButton = new Button();
            this.statusLabel = new Label();
            this.homeButton = new Button();
            this.nextButton = new Button();
            this.headerLabel = new Label();
            this.closeButton = new Button();
            this.buttonPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel_General
            // 
            this.buttonPanel.BackColor = Color.FromArgb(245, 247, 250);
            this.buttonPanel.BorderStyle = BorderStyle.FixedSingle;
            this.buttonPanel.Controls.Add(this.webBrowser1);
            this.buttonPanel.Controls.Add(this.printButton);
            this.buttonPanel.Controls.Add(this.exportButton);
            this.buttonPanel.Controls.Add(this.statusLabel);
            this.buttonPanel.Controls.Add(this.homeButton);
            this.buttonPanel.Controls.Add(this.nextButton);
            this.buttonPanel.Controls.Add(this.headerLabel);
            this.buttonPanel.Controls.Add(this.closeButton);
            this.buttonPanel.Dock = DockStyle.Fill;
            this.buttonPanel.Location = new Point(0, 0);
            this.buttonPanel.Name = "panel_General";
            this.buttonPanel.Size = new Size(850, 900);
            this.buttonPanel.TabIndex = 6;
            this.buttonPanel.MouseDown += new MouseEventHandler(this.HandleMouseDown);
            this.buttonPanel.MouseMove += new MouseEventHandler(this.HandleMouseMove);
            this.buttonPanel.MouseUp += new MouseEventHandler(this.HandleMouseUp);
            // 
            // browser_Doc
            // 
            this.webBrowser1.Location = new Point(21, 123);
            this.webBrowser1.MinimumSize = new Size(20, 20);
            this.webBrowser1.Name = "browser_Doc";
            this.webBrowser1.Size = new Size(805, 740);
            this.webBrowser1.TabIndex = 14;
            // 
            // btn_Cancel
            // 
            this.printButton.BackColor = Color.FromArgb(44, 62, 80);
            this.printButton.FlatAppearance.BorderSize = 0;
            this.printButton.FlatStyle = FlatStyle.Flat;
            this.printButton.Font = new Font("微軟正黑體", 9F, FontStyle.Regular, GraphicsUnit.Point, 134);
            this.printButton.ForeColor = Color.White;
            this.printButton.Image = (Image)resources.GetObject("btn_Cancel.Image");
            this.printButton.ImageAlign = ContentAlignment.MiddleRight;
            this.printButton.Location = new Point(412, 73);
            this.printButton.Name = "btn_Cancel";
            this.printButton.Size = new Size(145, 34);
            this.printButton.TabIndex = 13;
            this.printButton.Text = "取消";
            this.printButton.TextImageRelation = TextImageRelation.ImageBeforeText;
            this.printButton.UseVisualStyleBackColor = false;
            this.printButton.Visible = false;
            this.printButton.Click += new EventHandler(this.OnEditSxClick);
            // 
            // btn_Save
            // 
            this.exportButton.BackColor = Color.FromArgb(44, 62, 80);
            this.exportButton.FlatAppearance.BorderSize = 0;
            this.exportButton.FlatStyle = FlatStyle.Flat;
            this.exportButton.Font = new Font("微軟正黑體", 9F, FontStyle.Regular, GraphicsUnit.Point, 134);
            this.exportButton.ForeColor = Color.White;
            this.exportButton.Image = (Image)resources.GetObject("btn_Save.Image");
            this.exportButton.ImageAlign = ContentAlignment.MiddleRight;
            this.exportButton.Location = new Point(261, 73);
            this.exportButton.Name = "btn_Save";
            this.exportButton.Size = new Size(145, 34);
            this.exportButton.TabIndex = 13;
            this.exportButton.Text = "存檔";
            this.exportButton.TextImageRelation = TextImageRelation.ImageBeforeText;
            this.exportButton.UseVisualStyleBackColor = false;
            this.exportButton.Visible = false;
            this.exportButton.Click += new EventHandler(this.OnEditZxClick);
            // 
            // label_Status
            // 
            this.statusLabel.AutoSize = true;
            this.statusLabel.Font = new Font("微軟正黑體", 9F, FontStyle.Regular, GraphicsUnit.Point, 134);
            this.statusLabel.ForeColor = Color.FromArgb(231, 76, 60);
            this.statusLabel.Location = new Point(17, 866);
            this.statusLabel.Name = "label_Status";
            this.statusLabel.Size = new Size(42, 24);
            this.statusLabel.TabIndex = 12;
            this.statusLabel.Text = "狀態";
            // 
            // btn_Add
            // 
            this.homeButton.BackColor = Color.FromArgb(243, 156, 18);
            this.homeButton.FlatAppearance.BorderSize = 0;
            this.homeButton.FlatStyle = FlatStyle.Flat;
            this.homeButton.Font = new Font("微軟正黑體", 9F, FontStyle.Regular, GraphicsUnit.Point, 134);
            this.homeButton.ForeColor = Color.White;
            this.homeButton.Image = (Image)resources.GetObject("btn_Add.Image");
            this.homeButton.ImageAlign = ContentAlignment.MiddleRight;
            this.homeButton.Location = new Point(21, 73);
            this.homeButton.Name = "btn_Add";
            this.homeButton.Size = new Size(114, 34);
            this.homeButton.TabIndex = 7;
            this.homeButton.Text = "新增";
            this.homeButton.TextImageRelation = TextImageRelation.ImageBeforeText;
            this.homeButton.UseVisualStyleBackColor = false;
            this.homeButton.Visible = false;
            this.homeButton.Click += new EventHandler(this.OnAddClick);
            // 
            // btn_Delete
            // 
            this.nextButton.BackColor = Color.FromArgb(243, 156, 18);
            this.nextButton.FlatAppearance.BorderSize = 0;
            this.nextButton.FlatStyle = FlatStyle.Flat;
            this.nextButton.Font = new Font("微軟正黑體", 9F, FontStyle.Regular, GraphicsUnit.Point, 134);
            this.nextButton.ForeColor = Color.White;
            this.nextButton.Image = (Image)resources.GetObject("btn_Delete.Image");
            this.nextButton.ImageAlign = ContentAlignment.MiddleRight;
            this.nextButton.Location = new Point(141, 73);
            this.nextButton.Name = "btn_Delete";
            this.nextButton.Size = new Size(114, 34);
            this.nextButton.TabIndex = 8;
            this.nextButton.Text = "刪除";
            this.nextButton.TextImageRelation = TextImageRelation.ImageBeforeText;
            this.nextButton.UseVisualStyleBackColor = false;
            this.nextButton.Visible = false;
            this.nextButton.Click += new EventHandler(this.OnAddSClick);
            // 
            // label_Title
            // 
            this.headerLabel.AutoSize = true;
            this.headerLabel.Font = new Font("微軟正黑體", 14F, FontStyle.Bold, GraphicsUnit.Point, 134);
            this.headerLabel.ForeColor = Color.FromArgb(44, 62, 80);
            this.headerLabel.Location = new Point(14, 24);
            this.headerLabel.Name = "label_Title";
            this.headerLabel.Size = new Size(129, 37);
            this.headerLabel.TabIndex = 0;
            this.headerLabel.Text = "營收挹注資訊";
            this.headerLabel.Click += new EventHandler(this.OnReportShown);
            // 
            // btn_Leave
            // 
            this.closeButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.closeButton.BackColor = Color.Transparent;
            this.closeButton.DialogResult = DialogResult.Cancel;
            this.closeButton.FlatAppearance.BorderSize = 0;
            this.closeButton.FlatStyle = FlatStyle.Flat;
            this.closeButton.ForeColor = Color.FromArgb(44, 62, 80);
            this.closeButton.Image = (Image)resources.GetObject("btn_Leave.Image");
            this.closeButton.Location = new Point(790, 24);
            this.closeButton.Name = "btn_Leave";
            this.closeButton.Size = new Size(32, 32);
            this.closeButton.TabIndex = 2;
            this.closeButton.UseVisualStyleBackColor = false;
            this.closeButton.Click += new EventHandler(this.OnOkClicked);
            // 
            // FmYsrp_Info
            // 
            this.AutoScaleDimensions = new SizeF(9F, 18F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.closeButton;
            this.ClientSize = new Size(850, 900);
            this.Controls.Add(this.buttonPanel);
            this.FormBorderStyle = FormBorderStyle.None;
            this.Name = "FmYsrp_Info";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "FmYsrp_Info";
            this.Load += new EventHandler(this.UpdateButtonStates);
            this.buttonPanel.ResumeLayout(false);
            this.buttonPanel.PerformLayout();
            this.ResumeLayout(false);
        }
        #endregion

        internal static string ToDisplayText(object o)
        {
            if (o == null || o == DBNull.Value)
                return "";
            string text = o.ToString();
            if (string.IsNullOrWhiteSpace(text))
                return "";
            decimal value;
            if (!decimal.TryParse(text, out value))
                return text;
            if (value == decimal.Zero)
                return "";
            string formatted = Math.Abs(value).ToString("#,##0.##");
            if (value < decimal.Zero)
                return "(" + formatted + ")";
            return formatted;
        }
    }
}
