/*
 * Opens the first selected child row by navigating to it with GoToNode. The command is created
 * lazily, and its enablement follows cmdEditCanExecute, which tests AllSelectedRecordsCount.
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
        #region Command cmdEdit_Command

        /// <summary>
        /// Handler for command cmdEdit_Command
        /// </summary>
        private void cmdEdit_CommandExecute(object parameter)
        {
            // The break makes only the first id the iterator yields count. With an empty selection
            // the loop body never runs and nothing happens.
            foreach (string childId in this.GetSelectedIds())
            {
                // The path is ".!" followed by the child id, the same form that row double-click
                // and Add use.
                string nodePath = ".!" + childId;
                this.GoToNode(nodePath);
                break;
            }
        }

        private System.Windows.Input.ICommand _cmdEdit_Command;

        public static CxvPropertyDeclaration cmdEditCanExecuteProperty;
        public System.Windows.Input.ICommand cmdEdit_Command
        {
            get
            {
                if (this._cmdEdit_Command == null)
                {
                    // Reused after first creation, with enablement linked to
                    // cmdEditCanExecute.Value.
                    this._cmdEdit_Command = new CxvDelegateCommand<object>(
                        this.cmdEdit_CommandExecute
                        , this
                        , cmdEditCanExecuteProperty.Name + ".Value"
                        );
                }

                return this._cmdEdit_Command;
            }
        }

        /// <summary>
        /// Resolved DataPath
        /// </summary>
        public CxvLogicalPropertyData cmdEditCanExecute
        {
            get
            {
                return this.GetValue(cmdEditCanExecuteProperty) as CxvLogicalPropertyData;
            }
        }
        #endregion
    }
}
