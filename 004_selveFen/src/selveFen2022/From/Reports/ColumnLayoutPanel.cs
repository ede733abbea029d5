using System.Windows.Forms;

namespace Sqlite.From.Reports
{
    public partial class ColumnLayoutPanel : UserControl
    {
    }
}
