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
                var rs0 = database.Query("DevMang_tbYsrp_Flag" + (staff ?? "").Replace("'", "''") + " LIMIT 1 OFFSET 0");
                if (!rs0.Success)
                {
                    MessageDialog.ShowMessage("Không tồn tại!", 48, "Lỗi");
                    return;
                }
                dt = rs0.Data;
                if (dt.Rows.Count == 0)
                {
                    MessageDialog.ShowMessage("Không tồn tại!", 48, "Lỗi");
                    return;
                }
                // Nếu là Sale thì không thể đổi trạng thái.
                if (dt.Rows[0]["Flag"].ToString() == "Sale")
                {
                    MessageDialog.ShowMessage("Hóa đơn đã bán!", 48, "Lỗi");
                    return;
                }
                // Đang Remove thì chuyển về Add.
                if (dt.Rows[0]["Flag"].ToString() == "Remove")
                {
                    if (MessageDialog.ShowMessage("Confirm Add " + filterKey + "?", 36, "Question") != DialogResult.OK)
                    {
                        return;
                    }
                    dicTwo = new Dictionary<string, string>();
                    dicTwo.Add("ID", filterKey);
                    dicTwo.Add("Flag", "Add");
                    dicTwo.Add("TaskFlag", "Add");
                    if (dataService == null)
                    {
                        dataService = new TaskInvoiceService();
                    }
                    resultInvoice = dataService.YsTaskEdit(dicTwo);
                    if (resultInvoice.Item1)
                    {
                        MessageDialog.ShowMessage("Thành công!", 64, "Lỗi");
                        LoadReportData();
                        return;
                    }
                    MessageDialog.ShowMessage("" + resultInvoice.Item2, 16, "Lỗi");
                    return;
                }

                if (MessageDialog.ShowMessage("Confirm Remove " + filterKey + "?", 36, "Question") != DialogResult.OK)
                {
                    return;
                }

                dicOne = new Dictionary<string, string>();
                dicOne.Add("ID", filterKey);
                dicOne.Add("Flag", "Remove");
                dicOne.Add("TaskFlag", "Remove");
                if (dataService == null)
                {
                    dataService = new TaskInvoiceService();
                }
                result = dataService.YsTaskEdit(dicOne);
                if (!result.Item1)
                {
                    MessageDialog.ShowMessage("" + result.Item2, 16, "Lỗi");
                    return;
                }
                MessageDialog.ShowMessage("Thành công!", 64, "Lỗi");
                LoadReportData();
            }
            catch (Exception ex)
            {
                MessageDialog.ShowMessage("Lỗi: " + ex.Message, 16, "Lỗi");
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
                var codes = staff.Split(';');
                var rs = database.Query("DevMang_tbYsrp_Flag" + string.Join(",", codes.Select(c1 => c1.Replace("'", "''")).ToList()) + " LIMIT 100 OFFSET 0");
                if (!rs.Success)
                {
                    MessageDialog.ShowMessage("Không tồn tại!", 48, "Lỗi");
                    return;
                }
                var dt = rs.Data;
                if (dt.Rows.Count == 0)
                {
                    MessageDialog.ShowMessage("Không tồn tại!", 48, "Lỗi");
                    return;
                }
                if (codes.Length > 1 && MessageDialog.ShowMessage("Vui lòng chọn 2 Nhân viên trở lên!", 16, "Lỗi") != DialogResult.OK)
                {
                    return;
                }
                collector.SelectedCode = dt.Rows[0]["Flag"].ToString();
                var mode = collector.SelectedCode == "Btn_YduSrpInfoAdd" ? "ADD" : "EDIT";
                if (MessageDialog.ShowMessage(string.Format("Nhân viên đã chọn: {0}({1})", mode, codes.Length), 36, mode) != DialogResult.OK)
                {
                    return;
                }
                dt.Rows.Cast<DataRow>().ToList().ForEach(collector.Collect);

                var dicOne = new Dictionary<string, string>();
                dicOne.Add("ID", filterKey);
                dicOne.Add("invoJsonData", JsonConvert.SerializeObject(dt));
                dicOne.Add("EditSource", collector.SelectedCode == "Edit" ? "Update" : "Insert");

                var result = dataService.YsInvoiceEdit(dicOne);
                if (!result.Item1)
                {
                    MessageDialog.ShowMessage("" + result.Item2, 16, "Lỗi");
                    return;
                }
                MessageDialog.ShowMessage("Thành công!", 64, "Lỗi");
                LoadReportData();
            }
            catch (Exception ex)
            {
                MessageDialog.ShowMessage("Lỗi: " + ex.Message, 16, "Lỗi");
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

            var safeCode = (code ?? "").Replace("'", "''");
            sql = string.Concat(new string[] { "DevMang_tbYsrp_Log", safeCode, ",", safeCode, " LIMIT 1 OFFSET 0" });
            var rs = database.Query(sql);
            if (!rs.Success)
            {
                MessageDialog.ShowMessage("Không tồn tại!", 48, "Lỗi");
                return;
            }

            dicColumns = new Dictionary<string, string>();
            dicColumns.Add("Dev_Code", "Mã NV");
            dicColumns.Add("Flag", "Trạng thái");
            dicColumns.Add("TaskFlag", "Trạng thái công việc");
            dicColumns.Add("Dev_Name", "Tên NV");
            dicColumns.Add("Bill_Code", "Mã đơn hàng");
            dicColumns.Add("Invoice_Code", "Mã hóa đơn");
            dicColumns.Add("Amount", "Số tiền");
            dicColumns.Add("Pay", "Thanh toán");
            dicColumns.Add("Note", "Ghi chú");
            dicColumns.Add("Staff", "Nhân viên");
            dicColumns.Add("Date", "Ngày");
            dicColumns.Add("Create_Date", "Ngày tạo");
            dicColumns.Add("Update_Date", "Ngày cập nhật");
            dicColumns.Add("Update_User", "Người cập nhật");
            dt = FennedexMethod.CMod.procCompareDataLog(rs.Data, "Dev_Code", "Log_Date", "Log_User", "Mode", dicColumns, "Log_Id");

            if (dt.Rows.Count == 0)
            {
                MessageDialog.ShowMessage("Không có thay đổi!", 48, "Lỗi");
                return;
            }

            dicFlag = new Dictionary<string, string>();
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
                if (row["Column"].ToString() == "Trạng thái")
                {
                    row["Old"] = dicFlag.ContainsKey(row["Old"].ToString()) ? dicFlag[row["Old"].ToString()] : "";
                    row["New"] = dicFlag.ContainsKey(row["New"].ToString()) ? dicFlag[row["New"].ToString()] : "";
                }
                else if (row["Column"].ToString() == "Trạng thái công việc")
                {
                    row["Old"] = dicTaskFlag.ContainsKey(row["Old"].ToString()) ? dicTaskFlag[row["Old"].ToString()] : "";
                    row["New"] = dicTaskFlag.ContainsKey(row["New"].ToString()) ? dicTaskFlag[row["New"].ToString()] : "";
                }
            }

            new FmDataShow(dt).ShowDialog();
        }
    }
}
