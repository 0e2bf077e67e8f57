/*
 * Copies the selected child rows of the folder named by the "main" parameter, then announces that
 * CanPaste may have changed. The handler collects ids through GetSelectedIds and calls
 * CopyChildren. The command is built lazily and enabled according to cmdCopyCanExecute.
 */
using System.Collections.ObjectModel;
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
        #region Command cmdCopy_Command

        /// <summary>
        /// Handler for command cmdCopy_Command
        /// </summary>
        private void cmdCopy_CommandExecute(object parameter)
        {
            // The yielded ids are copied into a Collection before CopyChildren runs, so the call
            // gets every selected id at once.
            Collection<string> children = new Collection<string>();
            foreach (string childId in this.GetSelectedIds())
            {
                children.Add(childId);
            }

            string folderPath = CxsConverter.ValueToString(this.ResolveParameter("main"));
            this.CopyChildren(folderPath, children);
   
            // CanPaste keeps no stored value and is recomputed from the clipboard on each read.
            // Raising the change after the copy is what tells listeners, including the paste
            // command's condition, to read it again.
            this.OnCanPasteChanged();                                // in case we can....
         }

        private System.Windows.Input.ICommand _cmdCopy_Command;

        public static CxvPropertyDeclaration cmdCopyCanExecuteProperty;
        public System.Windows.Input.ICommand cmdCopy_Command
        {
            get
            {
                if (this._cmdCopy_Command == null)
                {
                    // Lazily created once per instance, with enablement linked to
                    // cmdCopyCanExecute.Value.
                    this._cmdCopy_Command = new CxvDelegateCommand<object>(
                        this.cmdCopy_CommandExecute
                        , this
                        , cmdCopyCanExecuteProperty.Name + ".Value"
                        );
                }

                return this._cmdCopy_Command;
            }
        }

        /// <summary>
        /// Resolved DataPath
        /// </summary>
        public CxvLogicalPropertyData cmdCopyCanExecute
        {
            get
            {
                return this.GetValue(cmdCopyCanExecuteProperty) as CxvLogicalPropertyData;
            }
        }
        #endregion
    }
}
