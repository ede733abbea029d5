/*
 * Shows a report for one record in an embedded browser. The constructor stores the record id and
 * sets up the browser. UpdateButtonStates picks up the shared database and the edit permission,
 * then runs a batch of queries built around that id and renders the returned DataSet as HTML.
 * OnOkClicked reports OK only after more than one successful load.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using selveFen.Class;
using selveFen.Helpers;
using DbLikeSQLite;

namespace selveFen.From.FmYSrp.Child
{
    using StringTable = global::StringTable.StringTable;

    [System.Runtime.InteropServices.ComVisible(true)]
    public partial class FmYsrp_Info : Form
    {
        /// <summary>
        /// Record id put into every query in LoadReportData, set once by the constructor.
        /// </summary>
        private string filterKey;
        private string currentProfile;
        private string reportCode;
        /// <summary>
        /// Counts successful report loads, starting at zero.
        /// </summary>
        private int modifiedFlag;
        private DblikeSql database;
        private selveFen.Class.TaskInvoiceService dataService;
        private System.Drawing.Point _kpoint;
        private bool isDragging;
        private bool hasPermission;
        private IContainer components;
        private Panel buttonPanel;
        private Label headerLabel;
        private Button closeButton;
        private Button homeButton;
        private Button nextButton;
        private Label statusLabel;
        private Button exportButton;
        private Button printButton;
        private WebBrowser webBrowser1;

        public FmYsrp_Info(string id)
        {
            InitializeComponent();
            // Exposes this form's public members to page script, which needs the ComVisible
            // attribute on the class.
            webBrowser1.ObjectForScripting = this;
            webBrowser1.ScriptErrorsSuppressed = true;
            webBrowser1.AllowNavigation = true;
            webBrowser1.Navigating += new WebBrowserNavigatingEventHandler(webBrowser_Navigating);
            this.filterKey = id;
        }

        private void UpdateButtonStates(object sender, EventArgs e)
        {
            // Fetched only when still null, so repeated calls reuse the first database and
            // service.
            if (database == null)
                database = selveFen.Helpers.AppContext.Instance.csql;

            if (dataService == null)
                dataService = new selveFen.Class.TaskInvoiceService();

            statusLabel.Text = "";
            hasPermission = selveFen.Helpers.AppContext.Instance.IsEdit;
            // The action buttons show only with edit rights, but the report loads either way.
            homeButton.Visible = hasPermission;
            nextButton.Visible = hasPermission;
            exportButton.Visible = hasPermission;
            printButton.Visible = hasPermission;

            LoadReportData();
        }

        private void OnReportShown(object sender, EventArgs e)
        {
        }

        private void OnOkClicked(object sender, EventArgs e)
        {
            // The flag rises once per successful load, so after a single load (flag 1) the form
            // closes without setting OK.
            if (modifiedFlag > 1)
                DialogResult = System.Windows.Forms.DialogResult.OK;

            Close();
        }

        private void LoadReportData()
        {
            List<string> sqlArr = new List<string>();

            // Each list entry is one query with filterKey concatenated into its text; the fourth
            // and eighth entries use it several times.
            sqlArr.Add(StringTable.Get(16204) + filterKey + StringTable.Get(14096));
            sqlArr.Add(StringTable.Get(16868) + filterKey + StringTable.Get(17022));
            sqlArr.Add(StringTable.Get(17070) + filterKey + StringTable.Get(17022));
            sqlArr.Add(StringTable.Get(17228) + filterKey + StringTable.Get(17394) + filterKey + StringTable.Get(17622) + filterKey + StringTable.Get(17856) + filterKey + StringTable.Get(18128));
            sqlArr.Add(StringTable.Get(18184) + filterKey + StringTable.Get(324));
            sqlArr.Add(StringTable.Get(18292) + filterKey + StringTable.Get(324));
            sqlArr.Add(StringTable.Get(18402) + filterKey + StringTable.Get(324));
            sqlArr.Add(StringTable.Get(18524) + filterKey + StringTable.Get(19292) + filterKey + StringTable.Get(20034));

            var result = database.Query(sqlArr);

            // On failure the message is shown and nothing is rendered.
            if (!result.Success)
            {
                statusLabel.Text = result.Message;
                return;
            }

            // An empty first table stops here with a message and leaves modifiedFlag unchanged.
            if (result.Data.Tables[0].Rows.Count <= 0)
            {
                statusLabel.Text = StringTable.Get(20048);
                return;
            }

            // Only the first row of the first table is read, even when it has more rows.
            DataRow dataRow = result.Data.Tables[0].Rows[0];
            currentProfile = dataRow[StringTable.Get(10900)].ToString();
            reportCode = dataRow[StringTable.Get(10936)].ToString();

            DataSet dataSet = result.Data;
            // The whole DataSet, not just the first table, goes into the HTML.
            string html = BuildExportText(dataSet);
            LoadHtml(webBrowser1, html);

            modifiedFlag++;
        }
    }
}
