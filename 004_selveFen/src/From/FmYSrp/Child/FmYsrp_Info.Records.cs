/*
 * Record-level actions for the FmYsrp_Info form: two handlers that turn a semicolon-separated link
 * string into a history comparison, one that edits a single tblYsdoM row, and button handlers that
 * open child dialogs. The comparison handlers pull values with GetLinkValue, query through the
 * shared database field, pass the rows and a column map to CMod.procCompareDataLog, relabel the
 * type columns of the rows picked by a filter, and show the result in FmDataShow. UpdateRecord
 * reads one row, asks for confirmation, copies chosen columns into a string dictionary and hands
 * it to the lazily created dataService. A successful edit, or a dialog closed with OK, calls
 * LoadReportData to refresh the list.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Management;
using System.Windows.Forms;
using App.Dialogs;
using Aspose.Cells;
using FennedexMethod;
using Newtonsoft.Json;
using selveFen.Class;
using static System.Windows.Forms.VisualStyles.VisualStyleElement;

namespace selveFen.From.FmYSrp.Child
{
    public partial class FmYsrp_Info : Form
    {
        /// <summary>
        /// Builds and shows a comparison table for one record, opened modally, so the caller waits
        /// until the viewer closes.
        /// </summary>
        private void CompareRecords(string linkData)
        {
            string[] parts = linkData.Split(';');
            // Single quotes are doubled because the values are concatenated into the SQL text as
            // literals, for example O'N becomes O''N. If the link has no IDYsr= item, GetLinkValue
            // returns the whole link text instead.
            string idValue = ((string)GetLinkValue(parts, "IDYsr") ?? string.Empty).Replace("'", "''");
            string secondValue = ((string)GetLinkValue(parts, StringTable.StringTable.Get(21576)) ?? string.Empty).Replace("'", "''");
            string sql = string.Concat(StringTable.StringTable.Get(24558), idValue, StringTable.StringTable.Get(24840), secondValue);

            DbLikeSQLite.OperationResult<DataTable> resultQuery = database.Query(sql);
            if (!resultQuery.Success)
            {
                MessageDialog.ShowMessage("Không tìm thấy dữ liệu!", (int)MessageBoxIcon.Warning, "Thông báo lỗi");
                return;
            }

            var data = resultQuery.Data;
            Dictionary<string, string> columns = new Dictionary<string, string>();
            // Dictionary.Add throws on a duplicate key, so every key in this map must resolve to a
            // distinct name.
            columns.Add("TypeYsr", StringTable.StringTable.Get(25162));
            columns.Add("IDYser", "IDYsr");
            columns.Add(StringTable.StringTable.Get(21406), StringTable.StringTable.Get(13656));
            columns.Add(StringTable.StringTable.Get(11366), StringTable.StringTable.Get(25170));
            columns.Add(StringTable.StringTable.Get(11328), StringTable.StringTable.Get(25182));
            columns.Add(StringTable.StringTable.Get(13042), StringTable.StringTable.Get(25194));
            columns.Add(StringTable.StringTable.Get(13072), StringTable.StringTable.Get(25206));
            columns.Add(StringTable.StringTable.Get(11666), StringTable.StringTable.Get(11682));

            DataTable compared = CMod.procCompareDataLog(data, "IDYsr", StringTable.StringTable.Get(24382), StringTable.StringTable.Get(24400), StringTable.StringTable.Get(15848), columns, StringTable.StringTable.Get(11714));
            // An empty comparison result stops here with a warning, before any rows are relabelled
            // or shown.
            if (compared.Rows.Count == 0)
            {
                MessageDialog.ShowMessage(StringTable.StringTable.Get(24420), (int)MessageBoxIcon.Warning, "Thông báo lỗi");
                return;
            }

            // DataTable.Select applies the filter expression and returns only the matching rows,
            // and only those rows get their type codes replaced.
            DataRow[] changedRows = compared.Select(StringTable.StringTable.Get(25218));
            if (changedRows.Length != 0)
            {
                Dictionary<string, string> typeNames = new Dictionary<string, string>();
                typeNames.Add(StringTable.StringTable.Get(11140), StringTable.StringTable.Get(25238));
                typeNames.Add("Jewelry", StringTable.StringTable.Get(25246));
                typeNames.Add(StringTable.StringTable.Get(14740), StringTable.StringTable.Get(13144));
                typeNames.Add(StringTable.StringTable.Get(23078), StringTable.StringTable.Get(25254));

                string oldColumn = StringTable.StringTable.Get(24538);
                string newColumn = StringTable.StringTable.Get(24548);
                foreach (DataRow row in changedRows)
                {
                    string oldType = row[oldColumn].ToString();
                    // Any code not found in typeNames is written as an empty string rather than
                    // left as the raw code, so unmapped values show blank in both the old and new
                    // columns.
                    row[oldColumn] = typeNames.ContainsKey(oldType) ? typeNames[oldType] : "";
                    string newType = row[newColumn].ToString();
                    row[newColumn] = typeNames.ContainsKey(newType) ? typeNames[newType] : "";
                }
            }

            FmDataShow fmShow = new FmDataShow(compared);
            fmShow.ShowDialog();
        }

        /// <summary>
        /// Follows the same steps as CompareRecords but uses a different second link key, query and
        /// column map. It opens FmDataShow modelessly with Show, so this method returns while the
        /// viewer stays open.
        /// </summary>
        private void ShowComparison(string linkData)
        {
            string[] parts = linkData.Split(';');
            string idValue = ((string)GetLinkValue(parts, "IDYsr") ?? string.Empty).Replace("'", "''");
            string secondValue = ((string)GetLinkValue(parts, StringTable.StringTable.Get(25816)) ?? string.Empty).Replace("'", "''");
            string sql = string.Concat(StringTable.StringTable.Get(25264), idValue, StringTable.StringTable.Get(25520), secondValue);

            DbLikeSQLite.OperationResult<DataTable> resultQuery = database.Query(sql);
            if (!resultQuery.Success)
            {
                MessageDialog.ShowMessage("Không tìm thấy dữ liệu!", (int)MessageBoxIcon.Warning, "Thông báo lỗi");
                return;
            }

            var data = resultQuery.Data;
            Dictionary<string, string> columns = new Dictionary<string, string>();
            columns.Add("TypeYsr", StringTable.StringTable.Get(25162));
            columns.Add("IDYser", "IDYsr");
            columns.Add(StringTable.StringTable.Get(6604), StringTable.StringTable.Get(6528));
            columns.Add(StringTable.StringTable.Get(11436), StringTable.StringTable.Get(25826));
            columns.Add(StringTable.StringTable.Get(11472), StringTable.StringTable.Get(25838));
            columns.Add(StringTable.StringTable.Get(22014), StringTable.StringTable.Get(25850));
            columns.Add(StringTable.StringTable.Get(14104), StringTable.StringTable.Get(25862));
            columns.Add(StringTable.StringTable.Get(11666), StringTable.StringTable.Get(11682));

            DataTable compared = CMod.procCompareDataLog(data, "IDYsr", StringTable.StringTable.Get(24382), StringTable.StringTable.Get(24400), StringTable.StringTable.Get(15848), columns, StringTable.StringTable.Get(11714));
            if (compared.Rows.Count == 0)
            {
                MessageDialog.ShowMessage(StringTable.StringTable.Get(24420), (int)MessageBoxIcon.Warning, "Thông báo lỗi");
                return;
            }

            DataRow[] changedRows = compared.Select(StringTable.StringTable.Get(25218));
            if (changedRows.Length != 0)
            {
                Dictionary<string, string> typeNames = new Dictionary<string, string>();
                typeNames.Add(StringTable.StringTable.Get(11140), StringTable.StringTable.Get(25238));
                typeNames.Add("Jewelry", StringTable.StringTable.Get(25246));
                typeNames.Add(StringTable.StringTable.Get(14740), StringTable.StringTable.Get(13144));
                typeNames.Add(StringTable.StringTable.Get(23078), StringTable.StringTable.Get(25254));

                string oldColumn = StringTable.StringTable.Get(24538);
                string newColumn = StringTable.StringTable.Get(24548);
                foreach (DataRow row in changedRows)
                {
                    string oldType = row[oldColumn].ToString();
                    row[oldColumn] = typeNames.ContainsKey(oldType) ? typeNames[oldType] : "";
                    string newType = row[newColumn].ToString();
                    row[newColumn] = typeNames.ContainsKey(newType) ? typeNames[newType] : "";
                }
            }

            new FmDataShow(compared).Show();
        }

        /// <summary>
        /// HÀM SỬA THÔNG TIN SẢN PHẨM
        /// </summary>
        /// <param name="idSr"></param>
        private void UpdateRecord(string idSr)
        {
            try
            {
                // Unlike the comparison queries, the ID is passed as the @IDYsr parameter, so no
                // quote escaping is needed. The aliases ColB, ColD, ColF and ColI are the names
                // that strMap reads back below.
                DbLikeSQLite.OperationResult<DataTable> resultQuery = database.Query(@"SELECT ID, FID, SupSta, DoDate ColB, DoCode ColD, DoAmount ColF, DoTaxRate ColI, CANCEL_NOTE, EditSource FROM tblYsdoM WHERE ID = @IDYsr", "@IDYsr", idSr);
                if (!resultQuery.Success)
                {
                    MessageDialog.ShowMessage("Không tìm thấy dữ liệu!", (int)MessageBoxIcon.Warning, "Thông báo lỗi");
                    return;
                }

                var data = resultQuery.Data;
                // A successful query can still return zero rows, and that case gets the same
                // message as a failed query.
                if (data.Rows.Count == 0)
                {
                    MessageDialog.ShowMessage("Không tìm thấy dữ liệu!", (int)MessageBoxIcon.Warning, "Thông báo lỗi");
                    return;
                }
                //check loại sp
                var idLoaiSr = data.Rows[0]["SupSta"].ToString();
                // This is the default type written back for a non-Jewelry record, so in the else
                // branch SupSta is always overwritten with this value, whatever it held before.
                var loaiSp = StringTable.StringTable.Get(14740);
                if (idLoaiSr == "Jewelry")
                {
                    if (MessageDialog.ShowMessage("Đây là sản phẩm tạm,\rBạn có muốn chuyển thành sản phẩm chính thức không?", (int)MessageBoxButtons.YesNo | (int)MessageBoxIcon.Question, "Xác nhận") != DialogResult.OK) return;
                    loaiSp = "1";   // 转为正式执行记录，同新增时的状态

                    // Only the Jewelry path also changes this column before the row is copied into
                    // the edit dictionary.
                    data.Rows[0][StringTable.StringTable.Get(15848)] = StringTable.StringTable.Get(26176);
                }
                else
                {
                    if (MessageDialog.ShowMessage("Bạn có chắc muốn sửa thông tin sản phẩm không?", (int)MessageBoxButtons.YesNo | (int)MessageBoxIcon.Question, "Xác nhận") != DialogResult.OK) return;
                }
                data.Rows[0]["SupSta"] = loaiSp;

                Dictionary<string, string> dc = new Dictionary<string, string>();

                // Each name must be a column of the query result, otherwise the row indexer throws
                // and the catch block reports the failure. DBNull values become empty strings
                // through ToString.
                List<string> strMap = new List<string>()
                    {
                        "ID",
                        "FID",
                        "SupSta",
                        "ColB",
                        "ColD",
                        "ColF",
                        "ColI",
                        StringTable.StringTable.Get(11666),
                        StringTable.StringTable.Get(15848),
                    };

                foreach (string strKey in strMap)
                {
                    dc.Add(strKey, data.Rows[0][strKey].ToString());
                }

                // The service is kept in a field and created only on first use, so later edits
                // reuse the same instance.
                if (dataService == null) dataService = new TaskInvoiceService();

                //Xử lý chỉnh sửa
                var resultChange = dataService.YsdoMEdit(dc);
                if (resultChange.Item1)
                {
                    MessageDialog.ShowMessage(@"Thay đổi thành công!", (int)MessageBoxIcon.Information, "Thông báo lỗi");
                    LoadReportData();
                }
                else
                {
                    MessageDialog.ShowMessage("Thay đổi thất bại:" + resultChange.Item2, (int)MessageBoxIcon.Error, "Thông báo lỗi");
                }
            }
            catch (Exception ex)
            {
                MessageDialog.ShowMessage("Thay đổi thất bại: " + ex.Message, (int)MessageBoxIcon.Error, "Thông báo lỗi");
            }
        }

        /// <summary>
        /// 链接数据（以 ; 分隔）中取键的值：形如 键=值 的一项给出其值，没有时取全部编号
        /// </summary>
        private static object GetLinkValue(string[] parts, string key)
        {
            foreach (string part in parts)
            {
                if (part.StartsWith(key + "="))
                    return part.Substring(key.Length + 1);
            }
            return string.Join(";", parts);
        }

        /// <summary>
        /// Splits an a=b&amp;c=d string into a dictionary with trimmed keys and values. Null or
        /// empty input gives an empty dictionary.
        /// </summary>
        private Dictionary<string, string> ParseQueryString(string input)
        {
            var result = new Dictionary<string, string>();

            if (string.IsNullOrEmpty(input))
                return result;

            var pairs = input.Split('&');

            foreach (var pair in pairs)
            {
                var keyValue = pair.Split('=');
                // Pairs that do not split into exactly two pieces are skipped, so "flag" and
                // "a=b=c" are both dropped. For "a=1& b =2&c" the result is {a:1, b:2}.
                if (keyValue.Length == 2)
                {
                    var key = keyValue[0].Trim();
                    var value = keyValue[1].Trim();
                    // The indexer is used instead of Add, so a repeated key keeps its last value
                    // and does not throw.
                    result[key] = value;
                }
            }

            return result;
        }

        /// <summary>
        /// Hàm thêm nhóm sản phẩm
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnAddClick(object sender, EventArgs e)
        {
            // The add dialog is built with the current filterKey, so it opens in the same context
            // as the list.
            if (new FmYsrp_AddP(filterKey).ShowDialog() != DialogResult.OK) return; //Load lại danh sách sau khi thay đổi.
            LoadReportData();
        }

        private void OnAddSClick(object sender, EventArgs e)
        {
            // The boolean first argument and filterKey are passed straight to the dialog's
            // constructor.
            FmYsrp_AddS fmAdd = new FmYsrp_AddS(true, filterKey);
            if (fmAdd.ShowDialog() != DialogResult.OK) return; //Load lại danh sách sau khi thay đổi.
            LoadReportData();
        }

        private void OnEditZxClick(object sender, EventArgs e)
        {
            // Like the other button handlers, this refreshes the list only when the dialog returns
            // OK, and Cancel leaves the list unchanged.
            var frmAdd = new FmYsrp_EditZx(filterKey);
            if (frmAdd.ShowDialog() != DialogResult.OK) return; //Load lại danh sách sau khi thay đổi.
            LoadReportData();
        }

        private void OnEditSxClick(object sender, EventArgs e)
        {
            // This uses the same open-then-refresh pattern, with filterKey passed through to the
            // edit dialog.
            var frmEditSx = new FmYsrp_EditSx(filterKey);
            if (frmEditSx.ShowDialog() != DialogResult.OK) return; //Load lại danh sách sau khi thay đổi.
            LoadReportData();
        }
    }
}
