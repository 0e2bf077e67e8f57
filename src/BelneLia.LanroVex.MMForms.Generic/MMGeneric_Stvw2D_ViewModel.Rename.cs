/*
 * Renames the single selected child row of the folder named by the "main" parameter, using a
 * dialog. The handler returns at once unless AllSelectedRecordsCount is exactly 1. Otherwise it
 * passes each id yielded by GetSelectedIds to ShowRenameChildDialog. Enablement follows the
 * cmdRenameCanExecute condition.
 */
using System.Windows;
using System.Windows.Input;

using BelneLia.BravilioCxs;
using BelneLia.BravilioCxs.CxsViewModel;
using BelneLia.BravilioCxs.CxsViewModel.ViewData;
using BelneLia.LanroVex.MMControls;

namespace BelneLia.LanroVex.MMForms.Generic
{
    // MMGeneric_Stvw2D
    public partial class MMGeneric_Stvw2D_ViewModel : MMTabPageViewModel
    {
        #region Command cmdRename_Command

        /// <summary>
        /// Handler for command cmdRename_Command
        /// </summary>
        private void cmdRename_CommandExecute(object parameter)
        {
            // This check uses the stored count, not the number of ids yielded. A count of 0 or 2
            // returns here even if the command was invoked.
            if (this.AllSelectedRecordsCount != 1)
            {
                // ignore command since it requires exactly 1 selected id.  Normally 
                // can't happen as the command should be disabled, but prophylactic....
                // cr468827 (19.0.1) and above...
                return;
            }

            string folderPath = CxsConverter.ValueToString(this.ResolveParameter("main"));
            string childId = "";
            // Each yielded id is copied into childId and passed by ref to the dialog together with
            // the folder path. The value after the call is not read again in this handler.
            foreach (string id in this.GetSelectedIds())
            {
                childId = id;
                this.ShowRenameChildDialog(folderPath, ref childId);
            }
        }

        private System.Windows.Input.ICommand _cmdRename_Command;

        public static CxvPropertyDeclaration cmdRenameCanExecuteProperty;
        public System.Windows.Input.ICommand cmdRename_Command
        {
            get
            {
                if (this._cmdRename_Command == null)
                {
                    // Built on first access and cached. Enablement is tied to
                    // cmdRenameCanExecute.Value.
                    this._cmdRename_Command = new CxvDelegateCommand<object>(
                        this.cmdRename_CommandExecute
                        , this
                        , cmdRenameCanExecuteProperty.Name + ".Value"
                        );
                }

                return this._cmdRename_Command;
            }
        }

        /// <summary>
        /// Resolved DataPath
        /// </summary>
        public CxvLogicalPropertyData cmdRenameCanExecute
        {
            get
            {
                return this.GetValue(cmdRenameCanExecuteProperty) as CxvLogicalPropertyData;
            }
        }
        #endregion
    }
}
