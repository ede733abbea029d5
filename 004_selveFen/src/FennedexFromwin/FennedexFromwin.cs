using System;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace selveFen.FennedexFromwin
{
    public class CdFMethod
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void LoadLabelMouseBold(params Label[] lcobj)
        {
            Label[] array = lcobj;
            for (int num = 0; num < array.Length; num++)
            {
                Label label = array[num];
                label.MouseEnter += new EventHandler(Label_MouseEnter);
                label.MouseLeave += new EventHandler(Label_MouseLeave);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Label_MouseEnter(object sender, EventArgs e)
        {
            Label label = (Label)sender;
            label.Font = new Font(label.Font.Name, label.Font.Size, FontStyle.Bold);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Label_MouseLeave(object sender, EventArgs e)
        {
            Label label = (Label)sender;
            label.Font = new Font(label.Font.Name, label.Font.Size);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void ListView_UpSelectedItems(ref ListView ListView)
        {
            if (ListView == null)
            {
                return;
            }
            if (ListView.Items.Count <= 0)
            {
                return;
            }

            bool flag = false;
            for (int num3 = 0; num3 <= ListView.SelectedItems.Count - 1; num3++)
            {
                if (ListView.SelectedItems[num3].Index == 0)
                {
                    flag = true;
                    break;
                }
            }
            if (flag)
            {
                return;
            }

            for (int num2 = 0; num2 <= ListView.SelectedItems.Count - 1; num2++)
            {
                if (ListView.SelectedItems[num2].Index == 0)
                {
                    continue;
                }
                int num = ListView.SelectedItems[num2].Index;
                ListViewItem listViewItem = (ListViewItem)ListView.SelectedItems[num2].Clone();
                ListView.SelectedItems[num2].Remove();
                listViewItem = ListView.Items.Insert(num - 1, listViewItem);
                listViewItem.Selected = true;
                listViewItem.Focused = true;
                listViewItem.EnsureVisible();
                ListView.Focus();
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void ListView_DownSelectedItems(ref ListView ListView)
        {
            if (ListView == null)
            {
                return;
            }
            if (ListView.Items.Count <= 0)
            {
                return;
            }

            bool flag = false;
            for (int num3 = 0; num3 <= ListView.SelectedItems.Count - 1; num3++)
            {
                if (ListView.SelectedItems[num3].Index == ListView.Items.Count - 1)
                {
                    flag = true;
                    break;
                }
            }
            if (flag)
            {
                return;
            }

            for (int num2 = ListView.SelectedItems.Count - 1; num2 >= 0; num2--)
            {
                if (ListView.SelectedItems[num2].Index == ListView.Items.Count - 1)
                {
                    continue;
                }
                int num = ListView.SelectedItems[num2].Index;
                ListViewItem listViewItem = (ListViewItem)ListView.SelectedItems[num2].Clone();
                ListView.SelectedItems[num2].Remove();
                listViewItem = ListView.Items.Insert(num + 1, listViewItem);
                listViewItem.Selected = true;
                listViewItem.Focused = true;
                listViewItem.EnsureVisible();
                ListView.Focus();
            }
        }
    }
}
