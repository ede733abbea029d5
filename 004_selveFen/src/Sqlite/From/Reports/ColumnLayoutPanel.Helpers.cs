using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Data;
using System.Drawing;
using Aspose.Cells;
using DbLikeSQLite;
using System.IO;
using selveFen.Helpers;
using FennedexMethod;
using System.Diagnostics;
using System.Reflection;
using System.Runtime.CompilerServices;
using Newtonsoft.Json;
using AppContext = selveFen.Helpers.AppContext;

namespace Sqlite.From.Reports
{
    public partial class ColumnLayoutPanel : UserControl
    {
        [MethodImpl(MethodImplOptions.NoInlining)] internal static void RunBootstrap() { Bootstrap.Bootstrapper.Initialize(); }
        [MethodImpl(MethodImplOptions.NoInlining)] internal static bool AlwaysTrue() { return true; }
        [MethodImpl(MethodImplOptions.NoInlining)] internal static bool AlwaysFalse() { return false; }
        [MethodImpl(MethodImplOptions.NoInlining)] internal static object GetAppContext() { return AppContext.Instance; }
        [MethodImpl(MethodImplOptions.NoInlining)] internal static bool IsAppContextLocal(object o) { return ((AppContext)o).IsLoc; }
        [MethodImpl(MethodImplOptions.NoInlining)] internal static object GetCsql(object o) { return ((AppContext)o).csql; }
        [MethodImpl(MethodImplOptions.NoInlining)] internal static object ConcatStrings(object o, object @as) { return (string)o + (string)@as; }
        [MethodImpl(MethodImplOptions.NoInlining)] internal static DateTime ParseDate(object o) { return DateTime.Parse((string)o); }
        [MethodImpl(MethodImplOptions.NoInlining)] internal static void SetDateValue(object o, DateTime @as) { ((DateTimePicker)o).Value = @as; }
        [MethodImpl(MethodImplOptions.NoInlining)] internal static void SetCheckedState(object o, bool @as) { ((CheckBox)o).Checked = @as; }
        [MethodImpl(MethodImplOptions.NoInlining)] internal static void SetSelectedIndex(object o, int @as) { ((ListControl)o).SelectedIndex = @as; }
        [MethodImpl(MethodImplOptions.NoInlining)] internal static object BoxInt(int o) { return StringTable.StringTable.Get(o); }
        [MethodImpl(MethodImplOptions.NoInlining)] internal static bool IsResultSuccess(object o) { return ((OperationResult<DataTable>)o).Success; }
        [MethodImpl(MethodImplOptions.NoInlining)] internal static object GetComboItems(object o) { return ((ComboBox)o).Items; }
        [MethodImpl(MethodImplOptions.NoInlining)] internal static object ToStringArray(object o) { return ((List<string>)o).ToArray(); }
        [MethodImpl(MethodImplOptions.NoInlining)] internal static void AddComboItems(object o, object @as) { ((ComboBox.ObjectCollection)o).AddRange((object[])@as); }
        [MethodImpl(MethodImplOptions.NoInlining)] internal static void RefreshControl(object o) { ((Control)o).Refresh(); }
        [MethodImpl(MethodImplOptions.NoInlining)] internal static void PerformControlLayout(object o) { ((Control)o).PerformLayout(); }
        [MethodImpl(MethodImplOptions.NoInlining)] internal static bool PropertyInfoNotEqual(object o, object @as) { return (PropertyInfo)o != (PropertyInfo)@as; }
        [MethodImpl(MethodImplOptions.NoInlining)] internal static void SetPropertyValue(object o, object @as, object by) { ((PropertyInfo)o).SetValue(@as, by); }
        [MethodImpl(MethodImplOptions.NoInlining)] internal static object GetControlText(object o) { return ((Control)o).Text; }
        [MethodImpl(MethodImplOptions.NoInlining)] internal static object TrimString(object o) { return ((string)o).Trim(); }
        [MethodImpl(MethodImplOptions.NoInlining)] internal static bool StringEquals(object o, object @as) { return (string)o == (string)@as; }
        [MethodImpl(MethodImplOptions.NoInlining)] internal static bool IsChecked(object o) { return ((CheckBox)o).Checked; }
        [MethodImpl(MethodImplOptions.NoInlining)] internal static DateTime GetDateValue(object o) { return ((DateTimePicker)o).Value; }
        [MethodImpl(MethodImplOptions.NoInlining)] internal static object ConcatStringArray(object o) { return string.Concat((string[])o); }
        [MethodImpl(MethodImplOptions.NoInlining)] internal static int GetStringLength(object o) { return ((string)o).Length; }
        [MethodImpl(MethodImplOptions.NoInlining)] internal static object ConcatThreeStrings(object o, object @as, object by) { return (string)o + (string)@as + (string)by; }
        [MethodImpl(MethodImplOptions.NoInlining)] internal static void SetGridDataSource(object o, object @as) { ((DataGridView)o).DataSource = @as; }
        [MethodImpl(MethodImplOptions.NoInlining)] internal static int GetCollectionCount(object o) { return ((InternalDataCollectionBase)o).Count; }
        [MethodImpl(MethodImplOptions.NoInlining)] internal static object FormatString(object o, object @as) { return string.Format((string)o, @as); }
        [MethodImpl(MethodImplOptions.NoInlining)] internal static void SetControlText(object o, object @as) { ((Control)o).Text = (string)@as; }
        [MethodImpl(MethodImplOptions.NoInlining)] internal static DateTime GetNow() { return DateTime.Now; }
        [MethodImpl(MethodImplOptions.NoInlining)] internal static object ConcatFourStrings(object o, object @as, object by, object @do) { return (string)o + (string)@as + (string)by + (string)@do; }
        [MethodImpl(MethodImplOptions.NoInlining)] internal static object GetTableRows(object o) { return ((DataTable)o).Rows; }
        [MethodImpl(MethodImplOptions.NoInlining)] internal static void SetControlEnabled(object o, bool @as) { ((Control)o).Enabled = @as; }
        [MethodImpl(MethodImplOptions.NoInlining)] internal static System.Runtime.CompilerServices.AsyncVoidMethodBuilder CreateAsyncVoidBuilder() { return System.Runtime.CompilerServices.AsyncVoidMethodBuilder.Create(); }
        [MethodImpl(MethodImplOptions.NoInlining)] internal static int GetIntListCount(object o) { return ((List<int>)o).Count; }
        [MethodImpl(MethodImplOptions.NoInlining)] internal static object GetGridRows(object o) { return ((DataGridView)o).Rows; }
        [MethodImpl(MethodImplOptions.NoInlining)] internal static object GetGridRowAt(object o, int @as) { return ((DataGridViewRowCollection)o)[@as]; }
        [MethodImpl(MethodImplOptions.NoInlining)] internal static object GetRowCells(object o) { return ((DataGridViewRow)o).Cells; }
        [MethodImpl(MethodImplOptions.NoInlining)] internal static object GetCellValue(object o) { return ((DataGridViewCell)o).Value; }
        [MethodImpl(MethodImplOptions.NoInlining)] internal static DialogResult ShowFormDialog(object o) { return ((Form)o).ShowDialog(); }
        [MethodImpl(MethodImplOptions.NoInlining)] internal static int GetGridRowCount(object o) { return ((DataGridViewRowCollection)o).Count; }
        [MethodImpl(MethodImplOptions.NoInlining)] internal static object GetGridDataSource(object o) { return ((DataGridView)o).DataSource; }
        [MethodImpl(MethodImplOptions.NoInlining)] internal static object GetDataRowAt(object o, int @as) { return ((DataRowCollection)o)[@as]; }
        [MethodImpl(MethodImplOptions.NoInlining)] internal static void SuspendControlLayout(object o) { ((Control)o).SuspendLayout(); }
        [MethodImpl(MethodImplOptions.NoInlining)] internal static object GetGridColumns(object o) { return ((DataGridView)o).Columns; }
        [MethodImpl(MethodImplOptions.NoInlining)] internal static object GetGridColumnAt(object o, int @as) { return ((DataGridViewColumnCollection)o)[@as]; }
        [MethodImpl(MethodImplOptions.NoInlining)] internal static object GetColumnDataPropertyName(object o) { return ((DataGridViewColumn)o).DataPropertyName; }
        [MethodImpl(MethodImplOptions.NoInlining)] internal static bool IsNullOrEmptyString(object o) { return string.IsNullOrEmpty((string)o); }
        [MethodImpl(MethodImplOptions.NoInlining)] internal static object GetDataRowValue(object o, object @as) { return ((DataRow)o)[(string)@as]; }
        [MethodImpl(MethodImplOptions.NoInlining)] internal static void SetDataRowValue(object o, object @as, object by) { ((DataRow)o)[(string)@as] = by; }
        [MethodImpl(MethodImplOptions.NoInlining)] internal static object GetRowCellAt(object o, int @as) { return ((DataGridViewCellCollection)o)[@as]; }
        [MethodImpl(MethodImplOptions.NoInlining)] internal static void SetCellValue(object o, object @as) { ((DataGridViewCell)o).Value = @as; }
        [MethodImpl(MethodImplOptions.NoInlining)] internal static int GetBaseCollectionCount(object o) { return ((BaseCollection)o).Count; }
        [MethodImpl(MethodImplOptions.NoInlining)] internal static void AcceptTableChanges(object o) { ((DataTable)o).AcceptChanges(); }
        [MethodImpl(MethodImplOptions.NoInlining)] internal static void InvalidateGridRow(object o, int @as) { ((DataGridView)o).InvalidateRow(@as); }
        [MethodImpl(MethodImplOptions.NoInlining)] internal static void ResumeControlLayout(object o) { ((Control)o).ResumeLayout(); }
        [MethodImpl(MethodImplOptions.NoInlining)] internal static object GetTableColumns(object o) { return ((DataTable)o).Columns; }
        [MethodImpl(MethodImplOptions.NoInlining)] internal static object GetCollectionEnumerator(object o) { return ((InternalDataCollectionBase)o).GetEnumerator(); }
        [MethodImpl(MethodImplOptions.NoInlining)] internal static object GetEnumeratorCurrent(object o) { return ((System.Collections.IEnumerator)o).Current; }
        [MethodImpl(MethodImplOptions.NoInlining)] internal static object GetDataColumnName(object o) { return ((DataColumn)o).ColumnName; }
        [MethodImpl(MethodImplOptions.NoInlining)] internal static object ToLowerString(object o) { return ((string)o).ToLower(); }
        [MethodImpl(MethodImplOptions.NoInlining)] internal static void SetDataColumnName(object o, object @as) { ((DataColumn)o).ColumnName = (string)@as; }
        [MethodImpl(MethodImplOptions.NoInlining)] internal static void DisposeObject(object o) { ((IDisposable)o).Dispose(); }
        [MethodImpl(MethodImplOptions.NoInlining)] internal static object GetUserName(object o) { return ((AppContext)o).UserName; }
        [MethodImpl(MethodImplOptions.NoInlining)] internal static object FormatWithTwoArgs(object o, object @as, object by) { return string.Format((string)o, @as, by); }
        [MethodImpl(MethodImplOptions.NoInlining)] internal static object StartProcess(object o, object @as) { return Process.Start((string)o, (string)@as); }
        [MethodImpl(MethodImplOptions.NoInlining)] internal static object GetExceptionMessage(object o) { return ((Exception)o).Message; }
        [MethodImpl(MethodImplOptions.NoInlining)] internal static void SetFileFilter(object o, object @as) { ((FileDialog)o).Filter = (string)@as; }
        [MethodImpl(MethodImplOptions.NoInlining)] internal static void SetDefaultExtension(object o, object @as) { ((FileDialog)o).DefaultExt = (string)@as; }
        [MethodImpl(MethodImplOptions.NoInlining)] internal static void SetAddExtension(object o, bool @as) { ((FileDialog)o).AddExtension = @as; }
        [MethodImpl(MethodImplOptions.NoInlining)] internal static void SetRestoreDirectory(object o, bool @as) { ((FileDialog)o).RestoreDirectory = @as; }
        [MethodImpl(MethodImplOptions.NoInlining)] internal static void SetFileName(object o, object @as) { ((FileDialog)o).FileName = (string)@as; }
        [MethodImpl(MethodImplOptions.NoInlining)] internal static DialogResult ShowDialogWithOwner(object o, object @as) { return ((CommonDialog)o).ShowDialog((IWin32Window)@as); }
        [MethodImpl(MethodImplOptions.NoInlining)] internal static object GetFileName(object o) { return ((FileDialog)o).FileName; }
        [MethodImpl(MethodImplOptions.NoInlining)] internal static object InvokeDelegate(object o, object @as) { return ((Control)o).Invoke((Delegate)@as); }
        [MethodImpl(MethodImplOptions.NoInlining)] internal static object GetSelectedCells(object o) { return ((DataGridView)o).SelectedCells; }
        [MethodImpl(MethodImplOptions.NoInlining)] internal static object GetBaseEnumerator(object o) { return ((BaseCollection)o).GetEnumerator(); }
        [MethodImpl(MethodImplOptions.NoInlining)] internal static bool IsNotANumber(double o) { return double.IsNaN(o); }
        [MethodImpl(MethodImplOptions.NoInlining)] internal static bool MoveEnumeratorNext(object o) { return ((System.Collections.IEnumerator)o).MoveNext(); }
        [MethodImpl(MethodImplOptions.NoInlining)] internal static int GetDoubleListCount(object o) { return ((List<double>)o).Count; }
        [MethodImpl(MethodImplOptions.NoInlining)] internal static object AppendLineToBuilder(object o, object @as) { return ((System.Text.StringBuilder)o).AppendLine((string)@as); }
        [MethodImpl(MethodImplOptions.NoInlining)] internal static object TrimTrailingZeros(object o) { return TrimEndZeroAfterDot((string)o); }
        [MethodImpl(MethodImplOptions.NoInlining)] internal static int GetStringListCount(object o) { return ((List<string>)o).Count; }
        [MethodImpl(MethodImplOptions.NoInlining)] internal static System.Drawing.Color GetBlackColor() { return System.Drawing.Color.Black; }
        [MethodImpl(MethodImplOptions.NoInlining)] internal static void SetForeColor(object o, System.Drawing.Color @as) { ((Control)o).ForeColor = @as; }
        [MethodImpl(MethodImplOptions.NoInlining)] internal static System.Drawing.Color GetRedColor() { return System.Drawing.Color.Red; }
        [MethodImpl(MethodImplOptions.NoInlining)] internal static object TrimEndChars(object o, object @as) { return ((string)o).TrimEnd((char[])@as); }
        [MethodImpl(MethodImplOptions.NoInlining)] internal static bool IsNullOrWhiteSpaceString(object o) { return string.IsNullOrWhiteSpace((string)o); }
        [MethodImpl(MethodImplOptions.NoInlining)] internal static object ReplaceText(object o, object @as, object by) { return ((string)o).Replace((string)@as, (string)by); }
        [MethodImpl(MethodImplOptions.NoInlining)] internal static bool EndsWithText(object o, object @as) { return ((string)o).EndsWith((string)@as); }
        [MethodImpl(MethodImplOptions.NoInlining)] internal static int IndexOfText(object o, object @as) { return ((string)o).IndexOf((string)@as); }
        [MethodImpl(MethodImplOptions.NoInlining)] internal static object SubstringAt(object o, int @as, int by) { return ((string)o).Substring(@as, by); }
        [MethodImpl(MethodImplOptions.NoInlining)] internal static bool ContainsText(object o, object @as) { return ((string)o).Contains((string)@as); }
        [MethodImpl(MethodImplOptions.NoInlining)] internal static double GetAbsoluteValue(double o) { return Math.Abs(o); }
        [MethodImpl(MethodImplOptions.NoInlining)] internal static double GetFloorValue(double o) { return Math.Floor(o); }
        [MethodImpl(MethodImplOptions.NoInlining)] internal static void SetControlVisible(object o, bool @as) { ((Control)o).Visible = @as; }
        [MethodImpl(MethodImplOptions.NoInlining)] internal static object GetColumnStyles(object o) { return ((TableLayoutPanel)o).ColumnStyles; }
        [MethodImpl(MethodImplOptions.NoInlining)] internal static void SetColumnStyleAt(object o, int @as, object by) { ((TableLayoutColumnStyleCollection)o)[@as] = (ColumnStyle)by; }
        [MethodImpl(MethodImplOptions.NoInlining)] internal static void SetContextMenuStrip(object o, object @as) { ((Control)o).ContextMenuStrip = (ContextMenuStrip)@as; }
        [MethodImpl(MethodImplOptions.NoInlining)] internal static int ConvertToInt(object o) { return Convert.ToInt32(o); }
        [MethodImpl(MethodImplOptions.NoInlining)] internal static void SetSortCode(object o, int value) { ((ColumnConfig)o).DisplayOrder = value; }
        [MethodImpl(MethodImplOptions.NoInlining)] internal static void SetIsShow(object o, bool value) { ((ColumnConfig)o).IsDisplay = value; }
        [MethodImpl(MethodImplOptions.NoInlining)] internal static void SetIsLock(object o, bool value) { ((ColumnConfig)o).IsFrozen = value; }
        [MethodImpl(MethodImplOptions.NoInlining)] internal static object GetGridColumnName(object o) { return ((DataGridViewColumn)o).Name; }
        [MethodImpl(MethodImplOptions.NoInlining)] internal static bool GetIsShow(object o) { return ((ColumnConfig)o).IsDisplay; }
        [MethodImpl(MethodImplOptions.NoInlining)] internal static bool GetIsLock(object o) { return ((ColumnConfig)o).IsFrozen; }
        [MethodImpl(MethodImplOptions.NoInlining)] internal static int GetSortCode(object o) { return ((ColumnConfig)o).DisplayOrder; }
        [MethodImpl(MethodImplOptions.NoInlining)] internal static int GetColumnListCount(object o) { return ((List<DataGridViewColumn>)o).Count; }
        [MethodImpl(MethodImplOptions.NoInlining)] internal static void SetDisplayIndex(object o, int @as) { ((DataGridViewColumn)o).DisplayIndex = @as; }
        [MethodImpl(MethodImplOptions.NoInlining)] internal static void SetBandVisible(object o, bool @as) { ((DataGridViewBand)o).Visible = @as; }
        [MethodImpl(MethodImplOptions.NoInlining)] internal static void SetBandFrozen(object o, bool @as) { ((DataGridViewBand)o).Frozen = @as; }
    }
}
