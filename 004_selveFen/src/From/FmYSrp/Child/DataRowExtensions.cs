namespace selveFen.From.FmYSrp.Child
{
    using System.Data;

    internal static class DataRowExtensions
    {
        /// <summary>
        /// 给行写入标记值，表中没有该列时先加上
        /// </summary>
        public static void SetStringValue(this DataRow row, string column, string value)
        {
            if (!row.Table.Columns.Contains(column))
            {
                row.Table.Columns.Add(column, typeof(string));
            }
            row[column] = value;
        }
    }
}
