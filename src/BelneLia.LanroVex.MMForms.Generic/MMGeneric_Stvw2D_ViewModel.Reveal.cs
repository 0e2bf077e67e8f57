/*
 * Opens the reveal dialog for the folder named by the "main" parameter. It needs no row selection,
 * and its enablement follows the cmdRevealCanExecute condition, which tests only @main.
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
        #region Command cmdReveal_Command

        /// <summary>
        /// Handler for command cmdReveal_Command
        /// </summary>
        private void cmdReveal_CommandExecute(object parameter)
        {
            // Only the folder path is resolved. The selection is not read, so this works with no
            // rows selected.
            string folderPath = CxsConverter.ValueToString(this.ResolveParameter("main"));

            this.ShowRevealNodeDialog(folderPath);
        }

        private System.Windows.Input.ICommand _cmdReveal_Command;

        public static CxvPropertyDeclaration cmdRevealCanExecuteProperty;
        public System.Windows.Input.ICommand cmdReveal_Command
        {
            get
            {
                if (this._cmdReveal_Command == null)
                {
                    // Cached after first creation, with enablement linked to
                    // cmdRevealCanExecute.Value.
                    this._cmdReveal_Command = new CxvDelegateCommand<object>(
                        this.cmdReveal_CommandExecute
                        , this
                        , cmdRevealCanExecuteProperty.Name + ".Value"
                        );
                }

                return this._cmdReveal_Command;
            }
        }

        /// <summary>
        /// Resolved DataPath
        /// </summary>
        public CxvLogicalPropertyData cmdRevealCanExecute
        {
            get
            {
                return this.GetValue(cmdRevealCanExecuteProperty) as CxvLogicalPropertyData;
            }
        }

        #endregion
    }
}
