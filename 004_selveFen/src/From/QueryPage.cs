using System;
using System.Drawing;
using System.Windows.Forms;
using App.Dialogs;

namespace selveFen.From
{
    /// <summary>
    /// 查询页：按日期范围和关键字查询一张表，结果显示在表格中
    /// </summary>
    public abstract class QueryPage : UserControl
    {
        protected readonly DateTimePicker dtpFrom = new DateTimePicker { Format = DateTimePickerFormat.Short, Location = new Point(70, 12), Width = 130 };
        protected readonly DateTimePicker dtpTo = new DateTimePicker { Format = DateTimePickerFormat.Short, Location = new Point(230, 12), Width = 130 };
        protected readonly TextBox txtKeyword = new TextBox { Location = new Point(440, 12), Width = 200 };
        protected readonly Button btnQuery = new Button { Text = "查询", Location = new Point(660, 10), Size = new Size(80, 28) };
        protected readonly Label lblCount = new Label { AutoSize = true, Location = new Point(760, 16) };
        protected readonly DataGridView grid = new DataGridView { Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false, AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells };

        protected QueryPage(string name)
        {
            Name = name;
            Font = new Font("微软雅黑", 9F);
            dtpFrom.Value = new DateTime(DateTime.Today.Year, 1, 1);
            var top = new Panel { Dock = DockStyle.Top, Height = 48 };
            top.Controls.Add(new Label { Text = "日期：", AutoSize = true, Location = new Point(16, 16) });
            top.Controls.Add(dtpFrom);
            top.Controls.Add(new Label { Text = "至", AutoSize = true, Location = new Point(208, 16) });
            top.Controls.Add(dtpTo);
            top.Controls.Add(new Label { Text = "关键字：", AutoSize = true, Location = new Point(376, 16) });
            top.Controls.AddRange(new Control[] { txtKeyword, btnQuery, lblCount });
            Controls.Add(grid);
            Controls.Add(top);
            btnQuery.Click += (s, e) => RunQuery();
            Load += (s, e) => RunQuery();
        }

        /// <summary>查询语句：{0} 起始日期，{1} 截止日期，{2} 关键字（已转义）</summary>
        protected abstract string QuerySql { get; }

        public void RunQuery()
        {
            var db = Helpers.AppContext.Instance.csql;
            if (db == null)
            {
                return;
            }

            var result = db.Query(string.Format(QuerySql, dtpFrom.Value.ToString("yyyy-MM-dd"), dtpTo.Value.ToString("yyyy-MM-dd"), txtKeyword.Text.Trim().Replace("'", "''")));
            if (!result.Success)
            {
                MessageDialog.ShowMessage(result.Message, (int)MessageBoxIcon.Error, "错误");
                return;
            }

            grid.DataSource = result.Data;
            lblCount.Text = "共 " + result.Data.Rows.Count + " 条";
        }
    }
}
