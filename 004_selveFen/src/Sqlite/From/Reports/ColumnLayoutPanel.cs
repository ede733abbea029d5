/*
 * Loads Item rows from the database into ResultGrid and reports the row count on SummaryButton.
 * OnLoadData runs first: it applies the panel layout, takes the shared database from the
 * application context, sets the default dates and choices, and fills the customer and supplier
 * lists from Header. OnSearchClick turns the current control values into SQL conditions and joins
 * them onto a fixed base query. OnQuickRangeClick instead picks a fixed suffix from the clicked
 * button's text. Both handlers need the database field set by OnLoadData; if it is still null, the
 * resulting exception is caught and shown in a message dialog.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

using App.Dialogs;
using FennedexMethod;
using DbLikeSQLite;

namespace Sqlite.From.Reports
{
    public partial class ColumnLayoutPanel : global::System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Set only in OnLoadData, and only while null, so later loads reuse the same instance;
        /// both query handlers read it.
        /// </summary>
        private DblikeSql database;
        private global::System.ComponentModel.IContainer components;
        internal global::System.Windows.Forms.TableLayoutPanel mainLayout;
        internal global::System.Windows.Forms.Label StartDateLabel;
        internal global::System.Windows.Forms.Label EndDateLabel;
        internal global::System.Windows.Forms.Label CustomerLabel;
        internal global::System.Windows.Forms.Label ProductLabel;
        internal global::System.Windows.Forms.CheckBox EnableCheckBox;
        internal global::System.Windows.Forms.ComboBox YearComboBox;
        internal global::System.Windows.Forms.ComboBox CategoryComboBox;
        internal global::System.Windows.Forms.ComboBox CustomerComboBox;
        internal global::System.Windows.Forms.DateTimePicker StartDatePicker;
        internal global::System.Windows.Forms.DateTimePicker EndDatePicker;
        internal global::System.Windows.Forms.Label StatusLabel;
        private global::System.Windows.Forms.Button SummaryButton;
        private global::System.Windows.Forms.TableLayoutPanel ButtonLayout;
        private global::System.Windows.Forms.Button LastWeekButton;
        private global::System.Windows.Forms.Button LastMonthButton;
        private global::System.Windows.Forms.Button LastQuarterButton;
        private global::System.Windows.Forms.Button LastYearButton;
        private global::System.Windows.Forms.Button ThisMonthButton;
        private global::System.Windows.Forms.Button ThisYearButton;
        private global::System.Windows.Forms.Button ClearFilterButton;
        private global::System.Windows.Forms.Button ExportButton;
        private global::System.Windows.Forms.Button SearchButton;
        private global::System.Windows.Forms.DataGridView ResultGrid;
        private global::System.Windows.Forms.ComboBox SupplierComboBox;
        private global::System.Windows.Forms.TextBox NoteTextBox;
        private global::System.Windows.Forms.Panel GridPanel;
        private global::System.Windows.Forms.ContextMenuStrip GridContextMenu;
        private global::System.Windows.Forms.ToolStripMenuItem CopyMenuItem;
        private global::System.Windows.Forms.ToolStripMenuItem CopyRowMenuItem;
        private global::System.Windows.Forms.ToolStripMenuItem ExcelMenuItem;
        private global::System.Windows.Forms.ToolStripMenuItem CsvMenuItem;
        private global::System.Windows.Forms.ToolStripMenuItem PrintMenuItem;
        private global::System.Windows.Forms.ToolStripMenuItem RefreshMenuItem;
        private global::System.Windows.Forms.Button HelpButton;
        private global::System.Windows.Forms.ToolTip HintToolTip;
        private global::System.Windows.Forms.ToolStripSeparator GridMenuSeparator;
        private global::System.Windows.Forms.ToolStripMenuItem SelectAllMenuItem;
        private global::System.Windows.Forms.DataGridViewTextBoxColumn Column1;
        private global::System.Windows.Forms.DataGridViewTextBoxColumn Column2;
        private global::System.Windows.Forms.DataGridViewTextBoxColumn Column3;
        private global::System.Windows.Forms.DataGridViewTextBoxColumn Column4;
        private global::System.Windows.Forms.DataGridViewTextBoxColumn Column5;
        private global::System.Windows.Forms.DataGridViewTextBoxColumn Column6;
        private global::System.Windows.Forms.DataGridViewTextBoxColumn Column7;
        private global::System.Windows.Forms.DataGridViewTextBoxColumn Column8;
        private global::System.Windows.Forms.DataGridViewTextBoxColumn Column9;
        private global::System.Windows.Forms.DataGridViewTextBoxColumn Column10;
        private global::System.Windows.Forms.DataGridViewTextBoxColumn Column11;
        private global::System.Windows.Forms.DataGridViewTextBoxColumn Column12;
        private global::System.Windows.Forms.DataGridViewTextBoxColumn Column13;
        private global::System.Windows.Forms.DataGridViewTextBoxColumn Column14;
        private global::System.Windows.Forms.DataGridViewTextBoxColumn Column15;
        private global::System.Windows.Forms.DataGridViewTextBoxColumn Column16;
        private global::System.Windows.Forms.DataGridViewTextBoxColumn Column17;
        private global::System.Windows.Forms.DataGridViewTextBoxColumn Column18;
        private global::System.Windows.Forms.DataGridViewTextBoxColumn Column19;
        private global::System.Windows.Forms.DataGridViewTextBoxColumn Column20;
        private global::System.Windows.Forms.DataGridViewTextBoxColumn Column21;
        private global::System.Windows.Forms.DataGridViewTextBoxColumn Column22;
        private global::System.Windows.Forms.DataGridViewTextBoxColumn Column23;
        private global::System.Windows.Forms.DataGridViewTextBoxColumn Column24;
        private global::System.Windows.Forms.DataGridViewTextBoxColumn Column25;
        private global::System.Windows.Forms.DataGridViewTextBoxColumn Column26;
        private global::System.Windows.Forms.DataGridViewTextBoxColumn Column27;
        private global::System.Windows.Forms.DataGridViewTextBoxColumn Column28;
        private global::System.Windows.Forms.DataGridViewTextBoxColumn Column29;
        private global::System.Windows.Forms.DataGridViewTextBoxColumn Column30;
        private global::System.Windows.Forms.DataGridViewTextBoxColumn Column31;
        private global::System.Windows.Forms.DataGridViewTextBoxColumn Column32;

        public ColumnLayoutPanel()
        {
            InitializeComponent();
            // Must follow InitializeComponent, because it reaches into ResultGrid, which does not
            // exist before then.
            EnableGridDoubleBuffer();
        }

        private void OnLoadData(object sender, EventArgs e)
        {
            // The layout choice depends on whether the current application context counts as
            // local.
            ApplyPanelLayout(IsAppContextLocal(GetAppContext()));

            if (database == null)
                database = (DblikeSql)GetCsql(GetAppContext());

            // With automatic generation off, a bound DataTable fills only the columns already
            // defined on the grid, matched by DataPropertyName, instead of adding one column per
            // table column.
            ResultGrid.AutoGenerateColumns = false;

            // Menetapkan tanggal mulai menjadi tanggal 1 bulan ini
            StartDatePicker.Value = DateTime.Parse(DateTime.Now.ToString(@"yyyy-MM") + "-01");

            // The date filter starts off, so a search ignores both pickers until the box is
            // checked; the start picker has just been moved to the first day of the current month
            // at midnight.
            EnableCheckBox.Checked = false;
            // Selects the first year choice, which assumes the combo box already holds at least
            // one item.
            YearComboBox.SelectedIndex = 0;

            // Acts as a probe: the two lists below are filled only when this query succeeds and
            // returns a table.
            OperationResult<DataTable> dt = database.Query("SELECT Tipe FROM Header");
            if (IsResultSuccess(dt) && dt.Data != null)
            {
                // Any exception in this block is swallowed. If the second query fails, the
                // customer list stays filled, the supplier list stays empty, and loading still
                // goes on to set up the columns.
                try
                {
                    // Distinct sale numbers, sorted descending as text, go into the customer box;
                    // CMod.GetDataList is given the column name and the result table.
                    List<string> items = CMod.GetDataList("NoPenjualan", database.Query("SELECT DISTINCT NoPenjualan FROM Header Where Tipe = 'Penjualan' ORDER BY NoPenjualan DESC").Data);
                    CustomerComboBox.Items.AddRange(items.ToArray());

                    // Same pattern for purchase numbers, which fill the supplier box.
                    items = CMod.GetDataList("NoPembelian", database.Query("SELECT DISTINCT NoPembelian FROM Header Where Tipe = 'Pembelian' ORDER BY NoPembelian DESC").Data);
                    SupplierComboBox.Items.AddRange(items.ToArray());
                }
                catch (Exception) { }
            }

            // Runs even when the Header probe failed, so the grid columns are always set up on
            // load.
            setDataGridViewColumn();
        }

        /// <summary>
        /// Forces a layout pass and repaint of the button panel, then the main panel, then the
        /// grid.
        /// </summary>
        private void RefreshLayout(object sender, EventArgs e)
        {
            ButtonLayout.PerformLayout();
            ButtonLayout.Refresh();

            mainLayout.PerformLayout();
            mainLayout.Refresh();

            ResultGrid.PerformLayout();
            ResultGrid.Refresh();
        }

        private void EnableGridDoubleBuffer()
        {
            // DoubleBuffered is not public on DataGridView, so it is reached by reflection with
            // Instance and NonPublic; if it is not found, nothing changes.
            System.Reflection.PropertyInfo propertyInfo = ResultGrid.GetType().GetProperty("DoubleBuffered", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
            if (propertyInfo != null)
            {
                propertyInfo.SetValue(ResultGrid, true, null);
            }
        }

        private void OnSearchClick(object sender, EventArgs e)
        {
            try
            {
                // Each entry is a SQL fragment; all of them are joined with " And " after the base
                // query's own conditions.
                List<string> filterStd = new List<string>();

                // The year text is compared against strings returned by BoxInt. Exactly one
                // fragment is added per search, and any unmatched text falls through to the final
                // branch.
                string tipeT = YearComboBox.Text.Trim();

                if (tipeT == (string)BoxInt(5952))
                    filterStd.Add((string)BoxInt(6034));
                else if (tipeT == (string)BoxInt(5962))
                    filterStd.Add((string)BoxInt(6074));
                else if (tipeT == (string)BoxInt(5978))
                    filterStd.Add((string)BoxInt(6112));
                else if (tipeT == (string)BoxInt(5994))
                    filterStd.Add((string)BoxInt(6170));
                else if (tipeT == (string)BoxInt(6010))
                    filterStd.Add((string)BoxInt(6228));
                else if (tipeT == (string)BoxInt(6026))
                    filterStd.Add((string)BoxInt(6304));
                else
                    filterStd.Add((string)BoxInt(6380));

                // A date-range fragment is added only while the box is checked. The column it
                // tests is chosen from CategoryComboBox text; if nothing matches, kolom stays
                // empty and the fragment starts with no column name.
                if (EnableCheckBox.Checked)
                {
                    string kolom = "";
                    tipeT = CategoryComboBox.Text.Trim();

                    if (tipeT == (string)BoxInt(6504))
                        kolom = (string)BoxInt(6568);
                    else if (tipeT == (string)BoxInt(6516))
                        kolom = (string)BoxInt(6586);
                    else if (tipeT == (string)BoxInt(6528))
                        kolom = (string)BoxInt(6604);
                    else if (tipeT == (string)BoxInt(6540))
                        kolom = (string)BoxInt(6624);
                    else if (tipeT == (string)BoxInt(6552))
                        kolom = (string)BoxInt(6640);

                    // The end bound is the picker's date plus one day, formatted yyyy-MM-dd; for
                    // example, an end date on the 10th is written as the 11th. The operators come
                    // from the BoxInt strings.
                    filterStd.Add(kolom + (string)BoxInt(6660) + StartDatePicker.Value.ToString("yyyy-MM-dd") + (string)BoxInt(6694) + kolom + (string)BoxInt(6710) + EndDatePicker.Value.AddDays(1).ToString("yyyy-MM-dd") + "' ");
                }

                if (CustomerComboBox.Text.Trim().Length > 0)
                {
                    // Doubling single quotes keeps the text inside an SQL string literal; for
                    // example, O'Neil becomes O''Neil. The escaped value appears twice in the
                    // fragment.
                    string pelanggan = CustomerComboBox.Text.Trim().Replace("'", "''");
                    filterStd.Add((string)BoxInt(6718) + pelanggan + (string)BoxInt(6750) + pelanggan + (string)BoxInt(6790));
                }

                if (SupplierComboBox.Text.Trim().Length > 0)
                    filterStd.Add("ProvideUnit = '" + SupplierComboBox.Text.Trim().Replace("'", "''") + "' ");

                // Base rows are items whose Static is 'Non' and whose VColumnText06 is null or
                // empty.
                string q = "SELECT * FROM Item where Static = 'Non' and (VColumnText06 is null or VColumnText06 = '')";

                // Because the year step always adds one fragment, this holds on every search, so "
                // and " is always appended.
                if (filterStd.Count > 0)
                {
                    q += " and " + string.Join(" And ", filterStd.ToArray());
                }

                // If the query does not succeed, the grid keeps its previous data and the summary
                // text is not changed.
                OperationResult<DataTable> dt = database.Query(q);

                if (IsResultSuccess(dt))
                {
                    DataTable r = dt.Data;
                    ResultGrid.DataSource = r;
                    // The button shows its label, a line break, and then the number of returned
                    // rows.
                    SummaryButton.Text = string.Format("Total Pemasukan\r\n{0}", r.Rows.Count);
                }
            }
            catch (Exception gh)
            {
                // Every exception in the handler, including one from a null database or a failed
                // conversion, ends here and is shown with the fixed caption.
                MessageDialog.ShowMessage("Ada kesalahan : " + gh.Message, (int)MessageBoxIcon.Error, "Virtual Student");
            }
        }

        /// <summary>
        /// Shared by the quick-range buttons, which are told apart only by their Text. Filters from
        /// the other controls are not applied here; only the base query plus one suffix is used.
        /// </summary>
        private void OnQuickRangeClick(object sender, EventArgs e)
        {
            try
            {
                // If the handler is attached to something that is not a Button, the cast throws
                // and the catch below reports it.
                Button btn = (Button)sender;
                string q = "SELECT * FROM Item where Static = 'Non' and (VColumnText06 is null or VColumnText06 = '')";
                string bt = btn.Text;

                // Each of the five known texts appends its own fragment to the base query; the
                // second and fifth branches share the same prefix string.
                if (bt == (string)BoxInt(7512))
                    q += (string)BoxInt(7564);
                else if (bt == (string)BoxInt(7522))
                    q = q + (string)BoxInt(7726) + DateTime.Now.ToString("yyyy-MM-dd") + (string)BoxInt(7782);
                else if (bt == (string)BoxInt(7532))
                {
                    // This branch appends a fixed fragment with no date inserted.
                    q = q + (string)BoxInt(7822);
                }
                else if (bt == (string)BoxInt(7542))
                {
                    // Inserts today's date and the date 30 days ahead, both formatted yyyy-MM-dd.
                    q = q + (string)BoxInt(7884) + DateTime.Now.ToString("yyyy-MM-dd") + (string)BoxInt(7942) + DateTime.Now.AddDays(30).ToString("yyyy-MM-dd") + "' ";
                }
                else if (bt == (string)BoxInt(7552))
                {
                    // The bound is 90 days before today, formatted the same way.
                    q = q + (string)BoxInt(7726) + DateTime.Now.AddDays(-90).ToString("yyyy-MM-dd") + (string)BoxInt(7976);
                }
                else
                {
                    // Unknown button text leaves without querying, so the grid and summary stay as
                    // they were.
                    return;
                }

                OperationResult<DataTable> dt = database.Query(q);
                // Same result handling as OnSearchClick: on failure, nothing on screen changes.
                if (IsResultSuccess(dt))
                {
                    DataTable r = dt.Data;
                    ResultGrid.DataSource = r;
                    SummaryButton.Text = string.Format("Total Pemasukan\r\n{0}", r.Rows.Count);
                }
            }
            catch (Exception gh)
            {
                MessageDialog.ShowMessage("Ada kesalahan : " + gh.Message, (int)MessageBoxIcon.Error, "Virtual Student");
            }
        }
    }
}
