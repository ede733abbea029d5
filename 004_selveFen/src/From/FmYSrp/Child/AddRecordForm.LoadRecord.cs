/*
 * Loads one record's table off the UI thread, then copies the first row's columns into the form's
 * controls. In the "添加" mode it enables or disables two controls depending on whether the LXR
 * value is blank. When nothing comes back, it disables the clear button and shows a message
 * instead.
 */
using System;
using System.Data;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace selveFen.From.FmYSrp.Child
{
    public partial class AddRecordForm : Form
    {
        public async void LoadRecord(string recordId, string ysz_ismav)
        {
            //创建异步
            var closure = new LoadRecordClosure { Owner = this, TableName = recordId };
            // The lookup runs on a thread-pool thread; the await resumes on the form's UI context,
            // so the control updates below are allowed.
            DataTable table = await Task.Run(new Func<DataTable>(closure.LoadTable));

            //添加设置
            if (table != null && table.Rows.Count != 0)
            {
                // Only the first row is read; any further rows are ignored.
                var ysz = table.Rows[0];
                this.nameTextBox.Text = ysz["Gsrq"].ToString();
                this.codeTextBox.Text = ysz["FYZH"].ToString();
                this.referenceTextBox.Text = ysz["FYYHZH"].ToString();
                this.amountTextBox.Text = ysz["GYSMC"].ToString();
                this.statusComboBox.Text = ysz["LXR"].ToString();
                this.noteTextBox.Text = ysz["Sjh"].ToString();
                this.statusTextBox.Text = ysz["FYJE"].ToString();
                this.accountComboBox.Text = ysz["ZY"].ToString();
                this.categoryComboBox.Text = ysz["Name"].ToString();
                if (DateTime.TryParse(ysz["YSSJ"].ToString(), out DateTime yssj)) this.dueDatePicker.Value = yssj; // 日期为空时保留默认值
                this.groupComboBox.Text = ysz["YSY"].ToString();
                this.detailTextBox.Text = ysz["BGY"].ToString();

                //更改关联编号文本框
                if (ysz_ismav == "添加")
                {
                    // Trim makes a whitespace-only LXR count as blank, so both controls are
                    // disabled.
                    if (this.statusComboBox.Text.Trim() != "")
                    {
                        this.nameTextBox.Enabled = true;
                        this.statusComboBox.Enabled = true;
                    }
                    else
                    {
                        this.nameTextBox.Enabled = false;
                        this.statusComboBox.Enabled = false;
                    }
                }
            }
            else
            {
                // Reached for both a null table and a table with zero rows.
                this.clearButton.Enabled = false;
                this.messageLabel.Text = "garvevio①层运送费通知单";
            }
        }
    }
}
