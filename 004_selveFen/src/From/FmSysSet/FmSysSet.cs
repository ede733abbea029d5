/*
 * Loads and shows system settings in a WinForms control. On load, HandleFormLoad takes the shared
 * database connection from AppContext, switches to the second tab, calls LoadSettings and then
 * RefreshItems. RefreshItems reads the t_parameter rows, keyed by their COD column, into several
 * combo boxes and the path and target fields. It also reads the Mskjsh1 module rows, ordered by
 * Px, into the list view. isTabClosing is raised only after both loads have run.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using FennedexMethod;
using WelviLor;
using DbLikeSQLite;

namespace selveFen.From.FmSysSet
{
    public partial class FmSysSet : UserControl
    {
        public Boolean Io_F5showcoms;

        /// <summary>
        /// Taken from AppContext on the first load and reused on later loads, so RefreshItems needs
        /// HandleFormLoad to have run first.
        /// </summary>
        DblikeSql database;
        List<String> loadedKeys = new List<String>();

        Boolean isDirty;
        /// <summary>
        /// Set to true only at the end of HandleFormLoad, so it keeps its earlier value while the
        /// controls are being filled.
        /// </summary>
        Boolean isTabClosing;

        private IContainer components;
        private TabControl mainTabs;
        private TabPage generalTab;
        private TabPage infoTab;
        private TabPage optionsTab;
        private Panel headerPanel;
        private Label titleLabel;
        private Label nameLabel;
        private Label codeLabel;
        private TextBox nameTextBox;
        private TextBox databasePathTextBox;
        private TextBox descriptionTextBox;
        private TextBox valueTextBox;
        private Label typeLabel;
        private Label valueLabel;
        private Label noteLabel;
        private Panel footerPanel;
        private Label pathLabel;
        private Label sizeLabel;
        private Label dateLabel;
        private Label statusLabel;
        private TableLayoutPanel gridLayout;
        private Label gridLabel;
        private ComboBox nameCombo;
        private ComboBox categoryComboBox;
        private ComboBox formatComboBox;
        private TextBox firstDetailTextBox;
        private TextBox firstValueTextBox;
        private TextBox firstLabelTextBox;
        private TextBox prefixTextBox;
        private TextBox suffixTextBox;
        private TextBox pathTextBox;
        private TextBox thirdValueTextBox;
        private TextBox firstAmountTextBox;
        private TextBox portTextBox;
        private TextBox hostTextBox;
        private Label hostLabel;
        private Label portLabel;
        private Panel leftPanel;
        private Panel rightPanel;
        private Panel bottomPanel;
        private ComboBox tableComboBox;
        private ComboBox columnComboBox;
        private ComboBox keyComboBox;
        private Label tableLabel;
        private Label headerFooterLabel;
        private Label keyLabel;
        private Label filterLabel;
        private Button refreshButton;
        private ListView itemsList;
        private ColumnHeader nameColumn;
        private ColumnHeader valueColumn;
        private Label searchLabel;
        private Label helpLabel;
        private Button addButton;
        private Button deleteButton;
        private Button saveButton;
        private ColumnHeader typeColumn;
        private Panel toolbarPanel;
        private Panel detailPanel;
        private ComboBox defaultComboBox;
        private Label nullLabel;
        private Label countLabel;
        private Label indexLabel;
        private Label lengthLabel;
        private TextBox pathBox;
        private Button browseButton;
        private ComboBox targetComboBox;
        private Label sampleLabel;
        private Label formatLabel;
        private Label captionLabel;
        private Button cancelButton;
        private TextBox commentTextBox;
        private TextBox secondDetailTextBox;
        private Button testButton;
        private Button resetButton;
        private Button applyButton;
        private Button closeButton;

        /// <summary>
        /// Only builds the controls; no database work happens until the load handler runs.
        /// </summary>
        public FmSysSet()
        {
            InitializeComponent();
        }


        #region 事件函数
        private void HandleFormLoad(object sender, EventArgs e)
        {
            //连接数据库
            if (database == null)
            {
                database = selveFen.Helpers.AppContext.Instance.csql;
            }

            // Index 1 is the second tab page, selected before any data is read.
            mainTabs.SelectedIndex = 1;

            LoadSettings();

            //从系统配置中读取各个业务模块是否在使用的变量
            RefreshItems();

            // Raised after both loads have finished, so it stays false while the controls are
            // being filled.
            isTabClosing = true;

        }

        /// <summary>
        /// Sends both queries in one call and fills controls from the returned DataSet by table
        /// position. Tables[0] holds the parameter rows and Tables[1] holds the module rows,
        /// matching the order of the statements added below.
        /// </summary>
        private void RefreshItems()
        {
            List<String> cmdText = new List<String>();
            cmdText.Add("select * from t_parameter; ");
            cmdText.Add("select * from Mskjsh1 order by Px; ");

            OperationResult<DataSet> sqlret = database.Query(cmdText);

            // A null result or null Data returns early, and every control keeps whatever it showed
            // before.
            if (sqlret == null)
            {
                return;
            }

            if (sqlret.Data == null)
            {
                return;
            }

            DataSet ds = sqlret.Data;

            // Maps COD to its row so each setting can be found by key; if a COD repeats, the first
            // row read wins and later ones are skipped.
            Dictionary<String, DataRow> sd1 = new Dictionary<string, DataRow>();

            foreach (DataRow rr in ds.Tables[0].Rows)
            {
                if (!sd1.ContainsKey(rr["COD"].ToString()))
                {
                    sd1.Add(rr["COD"].ToString(), rr);
                }
            }

            if (sd1.ContainsKey("printName"))
            {
                DataRow rr = sd1["printName"];

                // Only "0", "1" or "2" are parsed, so int.Parse cannot fail here. For example, "2"
                // selects index 2. Any other value, including an empty one, clears the selection
                // with -1. The combo box needs at least three items, or setting index 2 throws.
                if (rr["VALUE"].ToString() == "0" || rr["VALUE"].ToString() == "1" || rr["VALUE"].ToString() == "2")
                {
                    keyComboBox.SelectedIndex = int.Parse(rr["VALUE"].ToString());
                }
                else
                {
                    keyComboBox.SelectedIndex = -1;
                }
            }

            if (sd1.ContainsKey("printPic"))
            {
                DataRow rr = sd1["printPic"];

                // Same rule as printName, applied to columnComboBox.
                if (rr["VALUE"].ToString() == "0" || rr["VALUE"].ToString() == "1" || rr["VALUE"].ToString() == "2")
                {
                    columnComboBox.SelectedIndex = int.Parse(rr["VALUE"].ToString());
                }
                else
                {
                    columnComboBox.SelectedIndex = -1;
                }
            }

            //采购入库单与开票合并成一张单，否则分开处理
            if (sd1.ContainsKey("F5showcoms"))
            {
                DataRow rr = sd1["F5showcoms"];

                // This setting allows only two states, so any value other than "0" or "1" clears
                // the selection.
                if (rr["VALUE"].ToString() == "0" || rr["VALUE"].ToString() == "1")
                {
                    tableComboBox.SelectedIndex = int.Parse(rr["VALUE"].ToString());
                }
                else
                {
                    tableComboBox.SelectedIndex = -1;
                }

            }

            // The rows are collected first and then swapped into the list in one step below.
            List<ListViewItem> items = new List<ListViewItem>();

            foreach (DataRow w1 in ds.Tables[1].Rows)
            {
                String cod = w1["ModuleName"].ToString();

                ListViewItem lv_item = new ListViewItem(w1["F3cmname"].ToString());
                // The visible text is F3cmname, while the Tag keeps ModuleName so the row can be
                // matched to its module.
                lv_item.Tag = cod;

                // A flid of "1" shows 是 and "0" shows 否. Any other value still adds an empty
                // subitem, so every row keeps the same column layout.
                if (w1["flid"].ToString() == "0" || w1["flid"].ToString() == "1")
                {
                    lv_item.SubItems.Add(w1["flid"].ToString() == "1" ? "是" : "否");
                }
                else
                {
                    lv_item.SubItems.Add("");
                }

                // A Mrsz of "1" shows 绑定 and "0" leaves the cell blank. Other values also add an
                // empty subitem to keep columns aligned.
                if (w1["Mrsz"].ToString() == "1" || w1["Mrsz"].ToString() == "0")
                {
                    lv_item.SubItems.Add(w1["Mrsz"].ToString() == "1" ? "绑定" : "");
                }
                else
                {
                    lv_item.SubItems.Add("");
                }

                items.Add(lv_item);
            }

            // Clearing before AddRange replaces the old rows instead of adding duplicates on each
            // refresh.
            itemsList.Items.Clear();
            itemsList.Items.AddRange(items.ToArray());

            if (sd1.ContainsKey("printLabel"))
            {
                DataRow rr = sd1["printLabel"];

                // Two states only, like F5showcoms.
                if (rr["VALUE"].ToString() == "0" || rr["VALUE"].ToString() == "1")
                {
                    defaultComboBox.SelectedIndex = int.Parse(rr["VALUE"].ToString());
                }
                else
                {
                    defaultComboBox.SelectedIndex = -1;
                }
            }

            if (sd1.ContainsKey("bQlistPath"))
            {
                DataRow rr = sd1["bQlistPath"];

                // The stored path is copied as it is, with no check that it exists.
                pathBox.Text = rr["VALUE"].ToString();
            }

            if (sd1.ContainsKey("stockparty"))
            {
                DataRow rr = sd1["stockparty"];

                // Written through Text rather than SelectedIndex, so no range check is applied to
                // the stored value.
                targetComboBox.Text = rr["VALUE"].ToString();
            }

        }

        #endregion
    }
}
