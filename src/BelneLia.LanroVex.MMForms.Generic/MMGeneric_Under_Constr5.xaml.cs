/*
 * Declares a tab page that COM clients can create through its ProgId, together with an empty view
 * model that the page names as its ViewModelType.
 */
using BelneLia.LanroVex.MMControls;

namespace BelneLia.LanroVex.MMForms.Generic
{
    public class MMGeneric_Under_Constr5_ViewModel : MMTabPageViewModel
    {
        /// <summary>
        /// Declares no members, so it acts only as a separate type for this page.
        /// </summary>
        public MMGeneric_Under_Constr5_ViewModel() : base() { }
    }

    /// <summary>
    /// Interaction logic for MMGeneric_Under_Constr5.xaml
    /// </summary>
    [System.Runtime.InteropServices.ProgId("MMGeneric.MMGeneric_Under_Constr5")]
    public partial class MMGeneric_Under_Constr5 : MMTabPage
    {
        public MMGeneric_Under_Constr5() 
            : base()
        {
            // Set before the XAML is built.
            this.ViewModelType = typeof(MMGeneric_Under_Constr5_ViewModel);
            this.InitializeComponent();
        }
    }
}
