using System;
using System.Windows.Input;
using BelneLia.BravilioCxs.CxsViewModel;
using BelneLia.LanroVex.MMControls;

namespace BelneLia.LanroVex.MMForms.Generic {
    /// <summary>
    /// View model for the rename form: the new id typed, OK to rename the node named by the
    /// "main" parameter to it, Cancel to leave it as it is.
    /// </summary>
    public class MMGeneric_Rename_ViewModel : MMTabPageViewModel {
        #region Properties
        /// <summary>
        /// The new id is kept on this view model only, as a local parameter.
        /// </summary>
        public static readonly CxvPropertyDeclaration txtNewId_var1_Property = CxvPropertyDeclaration.Register(
            "txtNewId_var1",
            typeof(MMGeneric_Rename_ViewModel),
            new CxvParameterProperty() { IsLocal = true });

        private ICommand _cmdOK_Command;
        private ICommand _cmdCancel_Command;

        #endregion

        #region Public Accessors

        public object txtNewId_var1 {
            get { return GetValue(txtNewId_var1_Property); }
        }

        public ICommand cmdOK_Command {
            get {
                if (_cmdOK_Command == null) {
                    _cmdOK_Command = new CxvDelegateCommand<object>(this.cmdOK_CommandExecute);
                }
                return _cmdOK_Command;
            }
        }

        public ICommand cmdCancel_Command {
            get {
                if (_cmdCancel_Command == null) {
                    _cmdCancel_Command = new CxvDelegateCommand<object>(this.cmdCancel_CommandExecute);
                }
                return _cmdCancel_Command;
            }
        }

        #endregion

        #region Methods

        private void cmdOK_CommandExecute(object parameter) {
            // The node is renamed through its "id" attribute.
            String newId = CxsConverter.ValueToString(this.ResolveViewPropertyPath("txtNewId_var1.Value"));
            this.ExpandDataPathAndSet("@main", "id", newId);
            this.CloseForm();
        }

        private void cmdCancel_CommandExecute(object parameter) {
            this.CloseForm();
        }

        #endregion
    }
}
