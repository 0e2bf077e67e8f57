/*
 * Decides whether a paste is possible and pastes into the folder named by the "main" parameter.
 * CanPaste is recomputed on every read by looking at the clipboard. When a selection type is
 * stored, it also asks the provider for the "action_status" of "CanPaste:<type>" at the expanded
 * @main node. OnCanPasteChanged announces changes, and the copy handler calls it after copying.
 */
using System;
using System.IO;
using System.Windows;
using System.Windows.Input;

using BelneLia.BravilioCxs;
using BelneLia.BravilioCxs.CxsViewModel;
using BelneLia.BravilioCxs.CxsViewModel.ViewData;
using BelneLia.LanroVex.MMControls;
using BelneLia.WpfControls.Engineering;

namespace BelneLia.LanroVex.MMForms.Generic
{
    // MMGeneric_Stvw2D
    public partial class MMGeneric_Stvw2D_ViewModel : MMTabPageViewModel
    {
 
        #region Command cmdPaste_Command

        /// <summary>
        /// true if can paste... updated when copy cmd is used
        /// and at app start up....
        /// </summary>
        public bool CanPaste
        {
            get
            {
                // Without the "LanroVex Selection" format there is nothing to paste, so the getter
                // returns false before any provider query.
                if (!ClipboardWrapper.ContainsData("LanroVex Selection"))
                {
                    return false;
                }
                // The type check is optional. If the type format is missing, the data object is
                // null, or the data is not a MemoryStream, control falls through to the final
                // return true.
                if (ClipboardWrapper.ContainsData("LanroVex Selection Type"))
                {
                    IDataObject dataObject = ClipboardWrapper.GetDataObject();
                    if (dataObject != null)
                    {
                        MemoryStream selectionTypeStream = dataObject.GetData("LanroVex Selection Type", false) as MemoryStream;
                        if (selectionTypeStream != null)
                        {
                            // The stream is read as text to get the selection type. For example, a
                            // type text of T produces the query argument "CanPaste:T".
                            string selectionType = new StreamReader(selectionTypeStream).ReadToEnd();
                            string nodePath = this.ExpandDataPath("@main");
                            try
                            {
                                // CanInvoke from the converted action status decides the result.
                                // Any exception from the query or the conversion is caught and
                                // also ends at return true.
                                CxsActionStatusDetails details = CxsConverter.ValueToActionStatusDetails(
                                    this.ResolvedCxsProvider.BatchGet(nodePath, "action_status", "CanPaste:" + selectionType));
                                return details.CanInvoke;
                            }
                            catch (Exception)
                            {
                            }
                        }
                    }
                }

                // Reached when selection data exists but no type check finished, so pasting is
                // allowed by default.
                return true;
            }
        }

        public event EventHandler CanPasteChanged;

        /// <summary>
        /// Listeners of CanPasteChanged run first, then a property change for CanPaste is raised.
        /// Paste's registered condition reads CanPaste by property path.
        /// </summary>
        private void OnCanPasteChanged()
        {
            if (this.CanPasteChanged != null)
            {
                this.CanPasteChanged(this, EventArgs.Empty);
            }

            this.OnPropertyChanged("CanPaste");
        }
    
        /// <summary>
        /// Handler for command cmdPaste_Command
        /// </summary>
        private void cmdPaste_CommandExecute(object parameter)
        {
            string folderPath = CxsConverter.ValueToString(this.ResolveParameter("main"));
            this.DoPaste(folderPath);
        }

        private System.Windows.Input.ICommand _cmdPaste_Command;

        public static CxvPropertyDeclaration cmdPaste_CommandCanExecuteProperty;

        public System.Windows.Input.ICommand cmdPaste_Command
        {
            get
            {
                if (this._cmdPaste_Command == null)
                {
                    // Enablement is linked through cmdPaste_CommandCanExecute.Value.
                    this._cmdPaste_Command = new CxvDelegateCommand<object>(
                        this.cmdPaste_CommandExecute
                        , this
                        , cmdPaste_CommandCanExecuteProperty.Name + ".Value"
                        );
                }

                return this._cmdPaste_Command;
            }
        }

        /// <summary>
        /// Resolved DataPath
        /// </summary>
        public CxvLogicalPropertyData cmdPaste_CommandCanExecute
        {
            get
            {
                return this.GetValue(cmdPaste_CommandCanExecuteProperty) as CxvLogicalPropertyData;
            }
        }

        #endregion
    }
}
