/*
 * Holds static helpers that each perform one Windows Forms operation on an object argument by
 * casting it to Form or Control, plus two nested helper classes. DigitFilter keeps a shared
 * instance and a delegate slot, and reports whether a character is a digit. LoadRecordClosure
 * carries the owning form and a table name. It builds query text from two string-table entries
 * placed around that name, runs the query on the owner's database, and returns the table data only
 * when the result reports success. Both nested classes call Bootstrap.Bootstrapper.Initialize from
 * their constructors.
 */
using WelviLor;
using DbLikeSQLite;
using System;
using System.Data;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
#nullable disable
namespace selveFen.From.FmYSrp.Child
{
  public partial class AddRecordForm : Form
  {
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetFormBorderStyle(object o, FormBorderStyle @as)
    {
      ((Form) o).FormBorderStyle = @as;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetControlName(object o, object @as)
    {
      ((Control) o).Name = (string) @as;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void AddLoadHandler(object o, object @as)
    {
      ((Form) o).Load += (EventHandler) @as;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void ResumeControlLayout(object o, bool @as)
    {
      ((Control) o).ResumeLayout(@as);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void ApplyControlLayout(object o)
    {
      ((Control) o).PerformLayout();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void ResumeControlLayoutNow(object o, bool @as)
    {
      ((Control) o).ResumeLayout(@as);
    }

    [Serializable]
    private sealed class DigitFilter
    {
      public static readonly AddRecordForm.DigitFilter Instance;
      /// <summary>
      /// This field starts as null, and nothing in this class assigns it.
      /// </summary>
      public static Func<char, bool> CachedDigitCheck;

      [MethodImpl(MethodImplOptions.NoInlining)]
      static DigitFilter()
      {
        // The bootstrap call comes first, so Instance is never created before initialization has
        // run.
        AddRecordForm.DigitFilter.InitializeRuntime();
        AddRecordForm.DigitFilter.Instance = new AddRecordForm.DigitFilter();
      }

      [MethodImpl(MethodImplOptions.NoInlining)]
      public DigitFilter()
      {
        AddRecordForm.DigitFilter.InitializeRuntime();
      }

      [MethodImpl(MethodImplOptions.NoInlining)]
      internal bool CheckDigit(char o)
      {
        // char.IsDigit accepts any Unicode decimal digit, so '٣' returns true as well as '0'
        // through '9'.
        return AddRecordForm.DigitFilter.IsDigit(o);
      }

      [MethodImpl(MethodImplOptions.NoInlining)]
      internal static void InitializeRuntime()
      {
        Bootstrap.Bootstrapper.Initialize();
      }

      [MethodImpl(MethodImplOptions.NoInlining)]
      internal static bool AlwaysTrue()
      {
        return true;
      }

      [MethodImpl(MethodImplOptions.NoInlining)]
      internal static bool AlwaysFalse()
      {
        return false;
      }

      [MethodImpl(MethodImplOptions.NoInlining)]
      internal static bool IsDigit(char o)
      {
        return char.IsDigit(o);
      }
    }

    private sealed class LoadRecordClosure
    {
      /// <summary>
      /// Owner must be set before LoadTable is called, since LoadTable reads Owner.database.
      /// </summary>
      public AddRecordForm Owner;
      public string TableName;

      [MethodImpl(MethodImplOptions.NoInlining)]
      public LoadRecordClosure()
      {
        AddRecordForm.LoadRecordClosure.InitializeRuntime();
      }

      [MethodImpl(MethodImplOptions.NoInlining)]
      internal DataTable LoadTable()
      {
        // The query text is the first string-table entry, then TableName as given, then the second
        // entry, and a null TableName adds nothing.
        OperationResult<DataTable> o = this.Owner.database.Query((string) AddRecordForm.LoadRecordClosure.ConcatStrings(AddRecordForm.LoadRecordClosure.GetResourceString(14124), this.TableName, AddRecordForm.LoadRecordClosure.GetResourceString(324)));
        // When the query fails the caller gets null and no error details.
        if (AddRecordForm.LoadRecordClosure.IsSuccess(o))
          return o.Data;
        return null;
      }

      [MethodImpl(MethodImplOptions.NoInlining)]
      internal static void InitializeRuntime()
      {
        Bootstrap.Bootstrapper.Initialize();
      }

      [MethodImpl(MethodImplOptions.NoInlining)]
      internal static bool ReturnTrue()
      {
        return true;
      }

      [MethodImpl(MethodImplOptions.NoInlining)]
      internal static bool ReturnFalse()
      {
        return false;
      }

      [MethodImpl(MethodImplOptions.NoInlining)]
      internal static object GetResourceString(int o)
      {
        // Entries are looked up by their integer id.
        return StringTable.StringTable.Get(o);
      }

      [MethodImpl(MethodImplOptions.NoInlining)]
      internal static object ConcatStrings(object o, object @as, object by)
      {
        // Each argument must be a string or null, and string.Concat treats a null part as empty.
        return string.Concat((string) o, (string) @as, (string) by);
      }

      [MethodImpl(MethodImplOptions.NoInlining)]
      internal static bool IsSuccess(object o)
      {
        // o must be an OperationResult<DataTable>, or the cast throws InvalidCastException.
        return ((OperationResult<DataTable>) o).Success;
      }
    }
  }
}
