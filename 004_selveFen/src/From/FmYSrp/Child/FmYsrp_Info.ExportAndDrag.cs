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
        private string BuildExportText(DataSet ds)
        {
            StringBuilder sSingle = new StringBuilder();
            foreach (DataRow row in ds.Tables[3].Rows)
            {
                DateTime time = Convert.ToDateTime(row[StringTable.zwj2Guw720(6624)].ToString());
                string kind = row[StringTable.zwj2Guw720(20068)].ToString();
                string vch = row[StringTable.zwj2Guw720(5912)].ToString();
                string text = kind.Trim();

                if (text == StringTable.zwj2Guw720(20084))
                {
                    DataRow[] rowArray = ds.Tables[0].Select(StringTable.zwj2Guw720(6800) + vch + StringTable.zwj2Guw720(20214));
                    if (rowArray.Length == 0)
                    {
                        continue;
                    }
                    DataRow first = rowArray[0];
                    sSingle.Append(string.Concat(new string[] { StringTable.zwj2Guw720(20248), time.ToString(StringTable.zwj2Guw720(20258)), StringTable.zwj2Guw720(9418), first[StringTable.zwj2Guw720(11690)].ToString(), StringTable.zwj2Guw720(20300) }));
                    sSingle.Append(string.Concat(new string[] { StringTable.zwj2Guw720(20328), DateTime.Parse(first[StringTable.zwj2Guw720(6568)].ToString()).ToString(StringTable.zwj2Guw720(6670)), StringTable.zwj2Guw720(20352), first[StringTable.zwj2Guw720(10946)].ToString(), StringTable.zwj2Guw720(20384) }));
                    sSingle.Append(string.Concat(new string[] { StringTable.zwj2Guw720(20396), first[StringTable.zwj2Guw720(11120)].ToString(), StringTable.zwj2Guw720(20420), first[StringTable.zwj2Guw720(11102)].ToString(), StringTable.zwj2Guw720(20430), first[StringTable.zwj2Guw720(11062)].ToString(), StringTable.zwj2Guw720(20448), first[StringTable.zwj2Guw720(11080)].ToString(), StringTable.zwj2Guw720(20384) }));
                    sSingle.Append(StringTable.zwj2Guw720(20466) + first[StringTable.zwj2Guw720(11666)].ToString() + StringTable.zwj2Guw720(20384));
                    sSingle.Append(StringTable.zwj2Guw720(20486) + first[StringTable.zwj2Guw720(5912)].ToString() + StringTable.zwj2Guw720(20610));
                    if (ds.Tables[7].Rows.Count > 0)
                    {
                        sSingle.Append(StringTable.zwj2Guw720(20700) + first[StringTable.zwj2Guw720(5912)].ToString() + StringTable.zwj2Guw720(20812));
                    }
                    sSingle.Append(StringTable.zwj2Guw720(20906) + first[StringTable.zwj2Guw720(5912)].ToString() + StringTable.zwj2Guw720(21018));
                    sSingle.Append(StringTable.zwj2Guw720(21088));
                    rowArray[0].SetStringValue(StringTable.zwj2Guw720(21238), StringTable.zwj2Guw720(21250));
                }
                else if (text == StringTable.zwj2Guw720(20106))
                {
                    DataRow[] rowArray = ds.Tables[1].Select(StringTable.zwj2Guw720(21256) + row[StringTable.zwj2Guw720(6624)].ToString() + StringTable.zwj2Guw720(20214));
                    if (rowArray.Length == 0)
                    {
                        continue;
                    }
                    sSingle.Append(string.Concat(new string[] { StringTable.zwj2Guw720(20248), time.ToString(StringTable.zwj2Guw720(20258)), StringTable.zwj2Guw720(9418), rowArray[0][StringTable.zwj2Guw720(11690)].ToString(), StringTable.zwj2Guw720(21276) }));
                    List<string> list = new List<string>();
                    for (int index = 0; index < rowArray.Length; index++)
                    {
                        DataRow item = rowArray[index];
                        sSingle.Append(string.Concat(new string[] { StringTable.zwj2Guw720(21304), DateTime.Parse(item[StringTable.zwj2Guw720(11328)].ToString()).ToString(StringTable.zwj2Guw720(6670)), StringTable.zwj2Guw720(21328), item[StringTable.zwj2Guw720(11366)].ToString(), StringTable.zwj2Guw720(20384) }));
                        sSingle.Append(string.Concat(new string[] { StringTable.zwj2Guw720(21354), item[StringTable.zwj2Guw720(13042)].ToString(), StringTable.zwj2Guw720(21378), item[StringTable.zwj2Guw720(21406)].ToString(), StringTable.zwj2Guw720(20384) }));
                        item.SetStringValue(StringTable.zwj2Guw720(21238), StringTable.zwj2Guw720(21250));
                        list.Add(item[StringTable.zwj2Guw720(5912)].ToString());
                    }
                    sSingle.Append(StringTable.zwj2Guw720(20466) + rowArray[0][StringTable.zwj2Guw720(11666)].ToString() + StringTable.zwj2Guw720(20384));
                    sSingle.Append(StringTable.zwj2Guw720(21430) + string.Join(StringTable.zwj2Guw720(21570), list.ToArray()) + StringTable.zwj2Guw720(20610));
                    if (ds.Tables[5].Rows.Count > 0 && ds.Tables[5].Select(CMod.cToSqlwhin(list, StringTable.zwj2Guw720(21576))).Length != 0)
                    {
                        sSingle.Append(StringTable.zwj2Guw720(21586) + string.Join(StringTable.zwj2Guw720(21570), list.ToArray()) + StringTable.zwj2Guw720(20812));
                    }
                    sSingle.Append(StringTable.zwj2Guw720(21714) + string.Join(StringTable.zwj2Guw720(21570), list.ToArray()) + StringTable.zwj2Guw720(21842));
                    sSingle.Append(StringTable.zwj2Guw720(21088));
                }
                else if (text == StringTable.zwj2Guw720(20144))
                {
                    DataRow[] rowArray = ds.Tables[2].Select(StringTable.zwj2Guw720(6800) + vch + StringTable.zwj2Guw720(20214));
                    if (rowArray.Length == 0)
                    {
                        continue;
                    }
                    sSingle.Append(string.Concat(new string[] { StringTable.zwj2Guw720(20248), time.ToString(StringTable.zwj2Guw720(20258)), StringTable.zwj2Guw720(9418), rowArray[0][StringTable.zwj2Guw720(11690)].ToString(), StringTable.zwj2Guw720(21908) }));
                    sSingle.Append(string.Concat(new string[] { StringTable.zwj2Guw720(21936), DateTime.Parse(rowArray[0][StringTable.zwj2Guw720(6604)].ToString()).ToString(StringTable.zwj2Guw720(6670)), StringTable.zwj2Guw720(21962), rowArray[0][StringTable.zwj2Guw720(11436)].ToString(), StringTable.zwj2Guw720(20384) }));
                    sSingle.Append(string.Concat(new string[] { StringTable.zwj2Guw720(21988), rowArray[0][StringTable.zwj2Guw720(11472)].ToString(), StringTable.zwj2Guw720(20420), rowArray[0][StringTable.zwj2Guw720(22014)].ToString(), StringTable.zwj2Guw720(22034), rowArray[0][StringTable.zwj2Guw720(14104)].ToString(), StringTable.zwj2Guw720(20384) }));
                    sSingle.Append(StringTable.zwj2Guw720(20466) + rowArray[0][StringTable.zwj2Guw720(11666)].ToString() + StringTable.zwj2Guw720(20384));
                    sSingle.Append(StringTable.zwj2Guw720(22066) + rowArray[0][StringTable.zwj2Guw720(5912)].ToString() + StringTable.zwj2Guw720(20610));
                    if (ds.Tables[6].Rows.Count > 0 && ds.Tables[6].Select(StringTable.zwj2Guw720(22208) + rowArray[0][StringTable.zwj2Guw720(5912)].ToString() + StringTable.zwj2Guw720(324)).Length != 0)
                    {
                        sSingle.Append(StringTable.zwj2Guw720(22222) + rowArray[0][StringTable.zwj2Guw720(5912)].ToString() + StringTable.zwj2Guw720(20812));
                    }
                    sSingle.Append(StringTable.zwj2Guw720(22352) + rowArray[0][StringTable.zwj2Guw720(5912)].ToString() + StringTable.zwj2Guw720(22482));
                    sSingle.Append(StringTable.zwj2Guw720(22550));
                    rowArray[0].SetStringValue(StringTable.zwj2Guw720(21238), StringTable.zwj2Guw720(21250));
                }
                else if (text == StringTable.zwj2Guw720(20184))
                {
                    DataRow[] rowArray = ds.Tables[4].Select(StringTable.zwj2Guw720(6800) + vch + StringTable.zwj2Guw720(20214));
                    if (rowArray.Length == 0)
                    {
                        continue;
                    }
                    DataRow first = rowArray[0];
                    sSingle.Append(string.Concat(new string[] { StringTable.zwj2Guw720(20248), time.ToString(StringTable.zwj2Guw720(20258)), StringTable.zwj2Guw720(9418), first[StringTable.zwj2Guw720(11690)].ToString(), StringTable.zwj2Guw720(1142), first[StringTable.zwj2Guw720(22702)].ToString(), StringTable.zwj2Guw720(22722) }));
                    sSingle.Append(StringTable.zwj2Guw720(22740) + first[StringTable.zwj2Guw720(22766)].ToString() + StringTable.zwj2Guw720(20384));
                    sSingle.Append(StringTable.zwj2Guw720(20466) + first[StringTable.zwj2Guw720(11666)].ToString() + StringTable.zwj2Guw720(20384));
                    sSingle.Append(StringTable.zwj2Guw720(21088));
                    first.SetStringValue(StringTable.zwj2Guw720(21238), StringTable.zwj2Guw720(21250));
                }
            }

            if (sSingle.Length <= 0)
            {
                return "";
            }
            StringBuilder builder = new StringBuilder();
            builder.Append(StringTable.zwj2Guw720(22784));
            builder.Append(StringTable.zwj2Guw720(22844));
            builder.Append(StringTable.zwj2Guw720(22946));
            builder.Append(sSingle.ToString());
            builder.Append(StringTable.zwj2Guw720(22968));
            return builder.ToString();
        }

        private void HandleMouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                this.isDragging = true;
                this._kpoint = new Point(e.X, e.Y);
            }
        }

        private void HandleMouseMove(object sender, MouseEventArgs e)
        {
            if (!this.isDragging)
            {
                return;
            }
            Point location = this.PointToScreen(new Point(e.X, e.Y));
            location.Offset(-this._kpoint.X, -this._kpoint.Y);
            this.Location = location;
        }

        private void HandleMouseUp(object sender, MouseEventArgs e)
        {
            this.isDragging = false;
        }
    }
}
