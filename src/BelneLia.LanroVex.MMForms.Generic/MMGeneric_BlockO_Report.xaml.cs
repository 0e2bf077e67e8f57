/*
 * Code-behind for the block report tab page. The constructor names
 * MMGeneric_BlockO_Report_ViewModel as the page's view model type and then builds the content
 * defined in XAML. The ProgId attribute gives the class a COM identity.
 */
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;
using BelneLia.LanroVex.MMControls;

namespace BelneLia.LanroVex.MMForms.Generic
{
    /// <summary>
    /// Interaction logic for MMGeneric_BlockO_Report.xaml
    /// </summary>
    [SuppressMessage("Microsoft.Interoperability", "CA1405:ComVisibleTypeBaseTypesShouldBeComVisible", Justification = "This has to be this way to interop with our other COM objects.")]
    [SuppressMessage("Microsoft.Interoperability", "CA1409:ComVisibleTypesShouldBeCreatable", Justification = "This has to be this way to interop with our other COM objects.")]
    [System.Runtime.InteropServices.ProgId("MMGeneric.MMGeneric_BlockO_Report")]
    public partial class MMGeneric_BlockO_Report : MMTabPage
    {
        public MMGeneric_BlockO_Report()
        {
            // ViewModelType is assigned before InitializeComponent, so it is already set while the
            // XAML content is being built.
            ViewModelType = typeof(MMGeneric_BlockO_Report_ViewModel);
            InitializeComponent();
        }
    }
}
