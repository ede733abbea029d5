/*
 * Runs the form's row grid: it fills default values for a row, sums one column into a status-bar
 * total, and deletes a row when its "shij" cell is clicked. A deletion records the row's ID in
 * removedKeys unless isRemoving is set. On load the total is computed first, and then the handler
 * awaits a one-second background sleep.
 */
using System;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows.Forms;
using App.Dialogs;
using Strings = StringTable.StringTable;

namespace selveFen.From.FmYSrp.Child
{
    public partial class FmYsrp_AddP : Form
    {
        //填充指定行
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void FillPageRow(int rIndex)
        {
            DataGridViewRow aRow = pageGrid.Rows[rIndex];
            // Every row after the first copies Column1 from row 0, and row 0 itself gets "1".
            if (rIndex > 0)
                aRow.Cells["Column1"].Value = pageGrid.Rows[0].Cells["Column1"].Value;
            else
                aRow.Cells["Column1"].Value = "1";
            aRow.Cells["shij"].Value = "";
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        private async void OnFormLoadAsync(object sender, EventArgs e)
        {
            //计算金额
            UpdateTotalLabel(null, null);

            await System.Threading.Tasks.Task.Run(() =>
            {
                // The sleep blocks a thread-pool thread, not the UI thread.
                System.Threading.Thread.Sleep(1000);

            });
        }




        //计算金额
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void UpdateTotalLabel(object sender, DataGridViewCellEventArgs e)
        {
            double TOTAL_PRICE = 0;
            // Summing stops at the first row whose amount cell is null or blank, so later rows are
            // not counted. For cells "2.5", "abc", "", "4" the total is 2.5, because "abc" is
            // dropped by the empty catch and the blank cell ends the loop.
            foreach (DataGridViewRow dgr in pageGrid.Rows)
            {
                if (dgr.Cells[Strings.Get(11396)].Value == null)
                    break;

                if (dgr.Cells[Strings.Get(11396)].Value.ToString().Trim() == string.Empty)
                    break;

                try
                {   //转换当前行账款值
                    // Each value is rounded to two decimals before it is added.
                    double TmpDouble_Alpay = Math.Round(double.Parse(dgr.Cells[Strings.Get(11396)].Value.ToString()), 2);

                    //计算总账款值
                    TOTAL_PRICE = TOTAL_PRICE + TmpDouble_Alpay;
                }
                catch (Exception)
                { }
            }

            statusLabel2.Text = "合计:" + TOTAL_PRICE + "元   "  + FennedexMethod.CMod.CStringToUpMoney(TOTAL_PRICE.ToString()) + "  ";
        }

        //点击删除列，删除当前行
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnGridCellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0)
                return;

            if (e.ColumnIndex != pageGrid.Columns["shij"].Index)
                return;

            //获取指定行
            var dgr = pageGrid.Rows[e.RowIndex];

            //如果为新行，则提示并跳出
            if (dgr.IsNewRow == true)
            {
                MessageDialog.ShowMessage("数据为空，无法删除", (int)MessageBoxIcon.Information, "操作警示");
                return;
            }

            // The row is removed in either case, but its ID is queued only when isRemoving is
            // false and the ID is non-empty.
            if (this.isRemoving == false)
            {
                //转换成字符串格式
                string Order_Id = dgr.Cells[Strings.Get(5912)].Value?.ToString();

                //将被删除的数据ID入队
                if (!string.IsNullOrEmpty(Order_Id))
                    removedKeys.Add(Order_Id);
            }

            pageGrid.Rows.RemoveAt(e.RowIndex);
        }
    }
}
