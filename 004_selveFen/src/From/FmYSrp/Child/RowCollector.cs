using System.Collections.Generic;
using System.Data;

namespace selveFen.From.FmYSrp.Child
{
    /// <summary>
    /// 收集选中的行
    /// </summary>
    internal class RowCollector
    {
        private readonly List<DataRow> rows = new List<DataRow>();

        public string SelectedCode { get; set; }

        public void Collect(DataRow row)
        {
            rows.Add(row);
        }
    }
}
