/*
 * Reorders, shows or hides, and freezes the columns of a DataGridView according to a configuration
 * DataTable keyed by column name, and releases the control's designer components on dispose. The
 * configuration rows are first read into a name-to-settings dictionary. Each grid column is then
 * put into a frozen, normal or hidden group, and the first two groups are sorted by display order.
 * The grid's column collection is rebuilt in frozen, normal, hidden order before visibility and
 * freezing are applied.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

namespace Sqlite.From.Reports
{
    public partial class ColumnLayoutPanel : UserControl
    {
        /// <summary>
        /// 应用列配置到 DataGridView
        /// </summary>
        /// <param name="dgv">DataGridView 控件</param>
        /// <param name="configTable">列配置表格</param>
        public void ApplyColumnConfiguration(DataGridView dgv, DataTable configTable)
        {
            // 1. 读取列配置
            var configDict = new Dictionary<string, ColumnConfig>();
            foreach (DataRow row in configTable.Rows)
            {
                var columnName = row["c4s2aXLE"] as string;
                // Rows with a null or empty column name are ignored.
                if (string.IsNullOrEmpty(columnName)) continue;

                var config = new ColumnConfig
                {
                    DisplayOrder = Convert.ToInt32(row["csTgefhi"]),
                    IsFrozen = Convert.ToInt32(row["ccDUXDIE"]) == 1,
                    IsDisplay = Convert.ToInt32(row["cJcUwyB9"]) == 1
                };

                // If two rows name the same column, the later row overwrites the earlier one.
                configDict[columnName] = config;
            }

            // 2. 将列分为冻结列、普通列和隐藏列（未配置的列视为隐藏列）
            var frozenColumns = new List<DataGridViewColumn>();
            var simpleColumns = new List<DataGridViewColumn>();
            var hiddenColumns = new List<DataGridViewColumn>();

            foreach (DataGridViewColumn col in dgv.Columns)
            {
                // Grid columns with no configuration row go straight to the hidden group.
                if (!configDict.ContainsKey(col.Name))
                {
                    hiddenColumns.Add(col);
                    continue;
                }

                var config = configDict[col.Name];
                // Display is checked before Frozen, so a column marked frozen but not displayed
                // ends up hidden and is never frozen.
                if (!config.IsDisplay)
                {
                    hiddenColumns.Add(col);
                }
                else if (config.IsFrozen)
                {
                    frozenColumns.Add(col);
                }
                else
                {
                    simpleColumns.Add(col);
                }
            }

            // 3. 冻结列按 DisplayOrder 排序
            for (int i = 0; i < frozenColumns.Count - 1; i++)
            {
                // This exchange sort compares pairs and swaps them when out of order. For example,
                // orders 3,1,2 become 1,3,2 after i=0 and 1,2,3 after i=1.
                for (int j = i + 1; j < frozenColumns.Count; j++)
                {
                    if (configDict[frozenColumns[i].Name].DisplayOrder > configDict[frozenColumns[j].Name].DisplayOrder)
                    {
                        var temp = frozenColumns[i];
                        frozenColumns[i] = frozenColumns[j];
                        frozenColumns[j] = temp;
                    }
                }
            }

            // 4. 普通列按 DisplayOrder 排序
            for (int i = 0; i < simpleColumns.Count - 1; i++)
            {
                for (int j = i + 1; j < simpleColumns.Count; j++)
                {
                    // DisplayOrder values are compared only within their own group and need not be
                    // contiguous.
                    if (configDict[simpleColumns[i].Name].DisplayOrder > configDict[simpleColumns[j].Name].DisplayOrder)
                    {
                        var temp = simpleColumns[i];
                        simpleColumns[i] = simpleColumns[j];
                        simpleColumns[j] = temp;
                    }
                }
            }

            // 5. 合并三类列（冻结列在最左侧，隐藏列在最后）并设置显示顺序
            var merged = new List<DataGridViewColumn>();
            merged.AddRange(frozenColumns);
            merged.AddRange(simpleColumns);
            merged.AddRange(hiddenColumns);

            // Mono 逐列设置 DisplayIndex 不会移动其他列：先移出各列，设好顺序后按合并顺序加回
            dgv.Columns.Clear();
            for (int i = 0; i < merged.Count; i++)
            {
                // These indexes are set while the columns are detached, so they follow the merged
                // list one to one.
                merged[i].DisplayIndex = i;
            }
            dgv.Columns.AddRange(merged.ToArray());

            // 6. 设置列可见性
            foreach (DataGridViewColumn col in dgv.Columns)
            {
                if (configDict.ContainsKey(col.Name))
                {
                    // Configured columns follow their IsDisplay flag.
                    col.Visible = configDict[col.Name].IsDisplay;
                }
                else
                {
                    col.Visible = false; // 未配置的列隐藏
                }
            }

            // 7. 解冻所有列
            foreach (DataGridViewColumn col in dgv.Columns)
            {
                // Setting Frozen in WinForms also affects neighbouring columns, so everything is
                // unfrozen first to clear any earlier layout.
                col.Frozen = false;
            }

            // 8. 应用冻结状态
            foreach (var col in frozenColumns)
            {
                // Freezing a column also freezes the columns to its left. Because frozen columns
                // were placed leftmost, only that block ends up frozen.
                col.Frozen = true;
            }
        }

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            // The components container is disposed only on an explicit dispose and only if it
            // exists.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// 列配置类
        /// </summary>
        public partial class ColumnConfig
        {
            public int DisplayOrder { get; set; }
            public bool IsFrozen { get; set; }
            public bool IsDisplay { get; set; }
        }
    }
}
