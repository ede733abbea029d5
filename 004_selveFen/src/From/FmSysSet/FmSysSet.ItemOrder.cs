/*
 * Lets the user reorder the rows of a list view and saves that order and each row's two flag
 * columns to the Mskjsh1 table. The move buttons delegate to CdFMethod and set isDirty. The save
 * routine only writes when isDirty is set, and it clears the flag only after the database edit
 * succeeds.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using App.Dialogs;
using selveFen.FennedexFromwin;

using AppAset = selveFen.FennedexFromwin.FwAppAset;


namespace selveFen.From.FmSysSet
{
    public partial class FmSysSet : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Moves each selected row one position up by cloning it, removing the original and
        /// reinserting the clone one index higher. For example, a selected row at index 3 is
        /// reinserted at index 2 and selected again.
        /// </summary>
        public static void ListView_UpSelectedItems(ref ListView ListView)   //  选中项目向上移动
        {
            Int32 r;
            Boolean atTop;
            Int32 i;
            int nextindex;
            ListViewItem myitems;

            if (ListView == null) return;
            if (ListView.Items.Count <= 0) return;

            atTop = false;
            // If any selected row is already at index 0, nothing moves, so a multi-row selection
            // keeps its relative spacing.
            for (i = 0; i <= ListView.SelectedItems.Count - 1; i++)
            {
                if (ListView.SelectedItems[i].Index == 0)
                {
                    atTop = true;
                    break;
                }
            }
            if (atTop)
                return;

            for (r = 0; r <= ListView.SelectedItems.Count - 1; r++)
            {
                if (ListView.SelectedItems[r].Index == 0) continue;

                nextindex = ListView.SelectedItems[r].Index;
                myitems = (ListViewItem)ListView.SelectedItems[r].Clone();
                ListView.SelectedItems[r].Remove();
                myitems = ListView.Items.Insert(nextindex - 1, myitems);
                myitems.Selected = true;
                myitems.Focused = true;
                myitems.EnsureVisible();
                ListView.Focus();
            }
        }

        private void OnMoveUpClick(object sender, EventArgs e)   //  上移一行
        {
            CdFMethod.ListView_UpSelectedItems(ref itemsList);
            // The order shown on screen now differs from the stored order, so a later save has
            // work to do.
            isDirty = true;
        }

        private void OnMoveDownClick(object sender, EventArgs e)   //  下移一行
        {
            CdFMethod.ListView_DownSelectedItems(ref itemsList);
            isDirty = true;
        }

        private void SaveItemsToDatabase()    // 保存
        {
            int j;
            List<string> v7v;

            if (!isDirty)
                return;

            v7v = new List<string>();

            // A row's position j becomes its Px value, so the first row is stored as 0.
            for (j = 0; j < itemsList.Items.Count; j++)
            {
                ListViewItem listviewitem1 = itemsList.Items[j];
                var moduleName = listviewitem1.Tag.ToString();

                string myflid = "0";
                // Either flag column is stored as the module-name constant when its text ends with
                // the marker word, and as "0" otherwise.
                if (listviewitem1.SubItems[1].Text.EndsWith("是"))
                    myflid = AppAset.C65AppName.mskjsh1ModuleName;

                string myMrsz = "0";
                if (listviewitem1.SubItems[2].Text.EndsWith("绑定"))
                    myMrsz = AppAset.C65AppName.mskjsh1ModuleName;

                v7v.Add(string.Format(@"update Mskjsh1 set Px={0}, flid='{1}' ,Mrsz='{2}'   where ModuleName='{3}'",
                    j,
                    myflid,
                    myMrsz,
                    moduleName.Replace("'", "''")
                    ));
            }

            // All rows are sent in one Edit call. On failure isDirty stays set, so a later save
            // writes every row again.
            if (!database.Edit(v7v).Success)
            {
                MessageDialog.ShowMessage(selveFen.Fmscctrl.FormApp.AppMsgOrLog(FwAppAset.C65AppName.MsgBoxTitle), (int)MessageBoxIcon.Warning, "列表更新失败");
                return;
            }

            isDirty = false;
            Io_F5showcoms = true;
        }

        private void OnApplyClick(object sender, EventArgs e)
        {
            OnTabSelecting(null, null);
        }

        private void OnResetClick(object sender, EventArgs e)
        {
            OnTabSelecting(null, null);
        }

        /// <summary>
        /// Releases the designer's components container before the base class disposes the control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
