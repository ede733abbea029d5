namespace selveFen.From.FmSysSet
{
    public partial class FmSysSet
    {
        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.mainTabs = new System.Windows.Forms.TabControl();
            this.generalTab = new System.Windows.Forms.TabPage();
            this.gridLayout = new System.Windows.Forms.TableLayoutPanel();
            this.firstValueTextBox = new System.Windows.Forms.TextBox();
            this.pathLabel = new System.Windows.Forms.Label();
            this.sizeLabel = new System.Windows.Forms.Label();
            this.firstLabelTextBox = new System.Windows.Forms.TextBox();
            this.statusLabel = new System.Windows.Forms.Label();
            this.gridLabel = new System.Windows.Forms.Label();
            this.prefixTextBox = new System.Windows.Forms.TextBox();
            this.suffixTextBox = new System.Windows.Forms.TextBox();
            this.pathTextBox = new System.Windows.Forms.TextBox();
            this.thirdValueTextBox = new System.Windows.Forms.TextBox();
            this.firstDetailTextBox = new System.Windows.Forms.TextBox();
            this.firstAmountTextBox = new System.Windows.Forms.TextBox();
            this.portTextBox = new System.Windows.Forms.TextBox();
            this.hostTextBox = new System.Windows.Forms.TextBox();
            this.dateLabel = new System.Windows.Forms.Label();
            this.nameCombo = new System.Windows.Forms.ComboBox();
            this.categoryComboBox = new System.Windows.Forms.ComboBox();
            this.formatComboBox = new System.Windows.Forms.ComboBox();
            this.commentTextBox = new System.Windows.Forms.TextBox();
            this.secondDetailTextBox = new System.Windows.Forms.TextBox();
            this.nameTextBox = new System.Windows.Forms.TextBox();
            this.databasePathTextBox = new System.Windows.Forms.TextBox();
            this.descriptionTextBox = new System.Windows.Forms.TextBox();
            this.valueTextBox = new System.Windows.Forms.TextBox();
            this.typeLabel = new System.Windows.Forms.Label();
            this.valueLabel = new System.Windows.Forms.Label();
            this.titleLabel = new System.Windows.Forms.Label();
            this.nameLabel = new System.Windows.Forms.Label();
            this.noteLabel = new System.Windows.Forms.Label();
            this.footerPanel = new System.Windows.Forms.Panel();
            this.codeLabel = new System.Windows.Forms.Label();
            this.headerPanel = new System.Windows.Forms.Panel();
            this.infoTab = new System.Windows.Forms.TabPage();
            this.testButton = new System.Windows.Forms.Button();
            this.cancelButton = new System.Windows.Forms.Button();
            this.saveButton = new System.Windows.Forms.Button();
            this.addButton = new System.Windows.Forms.Button();
            this.deleteButton = new System.Windows.Forms.Button();
            this.refreshButton = new System.Windows.Forms.Button();
            this.itemsList = new System.Windows.Forms.ListView();
            this.nameColumn = new System.Windows.Forms.ColumnHeader();
            this.valueColumn = new System.Windows.Forms.ColumnHeader();
            this.typeColumn = new System.Windows.Forms.ColumnHeader();
            this.leftPanel = new System.Windows.Forms.Panel();
            this.rightPanel = new System.Windows.Forms.Panel();
            this.bottomPanel = new System.Windows.Forms.Panel();
            this.tableComboBox = new System.Windows.Forms.ComboBox();
            this.columnComboBox = new System.Windows.Forms.ComboBox();
            this.keyComboBox = new System.Windows.Forms.ComboBox();
            this.searchLabel = new System.Windows.Forms.Label();
            this.tableLabel = new System.Windows.Forms.Label();
            this.headerFooterLabel = new System.Windows.Forms.Label();
            this.hostLabel = new System.Windows.Forms.Label();
            this.helpLabel = new System.Windows.Forms.Label();
            this.keyLabel = new System.Windows.Forms.Label();
            this.filterLabel = new System.Windows.Forms.Label();
            this.portLabel = new System.Windows.Forms.Label();
            this.optionsTab = new System.Windows.Forms.TabPage();
            this.browseButton = new System.Windows.Forms.Button();
            this.pathBox = new System.Windows.Forms.TextBox();
            this.toolbarPanel = new System.Windows.Forms.Panel();
            this.detailPanel = new System.Windows.Forms.Panel();
            this.targetComboBox = new System.Windows.Forms.ComboBox();
            this.defaultComboBox = new System.Windows.Forms.ComboBox();
            this.nullLabel = new System.Windows.Forms.Label();
            this.sampleLabel = new System.Windows.Forms.Label();
            this.countLabel = new System.Windows.Forms.Label();
            this.indexLabel = new System.Windows.Forms.Label();
            this.formatLabel = new System.Windows.Forms.Label();
            this.captionLabel = new System.Windows.Forms.Label();
            this.lengthLabel = new System.Windows.Forms.Label();
            this.resetButton = new System.Windows.Forms.Button();
            this.applyButton = new System.Windows.Forms.Button();
            this.closeButton = new System.Windows.Forms.Button();
            this.mainTabs.SuspendLayout();
            this.generalTab.SuspendLayout();
            this.gridLayout.SuspendLayout();
            this.infoTab.SuspendLayout();
            this.optionsTab.SuspendLayout();
            this.SuspendLayout();
            //
            // mainTabs
            //
            this.mainTabs.Controls.Add(this.generalTab);
            this.mainTabs.Controls.Add(this.infoTab);
            this.mainTabs.Controls.Add(this.optionsTab);
            this.mainTabs.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mainTabs.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.mainTabs.Location = new System.Drawing.Point(0, 0);
            this.mainTabs.Name = "mainTabs";
            this.mainTabs.SelectedIndex = 0;
            this.mainTabs.Size = new System.Drawing.Size(1120, 770);
            this.mainTabs.TabIndex = 0;
            this.mainTabs.Selecting += new System.Windows.Forms.TabControlCancelEventHandler(this.OnTabSelecting);
            //
            // generalTab
            //
            this.generalTab.BackColor = System.Drawing.Color.FromArgb(236, 240, 241);
            this.generalTab.Controls.Add(this.resetButton);
            this.generalTab.Controls.Add(this.gridLayout);
            this.generalTab.Controls.Add(this.nameTextBox);
            this.generalTab.Controls.Add(this.databasePathTextBox);
            this.generalTab.Controls.Add(this.descriptionTextBox);
            this.generalTab.Controls.Add(this.valueTextBox);
            this.generalTab.Controls.Add(this.typeLabel);
            this.generalTab.Controls.Add(this.valueLabel);
            this.generalTab.Controls.Add(this.titleLabel);
            this.generalTab.Controls.Add(this.nameLabel);
            this.generalTab.Controls.Add(this.noteLabel);
            this.generalTab.Controls.Add(this.footerPanel);
            this.generalTab.Controls.Add(this.codeLabel);
            this.generalTab.Controls.Add(this.headerPanel);
            this.generalTab.ForeColor = System.Drawing.SystemColors.ControlText;
            this.generalTab.Location = new System.Drawing.Point(4, 33);
            this.generalTab.Name = "generalTab";
            this.generalTab.Padding = new System.Windows.Forms.Padding(3);
            this.generalTab.Size = new System.Drawing.Size(1112, 733);
            this.generalTab.TabIndex = 0;
            this.generalTab.Text = "配置";
            //
            // gridLayout
            //
            this.gridLayout.ColumnCount = 4;
            this.gridLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 130F));
            this.gridLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.gridLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.gridLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.gridLayout.Controls.Add(this.firstValueTextBox, 1, 6);
            this.gridLayout.Controls.Add(this.pathLabel, 0, 0);
            this.gridLayout.Controls.Add(this.sizeLabel, 0, 4);
            this.gridLayout.Controls.Add(this.firstLabelTextBox, 1, 4);
            this.gridLayout.Controls.Add(this.statusLabel, 0, 6);
            this.gridLayout.Controls.Add(this.gridLabel, 0, 8);
            this.gridLayout.Controls.Add(this.prefixTextBox, 2, 4);
            this.gridLayout.Controls.Add(this.suffixTextBox, 3, 4);
            this.gridLayout.Controls.Add(this.pathTextBox, 2, 6);
            this.gridLayout.Controls.Add(this.thirdValueTextBox, 3, 6);
            this.gridLayout.Controls.Add(this.firstDetailTextBox, 1, 0);
            this.gridLayout.Controls.Add(this.firstAmountTextBox, 1, 8);
            this.gridLayout.Controls.Add(this.portTextBox, 2, 8);
            this.gridLayout.Controls.Add(this.hostTextBox, 3, 8);
            this.gridLayout.Controls.Add(this.dateLabel, 0, 2);
            this.gridLayout.Controls.Add(this.nameCombo, 1, 2);
            this.gridLayout.Controls.Add(this.categoryComboBox, 2, 2);
            this.gridLayout.Controls.Add(this.formatComboBox, 3, 2);
            this.gridLayout.Controls.Add(this.commentTextBox, 2, 0);
            this.gridLayout.Controls.Add(this.secondDetailTextBox, 3, 0);
            this.gridLayout.Location = new System.Drawing.Point(20, 297);
            this.gridLayout.Name = "gridLayout";
            this.gridLayout.RowCount = 9;
            this.gridLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.gridLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 10F));
            this.gridLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.gridLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 10F));
            this.gridLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.gridLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 10F));
            this.gridLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.gridLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 10F));
            this.gridLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.gridLayout.Size = new System.Drawing.Size(718, 237);
            this.gridLayout.TabIndex = 20;
            //
            // firstValueTextBox
            //
            this.firstValueTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.firstValueTextBox.Location = new System.Drawing.Point(133, 150);
            this.firstValueTextBox.Name = "firstValueTextBox";
            this.firstValueTextBox.Size = new System.Drawing.Size(189, 31);
            this.firstValueTextBox.TabIndex = 19;
            this.firstValueTextBox.TextChanged += new System.EventHandler(this.ValidateEntry);
            //
            // pathLabel
            //
            this.pathLabel.AutoSize = true;
            this.pathLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pathLabel.Location = new System.Drawing.Point(3, 0);
            this.pathLabel.Name = "pathLabel";
            this.pathLabel.Size = new System.Drawing.Size(124, 39);
            this.pathLabel.TabIndex = 18;
            this.pathLabel.Text = "口令密钥";
            this.pathLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            //
            // sizeLabel
            //
            this.sizeLabel.AutoSize = true;
            this.sizeLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.sizeLabel.Location = new System.Drawing.Point(3, 98);
            this.sizeLabel.Name = "sizeLabel";
            this.sizeLabel.Size = new System.Drawing.Size(124, 39);
            this.sizeLabel.TabIndex = 18;
            this.sizeLabel.Text = "新文件格式";
            this.sizeLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            //
            // firstLabelTextBox
            //
            this.firstLabelTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.firstLabelTextBox.Location = new System.Drawing.Point(133, 101);
            this.firstLabelTextBox.Name = "firstLabelTextBox";
            this.firstLabelTextBox.Size = new System.Drawing.Size(189, 31);
            this.firstLabelTextBox.TabIndex = 19;
            this.firstLabelTextBox.TextChanged += new System.EventHandler(this.ValidateEntry);
            //
            // statusLabel
            //
            this.statusLabel.AutoSize = true;
            this.statusLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.statusLabel.Location = new System.Drawing.Point(3, 147);
            this.statusLabel.Name = "statusLabel";
            this.statusLabel.Size = new System.Drawing.Size(124, 39);
            this.statusLabel.TabIndex = 18;
            this.statusLabel.Text = "数据库路径";
            this.statusLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            //
            // gridLabel
            //
            this.gridLabel.AutoSize = true;
            this.gridLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridLabel.Location = new System.Drawing.Point(3, 196);
            this.gridLabel.Name = "gridLabel";
            this.gridLabel.Size = new System.Drawing.Size(124, 41);
            this.gridLabel.TabIndex = 18;
            this.gridLabel.Text = "独打印图片";
            this.gridLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.gridLabel.Visible = false;
            //
            // prefixTextBox
            //
            this.prefixTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.prefixTextBox.Location = new System.Drawing.Point(328, 101);
            this.prefixTextBox.Name = "prefixTextBox";
            this.prefixTextBox.Size = new System.Drawing.Size(189, 31);
            this.prefixTextBox.TabIndex = 19;
            this.prefixTextBox.Leave += new System.EventHandler(this.ValidateEntry);
            //
            // suffixTextBox
            //
            this.suffixTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.suffixTextBox.Location = new System.Drawing.Point(523, 101);
            this.suffixTextBox.Name = "suffixTextBox";
            this.suffixTextBox.Size = new System.Drawing.Size(192, 31);
            this.suffixTextBox.TabIndex = 19;
            this.suffixTextBox.TextChanged += new System.EventHandler(this.ValidateEntry);
            //
            // pathTextBox
            //
            this.pathTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pathTextBox.Location = new System.Drawing.Point(328, 150);
            this.pathTextBox.Name = "pathTextBox";
            this.pathTextBox.Size = new System.Drawing.Size(189, 31);
            this.pathTextBox.TabIndex = 19;
            this.pathTextBox.TextChanged += new System.EventHandler(this.ValidateEntry);
            //
            // thirdValueTextBox
            //
            this.thirdValueTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.thirdValueTextBox.Location = new System.Drawing.Point(523, 150);
            this.thirdValueTextBox.Name = "thirdValueTextBox";
            this.thirdValueTextBox.Size = new System.Drawing.Size(192, 31);
            this.thirdValueTextBox.TabIndex = 19;
            this.thirdValueTextBox.TextChanged += new System.EventHandler(this.ValidateEntry);
            //
            // firstDetailTextBox
            //
            this.firstDetailTextBox.BackColor = System.Drawing.Color.WhiteSmoke;
            this.firstDetailTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.firstDetailTextBox.Location = new System.Drawing.Point(133, 3);
            this.firstDetailTextBox.Name = "firstDetailTextBox";
            this.firstDetailTextBox.ReadOnly = true;
            this.firstDetailTextBox.Size = new System.Drawing.Size(189, 31);
            this.firstDetailTextBox.TabIndex = 21;
            //
            // firstAmountTextBox
            //
            this.firstAmountTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.firstAmountTextBox.Location = new System.Drawing.Point(133, 199);
            this.firstAmountTextBox.Name = "firstAmountTextBox";
            this.firstAmountTextBox.Size = new System.Drawing.Size(189, 31);
            this.firstAmountTextBox.TabIndex = 19;
            this.firstAmountTextBox.Visible = false;
            //
            // portTextBox
            //
            this.portTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.portTextBox.Location = new System.Drawing.Point(328, 199);
            this.portTextBox.Name = "portTextBox";
            this.portTextBox.Size = new System.Drawing.Size(189, 31);
            this.portTextBox.TabIndex = 19;
            this.portTextBox.Visible = false;
            //
            // hostTextBox
            //
            this.hostTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.hostTextBox.Location = new System.Drawing.Point(523, 199);
            this.hostTextBox.Name = "hostTextBox";
            this.hostTextBox.Size = new System.Drawing.Size(192, 31);
            this.hostTextBox.TabIndex = 19;
            this.hostTextBox.Visible = false;
            //
            // dateLabel
            //
            this.dateLabel.AutoSize = true;
            this.dateLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dateLabel.Location = new System.Drawing.Point(3, 49);
            this.dateLabel.Name = "dateLabel";
            this.dateLabel.Size = new System.Drawing.Size(124, 39);
            this.dateLabel.TabIndex = 18;
            this.dateLabel.Text = "资料室名";
            this.dateLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            //
            // nameCombo
            //
            this.nameCombo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.nameCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.nameCombo.FormattingEnabled = true;
            this.nameCombo.Items.AddRange(new object[] {
            "是",
            "否"});
            this.nameCombo.Location = new System.Drawing.Point(133, 52);
            this.nameCombo.Name = "nameCombo";
            this.nameCombo.Size = new System.Drawing.Size(189, 32);
            this.nameCombo.TabIndex = 19;
            //
            // categoryComboBox
            //
            this.categoryComboBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.categoryComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.categoryComboBox.FormattingEnabled = true;
            this.categoryComboBox.Items.AddRange(new object[] {
            "是",
            "否"});
            this.categoryComboBox.Location = new System.Drawing.Point(328, 52);
            this.categoryComboBox.Name = "categoryComboBox";
            this.categoryComboBox.Size = new System.Drawing.Size(189, 32);
            this.categoryComboBox.TabIndex = 20;
            //
            // formatComboBox
            //
            this.formatComboBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.formatComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.formatComboBox.FormattingEnabled = true;
            this.formatComboBox.Items.AddRange(new object[] {
            "是",
            "否"});
            this.formatComboBox.Location = new System.Drawing.Point(523, 52);
            this.formatComboBox.Name = "formatComboBox";
            this.formatComboBox.Size = new System.Drawing.Size(192, 32);
            this.formatComboBox.TabIndex = 20;
            //
            // commentTextBox
            //
            this.commentTextBox.BackColor = System.Drawing.Color.WhiteSmoke;
            this.commentTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.commentTextBox.Location = new System.Drawing.Point(328, 3);
            this.commentTextBox.Name = "commentTextBox";
            this.commentTextBox.ReadOnly = true;
            this.commentTextBox.Size = new System.Drawing.Size(189, 31);
            this.commentTextBox.TabIndex = 21;
            //
            // secondDetailTextBox
            //
            this.secondDetailTextBox.BackColor = System.Drawing.Color.WhiteSmoke;
            this.secondDetailTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.secondDetailTextBox.Location = new System.Drawing.Point(523, 3);
            this.secondDetailTextBox.Name = "secondDetailTextBox";
            this.secondDetailTextBox.ReadOnly = true;
            this.secondDetailTextBox.Size = new System.Drawing.Size(192, 31);
            this.secondDetailTextBox.TabIndex = 21;
            //
            // nameTextBox
            //
            this.nameTextBox.BackColor = System.Drawing.Color.White;
            this.nameTextBox.Location = new System.Drawing.Point(130, 188);
            this.nameTextBox.Name = "nameTextBox";
            this.nameTextBox.Size = new System.Drawing.Size(196, 31);
            this.nameTextBox.TabIndex = 19;
            //
            // databasePathTextBox
            //
            this.databasePathTextBox.BackColor = System.Drawing.Color.White;
            this.databasePathTextBox.Location = new System.Drawing.Point(130, 147);
            this.databasePathTextBox.Name = "databasePathTextBox";
            this.databasePathTextBox.Size = new System.Drawing.Size(196, 31);
            this.databasePathTextBox.TabIndex = 19;
            this.databasePathTextBox.TextChanged += new System.EventHandler(this.ValidateEntry);
            //
            // descriptionTextBox
            //
            this.descriptionTextBox.BackColor = System.Drawing.Color.White;
            this.descriptionTextBox.Location = new System.Drawing.Point(130, 106);
            this.descriptionTextBox.Name = "descriptionTextBox";
            this.descriptionTextBox.Size = new System.Drawing.Size(196, 31);
            this.descriptionTextBox.TabIndex = 19;
            this.descriptionTextBox.TextChanged += new System.EventHandler(this.ValidateEntry);
            //
            // valueTextBox
            //
            this.valueTextBox.BackColor = System.Drawing.Color.WhiteSmoke;
            this.valueTextBox.Location = new System.Drawing.Point(130, 68);
            this.valueTextBox.Name = "valueTextBox";
            this.valueTextBox.ReadOnly = true;
            this.valueTextBox.Size = new System.Drawing.Size(196, 31);
            this.valueTextBox.TabIndex = 19;
            this.valueTextBox.Text = "";
            //
            // typeLabel
            //
            this.typeLabel.AutoSize = true;
            this.typeLabel.Location = new System.Drawing.Point(30, 190);
            this.typeLabel.Name = "typeLabel";
            this.typeLabel.Size = new System.Drawing.Size(82, 24);
            this.typeLabel.TabIndex = 18;
            this.typeLabel.Text = "数据库型";
            //
            // valueLabel
            //
            this.valueLabel.AutoSize = true;
            this.valueLabel.Location = new System.Drawing.Point(30, 150);
            this.valueLabel.Name = "valueLabel";
            this.valueLabel.Size = new System.Drawing.Size(108, 24);
            this.valueLabel.TabIndex = 18;
            this.valueLabel.Text = "数据库路径";
            //
            // titleLabel
            //
            this.titleLabel.AutoSize = true;
            this.titleLabel.Location = new System.Drawing.Point(30, 110);
            this.titleLabel.Name = "titleLabel";
            this.titleLabel.Size = new System.Drawing.Size(108, 24);
            this.titleLabel.TabIndex = 18;
            this.titleLabel.Text = "新文件格式";
            //
            // nameLabel
            //
            this.nameLabel.AutoSize = true;
            this.nameLabel.Location = new System.Drawing.Point(30, 70);
            this.nameLabel.Name = "nameLabel";
            this.nameLabel.Size = new System.Drawing.Size(100, 24);
            this.nameLabel.TabIndex = 17;
            this.nameLabel.Text = "口令密钥";
            //
            // noteLabel
            //
            this.noteLabel.AutoSize = true;
            this.noteLabel.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.noteLabel.ForeColor = System.Drawing.Color.FromArgb(44, 62, 80);
            this.noteLabel.Location = new System.Drawing.Point(38, 256);
            this.noteLabel.Name = "noteLabel";
            this.noteLabel.Size = new System.Drawing.Size(75, 28);
            this.noteLabel.TabIndex = 16;
            this.noteLabel.Text = "高级";
            //
            // footerPanel
            //
            this.footerPanel.BackColor = System.Drawing.Color.FromArgb(44, 62, 80);
            this.footerPanel.Location = new System.Drawing.Point(42, 286);
            this.footerPanel.Name = "footerPanel";
            this.footerPanel.Size = new System.Drawing.Size(1030, 2);
            this.footerPanel.TabIndex = 15;
            //
            // codeLabel
            //
            this.codeLabel.AutoSize = true;
            this.codeLabel.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.codeLabel.ForeColor = System.Drawing.Color.FromArgb(44, 62, 80);
            this.codeLabel.Location = new System.Drawing.Point(28, 20);
            this.codeLabel.Name = "codeLabel";
            this.codeLabel.Size = new System.Drawing.Size(75, 28);
            this.codeLabel.TabIndex = 16;
            this.codeLabel.Text = "关于";
            //
            // headerPanel
            //
            this.headerPanel.BackColor = System.Drawing.Color.FromArgb(44, 62, 80);
            this.headerPanel.Location = new System.Drawing.Point(34, 51);
            this.headerPanel.Name = "headerPanel";
            this.headerPanel.Size = new System.Drawing.Size(1030, 2);
            this.headerPanel.TabIndex = 15;
            //
            // infoTab
            //
            this.infoTab.BackColor = System.Drawing.Color.FromArgb(236, 240, 241);
            this.infoTab.Controls.Add(this.applyButton);
            this.infoTab.Controls.Add(this.testButton);
            this.infoTab.Controls.Add(this.cancelButton);
            this.infoTab.Controls.Add(this.saveButton);
            this.infoTab.Controls.Add(this.addButton);
            this.infoTab.Controls.Add(this.deleteButton);
            this.infoTab.Controls.Add(this.refreshButton);
            this.infoTab.Controls.Add(this.itemsList);
            this.infoTab.Controls.Add(this.leftPanel);
            this.infoTab.Controls.Add(this.rightPanel);
            this.infoTab.Controls.Add(this.bottomPanel);
            this.infoTab.Controls.Add(this.tableComboBox);
            this.infoTab.Controls.Add(this.columnComboBox);
            this.infoTab.Controls.Add(this.keyComboBox);
            this.infoTab.Controls.Add(this.searchLabel);
            this.infoTab.Controls.Add(this.tableLabel);
            this.infoTab.Controls.Add(this.headerFooterLabel);
            this.infoTab.Controls.Add(this.hostLabel);
            this.infoTab.Controls.Add(this.helpLabel);
            this.infoTab.Controls.Add(this.keyLabel);
            this.infoTab.Controls.Add(this.filterLabel);
            this.infoTab.Controls.Add(this.portLabel);
            this.infoTab.Location = new System.Drawing.Point(4, 33);
            this.infoTab.Name = "infoTab";
            this.infoTab.Padding = new System.Windows.Forms.Padding(3);
            this.infoTab.Size = new System.Drawing.Size(1112, 733);
            this.infoTab.TabIndex = 1;
            this.infoTab.Text = "";
            //
            // testButton
            //
            this.testButton.BackColor = System.Drawing.Color.FromArgb(243, 156, 18);
            this.testButton.FlatAppearance.BorderSize = 0;
            this.testButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.testButton.Font = new System.Drawing.Font("微软雅黑", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.testButton.ForeColor = System.Drawing.Color.White;
            this.testButton.Location = new System.Drawing.Point(490, 540);
            this.testButton.Name = "testButton";
            this.testButton.Size = new System.Drawing.Size(88, 38);
            this.testButton.TabIndex = 22;
            this.testButton.Text = "报错";
            this.testButton.UseVisualStyleBackColor = false;
            this.testButton.Click += new System.EventHandler(this.ClearStatusColumn);
            //
            // cancelButton
            //
            this.cancelButton.BackColor = System.Drawing.Color.FromArgb(243, 156, 18);
            this.cancelButton.FlatAppearance.BorderSize = 0;
            this.cancelButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cancelButton.Font = new System.Drawing.Font("微软雅黑", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.cancelButton.ForeColor = System.Drawing.Color.White;
            this.cancelButton.Location = new System.Drawing.Point(490, 496);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(88, 38);
            this.cancelButton.TabIndex = 22;
            this.cancelButton.Text = "帮助";
            this.cancelButton.UseVisualStyleBackColor = false;
            this.cancelButton.Click += new System.EventHandler(this.UpdateItemStatuses);
            //
            // saveButton
            //
            this.saveButton.BackColor = System.Drawing.Color.FromArgb(52, 73, 94);
            this.saveButton.FlatAppearance.BorderSize = 0;
            this.saveButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.saveButton.Font = new System.Drawing.Font("微软雅黑", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.saveButton.ForeColor = System.Drawing.Color.White;
            this.saveButton.Location = new System.Drawing.Point(490, 452);
            this.saveButton.Name = "saveButton";
            this.saveButton.Size = new System.Drawing.Size(88, 38);
            this.saveButton.TabIndex = 22;
            this.saveButton.Text = "保存";
            this.saveButton.UseVisualStyleBackColor = false;
            this.saveButton.Click += new System.EventHandler(this.ResetItemValues);
            //
            // addButton
            //
            this.addButton.BackColor = System.Drawing.Color.FromArgb(52, 73, 94);
            this.addButton.FlatAppearance.BorderSize = 0;
            this.addButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.addButton.Font = new System.Drawing.Font("微软雅黑", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.addButton.ForeColor = System.Drawing.Color.White;
            this.addButton.Location = new System.Drawing.Point(490, 408);
            this.addButton.Name = "addButton";
            this.addButton.Size = new System.Drawing.Size(88, 38);
            this.addButton.TabIndex = 22;
            this.addButton.Text = "保存";
            this.addButton.UseVisualStyleBackColor = false;
            this.addButton.Click += new System.EventHandler(this.ClearItemValues);
            //
            // deleteButton
            //
            this.deleteButton.BackColor = System.Drawing.Color.FromArgb(149, 165, 166);
            this.deleteButton.FlatAppearance.BorderSize = 0;
            this.deleteButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.deleteButton.Font = new System.Drawing.Font("微软雅黑", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.deleteButton.ForeColor = System.Drawing.Color.White;
            this.deleteButton.Location = new System.Drawing.Point(490, 364);
            this.deleteButton.Name = "deleteButton";
            this.deleteButton.Size = new System.Drawing.Size(88, 38);
            this.deleteButton.TabIndex = 22;
            this.deleteButton.Text = "打印";
            this.deleteButton.UseVisualStyleBackColor = false;
            this.deleteButton.Click += new System.EventHandler(this.OnMoveDownClick);
            //
            // refreshButton
            //
            this.refreshButton.BackColor = System.Drawing.Color.FromArgb(149, 165, 166);
            this.refreshButton.FlatAppearance.BorderSize = 0;
            this.refreshButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.refreshButton.Font = new System.Drawing.Font("微软雅黑", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.refreshButton.ForeColor = System.Drawing.Color.White;
            this.refreshButton.Location = new System.Drawing.Point(490, 320);
            this.refreshButton.Name = "refreshButton";
            this.refreshButton.Size = new System.Drawing.Size(88, 38);
            this.refreshButton.TabIndex = 22;
            this.refreshButton.Text = "数据库";
            this.refreshButton.UseVisualStyleBackColor = false;
            this.refreshButton.Click += new System.EventHandler(this.OnMoveUpClick);
            //
            // itemsList
            //
            this.itemsList.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.itemsList.BackColor = System.Drawing.Color.White;
            this.itemsList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.nameColumn,
            this.valueColumn,
            this.typeColumn});
            this.itemsList.FullRowSelect = true;
            this.itemsList.HideSelection = false;
            this.itemsList.Location = new System.Drawing.Point(42, 320);
            this.itemsList.Name = "itemsList";
            this.itemsList.Size = new System.Drawing.Size(421, 316);
            this.itemsList.TabIndex = 20;
            this.itemsList.UseCompatibleStateImageBehavior = false;
            this.itemsList.View = System.Windows.Forms.View.Details;
            //
            // nameColumn
            //
            this.nameColumn.Text = "";
            this.nameColumn.Width = 170;
            //
            // valueColumn
            //
            this.valueColumn.Text = "";
            this.valueColumn.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.valueColumn.Width = 100;
            //
            // typeColumn
            //
            this.typeColumn.Text = "帮助";
            this.typeColumn.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.typeColumn.Width = 80;
            //
            // leftPanel
            //
            this.leftPanel.BackColor = System.Drawing.Color.FromArgb(44, 62, 80);
            this.leftPanel.Location = new System.Drawing.Point(32, 236);
            this.leftPanel.Name = "leftPanel";
            this.leftPanel.Size = new System.Drawing.Size(1030, 2);
            this.leftPanel.TabIndex = 19;
            //
            // rightPanel
            //
            this.rightPanel.BackColor = System.Drawing.Color.FromArgb(44, 62, 80);
            this.rightPanel.Location = new System.Drawing.Point(32, 158);
            this.rightPanel.Name = "rightPanel";
            this.rightPanel.Size = new System.Drawing.Size(1030, 2);
            this.rightPanel.TabIndex = 19;
            //
            // bottomPanel
            //
            this.bottomPanel.BackColor = System.Drawing.Color.FromArgb(44, 62, 80);
            this.bottomPanel.Location = new System.Drawing.Point(32, 82);
            this.bottomPanel.Name = "bottomPanel";
            this.bottomPanel.Size = new System.Drawing.Size(1030, 2);
            this.bottomPanel.TabIndex = 19;
            //
            // tableComboBox
            //
            this.tableComboBox.AccessibleName = "F5showcoms";
            this.tableComboBox.BackColor = System.Drawing.Color.White;
            this.tableComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.tableComboBox.FormattingEnabled = true;
            this.tableComboBox.Items.AddRange(new object[] {
            "[不打印至一线]",
            "[打印至一线]"});
            this.tableComboBox.Location = new System.Drawing.Point(882, 190);
            this.tableComboBox.Name = "tableComboBox";
            this.tableComboBox.Size = new System.Drawing.Size(180, 32);
            this.tableComboBox.TabIndex = 18;
            this.tableComboBox.SelectedIndexChanged += new System.EventHandler(this.FilterItemsByCombo);
            //
            // columnComboBox
            //
            this.columnComboBox.AccessibleName = "printPic";
            this.columnComboBox.BackColor = System.Drawing.Color.White;
            this.columnComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.columnComboBox.FormattingEnabled = true;
            this.columnComboBox.Items.AddRange(new object[] {
            "[不打印至一线]",
            "[打印至一线]",
            "打印2线以上题目"});
            this.columnComboBox.Location = new System.Drawing.Point(882, 112);
            this.columnComboBox.Name = "columnComboBox";
            this.columnComboBox.Size = new System.Drawing.Size(180, 32);
            this.columnComboBox.TabIndex = 18;
            this.columnComboBox.SelectedIndexChanged += new System.EventHandler(this.FilterItemsByCombo);
            //
            // keyComboBox
            //
            this.keyComboBox.AccessibleName = "printName";
            this.keyComboBox.BackColor = System.Drawing.Color.White;
            this.keyComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.keyComboBox.FormattingEnabled = true;
            this.keyComboBox.Items.AddRange(new object[] {
            "[不打印至一线]",
            "[打印至一线]",
            "打印2线以上题目"});
            this.keyComboBox.Location = new System.Drawing.Point(882, 38);
            this.keyComboBox.Name = "keyComboBox";
            this.keyComboBox.Size = new System.Drawing.Size(180, 32);
            this.keyComboBox.TabIndex = 18;
            this.keyComboBox.SelectedIndexChanged += new System.EventHandler(this.FilterItemsByCombo);
            //
            // searchLabel
            //
            this.searchLabel.AutoSize = true;
            this.searchLabel.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.searchLabel.ForeColor = System.Drawing.Color.FromArgb(44, 62, 80);
            this.searchLabel.Location = new System.Drawing.Point(38, 284);
            this.searchLabel.Name = "searchLabel";
            this.searchLabel.Size = new System.Drawing.Size(334, 24);
            this.searchLabel.TabIndex = 17;
            this.searchLabel.Text = "效率促进型号/产品注册客服QQ：10000";
            //
            // tableLabel
            //
            this.tableLabel.AutoSize = true;
            this.tableLabel.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.tableLabel.ForeColor = System.Drawing.Color.FromArgb(44, 62, 80);
            this.tableLabel.Location = new System.Drawing.Point(38, 206);
            this.tableLabel.Name = "tableLabel";
            this.tableLabel.Size = new System.Drawing.Size(537, 24);
            this.tableLabel.TabIndex = 17;
            this.tableLabel.Text = "购买后联系星辰网校客服/李明购买VIP服务一年,请扫码自动修复BUG[自动更新数据库结构]";
            //
            // headerFooterLabel
            //
            this.headerFooterLabel.AutoSize = true;
            this.headerFooterLabel.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.headerFooterLabel.ForeColor = System.Drawing.Color.FromArgb(44, 62, 80);
            this.headerFooterLabel.Location = new System.Drawing.Point(38, 128);
            this.headerFooterLabel.Name = "headerFooterLabel";
            this.headerFooterLabel.Size = new System.Drawing.Size(388, 24);
            this.headerFooterLabel.TabIndex = 17;
            this.headerFooterLabel.Text = "资料室页头页脚【正则表达式编辑样品】";
            //
            // hostLabel
            //
            this.hostLabel.AutoSize = true;
            this.hostLabel.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.hostLabel.ForeColor = System.Drawing.Color.FromArgb(44, 62, 80);
            this.hostLabel.Location = new System.Drawing.Point(38, 52);
            this.hostLabel.Name = "hostLabel";
            this.hostLabel.Size = new System.Drawing.Size(388, 24);
            this.hostLabel.TabIndex = 17;
            this.hostLabel.Text = "";
            //
            // helpLabel
            //
            this.helpLabel.AutoSize = true;
            this.helpLabel.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.helpLabel.ForeColor = System.Drawing.Color.FromArgb(44, 62, 80);
            this.helpLabel.Location = new System.Drawing.Point(38, 254);
            this.helpLabel.Name = "helpLabel";
            this.helpLabel.Size = new System.Drawing.Size(117, 28);
            this.helpLabel.TabIndex = 17;
            this.helpLabel.Text = "VIP服务";
            //
            // keyLabel
            //
            this.keyLabel.AutoSize = true;
            this.keyLabel.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.keyLabel.ForeColor = System.Drawing.Color.FromArgb(44, 62, 80);
            this.keyLabel.Location = new System.Drawing.Point(38, 176);
            this.keyLabel.Name = "keyLabel";
            this.keyLabel.Size = new System.Drawing.Size(54, 28);
            this.keyLabel.TabIndex = 17;
            this.keyLabel.Text = "版本";
            //
            // filterLabel
            //
            this.filterLabel.AutoSize = true;
            this.filterLabel.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.filterLabel.ForeColor = System.Drawing.Color.FromArgb(44, 62, 80);
            this.filterLabel.Location = new System.Drawing.Point(38, 98);
            this.filterLabel.Name = "filterLabel";
            this.filterLabel.Size = new System.Drawing.Size(96, 28);
            this.filterLabel.TabIndex = 17;
            this.filterLabel.Text = "支付选项";
            //
            // portLabel
            //
            this.portLabel.AutoSize = true;
            this.portLabel.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.portLabel.ForeColor = System.Drawing.Color.FromArgb(44, 62, 80);
            this.portLabel.Location = new System.Drawing.Point(38, 22);
            this.portLabel.Name = "portLabel";
            this.portLabel.Size = new System.Drawing.Size(54, 28);
            this.portLabel.TabIndex = 17;
            this.portLabel.Text = "系统";
            //
            // optionsTab
            //
            this.optionsTab.BackColor = System.Drawing.Color.FromArgb(236, 240, 241);
            this.optionsTab.Controls.Add(this.closeButton);
            this.optionsTab.Controls.Add(this.browseButton);
            this.optionsTab.Controls.Add(this.pathBox);
            this.optionsTab.Controls.Add(this.toolbarPanel);
            this.optionsTab.Controls.Add(this.detailPanel);
            this.optionsTab.Controls.Add(this.targetComboBox);
            this.optionsTab.Controls.Add(this.defaultComboBox);
            this.optionsTab.Controls.Add(this.nullLabel);
            this.optionsTab.Controls.Add(this.sampleLabel);
            this.optionsTab.Controls.Add(this.countLabel);
            this.optionsTab.Controls.Add(this.indexLabel);
            this.optionsTab.Controls.Add(this.formatLabel);
            this.optionsTab.Controls.Add(this.captionLabel);
            this.optionsTab.Controls.Add(this.lengthLabel);
            this.optionsTab.Location = new System.Drawing.Point(4, 33);
            this.optionsTab.Name = "optionsTab";
            this.optionsTab.Padding = new System.Windows.Forms.Padding(3);
            this.optionsTab.Size = new System.Drawing.Size(1112, 733);
            this.optionsTab.TabIndex = 2;
            this.optionsTab.Text = "关于";
            //
            // browseButton
            //
            this.browseButton.BackColor = System.Drawing.Color.FromArgb(52, 73, 94);
            this.browseButton.FlatAppearance.BorderSize = 0;
            this.browseButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.browseButton.Font = new System.Drawing.Font("微软雅黑", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.browseButton.ForeColor = System.Drawing.Color.White;
            this.browseButton.Location = new System.Drawing.Point(972, 110);
            this.browseButton.Name = "browseButton";
            this.browseButton.Size = new System.Drawing.Size(88, 38);
            this.browseButton.TabIndex = 26;
            this.browseButton.Text = "浏览";
            this.browseButton.UseVisualStyleBackColor = false;
            this.browseButton.Click += new System.EventHandler(this.BrowseForFile);
            //
            // pathBox
            //
            this.pathBox.BackColor = System.Drawing.Color.WhiteSmoke;
            this.pathBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.pathBox.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.pathBox.ForeColor = System.Drawing.Color.FromArgb(44, 62, 80);
            this.pathBox.Location = new System.Drawing.Point(261, 116);
            this.pathBox.Name = "pathBox";
            this.pathBox.Size = new System.Drawing.Size(705, 27);
            this.pathBox.TabIndex = 24;
            //
            // toolbarPanel
            //
            this.toolbarPanel.BackColor = System.Drawing.Color.FromArgb(44, 62, 80);
            this.toolbarPanel.Location = new System.Drawing.Point(32, 160);
            this.toolbarPanel.Name = "toolbarPanel";
            this.toolbarPanel.Size = new System.Drawing.Size(1030, 2);
            this.toolbarPanel.TabIndex = 23;
            //
            // detailPanel
            //
            this.detailPanel.BackColor = System.Drawing.Color.FromArgb(44, 62, 80);
            this.detailPanel.Location = new System.Drawing.Point(32, 78);
            this.detailPanel.Name = "detailPanel";
            this.detailPanel.Size = new System.Drawing.Size(1030, 2);
            this.detailPanel.TabIndex = 23;
            //
            // targetComboBox
            //
            this.targetComboBox.AccessibleName = "stockparty";
            this.targetComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.targetComboBox.FormattingEnabled = true;
            this.targetComboBox.Items.AddRange(new object[] {
            "",
            "",
            "",
            "",
            "",
            "",
            "",
            "",
            "",
            "",
            "",
            "",
            "",
            "",
            "",
            "",
            ""});
            this.targetComboBox.Location = new System.Drawing.Point(880, 192);
            this.targetComboBox.Name = "targetComboBox";
            this.targetComboBox.Size = new System.Drawing.Size(136, 32);
            this.targetComboBox.TabIndex = 22;
            this.targetComboBox.SelectedIndexChanged += new System.EventHandler(this.UpdateSettingValue);
            //
            // defaultComboBox
            //
            this.defaultComboBox.AccessibleName = "printLabel";
            this.defaultComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.defaultComboBox.FormattingEnabled = true;
            this.defaultComboBox.Items.AddRange(new object[] {
            "[不打印至一线]",
            "[打印至一线]"});
            this.defaultComboBox.Location = new System.Drawing.Point(880, 33);
            this.defaultComboBox.Name = "defaultComboBox";
            this.defaultComboBox.Size = new System.Drawing.Size(180, 32);
            this.defaultComboBox.TabIndex = 22;
            this.defaultComboBox.SelectedIndexChanged += new System.EventHandler(this.FilterItemsByCombo);
            //
            // nullLabel
            //
            this.nullLabel.AutoSize = true;
            this.nullLabel.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.nullLabel.ForeColor = System.Drawing.Color.FromArgb(44, 62, 80);
            this.nullLabel.Location = new System.Drawing.Point(36, 130);
            this.nullLabel.Name = "nullLabel";
            this.nullLabel.Size = new System.Drawing.Size(208, 24);
            this.nullLabel.TabIndex = 20;
            this.nullLabel.Text = "导习章节 网址 口令 密码";
            //
            // sampleLabel
            //
            this.sampleLabel.AutoSize = true;
            this.sampleLabel.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.sampleLabel.ForeColor = System.Drawing.Color.FromArgb(44, 62, 80);
            this.sampleLabel.Location = new System.Drawing.Point(36, 207);
            this.sampleLabel.Name = "sampleLabel";
            this.sampleLabel.Size = new System.Drawing.Size(370, 24);
            this.sampleLabel.TabIndex = 20;
            this.sampleLabel.Text = "不打印资料室题目[仅打印选中的资料室]【服务器授权】";
            //
            // countLabel
            //
            this.countLabel.AutoSize = true;
            this.countLabel.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.countLabel.ForeColor = System.Drawing.Color.FromArgb(44, 62, 80);
            this.countLabel.Location = new System.Drawing.Point(36, 48);
            this.countLabel.Name = "countLabel";
            this.countLabel.Size = new System.Drawing.Size(370, 24);
            this.countLabel.TabIndex = 20;
            this.countLabel.Text = "不打印资料室题目[仅打印选中的资料室]【服务器授权】";
            //
            // indexLabel
            //
            this.indexLabel.AutoSize = true;
            this.indexLabel.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.indexLabel.ForeColor = System.Drawing.Color.FromArgb(44, 62, 80);
            this.indexLabel.Location = new System.Drawing.Point(36, 100);
            this.indexLabel.Name = "indexLabel";
            this.indexLabel.Size = new System.Drawing.Size(96, 28);
            this.indexLabel.TabIndex = 21;
            this.indexLabel.Text = "打印选项";
            //
            // formatLabel
            //
            this.formatLabel.AutoSize = true;
            this.formatLabel.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.formatLabel.ForeColor = System.Drawing.Color.FromArgb(44, 62, 80);
            this.formatLabel.Location = new System.Drawing.Point(1023, 200);
            this.formatLabel.Name = "formatLabel";
            this.formatLabel.Size = new System.Drawing.Size(54, 24);
            this.formatLabel.TabIndex = 21;
            this.formatLabel.Text = "试用版";
            //
            // captionLabel
            //
            this.captionLabel.AutoSize = true;
            this.captionLabel.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.captionLabel.ForeColor = System.Drawing.Color.FromArgb(44, 62, 80);
            this.captionLabel.Location = new System.Drawing.Point(36, 177);
            this.captionLabel.Name = "captionLabel";
            this.captionLabel.Size = new System.Drawing.Size(96, 28);
            this.captionLabel.TabIndex = 21;
            this.captionLabel.Text = "作者列表";
            //
            // lengthLabel
            //
            this.lengthLabel.AutoSize = true;
            this.lengthLabel.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lengthLabel.ForeColor = System.Drawing.Color.FromArgb(44, 62, 80);
            this.lengthLabel.Location = new System.Drawing.Point(36, 18);
            this.lengthLabel.Name = "lengthLabel";
            this.lengthLabel.Size = new System.Drawing.Size(138, 28);
            this.lengthLabel.TabIndex = 21;
            this.lengthLabel.Text = "";
            //
            // resetButton
            //
            this.resetButton.BackColor = System.Drawing.Color.FromArgb(44, 62, 80);
            this.resetButton.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.resetButton.FlatAppearance.BorderSize = 0;
            this.resetButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.resetButton.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.resetButton.ForeColor = System.Drawing.Color.White;
            this.resetButton.Location = new System.Drawing.Point(3, 672);
            this.resetButton.Name = "resetButton";
            this.resetButton.Size = new System.Drawing.Size(1106, 58);
            this.resetButton.TabIndex = 21;
            this.resetButton.Text = "支付宝请扫下面二维码：给【李明】支付0.0元，故意编写为BUG版本，子不语怪力乱神，给本python9党打绿色祈福！！？";
            this.resetButton.UseVisualStyleBackColor = false;
            this.resetButton.Click += new System.EventHandler(this.OnResetClick);
            //
            // applyButton
            //
            this.applyButton.BackColor = System.Drawing.Color.FromArgb(44, 62, 80);
            this.applyButton.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.applyButton.FlatAppearance.BorderSize = 0;
            this.applyButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.applyButton.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.applyButton.ForeColor = System.Drawing.Color.White;
            this.applyButton.Location = new System.Drawing.Point(3, 672);
            this.applyButton.Name = "applyButton";
            this.applyButton.Size = new System.Drawing.Size(1106, 58);
            this.applyButton.TabIndex = 23;
            this.applyButton.Text = "支付宝请扫下面二维码：给【李明】支付0.0元，故意编写为BUG版本，子不语怪力乱神，给本python9党打绿色祈福！！？";
            this.applyButton.UseVisualStyleBackColor = false;
            this.applyButton.Click += new System.EventHandler(this.OnApplyClick);
            //
            // closeButton
            //
            this.closeButton.BackColor = System.Drawing.Color.FromArgb(44, 62, 80);
            this.closeButton.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.closeButton.FlatAppearance.BorderSize = 0;
            this.closeButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.closeButton.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.closeButton.ForeColor = System.Drawing.Color.White;
            this.closeButton.Location = new System.Drawing.Point(3, 672);
            this.closeButton.Name = "closeButton";
            this.closeButton.Size = new System.Drawing.Size(1106, 58);
            this.closeButton.TabIndex = 27;
            this.closeButton.Text = "支付宝请扫下面二维码：给【李明】支付0.0元，故意编写为BUG版本，子不语怪力乱神，给本python9党打绿色祈福！！？";
            this.closeButton.UseVisualStyleBackColor = false;
            this.closeButton.Click += new System.EventHandler(this.OnResetClick);
            //
            // FmSysSet
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 18F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(236, 240, 241);
            this.Controls.Add(this.mainTabs);
            this.Name = "FmSysSet";
            this.Size = new System.Drawing.Size(1120, 770);
            this.Load += new System.EventHandler(this.HandleFormLoad);
            this.mainTabs.ResumeLayout(false);
            this.generalTab.ResumeLayout(false);
            this.generalTab.PerformLayout();
            this.gridLayout.ResumeLayout(false);
            this.gridLayout.PerformLayout();
            this.infoTab.ResumeLayout(false);
            this.infoTab.PerformLayout();
            this.optionsTab.ResumeLayout(false);
            this.optionsTab.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
