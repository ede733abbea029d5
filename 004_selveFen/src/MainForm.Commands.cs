/*
 * Event handlers and helpers for the main window switch the form between filling the screen and
 * its saved size, collapse or widen the left menu, recolor labels, open query views, help and
 * feedback, and run a scheduled database backup. The layout handlers share the isExpanded, bounds
 * and isCollapsed fields, and each handler flips its flag after applying the opposite state, so
 * the fields must stay in step with what is shown. SynchronizeDatabase reads backup settings from
 * a table through AppContext.Instance.csql, decides whether a backup is due, calls
 * BackupDatabaseTo, and after a successful backup writes the new backup time back. Every outcome
 * reaches the caller as a message string, not as an exception.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using App.Dialogs;
using DbLikeSQLite;
using selveFen.Helpers;
using AppContext = selveFen.Helpers.AppContext;

namespace selveFen
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// 在铺满屏幕与原始尺寸之间切换窗体
        /// </summary>
        /// <param name="o"></param>
        /// <param name="as_"></param>
        private void ApplyWindowLayout(object sender, EventArgs e)
        {
            // isExpanded decides the direction, and bounds must hold the rectangle from before
            // expansion whenever it is true, because restoring reads it back unchanged.
            if (isExpanded)
            {
                // 恢复原始窗体尺寸
                this.SetBounds(bounds.X, bounds.Y, bounds.Width, bounds.Height);
                isExpanded = false;
                toggleButton.Image = smallIcons.Images[1];
            }
            else
            {
                // 保存初始窗体状态（用于恢复）
                bounds = this.Bounds;
                // The current bounds are saved first so a later restore returns to this exact
                // position and size. The target is the full Bounds of the screen holding most of
                // the form, taskbar area included, not its WorkingArea.
                Rectangle screenBounds = Screen.FromControl(this).Bounds;
                this.SetBounds(screenBounds.X, screenBounds.Y, screenBounds.Width, screenBounds.Height);
                isExpanded = true;
                // Image 1 of smallIcons is set when the form is restored and image 2 when it is
                // expanded, so the button image follows the flag.
                toggleButton.Image = smallIcons.Images[2];
            }
        }

        /// <summary>
        /// 窗体未铺满屏幕时切换为铺满
        /// </summary>
        /// <param name="o"></param>
        /// <param name="as_"></param>
        private void EnsureWindowExpanded(object sender, EventArgs e)
        {
            if (!isExpanded)
            {
                // Passing null sender and args works because ApplyWindowLayout reads neither, and
                // this call can only expand because isExpanded is false here.
                ApplyWindowLayout(null, null);
            }
        }

        /// <summary>
        /// 内容面板居中并设定圆角
        /// </summary>
        /// <param name="o"></param>
        /// <param name="as_"></param>
        private void RefreshContentPanel(object sender, EventArgs e)
        {
            // The panel is centered first and its rounded corners are set after that, so both
            // steps run on every call.
            PanelToCenter(contentPanel);
            SetRoundCorner(contentPanel); //设定圆角
        }

        /// <summary>
        /// 展开或收起左侧菜单，并设置按钮文字和提示
        /// </summary>
        /// <param name="o"></param>
        /// <param name="as_"></param>
        private void ApplyLocalizedTexts(object sender, EventArgs e)
        {
            // Widening to 220 moves each button's label from its tooltip back to Text. Narrowing
            // to 80 empties Text and puts the label in the tooltip, so the buttons still show
            // their name on hover.
            if (isCollapsed)
            {
                // 展开左侧菜单：按钮显示文字，不再需要提示
                leftPanel.Width = 220;
                homeButton.Text = StringTable.StringTable.Get(3928);
                // An empty tooltip clears the hint while the label is visible on the button
                // itself.
                helpTips.SetToolTip(homeButton, "");
                browseButton.Text = StringTable.StringTable.Get(3940);
                helpTips.SetToolTip(browseButton, "");
                searchButton.Text = StringTable.StringTable.Get(3952);
                helpTips.SetToolTip(searchButton, "");
                printButton.Text = StringTable.StringTable.Get(3964);
                helpTips.SetToolTip(printButton, "");
                deleteButton.Text = StringTable.StringTable.Get(3976);
                helpTips.SetToolTip(deleteButton, "");
                pathLabel.Visible = true;
                statusLabel.Visible = true;
                hintLabel.Visible = true;
                subtitleLabel.Visible = true;
                // actionButton keeps text in both states, switching between two different
                // string-table entries and two different tooltips.
                actionButton.Text = StringTable.StringTable.Get(4020);
                helpTips.SetToolTip(actionButton, StringTable.StringTable.Get(4040));
                isCollapsed = false;
            }
            else
            {
                // 收起左侧菜单：按钮文字移到提示里
                leftPanel.Width = 80;
                homeButton.Text = "";
                helpTips.SetToolTip(homeButton, StringTable.StringTable.Get(3928));
                browseButton.Text = "";
                helpTips.SetToolTip(browseButton, StringTable.StringTable.Get(3940));
                searchButton.Text = "";
                helpTips.SetToolTip(searchButton, StringTable.StringTable.Get(3952));
                printButton.Text = "";
                helpTips.SetToolTip(printButton, StringTable.StringTable.Get(3964));
                deleteButton.Text = "";
                helpTips.SetToolTip(deleteButton, StringTable.StringTable.Get(3976));
                pathLabel.Visible = false;
                statusLabel.Visible = false;
                hintLabel.Visible = false;
                subtitleLabel.Visible = false;
                actionButton.Text = StringTable.StringTable.Get(3988);
                helpTips.SetToolTip(actionButton, StringTable.StringTable.Get(4008));
                isCollapsed = true;
            }
        }

        /// <summary>
        /// Sets the sending Label's text color to DimGray; sender is cast with as, so it must be a
        /// Label.
        /// </summary>
        private void ApplyDarkLabelColor(object sender, EventArgs e)
        {
            (sender as Label).ForeColor = Color.DimGray;
        }

        /// <summary>
        /// Sets the sending Label's text color to Gainsboro, using the same Label cast as
        /// ApplyDarkLabelColor.
        /// </summary>
        private void ApplyLightLabelColor(object sender, EventArgs e)
        {
            (sender as Label).ForeColor = Color.Gainsboro;
        }

        /// <summary>
        /// 按记录表里的设置备份数据库，返回提示信息
        /// </summary>
        /// <returns></returns>
        private string SynchronizeDatabase()
        {
            // Entry 4052 is returned in three cases: when the database is unavailable, when the
            // switch row is missing, and when the switch value matches entry 4234.
            if (!AppContext.Instance.IsDatabaseAvailable)
            {
                return StringTable.StringTable.Get(4052);
            }

            DblikeSql dblike = AppContext.Instance.csql;
            // All backup settings come from this one query, and if it fails nothing else is read.
            OperationResult<DataTable> chk_dt = dblike.Query(StringTable.StringTable.Get(4070));
            if (!chk_dt.Success)
            {
                return StringTable.StringTable.Get(4166);
            }

            //按键名整理记录
            Dictionary<string, DataRow> o_chk_dict = new Dictionary<string, DataRow>();
            // Rows are keyed by the trimmed value of one column. Rows with a null or blank key are
            // skipped, and when two rows share a key the later row wins.
            foreach (DataRow dr in chk_dt.Data.Rows)
            {
                object keyValue = dr[StringTable.StringTable.Get(4190)];
                string key = keyValue != null ? keyValue.ToString().Trim() : null;
                if (string.IsNullOrEmpty(key))
                {
                    continue;
                }
                o_chk_dict[key] = dr;
            }

            if (!o_chk_dict.ContainsKey(StringTable.StringTable.Get(4202)))
            {
                return StringTable.StringTable.Get(4052);
            }
            // The switch value is compared untrimmed and case-sensitively, and any other value,
            // null included, lets the backup continue.
            object switchValue = o_chk_dict[StringTable.StringTable.Get(4202)][StringTable.StringTable.Get(4224)];
            string switch_str = switchValue != null ? switchValue.ToString() : null;
            if (string.Equals(switch_str, StringTable.StringTable.Get(4234)))
            {
                return StringTable.StringTable.Get(4052);
            }

            //备份目标路径
            string targetPath = string.Empty;
            // A missing path row, or a null or blank path value, returns its own message before
            // any time check.
            if (o_chk_dict.ContainsKey(StringTable.StringTable.Get(4240)))
            {
                object pathValue = o_chk_dict[StringTable.StringTable.Get(4240)][StringTable.StringTable.Get(4224)];
                targetPath = pathValue != null ? pathValue.ToString().Trim() : null;
            }
            if (string.IsNullOrEmpty(targetPath))
            {
                return StringTable.StringTable.Get(4258);
            }

            //备份间隔天数
            int intervalDays = 30;
            if (o_chk_dict.ContainsKey(StringTable.StringTable.Get(4282)))
            {
                object intervalValue = o_chk_dict[StringTable.StringTable.Get(4282)][StringTable.StringTable.Get(4224)];
                // The interval falls back to 30 days when the value cannot be parsed as an
                // integer. A value of 0 or less makes every call due.
                if (!int.TryParse(intervalValue != null ? intervalValue.ToString().Trim() : null, out intervalDays)) intervalDays = 30;
            }

            //上次备份时间
            DateTime dt__dataCheck = new DateTime(2000, 1, 1);
            if (o_chk_dict.ContainsKey(StringTable.StringTable.Get(4304)))
            {
                object dateValue = o_chk_dict[StringTable.StringTable.Get(4304)][StringTable.StringTable.Get(4224)];
                // If the row is absent, the default above stays. If parsing fails, TryParse sets
                // DateTime.MinValue. Either way the elapsed time is large and a backup is due.
                DateTime.TryParse(dateValue != null ? dateValue.ToString().Trim() : null, out dt__dataCheck);
            }

            TimeSpan t_get = DateTime.Now - dt__dataCheck;
            // Example: a last backup 10 days ago with a 30-day interval gives 10 < 30, so the
            // method returns without backing up; at 31 days it proceeds.
            if (t_get.TotalDays < intervalDays)
            {
                return StringTable.StringTable.Get(4326);
            }

            string message;
            try
            {
                if (BackupDatabaseTo(AppContext.Instance.DatabasePath, targetPath))
                {
                    // The time is written only after a successful backup. If this update fails,
                    // the stored date stays old and the next call finds a backup due again.
                    string strSql = string.Format(StringTable.StringTable.Get(4370), DateTime.Now);
                    if (dblike.Edit(strSql).Success)
                    {
                        message = StringTable.StringTable.Get(4522);
                    }
                    else
                    {
                        message = StringTable.StringTable.Get(4540);
                    }
                }
                else
                {
                    message = StringTable.StringTable.Get(4348);
                }
            }
            catch (Exception ex)
            {
                // Exceptions from the backup or the update become the 4572 message with the
                // exception text appended.
                message = StringTable.StringTable.Get(4572) + ex.Message;
            }
            return message;
        }

        /// <summary>
        /// 备份数据库
        /// </summary>
        /// <returns></returns>
        private static bool BackupDatabaseTo(string sSourcePath, string sDestPath)
        {
            bool bRtn = false;
            try
            {
                // Only the source path's existence is checked here; the copy itself is made by
                // csql.BackupDatabase, which receives only the destination folder.
                if (!File.Exists(sSourcePath))
                {
                    bRtn = false;
                    return bRtn;
                }

                if (!Directory.Exists(sDestPath))
                {
                    // CreateDirectory also creates any missing parent folders.
                    Directory.CreateDirectory(sDestPath);
                }

                if (AppContext.Instance.csql.BackupDatabase(sDestPath).Success)
                {
                    bRtn = true;
                }
                else
                {
                    bRtn = false;
                }
            }
            catch
            {
                // Any exception, for example while creating the folder, is reported as false,
                // which SynchronizeDatabase turns into the 4348 message.
                bRtn = false;
            }
            return bRtn;
        }

        /// <summary>
        /// 发票清单查询
        /// </summary>
        /// <param name="o"></param>
        /// <param name="as_"></param>
        private void OpenInvoiceQuery(object sender, EventArgs e)
        {
            Button btn = sender as Button;
            // The clicked button goes to ShowSelection, then a new FmInvoiceQuery instance,
            // created fresh on every click, is passed to ReplaceContent.
            ShowSelection(btn);

            ReplaceContent(new selveFen.From.FmInvoiceQuery.FmInvoiceQuery());
        }

        /// <summary>
        /// 收款单查询
        /// </summary>
        /// <param name="o"></param>
        /// <param name="as_"></param>
        private void OpenCollectionQuery(object sender, EventArgs e)
        {
            Button btn = sender as Button;
            ShowSelection(btn);

            // Follows the same order as OpenInvoiceQuery, using a new FmCollectionQuery each time.
            ReplaceContent(new selveFen.From.FmCollectionQuery.FmCollectionQuery());
        }

        /// <summary>
        /// 使用系统默认浏览器打开帮助
        /// </summary>
        /// <param name="o"></param>
        /// <param name="as_"></param>
        private void OpenHelpLink(object sender, EventArgs e)
        {
            try
            {
                // Process.Start hands the string-table entry to the shell, and any exception shows
                // a warning dialog instead of propagating.
                System.Diagnostics.Process.Start(StringTable.StringTable.Get(4592));
            }
            catch (System.Exception)
            {
                MessageDialog.ShowMessage(StringTable.StringTable.Get(4696), (int)MessageBoxIcon.Warning, StringTable.StringTable.Get(1904));
            }
        }

        /// <summary>
        /// 意见反馈
        /// </summary>
        /// <param name="o"></param>
        /// <param name="as_"></param>
        private void OpenFeedback(object sender, EventArgs e)
        {
            // The feedback form is shown modally, and the using block disposes it once it closes.
            using (FmFeedback o_FmMessage = new FmFeedback())
            {
                o_FmMessage.ShowDialog();
            }
        }

        protected override void Dispose(bool disposing)
        {
            // components is disposed only when disposing is true, and base cleanup always runs
            // afterwards.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
