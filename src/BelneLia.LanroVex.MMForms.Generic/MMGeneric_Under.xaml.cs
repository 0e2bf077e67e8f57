/*
 * Pairs a view model with no members of its own with a COM-creatable tab page that names it as its
 * view model type.
 */
using BelneLia.LanroVex.MMControls;

namespace BelneLia.LanroVex.MMForms.Generic
{
    /// <summary>
    /// Adds nothing to MMTabPageViewModel; its only effect is a distinct type for this page.
    /// </summary>
    public class MMGeneric_Under_ViewModel: MMTabPageViewModel
    {
        public MMGeneric_Under_ViewModel() { }
    }

    /// <summary>
    /// Interaction logic for MMGeneric_Under.xaml
    /// </summary>
    [System.Runtime.InteropServices.ProgId("MMGeneric.MMGeneric_Under")]
    public partial class MMGeneric_Under : MMTabPage
    {
        public MMGeneric_Under()
            : base()
        {
            // Assigned before the XAML is loaded.
            this.ViewModelType = typeof(MMGeneric_Under_ViewModel);
            this.InitializeComponent();
        }
    }
}
