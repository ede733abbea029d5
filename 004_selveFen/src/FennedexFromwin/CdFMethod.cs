/*
 * Adds hover bolding to labels and moves the selected rows of a ListView up or down by one place.
 * LoadLabelMouseBold wires two static handlers to each label's mouse events, and the handlers swap
 * the label's font on enter and leave. The two ListView methods are independent of each other.
 * Each first checks the selection against one end of the list, then swaps each selected item with
 * its neighbour by cloning it, removing it and reinserting the clone.
 */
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
            for (int i = 0; i < lcobj.Length; i++)
            {
                Label label = lcobj[i];
                label.MouseEnter += new EventHandler(Label_MouseEnter);
                label.MouseLeave += new EventHandler(Label_MouseLeave);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Label_MouseEnter(object sender, EventArgs e)
        {
            Label label = (Label)sender;
            // Builds a new Font from the current name and size with only the Bold style.
            label.Font = new Font(label.Font.Name, label.Font.Size, FontStyle.Bold);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Label_MouseLeave(object sender, EventArgs e)
        {
            Label label = (Label)sender;
            // The two-argument Font constructor gives the regular style, so leaving restores a
            // plain font of the same name and size.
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

            // If any selected item is already first, nothing moves, so the selection shifts as one
            // block or not at all.
            bool atTop = false;
            for (int i = 0; i <= ListView.SelectedItems.Count - 1; i++)
            {
                if (ListView.SelectedItems[i].Index == 0)
                {
                    atTop = true;
                    break;
                }
            }
            if (atTop)
            {
                return;
            }

            // Goes forward so each upper item moves before the one below it; for example, selected
            // items at 2 and 3 end at 1 and 2.
            for (int i = 0; i <= ListView.SelectedItems.Count - 1; i++)
            {
                if (ListView.SelectedItems[i].Index == 0)
                {
                    continue;
                }
                int index = ListView.SelectedItems[i].Index;
                ListViewItem listViewItem = (ListViewItem)ListView.SelectedItems[i].Clone();
                ListView.SelectedItems[i].Remove();
                // Removing first and inserting at index-1 swaps the item with its upper neighbour;
                // Insert returns the added clone, which is then reselected.
                listViewItem = ListView.Items.Insert(index - 1, listViewItem);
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

            // If any selected item is already last, nothing moves.
            bool atBottom = false;
            for (int i = 0; i <= ListView.SelectedItems.Count - 1; i++)
            {
                if (ListView.SelectedItems[i].Index == ListView.Items.Count - 1)
                {
                    atBottom = true;
                    break;
                }
            }
            if (atBottom)
            {
                return;
            }

            // Goes backwards so the lowest selected item moves first and makes room; in a
            // five-item list, selected items at 2 and 3 end at 3 and 4.
            for (int i = ListView.SelectedItems.Count - 1; i >= 0; i--)
            {
                if (ListView.SelectedItems[i].Index == ListView.Items.Count - 1)
                {
                    continue;
                }
                int index = ListView.SelectedItems[i].Index;
                ListViewItem listViewItem = (ListViewItem)ListView.SelectedItems[i].Clone();
                ListView.SelectedItems[i].Remove();
                // After the removal the old lower neighbour sits at index, so inserting at index+1
                // places the clone just below it.
                listViewItem = ListView.Items.Insert(index + 1, listViewItem);
                listViewItem.Selected = true;
                listViewItem.Focused = true;
                listViewItem.EnsureVisible();
                ListView.Focus();
            }
        }
    }
}
