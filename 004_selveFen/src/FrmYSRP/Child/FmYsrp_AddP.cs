using App.Dialogs;
using FennedexMethod;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using selveFen.Class;

namespace selveFen.From.FmYSrp.Child
{
    public partial class FmYsrp_AddP : Form
    {
        private async void butenter_Click(object sender, EventArgs e)
        {
            // 检查授权
            var licenseResult = await LicenseValidator.VerifyLicense(LicenseValidator.GetLicenseSavePath());
            if (!licenseResult.IsValid)
            {
                MessageDialog.ShowMessage("授权验证失败：" + licenseResult.Message, 48, "提示");
                return;
            }

            DataTable dt = new DataTable();
            {
                dt.Columns.Add("autoid", typeof(string));//主键
                dt.Columns.Add("isDel", typeof(string));
                dt.Columns.Add("idYs", typeof(string));
                dt.Columns.Add("yingShouNo", typeof(string));
                dt.Columns.Add("deliveryDate", typeof(string));
                dt.Columns.Add("draweeAmount", typeof(string));
                dt.Columns.Add("yingfeiid", typeof(string));
            }

            foreach (DataGridViewRow row in this.pageGrid.Rows)
            {
                if (row.IsNewRow)
                {
                    continue; // 跳过新行占位符
                }

                string[] requiredCells = { "idYs", "yingShouNo", "deliveryDate", "YIFAJE", "yingfeiid" };
                foreach (string cellName in requiredCells)
                {
                    if (row.Cells[cellName].Value == null || row.Cells[cellName].Value.ToString().Trim() == string.Empty)
                    {
                        MessageDialog.ShowMessage(row.Cells[cellName].ErrorText + "\r\n" + "金额错误，请修正！", 48, "提示");
                        return;
                    }
                }

                if (!DateTime.TryParse(row.Cells["deliveryDate"].Value.ToString(), out _))
                {
                    MessageDialog.ShowMessage("日期格式错误!请修改!", 48, "提示");
                    return;
                }

                if (!double.TryParse(row.Cells["YIFAJE"].Value.ToString(), out var yifajeValue))
                {
                    MessageDialog.ShowMessage("已完成金额错误!请修改!", 48, "提示");
                    return;
                }

                if (Math.Round(yifajeValue, 2) != yifajeValue)
                {
                    MessageDialog.ShowMessage("已完成金额小数位数不能超过两位!请修改!", 48, "提示");
                    return;
                }

                DataRow dtr = dt.NewRow();
                dtr["idYs"] = row.Cells["idYs"].Value.ToString();
                dtr["yingShouNo"] = row.Cells["yingShouNo"].Value.ToString();
                dtr["deliveryDate"] = row.Cells["deliveryDate"].Value.ToString();
                dtr["draweeAmount"] = yifajeValue;
                dtr["yingfeiid"] = row.Cells["yingfeiid"].Value.ToString();
                dtr["isDel"] = "0";
                if (!isRemoving)
                {
                    dtr["autoid"] = row.Cells["autoid"].Value.ToString();
                }
                dt.Rows.Add(dtr);
            }

            if (dt.Rows.Count <= 0)
            {
                MessageDialog.ShowMessage("请输入要处理的运费！", 16, "提示");
                return;
            }
            if (!isRemoving && removedKeys.Count > 0)
            {
                System.Data.DataTable dtYFd = database.Query("SELECT cph from Ws_YTKH_YunFei where autoid in('" + string.Join("','", removedKeys.Select(k => k?.Replace("'", "''"))) + "')").Data;
                foreach (System.Data.DataRow dr in dtYFd.Rows)
                {
                    DataRow drNew = dt.NewRow();
                    drNew["autoid"] = dr["autoid"].ToString();
                    drNew["idYs"] = dr["idYs"].ToString();
                    drNew["yingShouNo"] = dr["yingShouNo"].ToString();
                    drNew["deliveryDate"] = Convert.ToDateTime(dr["deliveryDate"]).ToString("yyyy-MM-dd");
                    drNew["draweeAmount"] = dr["draweeAmount"].ToString();
                    drNew["yingfeiid"] = dr["yingfeiid"].ToString();
                    drNew["isDel"] = "1";
                    dt.Rows.Add(drNew);
                }
            }

            Dictionary<string, string> dictionary = new Dictionary<string, string>();
            dictionary.Add("autoid", currentPageId);
            string tableJson = CMod.cObjToJson(dt);
            dictionary.Add("jsonTable", tableJson);

            if (pageIdBox.Text.Trim() != string.Empty)
            {
                dictionary.Add("huDan", pageIdBox.Text.Trim());
            }
            else
            {
                dictionary.Add("huDan", "");
            }
            if (extraBox.Text.Trim() != string.Empty)
            {
                dictionary.Add("bankno", extraBox.Text.Trim());
            }
            else
            {
                dictionary.Add("bankno", "");
            }

            if (MessageDialog.ShowMessage("是否保存运费信息！", 36, "提示") == System.Windows.Forms.DialogResult.OK)
            {
                if (isRemoving)
                {
                    var tuple = sqlHelper.YsInvoiceAdd(dictionary);
                    if (tuple.Item1)
                    {
                        MessageDialog.ShowMessage("运费成功！", 64, "提示");
                        this.DialogResult = System.Windows.Forms.DialogResult.OK;
                        Close();
                    }
                    else
                    {
                        MessageDialog.ShowMessage("运费失败!" + tuple.Item2, 16, "提示");
                    }
                }
                else
                {
                    var tuple = sqlHelper.YsInvoiceEdit(dictionary);
                    if (tuple.Item1)
                    {
                        MessageDialog.ShowMessage("运费成功！", 64, "提示");
                        this.DialogResult = System.Windows.Forms.DialogResult.OK;
                        Close();
                    }
                    else
                    {
                        MessageDialog.ShowMessage("修改运费失败!" + tuple.Item2, 16, "提示");
                    }
                }
            }
        }
    }
}
