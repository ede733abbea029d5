/*
 * Three handlers of the order invoice form read rows from the local database by ID, ask the user
 * to confirm, and then act on them. ApplyFilter switches a tblYs record between removed and added,
 * based on whether its CANCEL_NOTE is blank, and refuses records whose SupSta is "3".
 * ProcessSelection loads the tblYsInvoice rows for a semicolon-separated list of IDs, serializes
 * them to JSON and sends them to YsInvoiceEdit. The first two hand their change to dataService and
 * reload through LoadReportData, and they show any exception as a message. ShowCompareReport
 * merges a record's current row with its log rows, builds a change list from them and shows it in
 * FmDataShow after translating status codes.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;
using App.Dialogs;
using WelviLor;
using FennedexMethod;
using DbLikeSQLite;
using Newtonsoft.Json;
using selveFen.Class;

namespace selveFen.From.FmYSrp.Child
{
    /// <summary>
    /// Form hóa đơn đơn hàng.
    /// </summary>
    public partial class FmYsrp_Info : Form
    {
        /// <summary>
        /// Đổi trạng thái công việc của nhân viên (Add/Remove), hóa đơn đã bán thì không đổi.
        /// </summary>
        /// <param name="staff">Nhân viên.</param>
        private void ApplyFilter(string staff)
        {
            DataTable dt;
            Dictionary<string, string> dicOne, dicTwo;
            Tuple<bool, string> result;
            Tuple<bool, string> resultInvoice;
            try
            {
                // Doubling single quotes keeps an ID such as A'B inside the literal as 'A''B', and
                // a null staff becomes an empty ID. LIMIT 1 lets only the first matching record
                // decide which branch runs.
                var rs0 = database.Query("select SupSta, CANCEL_NOTE from tblYs where ID='" + (staff ?? "").Replace("'", "''") + "' LIMIT 1 OFFSET 0");
                // A failed query stops here before rs0.Data is read.
                if (!rs0.Success)
                {
                    MessageDialog.ShowMessage("Không tồn tại!", (int)MessageBoxIcon.Warning, "Lỗi");
                    return;
                }
                dt = rs0.Data;
                if (dt.Rows.Count == 0)
                {
                    MessageDialog.ShowMessage("Không tồn tại!", (int)MessageBoxIcon.Warning, "Lỗi");
                    return;
                }
                // Nếu là Sale thì không thể đổi trạng thái.
                if (dt.Rows[0]["SupSta"].ToString() == "3")
                {
                    // SupSta "3" blocks both Add and Remove, because this check runs before
                    // CANCEL_NOTE is looked at.
                    MessageDialog.ShowMessage("Hóa đơn đã bán!", (int)MessageBoxIcon.Warning, "Lỗi");
                    return;
                }
                // Đang Remove thì chuyển về Add.
                if (dt.Rows[0]["CANCEL_NOTE"].ToString().Trim() != "")
                {
                    // A CANCEL_NOTE with any non-whitespace text counts as removed, so this branch
                    // restores the record. Any dialog result other than OK cancels.
                    if (MessageDialog.ShowMessage("Confirm Add " + filterKey + "?", (int)MessageBoxButtons.YesNo | (int)MessageBoxIcon.Question, "Question") != DialogResult.OK)
                    {
                        return;
                    }
                    // The edit is keyed by filterKey. Writing an empty CANCEL_NOTE makes the next
                    // call on this record take the Remove branch.
                    dicTwo = new Dictionary<string, string>();
                    dicTwo.Add("ID", filterKey);
                    dicTwo.Add("CANCEL_NOTE", "");
                    dicTwo.Add("EditSource", "Add");
                    // dataService is created on first use and kept in the field, so later calls
                    // reuse the same TaskInvoiceService.
                    if (dataService == null)
                    {
                        dataService = new TaskInvoiceService();
                    }
                    // Item1 of the returned pair tells success, and Item2 holds the text shown on
                    // failure.
                    resultInvoice = dataService.YsTaskEdit(dicTwo);
                    if (resultInvoice.Item1)
                    {
                        MessageDialog.ShowMessage("Thành công!", (int)MessageBoxIcon.Information, "Lỗi");
                        // The report is reloaded only after a successful edit.
                        LoadReportData();
                        return;
                    }
                    MessageDialog.ShowMessage("" + resultInvoice.Item2, (int)MessageBoxIcon.Error, "Lỗi");
                    return;
                }

                if (MessageDialog.ShowMessage("Confirm Remove " + filterKey + "?", (int)MessageBoxButtons.YesNo | (int)MessageBoxIcon.Question, "Question") != DialogResult.OK)
                {
                    return;
                }

                dicOne = new Dictionary<string, string>();
                dicOne.Add("ID", filterKey);
                // Any non-blank note marks the record as removed. This value is what the blank
                // test above sees on the next call.
                dicOne.Add("CANCEL_NOTE", "作废");
                dicOne.Add("EditSource", "Remove");
                if (dataService == null)
                {
                    dataService = new TaskInvoiceService();
                }
                result = dataService.YsTaskEdit(dicOne);
                if (!result.Item1)
                {
                    MessageDialog.ShowMessage("" + result.Item2, (int)MessageBoxIcon.Error, "Lỗi");
                    return;
                }
                MessageDialog.ShowMessage("Thành công!", (int)MessageBoxIcon.Information, "Lỗi");
                LoadReportData();
            }
            catch (Exception ex)
            {
                // An exception from the query, a dialog or the service is shown here as a message
                // instead of reaching the caller.
                MessageDialog.ShowMessage("Lỗi: " + ex.Message, (int)MessageBoxIcon.Error, "Lỗi");
            }
        }

        /// <summary>
        /// Cập nhật hóa đơn theo các nhân viên đã chọn.
        /// </summary>
        /// <param name="staff">Nhân viên.</param>
        private void ProcessSelection(string staff)
        {
            try
            {
                var collector = new RowCollector();
                // Splitting "A;B" gives two codes, and "A;;B" adds an empty code to the IN list. A
                // null staff throws here and ends in the catch.
                var codes = staff.Split(';');
                // Each code has its quotes doubled, and the codes are joined as ('A','B'). SupSta
                // is the literal '2' in every row. LIMIT 100 caps how many rows are later
                // serialized.
                var rs = database.Query("select ID, '2' SupSta, InvoiceSN, InvoicCode, InvoiceTime, InvoiomTranAmount, InvoiomTranTax from tblYsInvoice where ID in ('" + string.Join("','", codes.Select(c1 => c1.Replace("'", "''")).ToList()) + "') LIMIT 100 OFFSET 0");
                if (!rs.Success)
                {
                    MessageDialog.ShowMessage("Không tồn tại!", (int)MessageBoxIcon.Warning, "Lỗi");
                    return;
                }
                var dt = rs.Data;
                if (dt.Rows.Count == 0)
                {
                    MessageDialog.ShowMessage("Không tồn tại!", (int)MessageBoxIcon.Warning, "Lỗi");
                    return;
                }
                // With more than one code, this message is shown and the method stops unless the
                // dialog returns OK. With a single code, no dialog appears.
                if (codes.Length > 1 && MessageDialog.ShowMessage("Vui lòng chọn 2 Nhân viên trở lên!", (int)MessageBoxIcon.Error, "Lỗi") != DialogResult.OK)
                {
                    return;
                }
                // SelectedCode takes the first row's SupSta, which is the constant selected by the
                // query.
                collector.SelectedCode = dt.Rows[0]["SupSta"].ToString();
                // mode is ADD only when that value equals the button name, and EDIT otherwise. It
                // fills the confirmation title and text together with the code count, for example
                // "EDIT(2)".
                var mode = collector.SelectedCode == "Btn_YduSrpInfoAdd" ? "ADD" : "EDIT";
                if (MessageDialog.ShowMessage(string.Format("Nhân viên đã chọn: {0}({1})", mode, codes.Length), (int)MessageBoxButtons.YesNo | (int)MessageBoxIcon.Question, mode) != DialogResult.OK)
                {
                    return;
                }
                // Every fetched row goes through collector.Collect in table order before the JSON
                // is built.
                dt.Rows.Cast<DataRow>().ToList().ForEach(collector.Collect);

                var dicOne = new Dictionary<string, string>();
                dicOne.Add("ID", filterKey);
                // Newtonsoft writes the DataTable as a JSON array with one object per row, keyed
                // by column name.
                dicOne.Add("invoJsonData", JsonConvert.SerializeObject(dt));
                dicOne.Add("EditSource", "Remove");

                // The batch is sent under filterKey with EditSource Remove. If Item1 is false,
                // Item2 is shown and the reload is skipped.
                var result = dataService.YsInvoiceEdit(dicOne);
                if (!result.Item1)
                {
                    MessageDialog.ShowMessage("" + result.Item2, (int)MessageBoxIcon.Error, "Lỗi");
                    return;
                }
                MessageDialog.ShowMessage("Thành công!", (int)MessageBoxIcon.Information, "Lỗi");
                LoadReportData();
            }
            catch (Exception ex)
            {
                MessageDialog.ShowMessage("Lỗi: " + ex.Message, (int)MessageBoxIcon.Error, "Lỗi");
            }
        }

        /// <summary>
        /// Hiển thị lịch sử thay đổi của nhân viên.
        /// </summary>
        /// <param name="code">Mã nv.</param>
        private void ShowCompareReport(string code)
        {
            string sql;
            DataTable dt;
            Dictionary<string, string> dicColumns, dicFlag, dicTaskFlag;

            // Null becomes an empty ID, and doubled quotes keep the code inside both literals of
            // the query.
            var safeCode = (code ?? "").Replace("'", "''");
            // The current tblYs row gets a blank leading column E and a trailing N of 9e18, and
            // each log row gets its rowid as N. Ordering by N therefore lists log entries in rowid
            // order and puts the current row after any rowid below 9e18. union all needs equal
            // column counts, so tblYsDatalog must have exactly one column more than tblYs, matched
            // by position.
            sql = string.Concat(new string[] { "select '' E,*,9e18 N from tblYs where ID='", safeCode, "' union all select *,rowid from tblYsDatalog where ID='", safeCode, "' order by N" });
            var rs = database.Query(sql);
            // Only a failed query is rejected here. An empty result still reaches
            // procCompareDataLog and is handled by the row-count check below.
            if (!rs.Success)
            {
                MessageDialog.ShowMessage("Không tồn tại!", (int)MessageBoxIcon.Warning, "Lỗi");
                return;
            }

            // The keys are tblYs column names, each passed to the comparer with the label it shows
            // for that column.
            dicColumns = new Dictionary<string, string>();
            dicColumns.Add("ProvideUnit", "供应单位");
            dicColumns.Add("SupSta", "开票状态");
            dicColumns.Add("DoSta", "收款状态");
            dicColumns.Add("ClientUnit", "客户单位");
            dicColumns.Add("DocDate", "单据日期");
            dicColumns.Add("ReceiveDate", "接收日期");
            dicColumns.Add("TranAmount", "合同金额");
            dicColumns.Add("Deposit", "定金");
            dicColumns.Add("TaskRemind", "备注");
            dicColumns.Add("TaskMate", "联系人");
            dicColumns.Add("AppID", "账期天数");
            dicColumns.Add("TranTaxRate", "税率");
            dicColumns.Add("TaxRate", "调整金额");
            dicColumns.Add("InvoiceIn", "预收金额");
            dicColumns.Add("CANCEL_NOTE", "作废说明");
            // ID, UpdaterID, UpdateTime and EditSource are passed as column names, and the last
            // argument is the date format. The loop below reads the result's 修改项, 改前值 and 改后值
            // columns.
            dt = FennedexMethod.CMod.procCompareDataLog(rs.Data, "ID", "UpdaterID", "UpdateTime", "EditSource", dicColumns, "yyyy-MM-dd HH:mm:ss");

            if (dt.Rows.Count == 0)
            {
                // An empty comparer result ends the method with a warning and no report.
                MessageDialog.ShowMessage("Không có thay đổi!", (int)MessageBoxIcon.Warning, "Lỗi");
                return;
            }

            dicFlag = new Dictionary<string, string>();
            // Keys are the codes stored as EditSource, including the Btn_YduSrpInfoAdd button
            // name. dicTaskFlag uses the same keys with task wording.
            dicFlag.Add("Add", "Thêm");
            dicFlag.Add("Btn_YduSrpInfoAdd", "Thêm mới");
            dicFlag.Add("Edit", "Sửa");
            dicFlag.Add("Sale", "Đã bán");
            dicFlag.Add("Remove", "Xóa");

            dicTaskFlag = new Dictionary<string, string>();
            dicTaskFlag.Add("Add", "Thêm CV");
            dicTaskFlag.Add("Btn_YduSrpInfoAdd", "Thêm mới CV");
            dicTaskFlag.Add("Edit", "Sửa CV");
            dicTaskFlag.Add("Sale", "Đã bán");
            dicTaskFlag.Add("Remove", "Xóa");

            // Đổi mã trạng thái sang tên hiển thị.
            foreach (DataRow row in dt.Rows)
            {
                // Rows whose item is "Trạng thái" use dicFlag, and rows for "Trạng thái công việc"
                // use dicTaskFlag. Other rows keep their values. A known code such as "Remove"
                // becomes "Xóa", while an unknown one such as "3" becomes an empty string.
                if (row["修改项"].ToString() == "Trạng thái")
                {
                    row["改前值"] = dicFlag.ContainsKey(row["改前值"].ToString()) ? dicFlag[row["改前值"].ToString()] : "";
                    row["改后值"] = dicFlag.ContainsKey(row["改后值"].ToString()) ? dicFlag[row["改后值"].ToString()] : "";
                }
                else if (row["修改项"].ToString() == "Trạng thái công việc")
                {
                    row["改前值"] = dicTaskFlag.ContainsKey(row["改前值"].ToString()) ? dicTaskFlag[row["改前值"].ToString()] : "";
                    row["改后值"] = dicTaskFlag.ContainsKey(row["改后值"].ToString()) ? dicTaskFlag[row["改后值"].ToString()] : "";
                }
            }

            // The translated table is shown modally, so the method returns only after FmDataShow
            // closes.
            new FmDataShow(dt).ShowDialog();
        }
    }
}
