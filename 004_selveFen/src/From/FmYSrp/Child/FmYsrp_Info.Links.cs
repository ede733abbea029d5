/*
 * Handles link clicks from HTML shown in this form's WebBrowser and routes them to record dialogs
 * and report actions. Clicks arrive either from page script through HandleLink or from intercepted
 * navigations through webBrowser_Navigating and OpenAppLink. Both end in GetAPP, which splits the
 * link into a path, an action and a data part, then picks a handler from the action and path. Most
 * handlers that open a dialog reload the report with LoadReportData when it returns OK. LoadHtml
 * shows generated HTML and falls back to a temporary file that NavigationContext deletes at
 * process exit.
 */
using DbLikeSQLite;
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using App.Dialogs;
using Strings = StringTable.StringTable;

namespace selveFen.From.FmYSrp.Child
{
    public partial class FmYsrp_Info : Form
    {
        #region 方法
        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            // The components container is released only on the managed path; the base call below
            // runs in both cases.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Script calls can arrive off the UI thread, so the call is re-run on the form's thread
        /// with Invoke, which blocks until GetAPP finishes there.
        /// </summary>
        [ComVisible(true)] // 允许 JavaScript 调用
        public void HandleLink(string linkText)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new Action<string>(HandleLink), linkText);
                return;
            }

            // 在这里处理从网页传过来的点击数据
            GetAPP(linkText);
        }

        /// <summary>
        /// Input without the string-table marker is rejected with an error message before any
        /// splitting. Splitting on '?' and '&amp;' keeps only the first two pieces of each, so
        /// "p?a&amp;d" gives path "p", action "a" and data "d", and any further pieces are dropped.
        /// </summary>
        private void GetAPP(string inputString)
        {
            Debug.WriteLine(Strings.Get(42398) + inputString);
            if (!inputString.Contains(Strings.Get(42344)))
            {
                MessageDialog.ShowMessage(Strings.Get(42356) + inputString, (int)MessageBoxIcon.Error, Strings.Get(1904));
                return;
            }

            string[] parts = inputString.Split(new[] { '?' });
            string path = parts[0];
            string[] queryParameters = parts[1].Split(new[] { '&' });
            string action = queryParameters[0];
            string jsondata = queryParameters[1];
            Console.WriteLine(string.Concat(Strings.Get(42448), path, Strings.Get(42312), action, Strings.Get(42330), jsondata));

            // Action and path are lower-cased before matching, so upper-case letters in the link
            // do not change which branch is taken.
            string actionName = action.ToLower();
            if (actionName == Strings.Get(20084))
            {
                if (path.ToLower() == Strings.Get(42480))
                {
                    // The same profile check is repeated in most branches that open a dialog or
                    // change data; the third path under each action never checks it.
                    if (currentProfile == Strings.Get(23130))
                    {
                        MessageDialog.ShowMessage(Strings.Get(42496), (int)MessageBoxIcon.Warning, Strings.Get(1904));
                        return;
                    }
                    Debug.WriteLine(Strings.Get(42540) + jsondata);
                    // The report is reloaded only when the dialog returns OK; a cancelled dialog
                    // leaves the view as it is.
                    if (new AddRecordForm(jsondata).ShowDialog() == DialogResult.OK)
                    {
                        LoadReportData();
                    }
                }
                else if (path.ToLower() == Strings.Get(42570))
                {
                    Debug.WriteLine(Strings.Get(42586) + jsondata);
                    ApplyFilter(jsondata);
                }
                else if (path.ToLower() == Strings.Get(42612))
                {
                    Debug.WriteLine(Strings.Get(42628) + jsondata);
                    ShowCompareReport(jsondata);
                }
                else
                {
                    MessageDialog.ShowMessage(Strings.Get(42658) + path, (int)MessageBoxIcon.Error, Strings.Get(1904));
                }
            }
            else if (actionName == Strings.Get(20106))
            {
                if (path.ToLower() == Strings.Get(42480))
                {
                    if (currentProfile == Strings.Get(23130))
                    {
                        MessageDialog.ShowMessage(Strings.Get(42496), (int)MessageBoxIcon.Warning, Strings.Get(1904));
                        return;
                    }
                    // Besides the profile check, this branch also looks up the record's status by
                    // the data part and refuses to continue when it matches a string-table value.
                    if (string.Equals(GetRecordStatus(jsondata), Strings.Get(4234)))
                    {
                        MessageDialog.ShowMessage(Strings.Get(42676), (int)MessageBoxIcon.Warning, Strings.Get(1904));
                        return;
                    }
                    Debug.WriteLine(Strings.Get(42702) + jsondata);
                    // The data part is split on ';' and handed to the dialog as a list of values.
                    FmYsrp_AddP FmPiDan = new FmYsrp_AddP(jsondata.Split(';').ToList());
                    if (FmPiDan.ShowDialog() != DialogResult.OK)
                    {
                        return;
                    }
                    LoadReportData();
                }
                else if (path.ToLower() == Strings.Get(42570))
                {
                    if (currentProfile == Strings.Get(23130))
                    {
                        MessageDialog.ShowMessage(Strings.Get(42496), (int)MessageBoxIcon.Warning, Strings.Get(1904));
                        return;
                    }
                    Debug.WriteLine(Strings.Get(42734) + jsondata);
                    ProcessSelection(jsondata);
                }
                else if (path.ToLower() == Strings.Get(42612))
                {
                    Console.WriteLine(Strings.Get(42758) + jsondata);
                    CompareRecords(jsondata);
                }
                else
                {
                    MessageDialog.ShowMessage(Strings.Get(42658) + path, (int)MessageBoxIcon.Error, Strings.Get(1904));
                }
            }
            else if (actionName == Strings.Get(20144))
            {
                if (path.ToLower() == Strings.Get(42480))
                {
                    if (currentProfile == Strings.Get(23130))
                    {
                        MessageDialog.ShowMessage(Strings.Get(42496), (int)MessageBoxIcon.Warning, Strings.Get(1904));
                        return;
                    }
                    Debug.WriteLine(Strings.Get(42790) + jsondata);
                    FmYsrp_AddS FmSoc = new FmYsrp_AddS(false, jsondata);
                    if (FmSoc.ShowDialog() == DialogResult.OK)
                    {
                        LoadReportData();
                    }
                }
                else if (path.ToLower() == Strings.Get(42570))
                {
                    if (currentProfile == Strings.Get(23130))
                    {
                        MessageDialog.ShowMessage(Strings.Get(42496), (int)MessageBoxIcon.Warning, Strings.Get(1904));
                        return;
                    }
                    Console.WriteLine(Strings.Get(42820) + jsondata);
                    UpdateRecord(jsondata);
                }
                else if (path.ToLower() == Strings.Get(42612))
                {
                    Debug.WriteLine(Strings.Get(42846) + jsondata);
                    ShowComparison(jsondata);
                }
                else
                {
                    MessageDialog.ShowMessage(Strings.Get(42658) + path, (int)MessageBoxIcon.Error, Strings.Get(1904));
                }
            }
            else
            {
                // An action matching none of the three values shows an error naming the action; an
                // unknown path under a known action shows a different error naming the path.
                MessageDialog.ShowMessage(Strings.Get(42876) + action, (int)MessageBoxIcon.Error, Strings.Get(1904));
            }
        }

        /// <summary>
        /// Messages are pumped and the thread pauses 50 ms so DocumentText can be read back after
        /// it is set.
        /// </summary>
        private void LoadHtml(WebBrowser webBrowser, string html)
        {
            try
            {
                webBrowser.DocumentText = html;
                Application.DoEvents();
                System.Threading.Thread.Sleep(50);
                // When the text reads back empty, or equals a string-table value, the HTML is
                // written to a temporary file and loaded by navigation instead.
                if (string.IsNullOrEmpty(webBrowser.DocumentText) || webBrowser.DocumentText == Strings.Get(42112))
                {
                    NavigationContext context = new NavigationContext();
                    // The "N" GUID format gives 32 hex digits with no hyphens, so each call gets
                    // its own file name.
                    context.TempFilePath = Path.GetTempPath() + Guid.NewGuid().ToString("N") + Strings.Get(42142); // 每次一个文件，互不覆盖
                    File.WriteAllText(context.TempFilePath, html, Encoding.GetEncoding(Strings.Get(42156)));
                    webBrowser.Navigate(context.TempFilePath);
                    // One exit handler is added per fallback, so each temporary file gets its own
                    // deletion at process exit.
                    AddProcessExitHandler(GetCurrentDomain(), new EventHandler(context.DeleteTempFile));
                }
            }
            catch (Exception ex)
            {
                // Any failure during loading replaces the page with a message built around the
                // exception text.
                webBrowser.DocumentText = Strings.Get(42166) + ex.Message + Strings.Get(42222);
            }
        }

        private void webBrowser_Navigating(object sender, WebBrowserNavigatingEventArgs e)
        {
            string url = e.Url.ToString();
            // Only URLs starting with the string-table prefix are cancelled and handled here; all
            // others navigate normally.
            if (url.StartsWith(Strings.Get(42262)))
            {
                e.Cancel = true;
                OpenAppLink(url);
            }
        }

        private void OpenAppLink(string inputString)
        {
            try
            {
                // The first four characters are dropped before splitting on '|'.
                string[] parts = inputString.Substring(4).Split(new[] { '|' });
                if (parts.Length < 2)
                {
                    MessageBox.Show(Strings.Get(42356) + inputString, Strings.Get(1904), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }

                string ywTypeName = parts[0];
                string ywGUIDByTable = parts[1];
                // The third piece is optional and becomes an empty string, so after the first four
                // characters "A|B" gives type "A", id "B" and "".
                string GUIDByTable = parts.Length > 2 ? parts[2] : "";
                Debug.WriteLine(string.Concat(Strings.Get(42274), ywTypeName, Strings.Get(42312), ywGUIDByTable, Strings.Get(42330), GUIDByTable));
                // The pieces are rebuilt into the link form that GetAPP expects, so intercepted
                // navigations follow the same routing as script calls.
                GetAPP(string.Concat(ywTypeName, Strings.Get(42344), ywGUIDByTable, Strings.Get(42350), GUIDByTable));
            }
            catch (Exception ex)
            {
                MessageBox.Show(Strings.Get(42378) + ex.Message, Strings.Get(2110), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Zero returns a fixed string-table text. Otherwise the absolute value is formatted, and a
        /// negative amount is wrapped between two string-table pieces, so -12.5 is formatted as
        /// 12.5 and then wrapped.
        /// </summary>
        private string FormatAmount(decimal amount)
        {
            if (amount == decimal.Zero)
            {
                return Strings.Get(42894);
            }

            string text = Math.Abs(amount).ToString(Strings.Get(12804));
            if (amount < decimal.Zero)
            {
                return string.Concat(Strings.Get(36616), text, Strings.Get(42906));
            }
            return text;
        }

        /// <summary>
        /// A null or empty value gives the same text as zero. Text that does not parse as a decimal
        /// under the current culture is returned unchanged.
        /// </summary>
        private string FormatAmountText(string value)
        {
            if (string.IsNullOrEmpty(value))
            {
                return Strings.Get(42894);
            }

            decimal amount;
            if (decimal.TryParse(value, out amount))
            {
                return FormatAmount(amount);
            }
            return value;
        }

        private string GetRecordStatus(string guid)
        {
            // Single quotes in the guid are doubled before it is joined between two string-table
            // pieces; a null guid adds nothing because of the null-conditional call.
            var result = database.Query(Strings.Get(42912) + guid?.Replace("'", "''") + Strings.Get(324));
            // A failed query or an empty result gives an empty string; otherwise the status column
            // of the first row is returned.
            if (result.Success && result.Data.Rows.Count > 0)
            {
                return result.Data.Rows[0][Strings.Get(10900)].ToString();
            }
            return "";
        }

        /// <summary>
        /// The argument is cast to AppDomain, so passing any other object throws
        /// InvalidCastException.
        /// </summary>
        internal static void AddProcessExitHandler(object o, EventHandler handler)
        {
            ((AppDomain)o).ProcessExit += handler;
        }

        internal static object GetCurrentDomain()
        {
            return AppDomain.CurrentDomain;
        }

        /// <summary>
        /// 临时 HTML 文件：程序退出时删除
        /// </summary>
        private sealed class NavigationContext
        {
            /// <summary>
            /// Set by LoadHtml before the instance's DeleteTempFile is added to the process-exit
            /// event.
            /// </summary>
            public string TempFilePath;

            /// <summary>
            /// Checking File.Exists first means a file that is already gone is skipped instead of
            /// deleted.
            /// </summary>
            internal void DeleteTempFile(object sender, EventArgs e)
            {
                if (File.Exists(TempFilePath))
                {
                    File.Delete(TempFilePath);
                }
            }
        }
        #endregion
    }
}
