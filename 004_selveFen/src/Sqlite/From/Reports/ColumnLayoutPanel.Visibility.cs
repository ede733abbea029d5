/*
 * Part of ColumnLayoutPanel that fills a DataGridView from a DataTable and then reveals the grid.
 */
using System.Windows.Forms;

namespace Sqlite.From.Reports
{
    public partial class ColumnLayoutPanel : UserControl
    {
        /// <summary>
        /// 绑定数据到表格并显示表格
        /// </summary>
        private void F5ShowVisible(DataGridView dgv, System.Data.DataTable dt)
        {
            dgv.DataSource = dt;
            // The grid is shown only after binding, so it first appears already holding the
            // table's rows.
            dgv.Visible = true;
        }
    }
}
