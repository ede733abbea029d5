namespace Sqlite.From.Reports
{
    partial class ColumnLayoutPanel
    {
        private System.Windows.Forms.DataGridView Dgv2;

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.mainLayout = new System.Windows.Forms.TableLayoutPanel();
            this.StatusLabel = new System.Windows.Forms.Label();
            this.YearComboBox = new System.Windows.Forms.ComboBox();
            this.EnableCheckBox = new System.Windows.Forms.CheckBox();
            this.CategoryComboBox = new System.Windows.Forms.ComboBox();
            this.StartDateLabel = new System.Windows.Forms.Label();
            this.StartDatePicker = new System.Windows.Forms.DateTimePicker();
            this.EndDateLabel = new System.Windows.Forms.Label();
            this.EndDatePicker = new System.Windows.Forms.DateTimePicker();
            this.CustomerLabel = new System.Windows.Forms.Label();
            this.CustomerComboBox = new System.Windows.Forms.ComboBox();
            this.ProductLabel = new System.Windows.Forms.Label();
            this.SupplierComboBox = new System.Windows.Forms.ComboBox();
            this.SearchButton = new System.Windows.Forms.Button();
            this.SummaryButton = new System.Windows.Forms.Button();
            this.ButtonLayout = new System.Windows.Forms.TableLayoutPanel();
            this.ThisYearButton = new System.Windows.Forms.Button();
            this.ClearFilterButton = new System.Windows.Forms.Button();
            this.ExportButton = new System.Windows.Forms.Button();
            this.ThisMonthButton = new System.Windows.Forms.Button();
            this.LastWeekButton = new System.Windows.Forms.Button();
            this.LastYearButton = new System.Windows.Forms.Button();
            this.LastMonthButton = new System.Windows.Forms.Button();
            this.LastQuarterButton = new System.Windows.Forms.Button();
            this.HelpButton = new System.Windows.Forms.Button();
            this.NoteTextBox = new System.Windows.Forms.TextBox();
            this.GridPanel = new System.Windows.Forms.Panel();
            this.ResultGrid = new System.Windows.Forms.DataGridView();
            this.Dgv2 = new System.Windows.Forms.DataGridView();
            this.GridContextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.CopyRowMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.RefreshMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.PrintMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.GridMenuSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.ExcelMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.CsvMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.CopyMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.SelectAllMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.HintToolTip = new System.Windows.Forms.ToolTip(this.components);
            this.Column1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column5 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column6 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column7 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column8 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column9 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column10 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column11 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column12 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column13 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column14 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column15 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column16 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column17 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column18 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column19 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column20 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column21 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column22 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column23 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column24 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column25 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column26 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column27 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column28 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column29 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column30 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column31 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column32 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.mainLayout.SuspendLayout();
            this.ButtonLayout.SuspendLayout();
            this.GridPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ResultGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Dgv2)).BeginInit();
            this.GridContextMenu.SuspendLayout();
            this.SuspendLayout();
            // 
            // mainLayout（筛选栏）
            // 
            this.mainLayout.ColumnCount = 10;
            this.mainLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 64F));
            this.mainLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 140F));
            this.mainLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 80F));
            this.mainLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 140F));
            this.mainLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 64F));
            this.mainLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 130F));
            this.mainLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 64F));
            this.mainLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 130F));
            this.mainLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 96F));
            this.mainLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.mainLayout.Controls.Add(this.StatusLabel, 0, 0);
            this.mainLayout.Controls.Add(this.YearComboBox, 1, 0);
            this.mainLayout.Controls.Add(this.EnableCheckBox, 2, 0);
            this.mainLayout.Controls.Add(this.CategoryComboBox, 3, 0);
            this.mainLayout.Controls.Add(this.StartDateLabel, 4, 0);
            this.mainLayout.Controls.Add(this.StartDatePicker, 5, 0);
            this.mainLayout.Controls.Add(this.EndDateLabel, 6, 0);
            this.mainLayout.Controls.Add(this.EndDatePicker, 7, 0);
            this.mainLayout.Controls.Add(this.SearchButton, 8, 0);
            this.mainLayout.Controls.Add(this.SummaryButton, 9, 0);
            this.mainLayout.Controls.Add(this.CustomerLabel, 0, 1);
            this.mainLayout.Controls.Add(this.CustomerComboBox, 1, 1);
            this.mainLayout.Controls.Add(this.ProductLabel, 2, 1);
            this.mainLayout.Controls.Add(this.SupplierComboBox, 3, 1);
            this.mainLayout.Dock = System.Windows.Forms.DockStyle.Top;
            this.mainLayout.Location = new System.Drawing.Point(0, 0);
            this.mainLayout.Name = "mainLayout";
            this.mainLayout.RowCount = 2;
            this.mainLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.mainLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.mainLayout.Size = new System.Drawing.Size(1100, 64);
            this.mainLayout.TabIndex = 0;
            // 
            // StatusLabel
            // 
            this.StatusLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.StatusLabel.Name = "StatusLabel";
            this.StatusLabel.TabIndex = 0;
            this.StatusLabel.Text = "状态";
            this.StatusLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // YearComboBox（任务状态）
            // 
            this.YearComboBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.YearComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.YearComboBox.Items.AddRange(new object[] {
            StringTable.StringTable.Get(5952),
            StringTable.StringTable.Get(5962),
            StringTable.StringTable.Get(5978),
            StringTable.StringTable.Get(5994),
            StringTable.StringTable.Get(6010),
            StringTable.StringTable.Get(6026),
            "全部"});
            this.YearComboBox.Name = "YearComboBox";
            this.YearComboBox.TabIndex = 1;
            // 
            // EnableCheckBox
            // 
            this.EnableCheckBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.EnableCheckBox.Name = "EnableCheckBox";
            this.EnableCheckBox.TabIndex = 2;
            this.EnableCheckBox.Text = "按日期";
            this.EnableCheckBox.UseVisualStyleBackColor = true;
            this.EnableCheckBox.CheckedChanged += new System.EventHandler(this.RefreshControls);
            // 
            // CategoryComboBox（日期列）
            // 
            this.CategoryComboBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.CategoryComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CategoryComboBox.Enabled = false;
            this.CategoryComboBox.Items.AddRange(new object[] {
            StringTable.StringTable.Get(6504),
            StringTable.StringTable.Get(6516),
            StringTable.StringTable.Get(6528),
            StringTable.StringTable.Get(6540),
            StringTable.StringTable.Get(6552)});
            this.CategoryComboBox.Name = "CategoryComboBox";
            this.CategoryComboBox.TabIndex = 3;
            // 
            // StartDateLabel
            // 
            this.StartDateLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.StartDateLabel.Name = "StartDateLabel";
            this.StartDateLabel.TabIndex = 4;
            this.StartDateLabel.Text = "开始日期";
            this.StartDateLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // StartDatePicker
            // 
            this.StartDatePicker.Dock = System.Windows.Forms.DockStyle.Fill;
            this.StartDatePicker.Enabled = false;
            this.StartDatePicker.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.StartDatePicker.Name = "StartDatePicker";
            this.StartDatePicker.TabIndex = 5;
            // 
            // EndDateLabel
            // 
            this.EndDateLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.EndDateLabel.Name = "EndDateLabel";
            this.EndDateLabel.TabIndex = 6;
            this.EndDateLabel.Text = "结束日期";
            this.EndDateLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // EndDatePicker
            // 
            this.EndDatePicker.Dock = System.Windows.Forms.DockStyle.Fill;
            this.EndDatePicker.Enabled = false;
            this.EndDatePicker.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.EndDatePicker.Name = "EndDatePicker";
            this.EndDatePicker.TabIndex = 7;
            // 
            // SearchButton
            // 
            this.SearchButton.Dock = System.Windows.Forms.DockStyle.Fill;
            this.SearchButton.Name = "SearchButton";
            this.mainLayout.SetRowSpan(this.SearchButton, 2);
            this.SearchButton.TabIndex = 8;
            this.SearchButton.Text = "查询";
            this.SearchButton.UseVisualStyleBackColor = true;
            this.SearchButton.Click += new System.EventHandler(this.OnSearchClick);
            // 
            // SummaryButton（记录数）
            // 
            this.SummaryButton.Dock = System.Windows.Forms.DockStyle.Left;
            this.SummaryButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.SummaryButton.Name = "SummaryButton";
            this.mainLayout.SetRowSpan(this.SummaryButton, 2);
            this.SummaryButton.Size = new System.Drawing.Size(128, 58);
            this.SummaryButton.TabIndex = 9;
            this.SummaryButton.TabStop = false;
            this.SummaryButton.UseVisualStyleBackColor = true;
            // 
            // CustomerLabel
            // 
            this.CustomerLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.CustomerLabel.Name = "CustomerLabel";
            this.CustomerLabel.TabIndex = 10;
            this.CustomerLabel.Text = "客户";
            this.CustomerLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // CustomerComboBox
            // 
            this.CustomerComboBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.CustomerComboBox.Name = "CustomerComboBox";
            this.CustomerComboBox.TabIndex = 11;
            // 
            // ProductLabel
            // 
            this.ProductLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ProductLabel.Name = "ProductLabel";
            this.ProductLabel.TabIndex = 12;
            this.ProductLabel.Text = "供应单位";
            this.ProductLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // SupplierComboBox
            // 
            this.SupplierComboBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.SupplierComboBox.Name = "SupplierComboBox";
            this.SupplierComboBox.TabIndex = 13;
            // 
            // ButtonLayout（按钮栏：前三列仅本地模式显示）
            // 
            this.ButtonLayout.ColumnCount = 10;
            this.ButtonLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 128F));
            this.ButtonLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 128F));
            this.ButtonLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 128F));
            this.ButtonLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 90F));
            this.ButtonLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 90F));
            this.ButtonLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 90F));
            this.ButtonLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 90F));
            this.ButtonLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 90F));
            this.ButtonLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
            this.ButtonLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.ButtonLayout.Controls.Add(this.ThisYearButton, 0, 0);
            this.ButtonLayout.Controls.Add(this.ClearFilterButton, 1, 0);
            this.ButtonLayout.Controls.Add(this.ExportButton, 2, 0);
            this.ButtonLayout.Controls.Add(this.ThisMonthButton, 3, 0);
            this.ButtonLayout.Controls.Add(this.LastWeekButton, 4, 0);
            this.ButtonLayout.Controls.Add(this.LastYearButton, 5, 0);
            this.ButtonLayout.Controls.Add(this.LastMonthButton, 6, 0);
            this.ButtonLayout.Controls.Add(this.LastQuarterButton, 7, 0);
            this.ButtonLayout.Controls.Add(this.HelpButton, 8, 0);
            this.ButtonLayout.Controls.Add(this.NoteTextBox, 9, 0);
            this.ButtonLayout.Dock = System.Windows.Forms.DockStyle.Top;
            this.ButtonLayout.Location = new System.Drawing.Point(0, 64);
            this.ButtonLayout.Name = "ButtonLayout";
            this.ButtonLayout.RowCount = 1;
            this.ButtonLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.ButtonLayout.Size = new System.Drawing.Size(1100, 60);
            this.ButtonLayout.TabIndex = 1;
            // 
            // ThisYearButton（新增任务）
            // 
            this.ThisYearButton.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ThisYearButton.Name = "ThisYearButton";
            this.ThisYearButton.TabIndex = 0;
            this.ThisYearButton.Text = "新增任务";
            this.ThisYearButton.UseVisualStyleBackColor = true;
            this.ThisYearButton.Visible = false;
            this.ThisYearButton.Click += (s, e) => this.OpenAddForm();
            // 
            // ClearFilterButton（开票）
            // 
            this.ClearFilterButton.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ClearFilterButton.Name = "ClearFilterButton";
            this.ClearFilterButton.TabIndex = 1;
            this.ClearFilterButton.Text = "开票";
            this.ClearFilterButton.UseVisualStyleBackColor = true;
            this.ClearFilterButton.Visible = false;
            this.ClearFilterButton.Click += (s, e) => this.OpenAddPForm();
            // 
            // ExportButton
            // 
            this.ExportButton.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ExportButton.Name = "ExportButton";
            this.ExportButton.TabIndex = 2;
            this.ExportButton.Text = "导出Excel";
            this.ExportButton.UseVisualStyleBackColor = true;
            this.ExportButton.Visible = false;
            this.ExportButton.Click += new System.EventHandler(this.ExportToExcel);
            // 
            // ThisMonthButton（快捷筛选：本月内）
            // 
            this.ThisMonthButton.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ThisMonthButton.Name = "ThisMonthButton";
            this.ThisMonthButton.TabIndex = 3;
            this.ThisMonthButton.Text = StringTable.StringTable.Get(7512);
            this.ThisMonthButton.UseVisualStyleBackColor = true;
            this.ThisMonthButton.Click += new System.EventHandler(this.OnQuickRangeClick);
            // 
            // LastWeekButton（快捷筛选：已逾期）
            // 
            this.LastWeekButton.Dock = System.Windows.Forms.DockStyle.Fill;
            this.LastWeekButton.Name = "LastWeekButton";
            this.LastWeekButton.TabIndex = 4;
            this.LastWeekButton.Text = StringTable.StringTable.Get(7522);
            this.LastWeekButton.UseVisualStyleBackColor = true;
            this.LastWeekButton.Click += new System.EventHandler(this.OnQuickRangeClick);
            // 
            // LastYearButton（快捷筛选：待收款）
            // 
            this.LastYearButton.Dock = System.Windows.Forms.DockStyle.Fill;
            this.LastYearButton.Name = "LastYearButton";
            this.LastYearButton.TabIndex = 5;
            this.LastYearButton.Text = StringTable.StringTable.Get(7532);
            this.LastYearButton.UseVisualStyleBackColor = true;
            this.LastYearButton.Click += new System.EventHandler(this.OnQuickRangeClick);
            // 
            // LastMonthButton（快捷筛选：将到期）
            // 
            this.LastMonthButton.Dock = System.Windows.Forms.DockStyle.Fill;
            this.LastMonthButton.Name = "LastMonthButton";
            this.LastMonthButton.TabIndex = 6;
            this.LastMonthButton.Text = StringTable.StringTable.Get(7542);
            this.LastMonthButton.UseVisualStyleBackColor = true;
            this.LastMonthButton.Click += new System.EventHandler(this.OnQuickRangeClick);
            // 
            // LastQuarterButton（快捷筛选：超90天）
            // 
            this.LastQuarterButton.Dock = System.Windows.Forms.DockStyle.Fill;
            this.LastQuarterButton.Name = "LastQuarterButton";
            this.LastQuarterButton.TabIndex = 7;
            this.LastQuarterButton.Text = StringTable.StringTable.Get(7552);
            this.LastQuarterButton.UseVisualStyleBackColor = true;
            this.LastQuarterButton.Click += new System.EventHandler(this.OnQuickRangeClick);
            // 
            // HelpButton（收款）
            // 
            this.HelpButton.Dock = System.Windows.Forms.DockStyle.Fill;
            this.HelpButton.Name = "HelpButton";
            this.HelpButton.Size = new System.Drawing.Size(90, 54);
            this.HelpButton.TabIndex = 8;
            this.HelpButton.Text = "收款";
            this.HelpButton.UseVisualStyleBackColor = true;
            this.HelpButton.Visible = false;
            this.HelpButton.Click += (s, e) => this.OpenAddSForm();
            // 
            // NoteTextBox（选中单元格统计）
            // 
            this.NoteTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.NoteTextBox.Multiline = true;
            this.NoteTextBox.Name = "NoteTextBox";
            this.NoteTextBox.ReadOnly = true;
            this.NoteTextBox.TabIndex = 9;
            this.NoteTextBox.TabStop = false;
            // 
            // GridPanel
            // 
            this.GridPanel.Controls.Add(this.ResultGrid);
            this.GridPanel.Controls.Add(this.Dgv2);
            this.GridPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.GridPanel.Location = new System.Drawing.Point(0, 124);
            this.GridPanel.Name = "GridPanel";
            this.GridPanel.Size = new System.Drawing.Size(1100, 476);
            this.GridPanel.TabIndex = 2;
            // 
            // ResultGrid
            // 
            this.ResultGrid.AllowUserToAddRows = false;
            this.ResultGrid.AllowUserToDeleteRows = false;
            this.ResultGrid.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column1,
            this.Column2,
            this.Column3,
            this.Column4,
            this.Column5,
            this.Column6,
            this.Column7,
            this.Column8,
            this.Column9,
            this.Column10,
            this.Column11,
            this.Column12,
            this.Column13,
            this.Column14,
            this.Column15,
            this.Column16,
            this.Column17,
            this.Column18,
            this.Column19,
            this.Column20,
            this.Column21,
            this.Column22,
            this.Column23,
            this.Column24,
            this.Column25,
            this.Column26,
            this.Column27,
            this.Column28,
            this.Column29,
            this.Column30,
            this.Column31,
            this.Column32});
            this.ResultGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ResultGrid.Name = "ResultGrid";
            this.ResultGrid.ReadOnly = true;
            this.ResultGrid.RowTemplate.Height = 23;
            this.ResultGrid.TabIndex = 0;
            this.ResultGrid.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.ShowRowDetails);
            this.ResultGrid.SelectionChanged += new System.EventHandler(this.InvokeOnUiThread);
            // 
            // Column1
            // 
            this.Column1.DataPropertyName = "ID";
            this.Column1.HeaderText = "任务编号";
            this.Column1.Name = "ID";
            this.Column1.ReadOnly = true;
            // 
            // Column2
            // 
            this.Column2.DataPropertyName = "SupSta";
            this.Column2.HeaderText = "开票状态";
            this.Column2.Name = "SupSta";
            this.Column2.ReadOnly = true;
            // 
            // Column3
            // 
            this.Column3.DataPropertyName = "DoSta";
            this.Column3.HeaderText = "收款状态";
            this.Column3.Name = "DoSta";
            this.Column3.ReadOnly = true;
            // 
            // Column4
            // 
            this.Column4.DataPropertyName = "ProvideUnit";
            this.Column4.HeaderText = "供应单位";
            this.Column4.Name = "ProvideUnit";
            this.Column4.ReadOnly = true;
            // 
            // Column5
            // 
            this.Column5.DataPropertyName = "ClientUnit";
            this.Column5.HeaderText = "客户单位";
            this.Column5.Name = "ClientUnit";
            this.Column5.ReadOnly = true;
            // 
            // Column6
            // 
            this.Column6.DataPropertyName = "AppID";
            this.Column6.HeaderText = "账期天数";
            this.Column6.Name = "AppID";
            this.Column6.ReadOnly = true;
            // 
            // Column7
            // 
            this.Column7.DataPropertyName = "ReceiveDate";
            this.Column7.HeaderText = "接收日期";
            this.Column7.Name = "ReceiveDate";
            this.Column7.ReadOnly = true;
            // 
            // Column8
            // 
            this.Column8.DataPropertyName = "TaskDate";
            this.Column8.HeaderText = "到期日期";
            this.Column8.Name = "TaskDate";
            this.Column8.ReadOnly = true;
            // 
            // Column9
            // 
            this.Column9.DataPropertyName = "DocDate";
            this.Column9.HeaderText = "单据日期";
            this.Column9.Name = "DocDate";
            this.Column9.ReadOnly = true;
            // 
            // Column10
            // 
            this.Column10.DataPropertyName = "Deposit";
            this.Column10.HeaderText = "定金";
            this.Column10.Name = "Deposit";
            this.Column10.ReadOnly = true;
            // 
            // Column11
            // 
            this.Column11.DataPropertyName = "TranTaxRate";
            this.Column11.HeaderText = "税率";
            this.Column11.Name = "TranTaxRate";
            this.Column11.ReadOnly = true;
            // 
            // Column12
            // 
            this.Column12.DataPropertyName = "TranAmount";
            this.Column12.HeaderText = "合同金额";
            this.Column12.Name = "TranAmount";
            this.Column12.ReadOnly = true;
            // 
            // Column13
            // 
            this.Column13.DataPropertyName = "TaxRate";
            this.Column13.HeaderText = "调整金额";
            this.Column13.Name = "TaxRate";
            this.Column13.ReadOnly = true;
            // 
            // Column14
            // 
            this.Column14.DataPropertyName = "SsAmount";
            this.Column14.HeaderText = "税额";
            this.Column14.Name = "SsAmount";
            this.Column14.ReadOnly = true;
            // 
            // Column15
            // 
            this.Column15.DataPropertyName = "TranAmites";
            this.Column15.HeaderText = "应收金额";
            this.Column15.Name = "TranAmites";
            this.Column15.ReadOnly = true;
            // 
            // Column16
            // 
            this.Column16.DataPropertyName = "TranTaxes";
            this.Column16.HeaderText = "应收税额";
            this.Column16.Name = "TranTaxes";
            this.Column16.ReadOnly = true;
            // 
            // Column17
            // 
            this.Column17.DataPropertyName = "InvoiceIn";
            this.Column17.HeaderText = "预收金额";
            this.Column17.Name = "InvoiceIn";
            this.Column17.ReadOnly = true;
            // 
            // Column18
            // 
            this.Column18.DataPropertyName = "InvoiceTotal";
            this.Column18.HeaderText = "已开票金额";
            this.Column18.Name = "InvoiceTotal";
            this.Column18.ReadOnly = true;
            // 
            // Column19
            // 
            this.Column19.DataPropertyName = "InvoiceDate";
            this.Column19.HeaderText = "最后开票日期";
            this.Column19.Name = "InvoiceDate";
            this.Column19.ReadOnly = true;
            // 
            // Column20
            // 
            this.Column20.DataPropertyName = "FinSolId";
            this.Column20.HeaderText = "发票号码";
            this.Column20.Name = "FinSolId";
            this.Column20.ReadOnly = true;
            // 
            // Column21
            // 
            this.Column21.DataPropertyName = "DoAmount";
            this.Column21.HeaderText = "已收金额";
            this.Column21.Name = "DoAmount";
            this.Column21.ReadOnly = true;
            // 
            // Column22
            // 
            this.Column22.DataPropertyName = "DoTax";
            this.Column22.HeaderText = "已收税额";
            this.Column22.Name = "DoTax";
            this.Column22.ReadOnly = true;
            // 
            // Column23
            // 
            this.Column23.DataPropertyName = "DoCode";
            this.Column23.HeaderText = "收款单号";
            this.Column23.Name = "DoCode";
            this.Column23.ReadOnly = true;
            // 
            // Column24
            // 
            this.Column24.DataPropertyName = "DoDate";
            this.Column24.HeaderText = "收款日期";
            this.Column24.Name = "DoDate";
            this.Column24.ReadOnly = true;
            // 
            // Column25
            // 
            this.Column25.DataPropertyName = "InvoiceOut";
            this.Column25.HeaderText = "未收金额";
            this.Column25.Name = "InvoiceOut";
            this.Column25.ReadOnly = true;
            // 
            // Column26
            // 
            this.Column26.DataPropertyName = "InvoiceOutTax";
            this.Column26.HeaderText = "未收税额";
            this.Column26.Name = "InvoiceOutTax";
            this.Column26.ReadOnly = true;
            // 
            // Column27
            // 
            this.Column27.DataPropertyName = "TaskMate";
            this.Column27.HeaderText = "联系人";
            this.Column27.Name = "TaskMate";
            this.Column27.ReadOnly = true;
            // 
            // Column28
            // 
            this.Column28.DataPropertyName = "TaskRemind";
            this.Column28.HeaderText = "备注";
            this.Column28.Name = "TaskRemind";
            this.Column28.ReadOnly = true;
            // 
            // Column29
            // 
            this.Column29.DataPropertyName = "CANCEL_NOTE";
            this.Column29.HeaderText = "作废说明";
            this.Column29.Name = "CANCEL_NOTE";
            this.Column29.ReadOnly = true;
            // 
            // Column30
            // 
            this.Column30.DataPropertyName = "CreateUserID";
            this.Column30.HeaderText = "创建人";
            this.Column30.Name = "CreateUserID";
            this.Column30.ReadOnly = true;
            // 
            // Column31
            // 
            this.Column31.DataPropertyName = "CreateTime";
            this.Column31.HeaderText = "创建时间";
            this.Column31.Name = "CreateTime";
            this.Column31.ReadOnly = true;
            // 
            // Column32
            // 
            this.Column32.DataPropertyName = "UpdateTime";
            this.Column32.HeaderText = "修改时间";
            this.Column32.Name = "UpdateTime";
            this.Column32.ReadOnly = true;
            // 
            // Dgv2
            // 
            this.Dgv2.AllowUserToAddRows = false;
            this.Dgv2.AllowUserToDeleteRows = false;
            this.Dgv2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.Dgv2.Name = "Dgv2";
            this.Dgv2.ReadOnly = true;
            this.Dgv2.Size = new System.Drawing.Size(1100, 160);
            this.Dgv2.TabIndex = 1;
            this.Dgv2.Visible = false;
            // 
            // GridContextMenu
            // 
            this.GridContextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.CopyRowMenuItem,
            this.RefreshMenuItem,
            this.PrintMenuItem,
            this.GridMenuSeparator,
            this.ExcelMenuItem,
            this.CsvMenuItem,
            this.CopyMenuItem,
            this.SelectAllMenuItem});
            this.GridContextMenu.Name = "GridContextMenu";
            // 
            // CopyRowMenuItem
            // 
            this.CopyRowMenuItem.Name = "CopyRowMenuItem";
            this.CopyRowMenuItem.Text = "查看详情";
            this.CopyRowMenuItem.Click += new System.EventHandler(this.ShowRowDetails);
            // 
            // RefreshMenuItem
            // 
            this.RefreshMenuItem.Name = "RefreshMenuItem";
            this.RefreshMenuItem.Text = "刷新选中行";
            this.RefreshMenuItem.Click += new System.EventHandler(this.RefreshAsync);
            // 
            // PrintMenuItem
            // 
            this.PrintMenuItem.Name = "PrintMenuItem";
            this.PrintMenuItem.Text = "重算任务金额";
            this.PrintMenuItem.Click += new System.EventHandler(this.InsertTaskInfo);
            // 
            // GridMenuSeparator
            // 
            this.GridMenuSeparator.Name = "GridMenuSeparator";
            // 
            // ExcelMenuItem
            // 
            this.ExcelMenuItem.Name = "ExcelMenuItem";
            this.ExcelMenuItem.Text = "导出Excel";
            this.ExcelMenuItem.Click += new System.EventHandler(this.ExportToExcel);
            // 
            // CsvMenuItem
            // 
            this.CsvMenuItem.Name = "CsvMenuItem";
            this.CsvMenuItem.Text = "导出CSV";
            this.CsvMenuItem.Click += new System.EventHandler(this.ExportAsync);
            // 
            // CopyMenuItem
            // 
            this.CopyMenuItem.Name = "CopyMenuItem";
            this.CopyMenuItem.Text = "复制";
            this.CopyMenuItem.Click += new System.EventHandler(this.CopySelectedCells);
            // 
            // SelectAllMenuItem
            // 
            this.SelectAllMenuItem.Name = "SelectAllMenuItem";
            this.SelectAllMenuItem.Text = "全选";
            this.SelectAllMenuItem.Click += new System.EventHandler(this.SelectAllCells);
            // 
            // HintToolTip
            // 
            this.HintToolTip.SetToolTip(this.EnableCheckBox, "勾选后按所选日期列和日期范围筛选");
            this.HintToolTip.SetToolTip(this.NoteTextBox, "选中单元格的总和、平均值和数量");
            // 
            // ColumnLayoutPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.GridPanel);
            this.Controls.Add(this.ButtonLayout);
            this.Controls.Add(this.mainLayout);
            this.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.Name = "ColumnLayoutPanel";
            this.Size = new System.Drawing.Size(1100, 600);
            this.Load += new System.EventHandler(this.OnLoadData);
            this.SizeChanged += new System.EventHandler(this.RefreshLayout);
            this.mainLayout.ResumeLayout(false);
            this.ButtonLayout.ResumeLayout(false);
            this.ButtonLayout.PerformLayout();
            this.GridPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ResultGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Dgv2)).EndInit();
            this.GridContextMenu.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
