namespace selveFen.From.FmYSrp.Child
{
    using System.Drawing;
    using System.Windows.Forms;

    public partial class AddRecordForm
    {
        #region 自動產生

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.headerLabel = new Label();
            this.cancelButton = new Button();
            this.contentPanel = new Panel();
            this.layoutPanel = new TableLayoutPanel();
            this.dateCaptionLabel = new Label();
            this.nameLabel = new Label();
            this.codeLabel = new Label();
            this.typeLabel = new Label();
            this.amountLabel = new Label();
            this.infoLabel = new Label();
            this.statusLabel = new Label();
            this.ownerLabel = new Label();
            this.noteLabel = new Label();
            this.balanceLabel = new Label();
            this.referenceLabel = new Label();
            this.currencyLabel = new Label();
            this.categoryComboBox = new ComboBox();
            this.accountComboBox = new ComboBox();
            this.amountTextBox = new TextBox();
            this.noteTextBox = new TextBox();
            this.statusComboBox = new ComboBox();
            this.groupComboBox = new ComboBox();
            this.nameTextBox = new TextBox();
            this.codeTextBox = new TextBox();
            this.referenceTextBox = new TextBox();
            this.dueDatePicker = new DateTimePicker();
            this.hintLabel = new Label();
            this.saveButton = new Button();
            this.clearButton = new Button();
            this.errorLabel = new Label();
            this.emailTextBox = new TextBox();
            this.emailLabel = new Label();
            this.addressLabel = new Label();
            this.messageLabel = new Label();
            this.toolTip = new ToolTip(this.components);
            this.secondaryLabel = new Label();
            this.warningLabel = new Label();
            this.statusMessageLabel = new Label();
            this.statusTextBox = new TextBox();
            this.detailTextBox = new TextBox();
            this.contentPanel.SuspendLayout();
            this.layoutPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // label_Title
            // 
            this.headerLabel.Dock = DockStyle.Top;
            this.headerLabel.Font = new Font("微軟正黑體", 14F, FontStyle.Bold, GraphicsUnit.Point, 134);
            this.headerLabel.ForeColor = Color.FromArgb(44, 62, 80);
            this.headerLabel.Name = "headerLabel";
            this.headerLabel.Size = new Size(760, 50);
            this.headerLabel.Text = "应收任务";
            this.headerLabel.TextAlign = ContentAlignment.MiddleLeft;
            this.headerLabel.MouseDown += new MouseEventHandler(this.OnTitleMouseDown);
            this.headerLabel.MouseMove += new MouseEventHandler(this.OnTitleMouseMove);
            this.headerLabel.MouseUp += new MouseEventHandler(this.OnTitleMouseUp);
            // 
            // captions
            // 
            this.typeLabel.Text = "客户";
            this.ownerLabel.Text = "单位";
            this.dateCaptionLabel.Text = "日期";
            this.amountLabel.Text = "天数";
            this.statusLabel.Text = "对接人";
            this.infoLabel.Text = "收款日期";
            this.nameLabel.Text = "税率";
            this.codeLabel.Text = "金额";
            this.referenceLabel.Text = "订金";
            this.noteLabel.Text = "备注";
            this.errorLabel.Text = "修改原因";
            this.statusMessageLabel.Text = "费用";
            this.warningLabel.Text = "费用";
            this.currencyLabel.Text = "大写";
            this.balanceLabel.Text = "大写";
            foreach (Label label in new Label[] { this.typeLabel, this.ownerLabel, this.dateCaptionLabel, this.amountLabel, this.statusLabel, this.infoLabel, this.nameLabel, this.codeLabel, this.referenceLabel, this.noteLabel, this.errorLabel, this.statusMessageLabel, this.warningLabel, this.currencyLabel, this.balanceLabel })
            {
                label.Dock = DockStyle.Fill;
                label.TextAlign = ContentAlignment.MiddleRight;
            }
            foreach (Control control in new Control[] { this.categoryComboBox, this.accountComboBox, this.dueDatePicker, this.amountTextBox, this.statusComboBox, this.groupComboBox, this.statusTextBox, this.detailTextBox, this.nameTextBox, this.codeTextBox, this.referenceTextBox, this.noteTextBox, this.emailTextBox, this.emailLabel, this.addressLabel, this.secondaryLabel })
            {
                control.Dock = DockStyle.Fill;
            }
            this.categoryComboBox.Name = "categoryComboBox";
            this.categoryComboBox.SelectedIndexChanged += new System.EventHandler(this.LoadFormData);
            this.accountComboBox.Name = "accountComboBox";
            this.dueDatePicker.Format = DateTimePickerFormat.Custom;
            this.dueDatePicker.CustomFormat = "yyyy-MM-dd";
            this.dueDatePicker.Name = "dueDatePicker";
            this.amountTextBox.Name = "amountTextBox";
            this.amountTextBox.KeyPress += new KeyPressEventHandler(this.OnNumericKeyPress);
            this.amountTextBox.TextChanged += new System.EventHandler(this.OnAmountTextChanged);
            this.statusComboBox.Name = "statusComboBox";
            this.groupComboBox.Name = "groupComboBox";
            this.statusTextBox.Name = "statusTextBox";
            this.statusTextBox.KeyPress += new KeyPressEventHandler(this.HandleNumericKeyPress);
            this.detailTextBox.Name = "detailTextBox";
            this.detailTextBox.KeyPress += new KeyPressEventHandler(this.HandleNumericKeyPress);
            this.secondaryLabel.Name = "secondaryLabel";
            this.nameTextBox.Name = "nameTextBox";
            this.codeTextBox.Name = "codeTextBox";
            this.codeTextBox.KeyPress += new KeyPressEventHandler(this.HandleNumericKeyPress);
            this.codeTextBox.TextChanged += new System.EventHandler(this.FormatAmountInput);
            this.emailLabel.Name = "emailLabel";
            this.referenceTextBox.Name = "referenceTextBox";
            this.referenceTextBox.ReadOnly = true;
            this.addressLabel.Name = "addressLabel";
            this.noteTextBox.Name = "noteTextBox";
            this.emailTextBox.Name = "emailTextBox";
            // 
            // layoutPanel
            // 
            this.layoutPanel.ColumnCount = 4;
            this.layoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 100F));
            this.layoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this.layoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 100F));
            this.layoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this.layoutPanel.Controls.Add(this.typeLabel, 0, 0);
            this.layoutPanel.Controls.Add(this.categoryComboBox, 1, 0);
            this.layoutPanel.Controls.Add(this.ownerLabel, 2, 0);
            this.layoutPanel.Controls.Add(this.accountComboBox, 3, 0);
            this.layoutPanel.Controls.Add(this.dateCaptionLabel, 0, 1);
            this.layoutPanel.Controls.Add(this.dueDatePicker, 1, 1);
            this.layoutPanel.Controls.Add(this.amountLabel, 2, 1);
            this.layoutPanel.Controls.Add(this.amountTextBox, 3, 1);
            this.layoutPanel.Controls.Add(this.statusLabel, 0, 2);
            this.layoutPanel.Controls.Add(this.statusComboBox, 1, 2);
            this.layoutPanel.Controls.Add(this.infoLabel, 2, 2);
            this.layoutPanel.Controls.Add(this.groupComboBox, 3, 2);
            this.layoutPanel.Controls.Add(this.statusMessageLabel, 0, 3);
            this.layoutPanel.Controls.Add(this.statusTextBox, 1, 3);
            this.layoutPanel.Controls.Add(this.warningLabel, 0, 4);
            this.layoutPanel.Controls.Add(this.detailTextBox, 1, 4);
            this.layoutPanel.Controls.Add(this.secondaryLabel, 2, 4);
            this.layoutPanel.Controls.Add(this.nameLabel, 0, 5);
            this.layoutPanel.Controls.Add(this.nameTextBox, 1, 5);
            this.layoutPanel.Controls.Add(this.codeLabel, 2, 5);
            this.layoutPanel.Controls.Add(this.codeTextBox, 3, 5);
            this.layoutPanel.Controls.Add(this.currencyLabel, 0, 6);
            this.layoutPanel.Controls.Add(this.emailLabel, 1, 6);
            this.layoutPanel.Controls.Add(this.referenceLabel, 0, 7);
            this.layoutPanel.Controls.Add(this.referenceTextBox, 1, 7);
            this.layoutPanel.Controls.Add(this.balanceLabel, 2, 7);
            this.layoutPanel.Controls.Add(this.addressLabel, 3, 7);
            this.layoutPanel.Controls.Add(this.noteLabel, 0, 8);
            this.layoutPanel.Controls.Add(this.noteTextBox, 1, 8);
            this.layoutPanel.Controls.Add(this.errorLabel, 0, 9);
            this.layoutPanel.Controls.Add(this.emailTextBox, 1, 9);
            this.layoutPanel.SetColumnSpan(this.statusTextBox, 3);
            this.layoutPanel.SetColumnSpan(this.secondaryLabel, 2);
            this.layoutPanel.SetColumnSpan(this.emailLabel, 3);
            this.layoutPanel.SetColumnSpan(this.noteTextBox, 3);
            this.layoutPanel.SetColumnSpan(this.emailTextBox, 3);
            this.layoutPanel.Dock = DockStyle.Top;
            this.layoutPanel.Name = "layoutPanel";
            this.layoutPanel.RowCount = 10;
            for (int i = 0; i < 10; i++)
            {
                this.layoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 38F));
            }
            this.layoutPanel.Size = new Size(760, 380);
            // 
            // hintLabel / messageLabel
            // 
            this.hintLabel.Dock = DockStyle.Top;
            this.hintLabel.Name = "hintLabel";
            this.hintLabel.Size = new Size(760, 24);
            this.messageLabel.Dock = DockStyle.Top;
            this.messageLabel.ForeColor = Color.FromArgb(231, 76, 60);
            this.messageLabel.Name = "messageLabel";
            this.messageLabel.Size = new Size(760, 24);
            // 
            // buttons
            // 
            this.saveButton.BackColor = Color.FromArgb(44, 62, 80);
            this.saveButton.FlatStyle = FlatStyle.Flat;
            this.saveButton.ForeColor = Color.White;
            this.saveButton.Location = new Point(420, 490);
            this.saveButton.Name = "saveButton";
            this.saveButton.Size = new Size(160, 50);
            this.saveButton.Text = "确定";
            this.saveButton.UseVisualStyleBackColor = false;
            this.saveButton.Click += new System.EventHandler(this.saveButton_Click);
            this.cancelButton.FlatStyle = FlatStyle.Flat;
            this.cancelButton.Location = new Point(590, 490);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new Size(160, 50);
            this.cancelButton.Text = "关闭";
            this.cancelButton.UseVisualStyleBackColor = true;
            this.cancelButton.Click += new System.EventHandler(this.button3_Click);
            this.clearButton.Location = new Point(10, 490);
            this.clearButton.Name = "clearButton";
            this.clearButton.Size = new Size(160, 50);
            this.clearButton.Text = "清除";
            this.clearButton.Visible = false;
            // 
            // contentPanel
            // 
            this.contentPanel.BackColor = Color.FromArgb(245, 247, 250);
            this.contentPanel.BorderStyle = BorderStyle.FixedSingle;
            this.contentPanel.Controls.Add(this.saveButton);
            this.contentPanel.Controls.Add(this.cancelButton);
            this.contentPanel.Controls.Add(this.clearButton);
            this.contentPanel.Controls.Add(this.messageLabel);
            this.contentPanel.Controls.Add(this.hintLabel);
            this.contentPanel.Controls.Add(this.layoutPanel);
            this.contentPanel.Controls.Add(this.headerLabel);
            this.contentPanel.Dock = DockStyle.Fill;
            this.contentPanel.Name = "contentPanel";
            // 
            // AddRecordForm
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new Size(762, 560);
            this.Controls.Add(this.contentPanel);
            this.FormBorderStyle = FormBorderStyle.None;
            this.Name = "AddRecordForm";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "AddRecordForm";
            this.Load += new System.EventHandler(this.HandleLoad);
            this.layoutPanel.ResumeLayout(false);
            this.layoutPanel.PerformLayout();
            this.contentPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
