using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using App.Dialogs;
using WelviLor;
using DbLikeSQLite;
using selveFen.Class;
using selveFen.From.FmYSrp.Child;

namespace Sqlite.From.Reports
{
    public partial class ColumnLayoutPanel : UserControl
    {
        /**行配置类**/
        public partial class ColumnConfig
        {
        }

        private async void OpenAddForm()
        {
            if (await LoadColumnsAsync())
            {
                new AddRecordForm().ShowDialog();
            }
            else
            {
                MessageDialog.ShowMessage(StringTable.StringTable.Get(67516), (int)MessageBoxIcon.Error, StringTable.StringTable.Get(1904));
            }
        }

        private async void OpenAddPForm()
        {
            if (!await LoadColumnsAsync())
            {
                MessageDialog.ShowMessage(StringTable.StringTable.Get(67516), (int)MessageBoxIcon.Error, StringTable.StringTable.Get(1904));
                return;
            }

            List<string> selectedIds = WelviLor.CCtrl.SelectedDataGrid(ResultGrid, StringTable.StringTable.Get(5912));
            if (selectedIds.Count == 0)
            {
                MessageDialog.ShowMessage(StringTable.StringTable.Get(8070), (int)MessageBoxIcon.Warning, StringTable.StringTable.Get(1904));
                return;
            }

            OperationResult<DataTable> result = database.Query(StringTable.StringTable.Get(67548) + string.Join(StringTable.StringTable.Get(12352), selectedIds) + StringTable.StringTable.Get(67628));
            if (result.Success && result.Data.Rows.Count > 0)
            {
                new FmYsrp_AddP(selectedIds[0]).ShowDialog();
            }
            else
            {
                MessageDialog.ShowMessage(StringTable.StringTable.Get(67668), (int)MessageBoxIcon.Error, StringTable.StringTable.Get(1904));
            }
        }

        private async void OpenAddSForm()
        {
            if (!await LoadColumnsAsync())
            {
                MessageDialog.ShowMessage(StringTable.StringTable.Get(67516), (int)MessageBoxIcon.Error, StringTable.StringTable.Get(1904));
                return;
            }

            List<string> selectedIds = WelviLor.CCtrl.SelectedDataGrid(ResultGrid, StringTable.StringTable.Get(5912));
            if (selectedIds.Count == 0)
            {
                MessageDialog.ShowMessage(StringTable.StringTable.Get(8070), (int)MessageBoxIcon.Warning, StringTable.StringTable.Get(1904));
                return;
            }

            OperationResult<DataTable> result = database.Query(StringTable.StringTable.Get(67548) + string.Join(StringTable.StringTable.Get(12352), selectedIds) + StringTable.StringTable.Get(67712));
            if (result.Success && result.Data.Rows.Count > 0)
            {
                FmYsrp_AddS form = new FmYsrp_AddS(true, selectedIds[0]);
                form.ShowDialog();
            }
            else
            {
                MessageDialog.ShowMessage(StringTable.StringTable.Get(67754), (int)MessageBoxIcon.Error, StringTable.StringTable.Get(1904));
            }
        }

        private async Task<bool> LoadColumnsAsync()
        {
            if (!selveFen.Helpers.AppContext.Instance.IsEdit)
            {
                return true;
            }

            LicenseVerifyResult verifyResult = await LicenseValidator.VerifyLicense(LicenseValidator.GetLicenseSavePath());
            return verifyResult.IsValid;
        }
    }
}
