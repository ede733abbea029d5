/*
 * Moves settings between a database query result and the controls of this settings panel, in both
 * directions. LoadSettings runs one query, fills four text boxes from the first row matching a
 * fixed filter, then fills three parallel groups of controls, one group per key, passing each
 * found row to FillRowFields. BeforeClose closes the loop: ValidateInputs re-runs the same query
 * and records in loadedKeys every group whose current values match no stored row, SaveChanges
 * turns those keys into update statements and runs them as one batch, and SaveItemsToDatabase runs
 * afterwards when isDirty is set. loadedKeys is the only state that ValidateInputs and SaveChanges
 * share, so they must run in that order.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using App.Dialogs;
using DbLikeSQLite;

namespace selveFen.From.FmSysSet
{
    public partial class FmSysSet : UserControl 
    {
        /// <summary>
        /// 加载数据库值到组件上
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void LoadSettings()
        {
            // ValidateInputs sends this same query, so both methods filter the same set of rows.
            OperationResult<DataTable> result = database.Query(StringTable.StringTable.Get(43386));
            // On a failed or empty query the controls keep whatever they held before.
            if (!result.Success || result.Data == null)
            {
                return;
            }
            DataTable table = result.Data;
            // Only the first match is used; with no match the four text boxes are left unchanged.
            DataRow[] rows = table.Select(StringTable.StringTable.Get(43436));
            if (rows.Length > 0)
            {
                DataRow row = rows[0];
                valueTextBox.Text = row[StringTable.StringTable.Get(43468)].ToString();
                descriptionTextBox.Text = row[StringTable.StringTable.Get(43484)].ToString();
                databasePathTextBox.Text = row[StringTable.StringTable.Get(43494)].ToString();
                nameTextBox.Text = row[StringTable.StringTable.Get(43512)].ToString();
            }
            // The five arrays and keys are parallel: index i of every array belongs to keys[i], so
            // index 0 groups nameCombo with the "first" boxes, 1 groups categoryComboBox with
            // prefix, path and port, and 2 groups formatComboBox with suffix, third value and
            // host.
            TextBox[] detailBoxes = new TextBox[] { firstDetailTextBox, commentTextBox, secondDetailTextBox };
            ComboBox[] comboBoxes = new ComboBox[] { nameCombo, categoryComboBox, formatComboBox };
            TextBox[] labelBoxes = new TextBox[] { firstLabelTextBox, prefixTextBox, suffixTextBox };
            TextBox[] valueBoxes = new TextBox[] { firstValueTextBox, pathTextBox, thirdValueTextBox };
            TextBox[] amountBoxes = new TextBox[] { firstAmountTextBox, portTextBox, hostTextBox };
            string[] keys = new string[] { StringTable.StringTable.Get(43522), StringTable.StringTable.Get(43532), StringTable.StringTable.Get(43542) };
            for (int i = 0; i < keys.Length; i++)
            {
                string key = keys[i];
                // The key is inserted into the filter as it is, without the quote doubling used
                // elsewhere.
                DataRow[] found = table.Select(string.Concat(StringTable.StringTable.Get(43552), key, StringTable.StringTable.Get(324)));
                if (found.Length == 0)
                {
                    // A key with no stored row gets a fixed detail text and empty fields, and its
                    // combo is disabled; ValidateInputs skips disabled combos, so such a group is
                    // never saved.
                    detailBoxes[i].Text = StringTable.StringTable.Get(43572);
                    comboBoxes[i].SelectedIndex = 1;
                    comboBoxes[i].Enabled = false;
                    labelBoxes[i].Text = "";
                    valueBoxes[i].Text = "";
                    amountBoxes[i].Text = "";
                }
                else
                {
                    // Only the first row found for the key is used.
                    FillRowFields(found[0], detailBoxes[i], comboBoxes[i], labelBoxes[i], valueBoxes[i], amountBoxes[i]);
                }
            }
        }

        /// <summary>
        /// Does nothing unless isTabClosing is set; when it is, every tab selection runs the full
        /// save path in BeforeClose.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnTabSelecting(object sender, TabControlCancelEventArgs e)
        {
            if (isTabClosing)
            {
                BeforeClose();
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void BeforeClose()
        {
            // Must run before SaveChanges, because it is what fills loadedKeys; SaveChanges does
            // nothing with an empty set.
            ValidateInputs();
            SaveChanges();
            // SaveItemsToDatabase runs only when isDirty is set, apart from the key-based save
            // above.
            if (isDirty)
            {
                SaveItemsToDatabase();
            }
        }

        /// <summary>
        /// 将值控件赋值
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void FillRowFields(DataRow row, TextBox detailTextBox, ComboBox comboBox, TextBox labelTextBox, TextBox rowValueTextBox, TextBox amountTextBox)
        {
            // The combo index is derived from one column: a value equal to StringTable entry 4234
            // selects index 0, and any other value, including an empty one, selects index 1.
            detailTextBox.Text = row[StringTable.StringTable.Get(43468)].ToString();
            if (row[StringTable.StringTable.Get(10900)].ToString() == StringTable.StringTable.Get(4234))
            {
                comboBox.SelectedIndex = 0;
            }
            else
            {
                comboBox.SelectedIndex = 1;
            }
            labelTextBox.Text = row[StringTable.StringTable.Get(43484)].ToString();
            rowValueTextBox.Text = row[StringTable.StringTable.Get(43582)].ToString();
            amountTextBox.Text = row[StringTable.StringTable.Get(43600)].ToString();
        }

        /// <summary>
        /// Despite its name, this detects changes: a group is marked for saving when no stored row
        /// equals its current trimmed values.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void ValidateInputs()
        {
            // Only Success is checked here, unlike LoadSettings, which also returns when Data is
            // null.
            OperationResult<DataTable> result = database.Query(StringTable.StringTable.Get(43386));
            if (!result.Success)
            {
                return;
            }
            DataTable table = result.Data;
            // Each text value is trimmed and its single quotes doubled, so a value such as O'Neil
            // becomes O''Neil and stays one quoted literal inside the Select filter.
            if (table.Select(string.Concat(new string[] { StringTable.StringTable.Get(43610), descriptionTextBox.Text.Trim().Replace("'", "''"), StringTable.StringTable.Get(43662), databasePathTextBox.Text.Trim().Replace("'", "''"), StringTable.StringTable.Get(43696), nameTextBox.Text.Trim().Replace("'", "''"), StringTable.StringTable.Get(324) })).Length == 0)
            {
                // The header key is recorded when no row holds all three current values at once,
                // so a change to any one of them is enough.
                loadedKeys.Add(StringTable.StringTable.Get(43722));
            }
            // Only enabled combos are compared; a group whose key had no row at load time stays
            // disabled and is never recorded.
            if (nameCombo.Enabled)
            {
                // The flag reverses the load mapping: combo text equal to entry 44160 gives entry
                // 4234, the value that selects index 0 in FillRowFields, and any other text gives
                // entry 11140.
                string firstFlag = StringTable.StringTable.Get(11140);
                if (nameCombo.Text == StringTable.StringTable.Get(44160))
                {
                    firstFlag = StringTable.StringTable.Get(4234);
                }
                // The flag, value, amount and label of the group must all match one row; otherwise
                // this group's key is recorded.
                if (table.Select(string.Concat(new string[] { StringTable.StringTable.Get(43736), firstFlag, "' and " + StringTable.StringTable.Get(43582) + "='", firstValueTextBox.Text.Trim().Replace("'", "''"), StringTable.StringTable.Get(43748), firstAmountTextBox.Text.Trim().Replace("'", "''"), StringTable.StringTable.Get(43774), firstLabelTextBox.Text.Trim().Replace("'", "''"), StringTable.StringTable.Get(43800) })).Length == 0)
                {
                    loadedKeys.Add(StringTable.StringTable.Get(43522));
                }
            }
            // Same check as the first group, using the path, port and prefix boxes and a different
            // closing filter fragment.
            if (categoryComboBox.Enabled)
            {
                string secondFlag = StringTable.StringTable.Get(11140);
                if (categoryComboBox.Text == StringTable.StringTable.Get(44160))
                {
                    secondFlag = StringTable.StringTable.Get(4234);
                }
                if (table.Select(string.Concat(new string[] { StringTable.StringTable.Get(43736), secondFlag, "' and " + StringTable.StringTable.Get(43582) + "='", pathTextBox.Text.Trim().Replace("'", "''"), StringTable.StringTable.Get(43748), portTextBox.Text.Trim().Replace("'", "''"), StringTable.StringTable.Get(43774), prefixTextBox.Text.Trim().Replace("'", "''"), StringTable.StringTable.Get(43852) })).Length == 0)
                {
                    loadedKeys.Add(StringTable.StringTable.Get(43532));
                }
            }
            // Same check for the third group, using the third value, host and suffix boxes.
            if (formatComboBox.Enabled)
            {
                string thirdFlag = StringTable.StringTable.Get(11140);
                if (formatComboBox.Text == StringTable.StringTable.Get(44160))
                {
                    thirdFlag = StringTable.StringTable.Get(4234);
                }
                if (table.Select(string.Concat(new string[] { StringTable.StringTable.Get(43736), thirdFlag, "' and " + StringTable.StringTable.Get(43582) + "='", thirdValueTextBox.Text.Trim().Replace("'", "''"), StringTable.StringTable.Get(43748), hostTextBox.Text.Trim().Replace("'", "''"), StringTable.StringTable.Get(43774), suffixTextBox.Text.Trim().Replace("'", "''"), StringTable.StringTable.Get(43904) })).Length == 0)
                {
                    loadedKeys.Add(StringTable.StringTable.Get(43542));
                }
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void SaveChanges()
        {
            // Nothing was recorded as changed, so no statement is built and the database is not
            // touched.
            if (loadedKeys.Count <= 0)
            {
                return;
            }
            List<string> statements = new List<string>();
            // The user name and one timestamp are shared by every statement in the batch, so all
            // rows saved together carry the same time.
            string userName = selveFen.Helpers.AppContext.Instance.UserName;
            DateTime now = DateTime.Now;
            string time = now.ToString(StringTable.StringTable.Get(11714));
            // Each recorded key maps to one statement built from the controls as they are now; a
            // key matching none of the four branches adds nothing.
            foreach (string key in loadedKeys)
            {
                string itemKey = key.ToString();
                if (itemKey == StringTable.StringTable.Get(43722))
                {
                    // The header statement writes the path, name and description boxes, with
                    // quotes doubled, and ends with the key to pick the target row.
                    statements.Add(string.Concat(new string[] { StringTable.StringTable.Get(43956), databasePathTextBox.Text.Trim().Replace("'", "''"), StringTable.StringTable.Get(44020), nameTextBox.Text.Trim().Replace("'", "''"), StringTable.StringTable.Get(44038), descriptionTextBox.Text.Trim().Replace("'", "''"), StringTable.StringTable.Get(44056), userName, StringTable.StringTable.Get(44092), time, StringTable.StringTable.Get(44124), key, StringTable.StringTable.Get(324) }));
                }
                else if (itemKey == StringTable.StringTable.Get(43522))
                {
                    string firstFlag = StringTable.StringTable.Get(11140);
                    if (nameCombo.Text == StringTable.StringTable.Get(44160))
                    {
                        firstFlag = StringTable.StringTable.Get(4234);
                    }
                    // Group statements share one template and differ only in their flag and boxes;
                    // the flag is worked out again with the same rule as in ValidateInputs, so the
                    // saved flag matches the one that was compared.
                    statements.Add(string.Concat(new string[] { StringTable.StringTable.Get(44166), firstFlag, StringTable.StringTable.Get(44220), firstValueTextBox.Text.Trim().Replace("'", "''"), StringTable.StringTable.Get(44246), firstAmountTextBox.Text.Trim().Replace("'", "''"), StringTable.StringTable.Get(44038), firstLabelTextBox.Text.Trim().Replace("'", "''"), StringTable.StringTable.Get(44056), userName, StringTable.StringTable.Get(44092), time, StringTable.StringTable.Get(44124), key, StringTable.StringTable.Get(324) }));
                }
                else if (itemKey == StringTable.StringTable.Get(43532))
                {
                    string secondFlag = StringTable.StringTable.Get(11140);
                    if (categoryComboBox.Text == StringTable.StringTable.Get(44160))
                    {
                        secondFlag = StringTable.StringTable.Get(4234);
                    }
                    statements.Add(string.Concat(new string[] { StringTable.StringTable.Get(44166), secondFlag, StringTable.StringTable.Get(44220), pathTextBox.Text.Trim().Replace("'", "''"), StringTable.StringTable.Get(44246), portTextBox.Text.Trim().Replace("'", "''"), StringTable.StringTable.Get(44038), prefixTextBox.Text.Trim().Replace("'", "''"), StringTable.StringTable.Get(44056), userName, StringTable.StringTable.Get(44092), time, StringTable.StringTable.Get(44124), key, StringTable.StringTable.Get(324) }));
                }
                else if (itemKey == StringTable.StringTable.Get(43542))
                {
                    string thirdFlag = StringTable.StringTable.Get(11140);
                    if (formatComboBox.Text == StringTable.StringTable.Get(44160))
                    {
                        thirdFlag = StringTable.StringTable.Get(4234);
                    }
                    statements.Add(string.Concat(new string[] { StringTable.StringTable.Get(44166), thirdFlag, StringTable.StringTable.Get(44220), thirdValueTextBox.Text.Trim().Replace("'", "''"), StringTable.StringTable.Get(44246), hostTextBox.Text.Trim().Replace("'", "''"), StringTable.StringTable.Get(44038), suffixTextBox.Text.Trim().Replace("'", "''"), StringTable.StringTable.Get(44056), userName, StringTable.StringTable.Get(44092), time, StringTable.StringTable.Get(44124), key, StringTable.StringTable.Get(324) }));
                }
            }
            // Reached when every recorded key matched no known branch.
            if (statements.Count <= 0)
            {
                return;
            }
            // All statements go to database.Edit in one call, and keys are cleared only when it
            // reports success.
            if (database.Edit(statements).Success)
            {
                loadedKeys.Clear();
            }
            else
            {
                // On failure the keys stay in loadedKeys, and the user sees a warning message.
                MessageDialog.ShowMessage(StringTable.StringTable.Get(44264), (int)MessageBoxIcon.Warning, StringTable.StringTable.Get(1904));
            }
        }
    }
}
