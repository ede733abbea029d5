/*
 * Shows one zoomed image in a borderless, always-on-top window under a dark custom title bar that
 * holds a close button. Because there is no system frame, dragging the title bar moves the window:
 * the three mouse handlers share the press flag and grab offset.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

namespace selveFen
{
    public class FmFeedback : Form
    {
        private Point mouseOffset;
        private bool isMouseDown = false;
        private IContainer components = null;
        private Panel pnlTitle;
        private PictureBox picBox;
        private Button btnClose;

        public FmFeedback()
        {
            InitializeComponent();
        }

        private void FmFeedback_Load(object sender, EventArgs e)
        {
            // Right-aligns the close button with a 5-pixel margin; at the designed 394-pixel
            // client width, Left becomes 354.
            btnClose.Left = ClientSize.Width - btnClose.Width - 5;
        }

        private void pnlTitle_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                isMouseDown = true;
                // Grab point in panel coordinates, which match client coordinates because the
                // panel is docked at the top-left.
                mouseOffset = new Point(e.X, e.Y);
            }
        }

        private void pnlTitle_MouseMove(object sender, MouseEventArgs e)
        {
            if (isMouseDown)
            {
                Point delta = PointToScreen(new Point(e.X, e.Y));
                // With no border, the client origin is the window location, so grabbing at
                // (100,10) with the cursor at screen (600,300) moves the window to (500,290).
                delta.Offset(-mouseOffset.X, -mouseOffset.Y);
                Location = delta;
            }
        }

        private void pnlTitle_MouseUp(object sender, MouseEventArgs e)
        {
            isMouseDown = false;
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private static string GetResourceString(int id)
        {
            // Control names, the font family, the close text and the image key all come from this
            // id lookup.
            return global::StringTable.StringTable.Get(id);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(FmFeedback));
            pnlTitle = new Panel();
            btnClose = new Button();
            picBox = new PictureBox();
            pnlTitle.SuspendLayout();
            ((ISupportInitialize)picBox).BeginInit();
            this.SuspendLayout();

            pnlTitle.BackColor = Color.FromArgb(44, 62, 80);
            pnlTitle.Controls.Add(btnClose);
            pnlTitle.Dock = DockStyle.Top;
            pnlTitle.Location = new Point(0, 0);
            pnlTitle.Name = GetResourceString(1218);
            pnlTitle.Size = new Size(394, 40);
            pnlTitle.TabIndex = 2;
            pnlTitle.MouseDown += new MouseEventHandler(pnlTitle_MouseDown);
            pnlTitle.MouseMove += new MouseEventHandler(pnlTitle_MouseMove);
            pnlTitle.MouseUp += new MouseEventHandler(pnlTitle_MouseUp);

            btnClose.BackColor = Color.Transparent;
            btnClose.FlatAppearance.BorderSize = 0;
            btnClose.FlatStyle = FlatStyle.Flat;
            btnClose.Font = new Font(GetResourceString(1250), 10f, FontStyle.Bold);
            btnClose.ForeColor = Color.White;
            btnClose.Location = new Point(347, 4);
            btnClose.Name = GetResourceString(1736);
            btnClose.Size = new Size(35, 30);
            btnClose.TabIndex = 0;
            btnClose.Text = GetResourceString(1756);
            btnClose.UseVisualStyleBackColor = false;
            btnClose.Click += new EventHandler(btnClose_Click);

            picBox.BackColor = Color.FromArgb(44, 62, 80);
            picBox.Dock = DockStyle.Fill;
            picBox.Image = (Image)componentResourceManager.GetObject(GetResourceString(1762));
            picBox.Location = new Point(0, 40);
            picBox.Name = GetResourceString(1800);
            picBox.Size = new Size(394, 548);
            picBox.SizeMode = PictureBoxSizeMode.Zoom;
            picBox.TabIndex = 1;
            picBox.TabStop = false;

            this.AutoScaleDimensions = new SizeF(9f, 18f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(394, 588);
            this.Controls.Add(picBox);
            this.Controls.Add(pnlTitle);
            this.FormBorderStyle = FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = GetResourceString(1826);
            this.StartPosition = FormStartPosition.CenterScreen;
            this.TopMost = true;
            this.Load += new EventHandler(FmFeedback_Load);
            pnlTitle.ResumeLayout(false);
            ((ISupportInitialize)picBox).EndInit();
            this.ResumeLayout(false);
        }
    }
}
