/*
 * Gathers the rows a user picked in a DataGridView, counting both selected cells and whole
 * selected rows. One overload returns the distinct values of a named column, and the other returns
 * distinct row indices. Both scan SelectedCells before SelectedRows and keep first-seen order.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace WelviLor
{
    public class CCtrl
    {
        public static List<String> SelectedDataGrid(DataGridView grid, String columnName)
        {
            List<String> values = new List<String>();

            for (int i = 0; i < grid.SelectedCells.Count; i++)
            {
                int idx = grid.SelectedCells[i].RowIndex;
                if (idx < 0 || idx >= grid.Rows.Count) { continue; } // 범위 밖 행 방지

                String selectedValue = Convert.ToString(grid.Rows[idx].Cells[columnName].Value);
                // Values are de-duplicated, not rows, so two rows both holding "A" yield one "A".
                // A null cell becomes an empty string.
                if (values.Contains(selectedValue) == false)
                    values.Add(selectedValue);
            }

            // Cells of a fully selected row usually also appear in SelectedCells, so this loop
            // mostly adds nothing new.
            for (int i = 0; i < grid.SelectedRows.Count; i++)
            {
                String selectedValue = Convert.ToString(grid.SelectedRows[i].Cells[columnName].Value);
                if (values.Contains(selectedValue) == false)
                    values.Add(selectedValue);
            }

            return values;
        }
        /// <summary>
        /// Returns distinct row indices rather than values, so equal values in different rows stay
        /// separate.
        /// </summary>
        public static List<int> SelectedDataGrid(DataGridView grid)
        {

            List<int> selectedIndices = new List<int>();

            // 1. 셀(Cell) 선택 확인
            for (int i = 0; i < grid.SelectedCells.Count; i++)
            {
                int rowIdx = grid.SelectedCells[i].RowIndex;

                // (rowIdx >= 0): 헤더 행(-1) 아님
                if (rowIdx >= 0)
                {
                    if (!selectedIndices.Contains(rowIdx))
                    {
                        selectedIndices.Add(rowIdx);
                    }
                }
            }

            // 2. 행(Row) 선택 확인
            for (int i = 0; i < grid.SelectedRows.Count; i++)
            {
                int rowIdx = grid.SelectedRows[i].Index;

                // A row's Index is -1 while it is not in the grid, so this check skips such rows.
                if (rowIdx >= 0)
                {
                    if (!selectedIndices.Contains(rowIdx))
                    {
                        selectedIndices.Add(rowIdx);
                    }
                }
            }

            return selectedIndices;
        }

    }
}
