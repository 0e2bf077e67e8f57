/*
 * Tab page that names its view model type when built and, once loaded, collapses the hide and
 * reveal buttons when the enclosing container's header matches the localized custom forms browser
 * caption.
 */
namespace BelneLia.LanroVex.MMForms.Generic
{
    using BelneLia.LanroVex.Localization;
    using System.Runtime.InteropServices;
    using System.Windows;
    using BelneLia.LanroVex.MMControls;
    using System.Windows.Threading;

    [ProgId("MMGeneric.MMGeneric_List1D")]
    public partial class MMGeneric_List1D : MMTabPage
    {
        public MMGeneric_List1D()
        {
            this.ViewModelType = typeof(MMGeneric_List1D_ViewModel);
            // The header check waits for Loaded, since the ancestor container can be found only
            // after the page joins the visual tree.
            this.Loaded += MMGeneric_List1D_Loaded;
            InitializeComponent();
        }

        private void MMGeneric_List1D_Loaded(object sender, RoutedEventArgs e)
        {
            dynamic outerContainer = Infragistics.Windows.Utilities.GetAncestorFromType(this, typeof(System.Windows.Controls.ContentControl), true);
            // Header is compared as text.
            if (outerContainer.Header.ToString().Equals(ApwnResources.BrowserCustomForms))
            {
                cmdHide.Visibility = Visibility.Collapsed;
                cmdReveal.Visibility = Visibility.Collapsed;
            }
        }
    }
}
