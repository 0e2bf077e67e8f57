/*
 * Clears the selected child rows of the folder named by the "main" parameter. The handler collects
 * the ids from GetSelectedIds and hands them, with the folder path, to ClearChildren. The command
 * is built lazily, and whether it is enabled follows the cmdClearCanExecute condition registered
 * in the static constructor.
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
        #region Command cmdClear_Command

        /// <summary>
        /// Handler for command cmdClear_Command
        /// </summary>
        private void cmdClear_CommandExecute(object parameter)
        {
            // Copies the lazily yielded ids into a Collection, so ClearChildren gets a finished
            // list and not an iterator that reads the grid as it goes. With no selection, the list
            // is empty.
            Collection<string> children = new Collection<string>();
            foreach (string childId in this.GetSelectedIds())
            {
                children.Add(childId);
            }

            string folderPath = CxsConverter.ValueToString(this.ResolveParameter("main"));
            this.ClearChildren(folderPath, children );
        }

        private System.Windows.Input.ICommand _cmdClear_Command;

        public static CxvPropertyDeclaration cmdClearCanExecuteProperty;
        public System.Windows.Input.ICommand cmdClear_Command
        {
            get
            {
                if (this._cmdClear_Command == null)
                {
                    // Created on first read and then reused. The path cmdClearCanExecute.Value
                    // ties enablement to the registered condition. The static declaration is
                    // already set here because the static constructor runs first.
                    this._cmdClear_Command = new CxvDelegateCommand<object>(
                        this.cmdClear_CommandExecute
                        , this
                        , cmdClearCanExecuteProperty.Name + ".Value"
                        );
                }

                return this._cmdClear_Command;
            }
        }

        /// <summary>
        /// Resolved DataPath
        /// </summary>
        public CxvLogicalPropertyData cmdClearCanExecute
        {
            get
            {
                return this.GetValue(cmdClearCanExecuteProperty) as CxvLogicalPropertyData;
            }
        }
        #endregion
    }
}
