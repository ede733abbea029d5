/*
 * Gathers what the user selected in a DataGridView, merging cell selections and whole-row
 * selections so each result appears once. One static overload returns column values by column
 * name, the other returns row indices. Both read selected cells first, then selected rows, and
 * share no state.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace WelviLor
{
    public class CCtrl
    {
        /// <summary>
        /// Reads the named column from each row that holds a selected cell, then from each selected
        /// row. Duplicate values are dropped even when they come from different rows, so two rows
        /// both holding "A" give one entry.
        /// </summary>
        public static List<String> SelectedDataGrid(DataGridView dtobj, String comSay)
        {
            List<String> ccTmp = new List<String>();

            for (int i = 0; i < dtobj.SelectedCells.Count; i++)
            {
                int idx = dtobj.SelectedCells[i].RowIndex;
                if (idx < 0 || idx >= dtobj.Rows.Count) { continue; } // 범위 밖 행 방지

                // Convert.ToString turns a null cell value into an empty string.
                String selectedValue = Convert.ToString(dtobj.Rows[idx].Cells[comSay].Value);
                if (ccTmp.Contains(selectedValue) == false)
                    ccTmp.Add(selectedValue);
            }

            for (int i = 0; i < dtobj.SelectedRows.Count; i++)
            {
                String selectedValue = Convert.ToString(dtobj.SelectedRows[i].Cells[comSay].Value);
                if (ccTmp.Contains(selectedValue) == false)
                    ccTmp.Add(selectedValue);
            }

            return ccTmp;
        }
        /// <summary>
        /// Results keep first-seen order: cells in rows 3 and 1, plus selected row 3, give [3, 1].
        /// </summary>
        public static List<int> SelectedDataGrid(DataGridView dtobj)
        {

            List<int> selectedIndices = new List<int>();

            // 1. 셀(Cell) 선택 확인
            for (int i = 0; i < dtobj.SelectedCells.Count; i++)
            {
                int rowIdx = dtobj.SelectedCells[i].RowIndex;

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
            for (int i = 0; i < dtobj.SelectedRows.Count; i++)
            {
                int rowIdx = dtobj.SelectedRows[i].Index;

                // Same header-row filter as the cell loop above.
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
