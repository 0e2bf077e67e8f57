using BelneLia.BravilioCxs.CxsViewModel.ViewData;
using BelneLia.LanroVex.Infrastructure;
using BelneLia.WpfControls.Engineering;
using System.Windows;

namespace BelneLia.LanroVex.MMForms.HybridModels
{
    public class HybridVariableListPresenter : IHybridVariableListPresenter
    {
        /// <summary>
        /// Opens the variable dialog only when the element is an AesXamValueEdit over variable data;
        /// any other element or null shows nothing.
        /// </summary>
        public bool? ExecuteListVariables(UIElement inputElement = null)
        {
            AesXamValueEdit valueEdit = inputElement as AesXamValueEdit;
            if (valueEdit != null && valueEdit.Variable is CxvVariableData)
            {
                var varData = valueEdit.Variable as CxvVariableData;
                HybridVariablesDialog varDialog = new HybridVariablesDialog(varData);
                varDialog.ShowDialog();
            }

            // Always returns false, even after the user selects a variable; the dialog writes the
            // choice back itself.
            return false;
        }
    }
}
