namespace selveFen.From.FmHome
{
    partial class FmHome
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.WebBrowser webView;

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
            webView = new System.Windows.Forms.WebBrowser();
            SuspendLayout();

            // webView
            webView.Dock = System.Windows.Forms.DockStyle.Fill;
            webView.Name = "webView";
            webView.Size = new System.Drawing.Size(1361, 700);
            webView.TabIndex = 0;
            webView.Location = new System.Drawing.Point(0, 0);
            webView.MinimumSize = new System.Drawing.Size(20, 20);

            // FmHome UserControl
            AutoScaleDimensions = new System.Drawing.SizeF(9F, 18F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(webView);
            Name = "FmHome";
            Size = new System.Drawing.Size(1361, 700);

            Load += new System.EventHandler(FmHome_Load);
            ResumeLayout(false);
        }
    }
}
