/*
 * Hides the selected child rows of the folder named by the "main" parameter. The ids from
 * GetSelectedIds are gathered and passed with the folder path to HideNodeChildren. The lazily
 * built command is enabled according to the cmdHideCanExecute condition from the static
 * constructor.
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
        #region Command cmdHide_Command

        /// <summary>
        /// Handler for command cmdHide_Command
        /// </summary>
        private void cmdHide_CommandExecute(object parameter)
        {
            // Copies the ids into a Collection first, so HideNodeChildren gets the full selection
            // as one list. It is empty when nothing is selected.
            Collection<string> children = new Collection<string>();
            foreach (string childId in this.GetSelectedIds())
            {
                children.Add(childId);
            }

            string folderPath = CxsConverter.ValueToString(this.ResolveParameter("main"));
            this.HideNodeChildren(folderPath, children );
        }

        private System.Windows.Input.ICommand _cmdHide_Command;

        public static CxvPropertyDeclaration cmdHideCanExecuteProperty;
        public System.Windows.Input.ICommand cmdHide_Command
        {
            get
            {
                if (this._cmdHide_Command == null)
                {
                    // Created once and cached. The path cmdHideCanExecute.Value ties enablement to
                    // the registered condition, whose declaration the static constructor has
                    // already set.
                    this._cmdHide_Command = new CxvDelegateCommand<object>(
                        this.cmdHide_CommandExecute
                        , this
                        , cmdHideCanExecuteProperty.Name + ".Value"
                        );
                }

                return this._cmdHide_Command;
            }
        }

        /// <summary>
        /// Resolved DataPath
        /// </summary>
        public CxvLogicalPropertyData cmdHideCanExecute
        {
            get
            {
                return this.GetValue(cmdHideCanExecuteProperty) as CxvLogicalPropertyData;
            }
        }

        #endregion
    }
}
