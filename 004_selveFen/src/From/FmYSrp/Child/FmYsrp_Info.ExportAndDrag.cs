/*
 * Turns the records of a multi-table DataSet into one export string, and lets the form be dragged
 * with the left mouse button. BuildExportText walks the rows of table 3 in order. It uses each
 * row's trimmed kind to pick table 0, 1, 2 or 4, finds the matching detail rows there, appends a
 * fixed block of text for them and marks the rows it wrote. The three mouse handlers share
 * isDragging and _kpoint: MouseDown must set them before MouseMove moves the form, and MouseUp
 * ends the move.
 */
namespace selveFen.From.FmYSrp.Child
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Drawing;
    using System.Text;
    using System.Windows.Forms;
    using FennedexMethod;
    using StringTable = global::StringTable.StringTable;

    public partial class FmYsrp_Info : Form
    {
        /// <summary>
        /// Returns "" when no row of table 3 produced any text; otherwise it returns the collected
        /// blocks between fixed header and footer entries. Tables are read by index up to 7, so a
        /// DataSet with fewer tables throws once a branch needing a missing one runs.
        /// </summary>
        private string BuildExportText(DataSet ds)
        {
            StringBuilder sSingle = new StringBuilder();
            foreach (DataRow row in ds.Tables[3].Rows)
            {
                // The time is converted before the kind is checked, so an unparsable value throws
                // even for a row whose kind matches no branch.
                DateTime time = Convert.ToDateTime(row[StringTable.Get(6624)].ToString());
                string kind = row[StringTable.Get(20068)].ToString();
                string vch = row[StringTable.Get(5912)].ToString();
                // Only the trimmed kind is compared; a kind equal to none of the four entries adds
                // nothing to the output.
                string text = kind.Trim();

                if (text == StringTable.Get(20084))
                {
                    // The filter is the string-table prefix, the row's vch value and the suffix
                    // joined together. Zero matches skip the row, and only the first match is
                    // written.
                    DataRow[] rowArray = ds.Tables[0].Select(StringTable.Get(6800) + vch + StringTable.Get(20214));
                    if (rowArray.Length == 0)
                    {
                        continue;
                    }
                    DataRow first = rowArray[0];
                    sSingle.Append(string.Concat(new string[] { StringTable.Get(20248), time.ToString(StringTable.Get(20258)), StringTable.Get(9418), first[StringTable.Get(11690)].ToString(), StringTable.Get(20300) }));
                    sSingle.Append(string.Concat(new string[] { StringTable.Get(20328), DateTime.Parse(first[StringTable.Get(6568)].ToString()).ToString(StringTable.Get(6670)), StringTable.Get(20352), first[StringTable.Get(10946)].ToString(), StringTable.Get(20384) }));
                    sSingle.Append(string.Concat(new string[] { StringTable.Get(20396), first[StringTable.Get(11120)].ToString(), StringTable.Get(20420), first[StringTable.Get(11102)].ToString(), StringTable.Get(20430), first[StringTable.Get(11062)].ToString(), StringTable.Get(20448), first[StringTable.Get(11080)].ToString(), StringTable.Get(20384) }));
                    sSingle.Append(StringTable.Get(20466) + first[StringTable.Get(11666)].ToString() + StringTable.Get(20384));
                    sSingle.Append(StringTable.Get(20486) + first[StringTable.Get(5912)].ToString() + StringTable.Get(20610));
                    // Checks only that table 7 has any rows, not that one of them relates to this
                    // vch.
                    if (ds.Tables[7].Rows.Count > 0)
                    {
                        sSingle.Append(StringTable.Get(20700) + first[StringTable.Get(5912)].ToString() + StringTable.Get(20812));
                    }
                    sSingle.Append(StringTable.Get(20906) + first[StringTable.Get(5912)].ToString() + StringTable.Get(21018));
                    sSingle.Append(StringTable.Get(21088));
                    // Marks the written row through SetStringValue with a column and value taken
                    // from the string table, after its text has been appended.
                    rowArray[0].SetStringValue(StringTable.Get(21238), StringTable.Get(21250));
                }
                else if (text == StringTable.Get(20106))
                {
                    // This kind matches on the row's time column rather than on vch. Unlike the
                    // other branches, it writes every matched row, not just the first.
                    DataRow[] rowArray = ds.Tables[1].Select(StringTable.Get(21256) + row[StringTable.Get(6624)].ToString() + StringTable.Get(20214));
                    if (rowArray.Length == 0)
                    {
                        continue;
                    }
                    sSingle.Append(string.Concat(new string[] { StringTable.Get(20248), time.ToString(StringTable.Get(20258)), StringTable.Get(9418), rowArray[0][StringTable.Get(11690)].ToString(), StringTable.Get(21276) }));
                    // Collects the vch-column value of each matched row. Later lines join the list
                    // with the separator entry, so two matches give the first value, the
                    // separator, then the second.
                    List<string> list = new List<string>();
                    for (int index = 0; index < rowArray.Length; index++)
                    {
                        DataRow item = rowArray[index];
                        sSingle.Append(string.Concat(new string[] { StringTable.Get(21304), DateTime.Parse(item[StringTable.Get(11328)].ToString()).ToString(StringTable.Get(6670)), StringTable.Get(21328), item[StringTable.Get(11366)].ToString(), StringTable.Get(20384) }));
                        sSingle.Append(string.Concat(new string[] { StringTable.Get(21354), item[StringTable.Get(13042)].ToString(), StringTable.Get(21378), item[StringTable.Get(21406)].ToString(), StringTable.Get(20384) }));
                        item.SetStringValue(StringTable.Get(21238), StringTable.Get(21250));
                        list.Add(item[StringTable.Get(5912)].ToString());
                    }
                    sSingle.Append(StringTable.Get(20466) + rowArray[0][StringTable.Get(11666)].ToString() + StringTable.Get(20384));
                    sSingle.Append(StringTable.Get(21430) + string.Join(StringTable.Get(21570), list.ToArray()) + StringTable.Get(20610));
                    // Rows.Count is checked first, so Select never runs on an empty table 5. The
                    // extra line is added only when the condition that CMod.cToSqlwhin builds from
                    // the list matches at least one row.
                    if (ds.Tables[5].Rows.Count > 0 && ds.Tables[5].Select(CMod.cToSqlwhin(list, StringTable.Get(21576))).Length != 0)
                    {
                        sSingle.Append(StringTable.Get(21586) + string.Join(StringTable.Get(21570), list.ToArray()) + StringTable.Get(20812));
                    }
                    sSingle.Append(StringTable.Get(21714) + string.Join(StringTable.Get(21570), list.ToArray()) + StringTable.Get(21842));
                    sSingle.Append(StringTable.Get(21088));
                }
                else if (text == StringTable.Get(20144))
                {
                    DataRow[] rowArray = ds.Tables[2].Select(StringTable.Get(6800) + vch + StringTable.Get(20214));
                    if (rowArray.Length == 0)
                    {
                        continue;
                    }
                    sSingle.Append(string.Concat(new string[] { StringTable.Get(20248), time.ToString(StringTable.Get(20258)), StringTable.Get(9418), rowArray[0][StringTable.Get(11690)].ToString(), StringTable.Get(21908) }));
                    sSingle.Append(string.Concat(new string[] { StringTable.Get(21936), DateTime.Parse(rowArray[0][StringTable.Get(6604)].ToString()).ToString(StringTable.Get(6670)), StringTable.Get(21962), rowArray[0][StringTable.Get(11436)].ToString(), StringTable.Get(20384) }));
                    sSingle.Append(string.Concat(new string[] { StringTable.Get(21988), rowArray[0][StringTable.Get(11472)].ToString(), StringTable.Get(20420), rowArray[0][StringTable.Get(22014)].ToString(), StringTable.Get(22034), rowArray[0][StringTable.Get(14104)].ToString(), StringTable.Get(20384) }));
                    sSingle.Append(StringTable.Get(20466) + rowArray[0][StringTable.Get(11666)].ToString() + StringTable.Get(20384));
                    sSingle.Append(StringTable.Get(22066) + rowArray[0][StringTable.Get(5912)].ToString() + StringTable.Get(20610));
                    // The extra line is added only when table 6 has a row matching the filter
                    // built from this row's vch column.
                    if (ds.Tables[6].Rows.Count > 0 && ds.Tables[6].Select(StringTable.Get(22208) + rowArray[0][StringTable.Get(5912)].ToString() + StringTable.Get(324)).Length != 0)
                    {
                        sSingle.Append(StringTable.Get(22222) + rowArray[0][StringTable.Get(5912)].ToString() + StringTable.Get(20812));
                    }
                    sSingle.Append(StringTable.Get(22352) + rowArray[0][StringTable.Get(5912)].ToString() + StringTable.Get(22482));
                    // The block closes with a different entry from the one the other branches use.
                    sSingle.Append(StringTable.Get(22550));
                    rowArray[0].SetStringValue(StringTable.Get(21238), StringTable.Get(21250));
                }
                else if (text == StringTable.Get(20184))
                {
                    DataRow[] rowArray = ds.Tables[4].Select(StringTable.Get(6800) + vch + StringTable.Get(20214));
                    if (rowArray.Length == 0)
                    {
                        continue;
                    }
                    DataRow first = rowArray[0];
                    // This kind writes a shorter block: a heading with one more column, one detail
                    // line, the shared line and the closing entry.
                    sSingle.Append(string.Concat(new string[] { StringTable.Get(20248), time.ToString(StringTable.Get(20258)), StringTable.Get(9418), first[StringTable.Get(11690)].ToString(), StringTable.Get(1142), first[StringTable.Get(22702)].ToString(), StringTable.Get(22722) }));
                    sSingle.Append(StringTable.Get(22740) + first[StringTable.Get(22766)].ToString() + StringTable.Get(20384));
                    sSingle.Append(StringTable.Get(20466) + first[StringTable.Get(11666)].ToString() + StringTable.Get(20384));
                    sSingle.Append(StringTable.Get(21088));
                    // Marks the row the same way as the other branches, after its block is
                    // complete.
                    first.SetStringValue(StringTable.Get(21238), StringTable.Get(21250));
                }
            }

            // An empty builder means no branch wrote anything, so the header and footer are left
            // out too.
            if (sSingle.Length <= 0)
            {
                return "";
            }
            // The three header entries and the footer wrap the blocks, which keep the order in
            // which table 3 listed their rows.
            StringBuilder builder = new StringBuilder();
            builder.Append(StringTable.Get(22784));
            builder.Append(StringTable.Get(22844));
            builder.Append(StringTable.Get(22946));
            builder.Append(sSingle.ToString());
            builder.Append(StringTable.Get(22968));
            return builder.ToString();
        }

        private void HandleMouseDown(object sender, MouseEventArgs e)
        {
            // Only the left button starts a drag; any other button leaves the state unchanged.
            if (e.Button == MouseButtons.Left)
            {
                this.isDragging = true;
                // Stores the press point relative to the form's client area, which is where the
                // cursor grabbed it.
                this._kpoint = new Point(e.X, e.Y);
            }
        }

        private void HandleMouseMove(object sender, MouseEventArgs e)
        {
            if (!this.isDragging)
            {
                return;
            }
            // Subtracting the grab point from the cursor's screen position keeps that point under
            // the cursor. For example, a grab at (10, 5) with the cursor at screen (300, 200) puts
            // the form's top-left at (290, 195).
            Point location = this.PointToScreen(new Point(e.X, e.Y));
            location.Offset(-this._kpoint.X, -this._kpoint.Y);
            this.Location = location;
        }

        private void HandleMouseUp(object sender, MouseEventArgs e)
        {
            // Clears the flag on release of any button, so later moves without a new left press
            // don't move the form.
            this.isDragging = false;
        }
    }
}
