/*
 * Handles the save button. After a license check, it validates each grid row in turn and copies it
 * into a DataTable with SupSta "1", stopping at the first row that fails. When isRemoving is
 * false, it also appends rows re-read from tblYsInvoice for every key in removedKeys, with SupSta
 * "2". The table is serialized to JSON and sent with currentPageId and two text box values to
 * sqlHelper.YsInvoiceAdd when isRemoving is true, or YsInvoiceEdit otherwise. Every failed check
 * shows a message and returns before anything is sent.
 */
using App.Dialogs;
using FennedexMethod;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using selveFen.Class;
using Strings = StringTable.StringTable;

namespace selveFen.From.FmYSrp.Child
{
    public partial class FmYsrp_AddP : Form
    {
        private async void butenter_Click(object sender, EventArgs e)
        {
            // 检查授权
            var licenseResult = await LicenseValidator.VerifyLicense(LicenseValidator.GetLicenseSavePath());
            // The license is checked first, so an invalid license stops the save before any grid
            // row is read.
            if (!licenseResult.IsValid)
            {
                MessageDialog.ShowMessage("授权验证失败：" + licenseResult.Message, 48, "提示");
                return;
            }

            // These column names are the per-row keys carried in the JSON built from this table,
            // for grid rows and re-read rows alike.
            DataTable dt = new DataTable();
            {
                dt.Columns.Add("ID", typeof(string));//主键
                dt.Columns.Add("SupSta", typeof(string));
                dt.Columns.Add("InvoiceSN", typeof(string));
                dt.Columns.Add("InvoicCode", typeof(string));
                dt.Columns.Add("InvoiceTime", typeof(string));
                dt.Columns.Add("InvoiomTranAmount", typeof(string));
                dt.Columns.Add("InvoiomTranTax", typeof(string));
            }

            foreach (DataGridViewRow row in this.pageGrid.Rows)
            {
                if (row.IsNewRow)
                {
                    continue; // 跳过新行占位符
                }

                // The five column names are looked up by number in the string table. A null or
                // blank value in any of them stops the whole save, so one incomplete row blocks
                // all rows.
                string[] requiredCells = { Strings.Get(13018), Strings.Get(11366), Strings.Get(11328), Strings.Get(11396), Strings.Get(13072) };
                foreach (string cellName in requiredCells)
                {
                    if (row.Cells[cellName].Value == null || row.Cells[cellName].Value.ToString().Trim() == string.Empty)
                    {
                        // The text is the failing cell's ErrorText followed by a fixed amount
                        // warning, whichever of the five cells was empty.
                        MessageDialog.ShowMessage(row.Cells[cellName].ErrorText + "\r\n" + "金额错误，请修正！", (int)MessageBoxIcon.Warning, "提示");
                        return;
                    }
                }

                // Only parsability is checked; the cell text as typed, not a reformatted date, is
                // what goes into InvoiceTime.
                if (!DateTime.TryParse(row.Cells[Strings.Get(11328)].Value.ToString(), out _))
                {
                    MessageDialog.ShowMessage("日期格式错误!请修改!", (int)MessageBoxIcon.Warning, "提示");
                    return;
                }

                if (!double.TryParse(row.Cells[Strings.Get(11396)].Value.ToString(), out var yifajeValue))
                {
                    MessageDialog.ShowMessage("已完成金额错误!请修改!", (int)MessageBoxIcon.Warning, "提示");
                    return;
                }

                // Rounding to two places and comparing rejects extra decimals: 12.3 rounds to
                // itself and passes, while 12.345 rounds to a different value and is refused.
                if (Math.Round(yifajeValue, 2) != yifajeValue)
                {
                    MessageDialog.ShowMessage("已完成金额小数位数不能超过两位!请修改!", (int)MessageBoxIcon.Warning, "提示");
                    return;
                }

                DataRow dtr = dt.NewRow();
                dtr["InvoiceSN"] = row.Cells[Strings.Get(13018)].Value.ToString();
                dtr["InvoicCode"] = row.Cells[Strings.Get(11366)].Value.ToString();
                dtr["InvoiceTime"] = row.Cells[Strings.Get(11328)].Value.ToString();
                dtr["InvoiomTranAmount"] = yifajeValue;
                dtr["InvoiomTranTax"] = row.Cells[Strings.Get(13072)].Value.ToString();
                // SupSta "1" marks rows taken from the grid; the re-read rows below get "2".
                dtr["SupSta"] = "1";
                // The ID cell is read only in the edit path; when isRemoving is true, the ID
                // column is left unset.
                if (!isRemoving)
                {
                    dtr["ID"] = row.Cells[Strings.Get(5912)].Value.ToString();
                }
                dt.Rows.Add(dtr);
            }

            // A grid holding only the new-row placeholder yields zero rows here. This runs before
            // removed-key rows are appended, so those rows never satisfy it.
            if (dt.Rows.Count <= 0)
            {
                MessageDialog.ShowMessage("请输入要处理的运费！", (int)MessageBoxIcon.Error, "提示");
                return;
            }
            if (!isRemoving && removedKeys.Count > 0)
            {
                // Each key has its single quotes doubled before joining, so keys a and b'c give ID
                // in('a','b''c').
                System.Data.DataTable dtYFd = database.Query("SELECT * from tblYsInvoice where ID in('" + string.Join("','", removedKeys.Select(k => k?.Replace("'", "''"))) + "')").Data;
                foreach (System.Data.DataRow dr in dtYFd.Rows)
                {
                    DataRow drNew = dt.NewRow();
                    drNew["ID"] = dr["ID"].ToString();
                    drNew["InvoiceSN"] = dr["InvoiceSN"].ToString();
                    drNew["InvoicCode"] = dr["InvoicCode"].ToString();
                    // Stored dates are reformatted as yyyy-MM-dd, while grid rows keep whatever
                    // date text was typed.
                    drNew["InvoiceTime"] = Convert.ToDateTime(dr["InvoiceTime"]).ToString("yyyy-MM-dd");
                    drNew["InvoiomTranAmount"] = dr["InvoiomTranAmount"].ToString();
                    drNew["InvoiomTranTax"] = dr["InvoiomTranTax"].ToString();
                    drNew["SupSta"] = "2";
                    dt.Rows.Add(drNew);
                }
            }

            Dictionary<string, string> dictionary = new Dictionary<string, string>();
            dictionary.Add("ID", currentPageId);
            string tableJson = CMod.cObjToJson(dt);
            dictionary.Add("invoJsonData", tableJson);

            // Blank or whitespace-only text is sent as an empty string, so CANCEL_NOTE and
            // EditSource are always present in the dictionary.
            if (pageIdBox.Text.Trim() != string.Empty)
            {
                dictionary.Add("CANCEL_NOTE", pageIdBox.Text.Trim());
            }
            else
            {
                dictionary.Add("CANCEL_NOTE", "");
            }
            if (extraBox.Text.Trim() != string.Empty)
            {
                dictionary.Add("EditSource", extraBox.Text.Trim());
            }
            else
            {
                dictionary.Add("EditSource", "");
            }

            // Saving proceeds only when the dialog returns OK; any other result leaves the form
            // open and sends nothing.
            if (MessageDialog.ShowMessage("是否保存运费信息！", (int)MessageBoxButtons.YesNo | (int)MessageBoxIcon.Question, "提示") == System.Windows.Forms.DialogResult.OK)
            {
                // Both calls return a tuple whose first item signals success and whose second is
                // appended to the failure message.
                if (isRemoving)
                {
                    var tuple = sqlHelper.YsInvoiceAdd(dictionary);
                    if (tuple.Item1)
                    {
                        MessageDialog.ShowMessage("运费成功！", (int)MessageBoxIcon.Information, "提示");
                        // DialogResult is set before Close so the code that opened the form can
                        // see the save succeeded.
                        this.DialogResult = System.Windows.Forms.DialogResult.OK;
                        Close();
                    }
                    else
                    {
                        MessageDialog.ShowMessage("运费失败!" + tuple.Item2, (int)MessageBoxIcon.Error, "提示");
                    }
                }
                else
                {
                    var tuple = sqlHelper.YsInvoiceEdit(dictionary);
                    if (tuple.Item1)
                    {
                        MessageDialog.ShowMessage("运费成功！", (int)MessageBoxIcon.Information, "提示");
                        this.DialogResult = System.Windows.Forms.DialogResult.OK;
                        Close();
                    }
                    else
                    {
                        MessageDialog.ShowMessage("修改运费失败!" + tuple.Item2, (int)MessageBoxIcon.Error, "提示");
                    }
                }
            }
        }
    }
}
