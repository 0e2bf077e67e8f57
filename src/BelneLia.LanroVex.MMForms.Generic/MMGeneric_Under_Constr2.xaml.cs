/*
 * Defines a COM-creatable tab page and a view model with no members of its own, which the page
 * names as its view model type when it is constructed.
 */
using BelneLia.LanroVex.MMControls;

namespace BelneLia.LanroVex.MMForms.Generic
{
    public class MMGeneric_Under_Constr2_ViewModel : MMTabPageViewModel
    {
        /// <summary>
        /// Inherits all of its behaviour from MMTabPageViewModel.
        /// </summary>
        public MMGeneric_Under_Constr2_ViewModel() : base() { }
    }

    /// <summary>
    /// Interaction logic for MMGeneric_Under_Constr2.xaml
    /// </summary>
    [System.Runtime.InteropServices.ProgId("MMGeneric.MMGeneric_Under_Constr2")]
    public partial class MMGeneric_Under_Constr2 : MMTabPage
    {
        public MMGeneric_Under_Constr2()
            : base()
        {
            // ViewModelType is assigned ahead of InitializeComponent.
            this.ViewModelType = typeof(MMGeneric_Under_Constr2_ViewModel);
            this.InitializeComponent();
        }
    }
}
