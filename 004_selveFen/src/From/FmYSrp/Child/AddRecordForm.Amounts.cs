/*
 * Checks and derives the amount fields of a record form. Key presses are limited to digits,
 * control keys and one dot. A TextChanged handler then strips any other characters, cuts the
 * decimals to four places and recalculates. RecalculateTotal divides the value in codeTextBox by
 * the nonzero number in nameTextBox, rounds the result to two places and shows both values in
 * words through CMod. LoadFormData fills the unit, amount and status fields from the lookupTable
 * rows that match the chosen category.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Windows.Forms;

namespace selveFen.From.FmYSrp.Child
{

    public partial class AddRecordForm : Form
    {
        #region 文本框只能输入数字和小数点，且只能为一个小数点


        private void HandleNumericKeyPress(object sender, KeyPressEventArgs e)
        {
            bool isNumber = char.IsNumber(e.KeyChar);
            bool isBack = (e.KeyChar == 8);
            bool calculateIsDot = (e.KeyChar == '.');
            bool controlIsDown = (e.KeyChar == 22 && Control.ModifierKeys == Keys.Control);

            // Control characters such as backspace and paste pass through here, so pasted text is
            // not checked in this handler and is only cleaned afterwards by FormatAmountInput.
            if (controlIsDown || char.IsControl(e.KeyChar))
            {
                e.Handled = false;
                return;
            }

            //仅允许输入数字和删除键和小数点
            if (!isNumber && !isBack && !calculateIsDot)
            {
                e.Handled = true;
                return;
            }
            // Digits and backspace are accepted at this point; only a dot needs the extra check
            // below.
            if (!calculateIsDot) return;

            Control control = sender as Control;
            if (control == null) return;
            //先看看这个文本框中是否已经存在了一个小数点（存在就不允许输入）
            if (control.Text.Contains("."))
            {
                e.Handled = true;
            }
        }
        #endregion
        #region  //限制VALUE值输入的小数点位数
        private void FormatAmountInput(object sender, EventArgs e)
        {
            TextBox textBox = sender as TextBox;
            if (textBox == null) return;
            string txt = textBox.Text;
            int selectionStart = textBox.SelectionStart;
            if (string.IsNullOrEmpty(txt)) return;

            bool hasDot = false;
            StringBuilder sb = new StringBuilder();
            // Keeps digits and only the first dot, so "1a2.3.4" becomes "12.34".
            for (int i = 0; i < txt.Length; i++)
            {
                char c = txt[i];
                if (char.IsNumber(c))
                {
                    sb.Append(c);
                }
                else if (c == '.' && !hasDot)
                {
                    sb.Append(c);
                    hasDot = true;
                }
            }

            string result = sb.ToString();
            if (hasDot)
            {
                string[] sArray = result.Split(new char[1] { '.' });
                // Extra decimals are cut off, not rounded: "3.141592" becomes "3.1415".
                if (sArray.Length > 1 && sArray[1].Length > 4)
                {
                    result = sArray[0] + "." + sArray[1].Substring(0, 4);
                }
            }
            if (result != txt)
            {
                // The handler is detached so that setting Text does not call this method again.
                textBox.TextChanged -= FormatAmountInput;
                textBox.Text = result;
                // The caret is kept within the new text, which may be shorter than the old one.
                textBox.SelectionStart = Math.Min(selectionStart, result.Length);
                textBox.TextChanged += FormatAmountInput;
            }
            // This runs even when the text was unchanged, so every edit updates the derived
            // fields.
            RecalculateTotal(null, EventArgs.Empty);
        }

        #endregion
        #region 大写金额/////////////////////////
        private void ShowMoneyInWords(TextBox A, Label B)
        {
            B.Text = FennedexMethod.CMod.CStringToUpMoney(A.Text);
        }
        #endregion
        private void RecalculateTotal(object sender, EventArgs e)
        {
            decimal num = 0;
            double amount = 0;

            // An empty total clears both worded labels and the derived box, then stops.
            if (codeTextBox.Text.Trim() == string.Empty)
            {
                emailLabel.Text = "";
                referenceTextBox.Text = "";
                addressLabel.Text = "";
                return;
            }
            ShowMoneyInWords(codeTextBox, emailLabel);
            // A total, a nonzero divisor and a status are all needed; if any is missing,
            // referenceTextBox keeps its old value.
            if (decimal.TryParse(nameTextBox.Text.Trim(), out num) && num != 0 && statusComboBox.Text.Trim() != string.Empty && decimal.TryParse(codeTextBox.Text.Trim(), out decimal total))
            {
                num = Convert.ToDecimal(nameTextBox.Text.Trim());
                amount = Convert.ToDouble(total / num);
                // Example: a total of 100 divided by 3 gives 33.333… and is shown as 33.33.
                // AwayFromZero rounds 0.125 up to 0.13 instead of 0.12.
                amount = Math.Round(amount, 2, MidpointRounding.AwayFromZero);
                referenceTextBox.Text = amount.ToString();
                ShowMoneyInWords(referenceTextBox, addressLabel);
            }
        }

        private void LoadFormData(object sender, EventArgs e)
        {
            if (lookupTable == null) return;

            // Single quotes are doubled so that a name containing an apostrophe does not break the
            // filter. Sorting by ID makes drs[0] the row with the lowest ID.
            DataRow[] drs = lookupTable.Select("FastHousekeepingName='" + categoryComboBox.Text.Trim().Replace("'", "''") + "'", "FastHousekeepingID asc");
            if (drs.Length == 0) return;

            if (drs.Length == 1)
            {
                accountComboBox.Text = drs[0]["FastHousekeepingJazeUseEdUnit"].ToString();
                toolTip.SetToolTip(accountComboBox, accountComboBox.Text);
            }
            else//一个物品有多个单位
            {
                // With several matching rows, one unit from CMod is set directly; otherwise the
                // combo box items are replaced with the list built from the rows.
                List<string> lit = FennedexMethod.CMod.GetDataList("FastHousekeepingJazeUseEdUnit", drs);
                if (lit.Count == 1)
                {
                    accountComboBox.Text = lit[0];
                }
                else
                {
                    accountComboBox.Items.Clear();
                    accountComboBox.Items.AddRange(FennedexMethod.CMod.cDatatableToList(drs, "FastHousekeepingJazeUseEdUnit").ToArray());
                }
            }

            // These fields always come from the first matching row, even when there are several.
            amountTextBox.Text = drs[0]["FastHousekeepingJaze"].ToString();
            statusComboBox.Text = drs[0]["FastHousekeepingJazeSuplUnit"].ToString();
            groupComboBox.Text = drs[0]["FastHousekeepingJazeUseEdUnitStat"].ToString();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }

}
