// FmYsrp_Info 引用报表面板（ColumnLayoutPanel）的命名空间，但未用到其中任何类型；面板未编入时由此声明
namespace Sqlite.From.Reports
{
}
