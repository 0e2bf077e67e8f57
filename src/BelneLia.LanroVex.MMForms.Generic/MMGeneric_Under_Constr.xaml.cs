/*
 * Declares an empty view model and a tab page, creatable through COM by its ProgId, that names
 * that view model as its ViewModelType.
 */
using BelneLia.LanroVex.MMControls;

namespace BelneLia.LanroVex.MMForms.Generic
{
    public class MMGeneric_Under_Constr_ViewModel : MMTabPageViewModel
    {
        /// <summary>
        /// Behaves exactly like MMTabPageViewModel; the explicit base() call adds nothing.
        /// </summary>
        public MMGeneric_Under_Constr_ViewModel() : base() { }
    }

    /// <summary>
    /// Interaction logic for MMGeneric_Under_Constr.xaml
    /// </summary>
    [System.Runtime.InteropServices.ProgId("MMGeneric.MMGeneric_Under_Constr")]
    public partial class MMGeneric_Under_Constr : MMTabPage
    {
        public MMGeneric_Under_Constr() 
            : base()
        {
            // The type is recorded before InitializeComponent runs.
            this.ViewModelType = typeof(MMGeneric_Under_Constr_ViewModel);
            this.InitializeComponent();
        }
    }
}
