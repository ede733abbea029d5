/*
 * Validates and saves a record entered in this form, as the handler for the save button. The click
 * first awaits a license check, then runs required-field checks in a fixed order and stops at the
 * first failure with a warning. It then collects the trimmed inputs into a key/value dictionary
 * and runs two lookup queries in one database call. Differences between the inputs and existing
 * rows ask the user to confirm. Depending on isNewRecord, it then adds or edits the record through
 * dataAccess and closes with DialogResult.OK.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using App.Dialogs;
using selveFen.Class;

namespace selveFen.From.FmYSrp.Child
{
    public partial class AddRecordForm : Form
    {
        /// <summary>
        /// Being async void, exceptions thrown after the await are not returned to a caller, and
        /// the form stays interactive while the license check runs.
        /// </summary>
        private async void saveButton_Click(object sender, EventArgs e)
        {
            // 授权验证
            string licenseFilePath = LicenseValidator.GetLicenseSavePath();
            // The license is checked before any input is read, so an invalid license blocks saving
            // even for a fully filled form; its message is appended to the warning text.
            LicenseVerifyResult verifyResult = await LicenseValidator.VerifyLicense(licenseFilePath);
            if (!verifyResult.IsValid)
            {
                MessageDialog.ShowMessage(StringTable.StringTable.Get(67798) + verifyResult.Message, 48, StringTable.StringTable.Get(1904));
                return;
            }
            // 数据校验
            if (categoryComboBox.Text.Trim() == string.Empty)
            {
                MessageDialog.ShowMessage(StringTable.StringTable.Get(68316), (int)MessageBoxIcon.Warning, StringTable.StringTable.Get(1904));
                return;
            }
            if (amountTextBox.Text.Trim() == string.Empty)
            {
                MessageDialog.ShowMessage(StringTable.StringTable.Get(68338), (int)MessageBoxIcon.Warning, StringTable.StringTable.Get(1904));
                return;
            }
            if (statusComboBox.Text.Trim() == string.Empty)
            {
                MessageDialog.ShowMessage(StringTable.StringTable.Get(68358), (int)MessageBoxIcon.Warning, StringTable.StringTable.Get(1904));
                return;
            }
            if (groupComboBox.Text.Trim() == string.Empty)
            {
                MessageDialog.ShowMessage(StringTable.StringTable.Get(68376), (int)MessageBoxIcon.Warning, StringTable.StringTable.Get(1904));
                return;
            }
            if (codeTextBox.Text.Trim() == string.Empty)
            {
                MessageDialog.ShowMessage(StringTable.StringTable.Get(68394), (int)MessageBoxIcon.Warning, StringTable.StringTable.Get(1904));
                return;
            }
            // Email is required only when editing an existing record; a new record may leave it
            // blank.
            if (!isNewRecord && emailTextBox.Text.Trim() == string.Empty)
            {
                MessageDialog.ShowMessage(StringTable.StringTable.Get(68428), (int)MessageBoxIcon.Warning, StringTable.StringTable.Get(1904));
                return;
            }
            // Row 3 of the layout counts as shown when its height is above zero. The status text
            // box is required only if that row is visible and the label starts with the marker
            // string; the warning repeats the label text.
            if (layoutPanel.RowStyles[3].Height > 0f
                && statusMessageLabel.Text.StartsWith(StringTable.StringTable.Get(68450))
                && statusTextBox.Text.Trim() == string.Empty)
            {
                MessageDialog.ShowMessage(statusMessageLabel.Text.Trim() + StringTable.StringTable.Get(68456), (int)MessageBoxIcon.Warning, StringTable.StringTable.Get(1904));
                return;
            }
            // Row 4 follows the same visibility-plus-marker rule as row 3, but for the detail text
            // box and the warning label.
            if (layoutPanel.RowStyles[4].Height > 0f
                && warningLabel.Text.StartsWith(StringTable.StringTable.Get(68450))
                && detailTextBox.Text.Trim() == string.Empty)
            {
                MessageDialog.ShowMessage(warningLabel.Text.Trim() + StringTable.StringTable.Get(68456), (int)MessageBoxIcon.Warning, StringTable.StringTable.Get(1904));
                return;
            }
            // 构建数据字典
            Dictionary<string, string> data = new Dictionary<string, string>();
            // Dictionary.Add throws on a repeated key, so every key string from the table must
            // differ from the others, including the id key added later on the edit path.
            data.Add(StringTable.StringTable.Get(12770), categoryComboBox.Text.Trim());
            data.Add(StringTable.StringTable.Get(12758), accountComboBox.Text.Trim());
            // The stored due date uses the format string from 6670, while the queries below use
            // the one from 5780, so the two text forms can differ.
            data.Add(StringTable.StringTable.Get(15732), dueDatePicker.Value.ToString(StringTable.StringTable.Get(6670)));
            data.Add(StringTable.StringTable.Get(15138), amountTextBox.Text.Trim());
            data.Add(StringTable.StringTable.Get(12784), statusComboBox.Text.Trim());
            data.Add(StringTable.StringTable.Get(12794), groupComboBox.Text.Trim());
            data.Add(StringTable.StringTable.Get(53090), nameTextBox.Text.Trim());
            data.Add(StringTable.StringTable.Get(52972), codeTextBox.Text.Trim());
            data.Add(StringTable.StringTable.Get(53338), referenceTextBox.Text.Trim());
            data.Add(StringTable.StringTable.Get(11036), statusTextBox.Text.Trim());
            data.Add(StringTable.StringTable.Get(11010), detailTextBox.Text.Trim());
            data.Add(StringTable.StringTable.Get(11666), noteTextBox.Text.Trim());
            data.Add(StringTable.StringTable.Get(15848), emailTextBox.Text.Trim());

            // 查询已有数据
            List<string> queries = new List<string>();
            // The first query spans from the due date to one month later. AddMonths clamps to
            // month end, so a due date of 31 January becomes 28 or 29 February. The status text is
            // embedded with its quotes doubled.
            queries.Add(string.Concat(new string[]
            {
                StringTable.StringTable.Get(68470),
                dueDatePicker.Value.ToString(StringTable.StringTable.Get(5780)),
                StringTable.StringTable.Get(68566),
                dueDatePicker.Value.AddMonths(1).ToString(StringTable.StringTable.Get(5780)),
                StringTable.StringTable.Get(68602),
                EscapeSqlText(statusComboBox.Text.Trim()),
                StringTable.StringTable.Get(68628)
            }));
            // The second query looks up the category value already placed in the dictionary, so it
            // matches what would be saved.
            queries.Add(StringTable.StringTable.Get(68692) + EscapeSqlText(data[StringTable.StringTable.Get(12770)]) + StringTable.StringTable.Get(68628));
            // Both queries go in one call, and the result tables follow list order: Tables[0]
            // answers the period query and Tables[1] the category query.
            DbLikeSQLite.OperationResult<DataSet> queryResult = database.Query(queries);
            // When the query does not succeed, every comparison prompt is skipped and saving
            // proceeds.
            if (queryResult.Success)
            {
                DataTable periodTable = queryResult.Data.Tables[0];
                DataTable categoryTable = queryResult.Data.Tables[1];
                if (categoryTable.Rows.Count > 0)
                {
                    // Only the first matching category row is compared. Each of the three checks
                    // shows its dialog only when the stored value differs from the input, because
                    // && short-circuits.
                    DataRow row = categoryTable.Rows[0];
                    // Any answer other than OK cancels the save. A later prompt appears only after
                    // earlier ones were accepted.
                    if (row[StringTable.StringTable.Get(12758)].ToString() != accountComboBox.Text.Trim()
                        && MessageDialog.ShowMessage(string.Concat(new string[]
                        {
                            StringTable.StringTable.Get(68818),
                            row[StringTable.StringTable.Get(6624)].ToString(),
                            StringTable.StringTable.Get(68846),
                            row[StringTable.StringTable.Get(12758)].ToString(),
                            StringTable.StringTable.Get(68864)
                        }), 36, StringTable.StringTable.Get(68892)) != DialogResult.OK)
                    {
                        return;
                    }
                    if (row[StringTable.StringTable.Get(15138)].ToString() != amountTextBox.Text.Trim()
                        && MessageDialog.ShowMessage(string.Concat(new string[]
                        {
                            StringTable.StringTable.Get(68902),
                            row[StringTable.StringTable.Get(6624)].ToString(),
                            StringTable.StringTable.Get(68922),
                            row[StringTable.StringTable.Get(15138)].ToString(),
                            StringTable.StringTable.Get(68864)
                        }), 36, StringTable.StringTable.Get(68892)) != DialogResult.OK)
                    {
                        return;
                    }
                    if (row[StringTable.StringTable.Get(11102)].ToString() != statusComboBox.Text.Trim()
                        && MessageDialog.ShowMessage(string.Concat(new string[]
                        {
                            StringTable.StringTable.Get(68942),
                            row[StringTable.StringTable.Get(6624)].ToString(),
                            StringTable.StringTable.Get(68960),
                            row[StringTable.StringTable.Get(11102)].ToString(),
                            StringTable.StringTable.Get(68864)
                        }), 36, StringTable.StringTable.Get(68892)) != DialogResult.OK)
                    {
                        return;
                    }
                }
                // Compares the first row from the period query with the name field and, on a
                // difference, asks for confirmation, quoting the stored value and the selected due
                // date.
                if (periodTable.Rows.Count > 0
                    && periodTable.Rows[0][StringTable.StringTable.Get(11080)].ToString() != nameTextBox.Text.Trim()
                    && MessageDialog.ShowMessage(string.Concat(new string[]
                    {
                        StringTable.StringTable.Get(68978),
                        periodTable.Rows[0][StringTable.StringTable.Get(11102)].ToString(),
                        StringTable.StringTable.Get(68988),
                        dueDatePicker.Value.ToString(StringTable.StringTable.Get(5780)),
                        StringTable.StringTable.Get(68998),
                        periodTable.Rows[0][StringTable.StringTable.Get(11080)].ToString(),
                        StringTable.StringTable.Get(69022)
                    }), 36, StringTable.StringTable.Get(68892)) != DialogResult.OK)
                {
                    return;
                }
            }

            // isNewRecord chooses between add and edit; both return a tuple whose Item1 is the
            // success flag and Item2 the message shown on failure.
            if (isNewRecord)
            {
                Tuple<bool, string> addResult = dataAccess.YsTaskAdd(data);
                if (!addResult.Item1)
                {
                    MessageDialog.ShowMessage(StringTable.StringTable.Get(69084) + addResult.Item2, (int)MessageBoxIcon.Error, StringTable.StringTable.Get(1904));
                    return;
                }
                MessageDialog.ShowMessage(StringTable.StringTable.Get(69062), (int)MessageBoxIcon.Information, StringTable.StringTable.Get(1904));
                //执行成功：关闭页面
                this.DialogResult = DialogResult.OK;
                // DialogResult is set before Close so the code that opened the form can tell a
                // completed save from a cancel.
                Close();
            }
            else
            {
                // Only the edit path adds the record id, so the add call receives the 13 form
                // fields without an id.
                data.Add(StringTable.StringTable.Get(5912), recordId);
                Tuple<bool, string> editResult = dataAccess.YsTaskEdit(data);
                if (!editResult.Item1)
                {
                    MessageDialog.ShowMessage(StringTable.StringTable.Get(69134) + editResult.Item2, (int)MessageBoxIcon.Error, StringTable.StringTable.Get(1904));
                    return;
                }
                MessageDialog.ShowMessage(StringTable.StringTable.Get(69112), (int)MessageBoxIcon.Information, StringTable.StringTable.Get(1904));
                //执行成功：关闭页面
                this.DialogResult = DialogResult.OK;
                Close();
            }
        }

        /// <summary>
        /// Returns the text with each single quote doubled, for example O'Neil becomes O''Neil, and
        /// null becomes an empty string. Other characters are left unchanged.
        /// </summary>
        private static string EscapeSqlText(string value)
        {
            return (value ?? string.Empty).Replace("'", "''");
        }
    }
}
