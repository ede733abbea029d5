namespace selveFen.From.FmYSrp.Child
    {
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Drawing;
    using System.Windows.Forms;
    using DbLikeSQLite;
    using selveFen.Class;
    using Strings = global::StringTable.StringTable;

    /// <summary>
    /// 新增預算關聯.
    /// </summary>
    public partial class FmYsrp_AddP : Form
        {
        /// <summary>
        /// 以單一編號開啟時為 true.
        /// </summary>
        private bool isRemoving;

        /// <summary>
        /// 選中的編號.
        /// </summary>
        private string currentPageId = string.Empty;

        /// <summary>
        /// 選中的編號們.
        /// </summary>
        private List<string> pageIds = new List<string>();

        /// <summary>
        /// Sqlite 連線.
        /// </summary>
        private DblikeSql database = selveFen.Helpers.AppContext.Instance.csql;

        /// <summary>
        /// 取得 DB 的資料.
        /// </summary>
        private TaskInvoiceService sqlHelper;

        /// <summary>
        /// 拖曳起點座標.
        /// </summary>
        private Point dragStartPoint;

        /// <summary>
        /// 拖曳目前狀態.
        /// </summary>
        private bool isDragging;

        /// <summary>
        /// 移除的鍵值們.
        /// </summary>
        private List<string> removedKeys = new List<string>();

        /// <summary>
        /// Initializes a new instance of the <see cref="FmYsrp_AddP"/> class.
        /// </summary>
        /// <param name="id">編號.</param>
        public FmYsrp_AddP(string id)
            {
            InitializeComponent();
            this.isRemoving = true;
            this.currentPageId = id;
            }

        /// <summary>
        /// Initializes a new instance of the <see cref="FmYsrp_AddP"/> class.
        /// </summary>
        /// <param name="pids">編號們.</param>
        public FmYsrp_AddP(List<string> pids)
            {
            this.InitializeComponent();

            // 賦予.
            this.pageIds = pids;

            this.isRemoving = false;
            }

        /// <summary>
        /// 載入資料.
        /// </summary>
        /// <param name="o">呼叫者.</param>
        /// <param name="e">參數.</param>
        private void LoadPageData(object sender, EventArgs e)
            {
            if (this.sqlHelper == null)
                {
                this.sqlHelper = new TaskInvoiceService();
                }

            this.statusLabel.Text = "";
            this.statusLabel2.Text = string.Empty;
            this.messageLabel.Text = string.Empty;
            if (this.isRemoving)
                {
                this.extraBox.Visible = false;
                this.loadingLabel.Visible = false;
                }

            if (this.currentPageId == string.Empty && this.isRemoving)
                {
                this.statusLabel.Text = Strings.Get(12216);
                this.saveButton.Enabled = false;
                return;
                }

            if (!this.isRemoving)
                {
                OperationResult<DataTable> pageRs = this.database.Query(
                    Strings.Get(12250) +
                    string.Join(Strings.Get(12352), this.pageIds) +
                    Strings.Get(12362));
                if (!pageRs.Success || pageRs.Data.Rows.Count <= 0)
                    {
                    this.statusLabel.Text = Strings.Get(12382);
                    this.saveButton.Enabled = false;
                    return;
                    }

                this.currentPageId = pageRs.Data.Rows[0][Strings.Get(12370)].ToString();
                }

            var paras = new List<string>();
            paras.Add(Strings.Get(12416) + this.currentPageId + Strings.Get(324));
            paras.Add(Strings.Get(12568) + this.currentPageId + Strings.Get(12734));
            OperationResult<DataSet> resaultRs = this.database.Query(paras);

            if (resaultRs.Success
                && resaultRs.Data.Tables.Count > 0
                && resaultRs.Data.Tables[0].Rows.Count > 0)
                {
                // 顯示內容.
                DataRow columns = resaultRs.Data.Tables[0].Rows[0];
                this.dateBox.Text = columns[Strings.Get(12758)].ToString();
                this.nameBox.Text = columns[Strings.Get(12770)].ToString();
                this.totalBox.Text = Convert.ToDateTime(columns[Strings.Get(6568)].ToString()).ToString(Strings.Get(6670));
                this.codeBox.Text = columns[Strings.Get(12784)].ToString();
                this.nameTextBox.Text = columns[Strings.Get(12794)].ToString();
                this.amountBox.Text = Convert.ToDecimal(columns[Strings.Get(11248)].ToString()).ToString(Strings.Get(12804));

                decimal available = Convert.ToDecimal(columns[Strings.Get(11248)].ToString());
                if (resaultRs.Data.Tables.Count > 1 && resaultRs.Data.Tables[1].Rows.Count > 0)
                    {
                    decimal used = decimal.Parse(resaultRs.Data.Tables[1].Rows[0][Strings.Get(12812)].ToString());
                    available -= used;
                    }

                this.totalLabel.Text = Strings.Get(12820) + available.ToString(Strings.Get(12804)) + Strings.Get(12838);
                }
            else
                {
                this.statusLabel.Text = Strings.Get(12216);
                this.saveButton.Enabled = false;
                }

            if (!this.isRemoving)
                {
                if (this.pageIds.Count <= 0)
                    {
                    this.statusLabel.Text = Strings.Get(12382);
                    this.saveButton.Enabled = false;
                    return;
                    }

                OperationResult<DataTable> listRs = this.database.Query(
                    Strings.Get(12844) +
                    string.Join(Strings.Get(12352), this.pageIds) +
                    Strings.Get(12362));
                if (!listRs.Success || listRs.Data.Rows.Count <= 0)
                    {
                    this.statusLabel.Text = Strings.Get(12382);
                    this.saveButton.Enabled = false;
                    return;
                    }

                if (listRs.Data.Select(Strings.Get(12940)).Length != 0)
                    {
                    this.statusLabel.Text = Strings.Get(12972);
                    this.saveButton.Enabled = false;
                    return;
                    }

                for (int i = 0; i <= listRs.Data.Rows.Count - 1; i++)
                    {
                    this.pageGrid.Rows.Add();
                    this.FillPageRow(i);
                    }

                for (int i = 0; i < listRs.Data.Rows.Count; i++)
                    {
                    DataGridViewCellCollection cells = this.pageGrid.Rows[i].Cells;
                    DataRow item = listRs.Data.Rows[i];
                    cells[Strings.Get(5912)].Value = item[Strings.Get(5912)].ToString();
                    cells[Strings.Get(13018)].Value = item[Strings.Get(13018)].ToString();
                    cells[Strings.Get(11328)].Value = Convert.ToDateTime(item[Strings.Get(11328)].ToString()).ToString(Strings.Get(6670));
                    cells[Strings.Get(11366)].Value = item[Strings.Get(11366)].ToString();
                    cells[Strings.Get(11396)].Value = item[Strings.Get(13042)].ToString();
                    cells[Strings.Get(13072)].Value = item[Strings.Get(13072)].ToString();
                    }

                this.currentPageId = listRs.Data.Rows[0][Strings.Get(12370)].ToString();
                this.pageIdBox.Text = listRs.Data.Rows[0][Strings.Get(11666)].ToString();
                this.UpdateTotalLabel(null, null);
                }

            this.FillPageRow(this.pageGrid.RowCount - 1);
            this.pageGrid.RowsAdded += new DataGridViewRowsAddedEventHandler(this.HandleRowsAdded);
            }

        /// <summary>
        /// 取消.
        /// </summary>
        /// <param name="o">呼叫者.</param>
        /// <param name="e">參數.</param>
        private void OnCloseClick(object sender, EventArgs e)
            {
            this.Close();
            }

        /// <summary>
        /// 滑鼠移動時.
        /// </summary>
        /// <param name="o">呼叫者.</param>
        /// <param name="e">參數.</param>
        private void HandleMouseMove(object sender, MouseEventArgs e)
            {
            if (this.isDragging)
                {
                Point mousePos = this.PointToScreen(new Point(e.X, e.Y));
                mousePos.Offset(-this.dragStartPoint.X, -this.dragStartPoint.Y);
                this.Location = mousePos;
                }
            }

        /// <summary>
        /// 滑鼠鍵放開.
        /// </summary>
        /// <param name="o">呼叫者.</param>
        /// <param name="e">參數.</param>
        private void HandleMouseUp(object sender, MouseEventArgs e)
            {
            this.isDragging = false;
            }

        /// <summary>
        /// 滑鼠按下時.
        /// </summary>
        /// <param name="o">呼叫者.</param>
        /// <param name="e">參數.</param>
        private void HandleMouseDown(object sender, MouseEventArgs e)
            {
            if (e.Button == MouseButtons.Left)
                {
                this.isDragging = true;
                this.dragStartPoint = new Point(e.X, e.Y);
                }
            }

        /// <summary>
        /// 新增資料列時.
        /// </summary>
        /// <param name="o">呼叫者.</param>
        /// <param name="e">參數.</param>
        private void HandleRowsAdded(object sender, DataGridViewRowsAddedEventArgs e)
            {
            this.FillPageRow(e.RowIndex);
            }
        }
    }
