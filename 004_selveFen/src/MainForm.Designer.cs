using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace selveFen
{
	using StringTable = global::StringTable.StringTable;

	/// <summary>指针在窗体边缘的位置（调整窗体大小用）</summary>
	internal enum PointerMode
	{
		None,
		Right,
		Lower,
		LowerAndRight
	}

	public partial class MainForm
	{
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
			leftPanel = new Panel();
			logoBox = new PictureBox();
			subtitleLabel = new Label();
			indicatorPanel = new Panel();
			homeButton = new Button();
			browseButton = new Button();
			searchButton = new Button();
			printButton = new Button();
			deleteButton = new Button();
			actionButton = new Button();
			hintLabel = new Label();
			captionLabel = new Label();
			contentPanel3 = new Panel();
			contentPanel = new Panel();
			titleLabel = new Label();
			toggleButton = new Button();
			refreshButton = new Button();
			openButton = new Button();
			headerPanel = new Panel();
			contentPanel2 = new Panel();
			statusPanel = new Panel();
			layoutPanel = new TableLayoutPanel();
			pathLabel = new Label();
			statusLabel = new Label();
			smallIcons = new ImageList(components);
			largeIcons = new ImageList(components);
			helpTips = new ToolTip(components);
			SuspendLayout();

			// 图标（占位空白图）
			smallIcons.ImageSize = new Size(20, 20);
			smallIcons.ColorDepth = ColorDepth.Depth32Bit;
			for (int i = 0; i < 3; i++) smallIcons.Images.Add(new Bitmap(20, 20));
			largeIcons.ImageSize = new Size(24, 24);
			largeIcons.ColorDepth = ColorDepth.Depth32Bit;
			for (int i = 0; i < 12; i++) largeIcons.Images.Add(new Bitmap(24, 24));

			// 左侧菜单
			leftPanel.BackColor = Helpers.FlatTheme.LightBlueGray;
			leftPanel.Dock = DockStyle.Left;
			leftPanel.Width = 220;
			leftPanel.Name = "leftPanel";
			logoBox.Location = new Point(20, 16);
			logoBox.Size = new Size(48, 48);
			logoBox.Name = "logoBox";
			subtitleLabel.AutoSize = true;
			subtitleLabel.ForeColor = Color.White;
			subtitleLabel.Font = new Font("微软雅黑", 12F, FontStyle.Bold);
			subtitleLabel.Location = new Point(76, 28);
			subtitleLabel.Text = "应收账款管理";
			subtitleLabel.Name = "subtitleLabel";
			indicatorPanel.BackColor = Helpers.FlatTheme.AmberGold;
			indicatorPanel.Size = new Size(5, 48);
			indicatorPanel.Name = "indicatorPanel";
			SetupNavButton(homeButton, StringTable.Get(3642), StringTable.Get(3928), 0, 2);
			SetupNavButton(browseButton, StringTable.Get(3660), StringTable.Get(3940), 1, 7);
			SetupNavButton(searchButton, StringTable.Get(3678), StringTable.Get(3952), 2, 4);
			SetupNavButton(printButton, StringTable.Get(3694), StringTable.Get(3964), 3, 8);
			SetupNavButton(deleteButton, StringTable.Get(3728), StringTable.Get(3976), 4, 10);
			homeButton.Click += OnNavButtonClick;
			browseButton.Click += OnTableClick;
			searchButton.Click += OnSettingsClick;
			printButton.Click += OpenInvoiceQuery;
			deleteButton.Click += OpenCollectionQuery;
			actionButton.FlatStyle = FlatStyle.Flat;
			actionButton.FlatAppearance.BorderSize = 0;
			actionButton.ForeColor = Color.White;
			actionButton.Font = new Font("微软雅黑", 10F);
			actionButton.Location = new Point(0, 400);
			actionButton.Size = new Size(220, 40);
			actionButton.Text = StringTable.Get(4020);
			actionButton.Name = "actionButton";
			actionButton.Click += ApplyLocalizedTexts;
			hintLabel.AutoSize = true;
			hintLabel.ForeColor = Color.Gainsboro;
			hintLabel.Cursor = Cursors.Hand;
			hintLabel.Location = new Point(20, 460);
			hintLabel.Text = "帮助";
			hintLabel.Name = "hintLabel";
			hintLabel.Click += OpenHelpLink;
			hintLabel.MouseEnter += ApplyDarkLabelColor;
			hintLabel.MouseLeave += ApplyLightLabelColor;
			captionLabel.AutoSize = true;
			captionLabel.ForeColor = Color.Gainsboro;
			captionLabel.Cursor = Cursors.Hand;
			captionLabel.Location = new Point(100, 460);
			captionLabel.Text = "意见反馈";
			captionLabel.Name = "captionLabel";
			captionLabel.Click += OpenFeedback;
			captionLabel.MouseEnter += ApplyDarkLabelColor;
			captionLabel.MouseLeave += ApplyLightLabelColor;
			leftPanel.Controls.AddRange(new Control[] { indicatorPanel, logoBox, subtitleLabel, homeButton, browseButton, searchButton, printButton, deleteButton, actionButton, hintLabel, captionLabel });

			// 标题栏：标题、最小化、最大化/还原、关闭
			contentPanel.BackColor = Color.White;
			contentPanel.Dock = DockStyle.Top;
			contentPanel.Size = new Size(1060, 50);
			contentPanel.Name = "contentPanel";
			contentPanel.DoubleClick += EnsureWindowExpanded;
			titleLabel.AutoSize = true;
			titleLabel.Font = new Font("微软雅黑", 14F, FontStyle.Bold);
			titleLabel.ForeColor = Helpers.FlatTheme.PrimaryText;
			titleLabel.Location = new Point(16, 12);
			titleLabel.Name = "titleLabel";
			SetupWindowButton(refreshButton, "refreshButton", "最小化", 0, 0);
			SetupWindowButton(toggleButton, "toggleButton", "最大化", 1, 1);
			SetupWindowButton(openButton, "openButton", "关闭", 2, 2);
			refreshButton.Click += HandleMinimize;
			toggleButton.Click += ApplyWindowLayout;
			openButton.Click += ConfirmExit;
			contentPanel.Controls.AddRange(new Control[] { titleLabel, refreshButton, toggleButton, openButton });

			headerPanel.BackColor = Helpers.FlatTheme.BrightSilver;
			headerPanel.Dock = DockStyle.Top;
			headerPanel.Height = 6;
			headerPanel.Name = "headerPanel";

			contentPanel2.BackColor = Helpers.FlatTheme.AltBackgroundColor;
			contentPanel2.Dock = DockStyle.Fill;
			contentPanel2.Name = "contentPanel2";

			// 状态栏：数据库路径与状态
			statusPanel.BackColor = Helpers.FlatTheme.DeepBlueGray;
			statusPanel.Dock = DockStyle.Bottom;
			statusPanel.Height = 28;
			statusPanel.Name = "statusPanel";
			layoutPanel.Dock = DockStyle.Fill;
			layoutPanel.ColumnCount = 2;
			layoutPanel.RowCount = 1;
			layoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 75F));
			layoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 25F));
			layoutPanel.Name = "layoutPanel";
			pathLabel.AutoSize = true;
			pathLabel.ForeColor = Color.Gainsboro;
			pathLabel.Anchor = AnchorStyles.Left;
			pathLabel.Name = "pathLabel";
			statusLabel.AutoSize = true;
			statusLabel.ForeColor = Color.Gainsboro;
			statusLabel.Anchor = AnchorStyles.Right;
			statusLabel.Name = "statusLabel";
			layoutPanel.Controls.Add(pathLabel, 0, 0);
			layoutPanel.Controls.Add(statusLabel, 1, 0);
			statusPanel.Controls.Add(layoutPanel);

			contentPanel3.Dock = DockStyle.Fill;
			contentPanel3.Name = "contentPanel3";
			contentPanel3.Controls.Add(contentPanel2);
			contentPanel3.Controls.Add(statusPanel);
			contentPanel3.Controls.Add(headerPanel);
			contentPanel3.Controls.Add(contentPanel);
			contentPanel3.Resize += RefreshContentPanel;

			// 主窗体
			AutoScaleMode = AutoScaleMode.None;
			ClientSize = new Size(1280, 760);
			Controls.Add(contentPanel3);
			Controls.Add(leftPanel);
			Font = new Font("微软雅黑", 9F);
			FormBorderStyle = FormBorderStyle.None;
			Padding = new Padding(1);
			StartPosition = FormStartPosition.CenterScreen;
			Name = "MainForm";
			Text = "应收账款管理";
			Load += OnFormLoad;
			Paint += DrawBorder;
			ResumeLayout(false);
		}

		private void SetupNavButton(Button button, string name, string text, int index, int imageIndex)
		{
			button.Name = name;
			button.Text = text;
			button.Tag = text;
			button.FlatStyle = FlatStyle.Flat;
			button.FlatAppearance.BorderSize = 0;
			button.BackColor = Helpers.FlatTheme.LightBlueGray;
			button.ForeColor = Helpers.FlatTheme.InverseText;
			button.Font = new Font("微软雅黑", 11F);
			button.ImageList = largeIcons;
			button.ImageIndex = imageIndex;
			button.ImageAlign = ContentAlignment.MiddleLeft;
			button.TextImageRelation = TextImageRelation.ImageBeforeText;
			button.Location = new Point(0, 90 + index * 52);
			button.Size = new Size(220, 48);
		}

		private void SetupWindowButton(Button button, string name, string tip, int imageIndex, int order)
		{
			button.Name = name;
			button.FlatStyle = FlatStyle.Flat;
			button.FlatAppearance.BorderSize = 0;
			button.ImageList = smallIcons;
			button.ImageIndex = imageIndex;
			button.Text = tip == "关闭" ? "×" : tip == "最小化" ? "—" : "□";
			button.Size = new Size(40, 36);
			button.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			button.Location = new Point(1060 - 40 * (3 - order) - 4, 7);
			helpTips.SetToolTip(button, tip);
		}

		/// <summary>面板在父容器中水平居中</summary>
		private void PanelToCenter(Panel panel)
		{
			if (panel.Parent != null && panel.Dock == DockStyle.None)
			{
				panel.Left = (panel.Parent.ClientSize.Width - panel.Width) / 2;
			}
		}

		/// <summary>面板设为圆角</summary>
		private void SetRoundCorner(Panel panel)
		{
			int radius = 8;
			var path = new GraphicsPath();
			path.AddArc(0, 0, radius * 2, radius * 2, 180, 90);
			path.AddArc(panel.Width - radius * 2, 0, radius * 2, radius * 2, 270, 90);
			path.AddArc(panel.Width - radius * 2, panel.Height - radius * 2, radius * 2, radius * 2, 0, 90);
			path.AddArc(0, panel.Height - radius * 2, radius * 2, radius * 2, 90, 90);
			path.CloseFigure();
			panel.Region = new Region(path);
		}
	}
}
