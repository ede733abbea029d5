using App.Dialogs;
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

namespace selveFen.From.FmSysSet
{
   
    public partial class FmSysSet : System.Windows.Forms.UserControl
    {

        #region 标签列
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void ValidateEntry(object sender, EventArgs e)
        {
            EditContext context = new EditContext();
            context.textBox = (TextBox)sender;
            ComboBox cbo = null;
            if (context.textBox.Name == "firstLabelTextBox" || context.textBox.Name == "firstValueTextBox")
                cbo = nameCombo;
            else if (context.textBox.Name == "prefixTextBox" || context.textBox.Name == "pathTextBox")
                cbo = categoryComboBox;
            else if (context.textBox.Name == "suffixTextBox" || context.textBox.Name == "thirdValueTextBox")
                cbo = formatComboBox;

            if (context.textBox.Text.Trim() != "")
                return;
            if (cbo != null && cbo.Text != "是")
                return;

            MessageDialog.ShowMessage("内容不能为空！", (int)MessageBoxIcon.Warning, "提示");
            context.timer = new System.Windows.Forms.Timer();
            context.timer.Interval = 10;
            context.timer.Tick += new EventHandler(context.OnTick);
            context.timer.Start();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void FilterItemsByCombo(object sender, EventArgs e)
        {

            ComboBox cbo = (ComboBox)sender;
            string Value = cbo.AccessibleName;
            int index = cbo.SelectedIndex;
            string zhi = index.ToString();

            if (!database.Edit("UPDATE t_parameter Set VALUE='" + zhi + "' where COD='" + Value.Replace("'", "''") + "'").Success)
            {
                MessageDialog.ShowMessage("保存失败！", (int)MessageBoxIcon.Warning, "提示");
                return;
            }

            switch (Value)
            {
                case "printName":
                    string textState = "是";
                    isDirty = true;
                    if (zhi == "1")
                        textState = "否";
                    foreach (ListViewItem x in this.itemsList.Items)
                    {
                        if (x.Tag.ToString() == "textName")
                            x.SubItems[1].Text = textState;
                    }
                    break;
                case "printPic":
                    string picState = "是";
                    isDirty = true;
                    if (zhi == "1")
                        picState = "否";
                    foreach (ListViewItem x in this.itemsList.Items)
                    {
                        if (x.Tag.ToString() == "picName")
                            x.SubItems[1].Text = picState;
                    }
                    break;
                case "printLabel":
                    string labelState = "是";
                    isDirty = true;
                    if (zhi == "1")
                        labelState = "否";
                    List<string> list = new List<string>()
                    {
                         "printName","printKuNum","printZhongKuNum","printWaiKuNum","printUser"
                    };
                    foreach (ListViewItem x in this.itemsList.Items)
                    {
                        if (list.IndexOf(x.Tag.ToString()) >= 0)
                            x.SubItems[1].Text = labelState;
                    }
                    break;
            }

        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void BrowseForFile(object sender, EventArgs e)
        {
            //创建一个打开文件选择对话框
            using (var openFileDialog = new OpenFileDialog())
            {
                openFileDialog.ValidateNames = false;
                openFileDialog.CheckFileExists = false;
                openFileDialog.CheckPathExists = true;
                openFileDialog.FileName = "选择文件夹";
                openFileDialog.Title = "选择文件夹";
                if (openFileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {

                    var pin = Path.GetDirectoryName(openFileDialog.FileName);
                    pathBox.Text = pin;
                    if (!database.Edit("UPDATE t_parameter Set VALUE='" + pin.Replace("'", "''") + "' where COD='bQlistPath'").Success)
                    {
                        MessageDialog.ShowMessage("未成功打开！", (int)MessageBoxIcon.Warning, "提示");
                        return;
                    }
                }
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void UpdateSettingValue(object sender, EventArgs e)
        {
            var zhi = "";
            var Value = "";
            ComboBox cbo = (ComboBox)sender;
            zhi = cbo.Text.Trim();

            Value = cbo.AccessibleName;

            if (!database.Edit("UPDATE t_parameter Set VALUE='" + zhi.Replace("'", "''") + "' where COD='" + Value.Replace("'", "''") + "'").Success)
            {
                MessageDialog.ShowMessage("保存失败！", (int)MessageBoxIcon.Warning, "提示");
                return;
            }
        }

        #endregion
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void ClearItemValues(object sender, EventArgs e)
        {
            if (itemsList.SelectedItems.Count == 0)
                return;

            foreach (ListViewItem item in itemsList.SelectedItems)
            {
                item.SubItems[1].Text = "是";
            }
            isDirty = true;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void ResetItemValues(object sender, EventArgs e)
        {
            if (itemsList.SelectedItems.Count == 0)
                return;

            foreach (ListViewItem item in itemsList.SelectedItems)
            {
                if (item.SubItems[0].Text == "不良")
                {
                    MessageDialog.ShowMessage("请先设置“是否打印不良数量”的值为“是”;建议：部分客户二维码内容需要不良数量;", (int)MessageBoxIcon.Warning, "提示");
                }
            }
            foreach (ListViewItem item in itemsList.SelectedItems)
            {
                item.SubItems[1].Text = "否";
            }
            isDirty = true;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void UpdateItemStatuses(object sender, EventArgs e)
        {
            if (itemsList.SelectedItems.Count == 0)
                return;

            String path = this.itemsList.SelectedItems[0].Tag.ToString();
            Boolean ss = true;
            for (int i = 0; i < itemsList.Items.Count; i++)
            {
                if (itemsList.Items[i].Tag.ToString() == path)
                {
                    itemsList.Items[i].SubItems[2].Text = "绑定";
                    ss = false;
                }
                else if (ss)
                {
                    itemsList.Items[i].SubItems[2].Text = "绑定";
                }
                else
                {
                    itemsList.Items[i].SubItems[2].Text = "";
                }
            }
            isDirty = true;

        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void ClearStatusColumn(object sender, EventArgs e)
        {
            for (int i = 0; i < itemsList.Items.Count; i++)
            {
                itemsList.Items[i].SubItems[2].Text = "";
            }
            isDirty = true;
        }

        /// <summary>
        /// 内容为空的提示之后，由定时器把焦点交回该文本框
        /// </summary>
        private class EditContext
        {
            public TextBox textBox;
            public System.Windows.Forms.Timer timer;

            public void OnTick(object sender, EventArgs e)
            {
                timer.Stop();
                timer.Dispose();
                textBox.Focus();
            }
        }
    }
}
