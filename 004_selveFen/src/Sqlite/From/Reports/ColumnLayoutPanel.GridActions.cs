/*
 * Event handlers for a report panel's result grid. They refresh one row from table tblYs, export
 * the grid to Excel or CSV, copy or select cells, toggle the filter controls, and load two grids
 * from two concurrent queries. ResultGrid and the database object are shared by most handlers.
 * Both row-refresh paths re-query the row by its ID cell and hand the first result row to
 * F5DataGridViewRowShow. That method patches the bound DataRow and the visible cells in place
 * instead of reloading the whole grid.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;
using App.Dialogs;
using FennedexMethod;
using WelviLor;
using DbLikeSQLite;
using selveFen.Class;
using selveFen.From.FmYSrp.Child;

namespace Sqlite.From.Reports
{
    public partial class ColumnLayoutPanel : UserControl
    {
        private void ShowRowDetails(object sender, EventArgs e)
        {
            // SelectedDataGrid gives row indices here; only the first selected row is used.
            List<Int32> listcell4 = WelviLor.CCtrl.SelectedDataGrid(ResultGrid);
            if (listcell4.Count == 0)
            {
                MessageDialog.ShowMessage("任务编号为null不能更新!!", (int)MessageBoxIcon.Warning, "警告");
                return;
            }
            // A null ID cell leaves text null. Then text?.Replace yields null and the query below
            // becomes ID ='' instead of failing.
            string text = ResultGrid.Rows[listcell4[0]].Cells["ID"].Value?.ToString();

            // The row is re-read only when the detail dialog closes with OK; any other result
            // leaves the grid untouched.
            if (new FmYsrp_Info(text).ShowDialog() != DialogResult.OK) return;

            try
            {
                // Single quotes are doubled so the ID stays inside the SQL string literal, e.g.
                // O'B becomes 'O''B'.
                DataTable tbls = this.database.Query($@"select * from tblYs where ID ='{text?.Replace("'", "''")}'").Data;
                F5DataGridViewRowShow(ResultGrid, listcell4[0], tbls);
            }
            catch (Exception ecc)
            {
                MessageDialog.ShowMessage("刷新异常" + ecc.Message, (int)MessageBoxIcon.Error, "错误");
            }

        }

        /// <summary>
        /// Silently does nothing when the grid is null, the result is empty or the index is out of
        /// range. Only the first row of updateData is used. The grid's DataSource must be a
        /// DataTable and its rows must be bound to DataRowView items for the casts below.
        /// </summary>
        public static void F5DataGridViewRowShow(DataGridView dgv, int rowIndex, DataTable updateData)//计划界面特殊单独
        {
            if (dgv == null) return;
            if (updateData == null || updateData.Rows.Count == 0)
            {
                return;
            }
            if (rowIndex < 0 || rowIndex >= dgv.Rows.Count)
                return;

            //数据表修改
            DataTable dt = (DataTable)dgv.DataSource;
            DataRow updateRow = updateData.Rows[0];
            DataRow dr = ((DataRowView)dgv.Rows[rowIndex].DataBoundItem).Row; // 表格排序后行号与数据表行号不同

            dgv.SuspendLayout();
            try
            {
                for (int i = 0; i < dgv.Columns.Count; i++)
                {
                    // Unbound columns have no DataPropertyName and are skipped, as are columns the
                    // query result lacks.
                    string columnName = dgv.Columns[i].DataPropertyName;
                    if (string.IsNullOrEmpty(columnName))
                        continue;

                    // 只更新数据表中存在的列
                    if (!updateData.Columns.Contains(columnName))
                        continue;

                    object oldValue = dr[columnName]; // 旧值
                    object newValue;

                    // 获取新值
                    newValue = updateRow[columnName];

                    // 比较旧值与新值是否相等
                    bool areEqual = false;
                    // null and DBNull are handled separately so that Equals is only called on two
                    // real values. Boxed values of different types, e.g. Int64 5 and Int32 5,
                    // compare unequal and are simply rewritten.
                    if (oldValue == null && newValue == null)
                        areEqual = true;
                    else if (oldValue == null || newValue == null)
                        areEqual = false;
                    else if (oldValue is DBNull && newValue is DBNull)
                        areEqual = true;
                    else if (oldValue is DBNull || newValue is DBNull)
                        areEqual = false;
                    else
                        areEqual = oldValue.Equals(newValue);

                    // 仅在新旧值不同时更新 DataRow 和 DataGridView Cell
                    if (!areEqual)
                    {
                        // 1. 更新 DataTable 的 DataRow ：DBNull 原样写入（DataRow 不接受 null）
                        dr[columnName] = newValue;

                        // 2. 更新 DataGridView 单元格的 Value 属性
                        dgv.Rows[rowIndex].Cells[i].Value = newValue;
                    }
                }

                // AcceptChanges commits every pending change in the whole table, not just this
                // row, so the refreshed row reads as Unchanged afterwards.
                dt.AcceptChanges();
                dgv.InvalidateRow(rowIndex);
            }
            finally
            {
                // 修改完集合后恢复更新
                dgv.ResumeLayout();
            }
        }

        /// <summary>
        /// 储存excel表格的路径
        /// </summary>
        private string SelectSaveFilePath()
        {
            // Returns string.Empty when the dialog is cancelled; callers treat an empty path as
            // "abort".
            string savePath = "";
            SaveFileDialog excelPath = new SaveFileDialog();
            try
            {
                excelPath.Title = "保存Excel文件";
                excelPath.Filter = "xlsx文件|*.xlsx|所有文件|*.*";

                excelPath.RestoreDirectory = true;
                excelPath.OverwritePrompt = true;
                excelPath.FilterIndex = 1;
                excelPath.DefaultExt = "xlsx";
                excelPath.AddExtension = true;

                // hh is the 12-hour clock hour, so 14:30 gives the suffix 02.
                excelPath.FileName = $"生产计划排程_{DateTime.Now:yyyyMMdd_hh}";
                if (excelPath.ShowDialog(this) == DialogResult.OK)
                {
                    savePath = excelPath.FileName;
                }
                else
                {
                    savePath = string.Empty;
                }
            }
            finally
            {
                // Disposed in finally so the dialog is released even if ShowDialog throws.
                excelPath.Dispose();
            }
            return savePath;
        }

        /// <summary>
        /// 获取列名字典，key 取列的 DataPropertyName，value 则取 HeaderText
        /// </summary>
        private Dictionary<string, string> GetColumnHeaders(DataGridView o)
        {
            // Builds the column map handed to the Excel writer. Keys follow the same lowercase
            // rule as the table columns renamed in ExportToExcel.
            Dictionary<string, string> dict = new Dictionary<string, string>();
            try
            {
                foreach (DataGridViewColumn column in o.Columns)
                {
                    // 取 key：优先使用 DataPropertyName，如果为空则用列名
                    string key = column.DataPropertyName.ToLower();
                    string value = column.HeaderText.ToLower();
                    if (string.IsNullOrEmpty(key))
                    {
                        // The fallback column.Name is not lowercased, unlike DataPropertyName.
                        key = column.Name;
                    }
                    if (string.IsNullOrEmpty(key))
                    {
                        // 备用, 万一都为空，用索引构造一个 Unique 的标识
                        key = $"Column{column.Index}";
                    }
                    // value：优先用 HeaderText, 若为空则回退到 key
                    if (string.IsNullOrEmpty(value))
                    {
                        value = key;
                    }

                    // 确保 key 唯一
                    string uniqueKey = key;
                    int count = 1;

                    // Duplicate keys get a numeric suffix, e.g. three columns bound to qty become
                    // qty, qty_1 and qty_2.
                    while (dict.ContainsKey(uniqueKey))
                    {
                        uniqueKey = $"{key}_{count}";
                        count++;
                    }
                    dict.Add(uniqueKey, value);
                }
                return dict;

            }
            catch (Exception ecc)
            {
                MessageDialog.ShowMessage($"生成列名字典异常＞{ecc.Message}", (int)MessageBoxIcon.Error, "错误");
                // On failure the partially filled dictionary is still returned, so export can
                // continue with fewer mappings.
                return dict;

            }
        }
        /// <summary>
        /// 导出表格数据到Excel
        /// </summary>
        /// <param name="o"></param>
        /// <param name="as"></param>
        private void ExportToExcel(object sender, EventArgs e)
        {
            try
            {

                // The empty check uses grid rows, not the DataTable.
                if (ResultGrid.Rows.Count == 0)
                {
                    MessageDialog.ShowMessage("没有可刷新的数据！", (int)MessageBoxIcon.Warning, "警告");
                    return;
                }

                DataTable dtlabel = ResultGrid.DataSource as DataTable;//从data获取列标题
                if (dtlabel != null)
                {
                    // Renames the bound table's columns in place, so they match the lowercase keys
                    // from GetColumnHeaders. This runs before the save dialog, so the renaming
                    // stays even when the user cancels.
                    foreach (DataColumn col in dtlabel.Columns)
                    {
                        col.ColumnName = col.ColumnName.ToLower();
                    }
                }
                //列名map字典
                Dictionary<string, string> columnDict = GetColumnHeaders(this.ResultGrid);

                string filepath = SelectSaveFilePath();//存储路径
                if (string.IsNullOrEmpty(filepath))
                {
                    return;
                }
                string strChange = string.Empty;
                // strChange is filled by the writer and shown as the failure reason in the else
                // branch.
                if (cDFileEidtXls.cDataToXls(dtlabel, columnDict, filepath, ref strChange, true, $"工序客户信息导出时间:{DateTime.Now}×打印人:{selveFen.Helpers.AppContext.Instance.UserName}) "))
                {
                    MessageDialog.ShowMessage("导出Excel成功!!,保存路径:" + filepath, (int)MessageIcon.Success, "提示");
                }
                else
                {
                    MessageDialog.ShowMessage("导出Excel失败!!" + strChange, (int)MessageBoxIcon.Warning, "警告");
                }


            }
            catch (Exception ecc)
            {

                MessageDialog.ShowMessage("导出异常" + ecc.Message, (int)MessageBoxIcon.Error, "错误");
            }
        }
        /// <summary>
        /// 刷新
        /// </summary>
        /// <param name="o"></param>
        /// <param name="as"></param>
        private void InvokeOnUiThread(object sender, EventArgs e)
        {
            bool bo = this.InvokeRequired;
            if (bo)
            {
                // Invoke blocks the calling thread until ComputeSummary finishes on the UI thread.
                this.Invoke(new Action(ComputeSummary));
            }
            else
            {
                ComputeSummary();
            }
        }
        /// <summary>
        /// 新增一行
        /// </summary>
        /// <param name="o"></param>
        /// <param name="as"></param>
        private void InsertTaskInfo(object sender, EventArgs e)
        {

            // This overload of SelectedDataGrid returns ID values as strings; only the first is
            // passed on with the "InfoInsert" mode.
            List<string> list = WelviLor.CCtrl.SelectedDataGrid(ResultGrid, "ID");
            if (list.Count == 0)
            {
                MessageDialog.ShowMessage("任务编号为null不能更新!!", (int)MessageBoxIcon.Warning, "警告");
                return;
            }
            new TaskInvoiceService().F5Taskinfo(list[0], "InfoInsert");
        }
        /// <summary>
        /// checkbo改变
        /// </summary>
        /// <param name="o"></param>
        /// <param name="as"></param>
        private void RefreshControls(object sender, EventArgs e)
        {
            bool wred = false;
            if (EnableCheckBox.Checked)
            {
                wred = true;
            }

            // The category box and both date pickers are enabled and disabled together with the
            // checkbox.
            CategoryComboBox.Enabled = wred;
            StartDatePicker.Enabled = wred;
            EndDatePicker.Enabled = wred;

            if (wred && CategoryComboBox.Text.Trim().Equals(string.Empty))
            {
                // Requires at least one item in the combo box; setting SelectedIndex to 0 on an
                // empty list throws.
                CategoryComboBox.SelectedIndex = 0;
            }
        }

        private async void ExportAsync(object sender, EventArgs e)
        {
            try
            {
                string filepath;
                using (SaveFileDialog csvPath = new SaveFileDialog { Title = "保存CSV文件", Filter = "csv文件|*.csv|所有文件|*.*", DefaultExt = "csv", AddExtension = true })
                {
                    // The dialog is disposed before the CSV is built; only the chosen path is
                    // kept.
                    if (csvPath.ShowDialog(this) != DialogResult.OK) return;
                    filepath = csvPath.FileName;
                }
                // Only visible columns are exported, in DisplayIndex order, so the file matches
                // the on-screen column order rather than the bound order.
                List<DataGridViewColumn> columns = ResultGrid.Columns.Cast<DataGridViewColumn>().Where(c => c.Visible).OrderBy(c => c.DisplayIndex).ToList();
                // Every field is quoted and inner quotes are doubled, e.g. ab"c becomes "ab""c". A
                // null value converts to an empty string, giving "".
                Func<object, string> field = v => "\"" + Convert.ToString(v).Replace("\"", "\"\"") + "\"";
                StringBuilder sb = new StringBuilder();
                sb.AppendLine(string.Join(",", columns.Select(c => field(c.HeaderText))));
                foreach (DataGridViewRow row in ResultGrid.Rows)
                {
                    // FormattedValue exports the text as displayed, including grid formatting, not
                    // the raw bound value.
                    sb.AppendLine(string.Join(",", columns.Select(c => field(row.Cells[c.Index].FormattedValue))));
                }
                // Only the file write runs on the thread pool; the text is built on the UI thread.
                // Encoding.UTF8 writes a byte-order mark at the start of the file.
                await Task.Run(() => File.WriteAllText(filepath, sb.ToString(), Encoding.UTF8));
                MessageDialog.ShowMessage("导出CSV成功!!,保存路径:" + filepath, (int)MessageIcon.Success, "提示");
            }
            catch (Exception ecc)
            {
                MessageDialog.ShowMessage("导出CSV失败!!" + ecc.Message, (int)MessageBoxIcon.Warning, "警告");
            }
        }
        /// <summary>
        /// 复制选中单元格
        /// </summary>
        /// <param name="o"></param>
        /// <param name="as"></param>
        private void CopySelectedCells(object sender, EventArgs e)
        {
            // GetClipboardContent returns null when nothing is selected, in which case the
            // clipboard is left unchanged.
            DataObject content = ResultGrid.GetClipboardContent();
            if (content != null)
            {
                Clipboard.SetDataObject(content);
            }
        }
        /// <summary>
        /// 全选
        /// </summary>
        /// <param name="o"></param>
        /// <param name="as"></param>
        private void SelectAllCells(object sender, EventArgs e)
        {
            ResultGrid.SelectAll();
        }
        /// <summary>
        /// 刷新选中行
        /// </summary>
        /// <param name="o"></param>
        /// <param name="as"></param>
        private async void RefreshAsync(object sender, EventArgs e)
        {
            List<int> list = WelviLor.CCtrl.SelectedDataGrid(ResultGrid);
            if (list.Count == 0)
            {
                MessageDialog.ShowMessage("任务编号为null不能更新!!", (int)MessageBoxIcon.Warning, "警告");
                return;
            }
            // Convert.ToString turns a null ID into an empty string, so the Replace below never
            // sees null.
            string ywc = Convert.ToString(ResultGrid.Rows[list[0]].Cells["ID"].Value);
            try
            {
                // After the await the continuation resumes on the UI thread through the WinForms
                // synchronization context, so F5DataGridViewRowShow can touch the grid. The row
                // index was captured before the query.
                DataTable dt = await database.F5QueryAsync($@"select * from tblYs where ID='{ywc.Replace("'", "''")}'");
                F5DataGridViewRowShow(ResultGrid, list[0], dt);
            }
            catch (Exception ecc)
            {
                MessageDialog.ShowMessage("刷新异常" + ecc.Message, (int)MessageBoxIcon.Error, "错误");
            }
            
        }
        /// <summary>
        /// 加载数据
        /// </summary>
        /// <param name="o"></param>
        /// <param name="as"></param>
        private async void LoadDataAsync(object sender, EventArgs e)
        {
            // Both queries are started before any await, so they run concurrently. The main query
            // yields one row per task name in tbDataPool300, grouped by a.任务名称. Process data c is
            // limited to process numbers starting with A and a fixed status value. b2 sums product
            // quantities for A-processes regardless of status.
            Task<DataTable> tsV = database.F5QueryAsync(@"SELECT                     
	                    1 as 序号,
b.上级计划号,
		b.任务名称,
		b.生产类型,
		c.机台号,
        c.SAP送检任务号,
        a.[开始设定日期],
        a.[开始设定时间],
		a.[bom物料描述],
		a.[bom物料号],
		c.载具信息,
		c.数量,
		c.备注,
		b.工单号,
		b.产品型号,
		b.班次,
		b2.实际总数,
		b.报工结束时间,
		b.订单类型,
		b.客户类型,
		b.计划类型,
		c.模具id,
		c.工序模具文件夹 
	FROM
		tbDataPool300 AS a
		LEFT JOIN TBtask2000 AS b ON a.任务名称 = b.任务名称
		LEFT JOIN (
	SELECT
		*
	FROM
		tb_ProcResult900
	WHERE
		工序号 LIKE 'A%'
		AND 任务名称 IN ( SELECT 任务名称 FROM tbDataPool300 GROUP BY 任务名称 )
		AND 状态 = '排程中'
		GROUP BY 任务名称) AS c ON a.任务名称 = c.任务名称
	LEFT JOIN (
	SELECT
		任务名称,
		sum( 产品数量 ) AS 实际总数
	FROM
		tb_ProcResult900
	WHERE
		工序号 LIKE 'A%'
	GROUP BY
		任务名称
	) AS b2 ON a.任务名称 = b2.任务名称
	GROUP BY
	a.任务名称
ORDER BY
	c.建立时间 DESC;");

            // Returns the ungrouped process rows, using the same filter as subquery c, for the
            // second grid.
            Task<DataTable> tsV1 = database.F5QueryAsync(@"SELECT
		工艺描述,
		任务名称,
		工序模具文件夹,
		成品料号  
	FROM
		tb_ProcResult900 
	WHERE
		工序号 LIKE 'A%' 
		AND 任务名称 IN ( SELECT 任务名称 FROM tbDataPool300 GROUP BY 任务名称 ) 
		AND 状态 = '排程中'");

            // WhenAll completes only after both tasks finish, so reading .Result below does not
            // block.
            await Task.WhenAll(tsV, tsV1);

            DataTable dt1 = tsV.Result;
            DataTable dt2 = tsV1.Result;


            // Each result goes to its own grid: the grouped summary to ResultGrid and the detailed
            // process rows to Dgv2.
            F5ShowVisible(ResultGrid, dt1);
            F5ShowVisible(Dgv2, dt2);
          

        }
    }
}
