/*
 * The main window: the constructor builds the designer controls, sets the theme background,
 * attaches the same four mouse handlers to the form and three panels, and saves settings when the
 * form closes. On load it collects the navigation buttons, creates a fill-docked column panel,
 * shows the database path, shows the search button only in edit mode, selects the home page and
 * then runs database synchronization. Each navigation click goes through ShowSelection to restyle
 * the buttons and then swaps the content area to a page.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using App.Dialogs;
using Sqlite.From.Reports;
using selveFen.Helpers;
using selveFen.From.FmSysSet;
using selveFen.From.FmHome;

namespace selveFen
{
	using StringTable = global::StringTable.StringTable;

	public partial class MainForm : Form
	{
		/// <summary>
		/// Iterated by ShowSelection and UpdateNavHighlight. It is filled in OnFormLoad before the
		/// first selection, so neither method can run before load.
		/// </summary>
		private List<Button> navButtons;
		private Point lastMousePosition;
		private bool isDragging;
		private bool isDragging2;
		private Point dragStart;
		private bool hasMoved;
		private PointerMode currentState;
		private Size originalSize;
		private Point cursorOrigin;
		/// <summary>
		/// Created once in OnFormLoad, so every OnTableClick shows this same instance rather than a
		/// new page.
		/// </summary>
		private ColumnLayoutPanel contentView;
		private bool isCollapsed;
		private bool isExpanded;
		private Rectangle bounds;
		private IContainer components;
		private Panel leftPanel;
		private Panel contentPanel3;
		private Button homeButton;
		private Button browseButton;
		private Button searchButton;
		private Panel indicatorPanel;
		private Label titleLabel;
		private Panel headerPanel;
		private Panel contentPanel;
		private Panel contentPanel2;
		private Panel statusPanel;
		private Button refreshButton;
		private Button openButton;
		private Button toggleButton;
		private ImageList smallIcons;
		private ImageList largeIcons;
		private Button actionButton;
		private Label statusLabel;
		private Label pathLabel;
		private Label subtitleLabel;
		private Label hintLabel;
		private ToolTip helpTips;
		private PictureBox logoBox;
		private TableLayoutPanel layoutPanel;
		private Button printButton;
		private Button deleteButton;
		private Label captionLabel;

		[DllImport("user32.dll", EntryPoint = "FindWindow")]
		private static extern IntPtr FindWindow(string lpClassName, string lpWindowName);

		[DllImport("user32.dll", EntryPoint = "ShowWindow")]
		private static extern bool ShowWindow(IntPtr hWnd, int nCmdShow);

		public MainForm()
		{
			InitializeComponent();
			BackColor = FlatTheme.BackgroundColor;
			// The form and three panels get identical handlers, so a press on any of them reaches
			// the same mouse logic.
			WireControlEvents(this);
			WireControlEvents(headerPanel);
			WireControlEvents(contentPanel);
			WireControlEvents(contentPanel2);
			FormClosing += SaveSettingsOnClose;
		}

		private void WireControlEvents(Control control)
		{
			control.MouseDown += HandleMouseDown;
			control.MouseMove += HandleMouseMove;
			control.MouseUp += HandleMouseUp;
			// MouseLeave is routed to HandleSizeChanged, not to a leave-specific handler.
			control.MouseLeave += HandleSizeChanged;
		}

		/// <summary>
		/// Removes exactly the four subscriptions that WireControlEvents adds. Removing a delegate
		/// that was never added does nothing in C#, so an extra call is harmless.
		/// </summary>
		private void ResetControlEvents(Control control)
		{
			control.MouseDown -= HandleMouseDown;
			control.MouseMove -= HandleMouseMove;
			control.MouseUp -= HandleMouseUp;
			control.MouseLeave -= HandleSizeChanged;
		}

		/// <summary>
		/// Adds only the up and leave handlers, so this control can end a press but never starts
		/// one or reports movement.
		/// </summary>
		private void HookHoverEvents(Control control)
		{
			control.MouseUp += HandleMouseUp;
			control.MouseLeave += HandleSizeChanged;
		}

		private void DrawBorder(object sender, PaintEventArgs e)
		{
			Color color = FlatTheme.DeepBlueGray;
			int width = 1;
			// With width 1, width / 2 is 0 by integer division. For an 800x600 client area the
			// rectangle is 0,0,799,599, which puts the right and bottom lines on the last visible
			// pixel.
			using (Pen pen = new Pen(color, width)) e.Graphics.DrawRectangle(pen, new Rectangle(width / 2, width / 2, ClientSize.Width - width, ClientSize.Height - width));
		}

		private void OnFormLoad(object sender, EventArgs e)
		{
			// Only these five buttons are reset when another is selected. Any button outside the
			// list keeps whatever colors it has.
			navButtons = new List<Button>
			{
				homeButton,
				browseButton,
				deleteButton,
				printButton,
				searchButton
			};
			contentView = new ColumnLayoutPanel();
			contentView.Dock = DockStyle.Fill;
			string databasePath = Helpers.AppContext.Instance.DatabasePath;
			pathLabel.Text = string.Format(StringTable.Get(3586), databasePath);
			if (Helpers.AppContext.Instance.IsEdit)
			{
				searchButton.Visible = true;
			}
			else
			{
				searchButton.Visible = false;
			}
			// The click handler ignores its EventArgs, so passing null is fine. This selects home
			// before synchronization starts.
			OnNavButtonClick(homeButton, null);
			object syncResult = SynchronizeDatabase();
			// Equals also accepts a null result, and any text other than this entry skips the
			// dialog.
			if (Equals(syncResult, global::StringTable.StringTable.Get(4522))) // SynchronizeDatabase 返回提示文字：备份成功时提示
			{
				MessageDialog.ShowMessage(StringTable.Get(3606), (int)MessageBoxIcon.Information, StringTable.Get(1904));
			}
		}

		private void OnNavButtonClick(object sender, EventArgs e)
		{
			Button button = sender as Button;
			ShowSelection(button);
			ReplaceContent(new FmHome());
		}

		/// <summary>
		/// Same styling as ShowSelection, but it matches only three button names. Buttons with the
		/// other two names keep their current image index.
		/// </summary>
		private void UpdateNavHighlight(Button button)
		{
			indicatorPanel.Location = button.Location;
			button.BackColor = FlatTheme.DeepBlueGray;
			button.ForeColor = FlatTheme.AmberGold;
			titleLabel.Text = button.Tag.ToString();
			if (button.Name == StringTable.Get(3642))
			{
				button.ImageIndex = 3;
			}
			else if (button.Name == StringTable.Get(3660))
			{
				button.ImageIndex = 6;
			}
			else if (button.Name == StringTable.Get(3678))
			{
				button.ImageIndex = 5;
			}

			foreach (Button navButton in navButtons)
			{
				if (navButton == button)
				{
					continue;
				}
				// A button already in the light color is assumed to show its unselected icon. In
				// practice only the previously highlighted button is repainted.
				if (navButton.BackColor == FlatTheme.LightBlueGray)
				{
					continue;
				}
				navButton.BackColor = FlatTheme.LightBlueGray;
				navButton.ForeColor = FlatTheme.InverseText;
				if (navButton.Name == StringTable.Get(3642))
				{
					navButton.ImageIndex = 2;
				}
				else if (navButton.Name == StringTable.Get(3660))
				{
					navButton.ImageIndex = 7;
				}
				else if (navButton.Name == StringTable.Get(3678))
				{
					navButton.ImageIndex = 4;
				}
			}
		}

		/// <summary>
		/// The indicator moves to the button's position and the title comes from Tag, so every
		/// navigation button needs a non-null Tag. Icons come in selected/unselected pairs; for
		/// example, the name from entry 3694 gets index 9 when selected and 8 when not. A name that
		/// matches no entry keeps its icon.
		/// </summary>
		private void ShowSelection(Button button)
		{
			indicatorPanel.Location = button.Location;
			button.BackColor = FlatTheme.DeepBlueGray;
			button.ForeColor = FlatTheme.AmberGold;
			titleLabel.Text = button.Tag.ToString();
			if (button.Name == StringTable.Get(3642))
			{
				button.ImageIndex = 3;
			}
			else if (button.Name == StringTable.Get(3660))
			{
				button.ImageIndex = 6;
			}
			else if (button.Name == StringTable.Get(3694))
			{
				button.ImageIndex = 9;
			}
			else if (button.Name == StringTable.Get(3728))
			{
				button.ImageIndex = 11;
			}
			else if (button.Name == StringTable.Get(3678))
			{
				button.ImageIndex = 5;
			}

			foreach (Button navButton in navButtons)
			{
				if (navButton == button)
				{
					continue;
				}
				if (navButton.BackColor == FlatTheme.LightBlueGray)
				{
					continue;
				}
				navButton.BackColor = FlatTheme.LightBlueGray;
				navButton.ForeColor = FlatTheme.InverseText;
				if (navButton.Name == StringTable.Get(3642))
				{
					navButton.ImageIndex = 2;
				}
				else if (navButton.Name == StringTable.Get(3660))
				{
					navButton.ImageIndex = 7;
				}
				else if (navButton.Name == StringTable.Get(3694))
				{
					navButton.ImageIndex = 8;
				}
				else if (navButton.Name == StringTable.Get(3728))
				{
					navButton.ImageIndex = 10;
				}
				else if (navButton.Name == StringTable.Get(3678))
				{
					navButton.ImageIndex = 4;
				}
			}
		}

		private void OnTableClick(object sender, EventArgs e)
		{
			// The as cast yields null for a non-Button sender, so only buttons may be wired to
			// this handler.
			Button button = sender as Button;
			ShowSelection(button);
			ShowPage(contentView);
		}

		private void OnSettingsClick(object sender, EventArgs e)
		{
			Button button = sender as Button;
			ShowSelection(button);
			// A new settings page is created on every click, so none of its state carries over
			// from an earlier visit.
			ReplaceContent(new FmSysSet());
		}
	}
}
