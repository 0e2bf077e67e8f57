/*
 * Tab page for the results, registered under a COM ProgId. Its constructor names the view model
 * type, builds the XAML content, and then gives the results grid a read-only retriever.
 */
namespace BelneLia.LanroVex.MMForms.Generic
{
    using BelneLia.BravilioCxs.CxsViewModel;
    using BelneLia.LanroVex.MMControls;
    using System.Runtime.InteropServices;

    [ProgId("MMGeneric.MMGeneric_Hcurve_Result2")]
    public partial class MMGeneric_Hcurve_Result2 : BelneLia.LanroVex.MMControls.MMTabPage
    {
        public MMGeneric_Hcurve_Result2()
        {
            // The view model type is assigned before InitializeComponent, so it is already set
            // when the markup content is created.
            base.ViewModelType = typeof(MMGeneric_Hcurve_Result2_ViewModel);
            InitializeComponent();
            // Results are display-only: the grid gets a read-only retriever, and
            // LabelConverter.ConvertBack rejects write-back.
            grdResults.DataRetriever = new ReadOnlyViewModelDataRetriever();
        }
    }
}
