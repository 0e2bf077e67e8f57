/*
 * Tab page code-behind that pairs the BlockO_Proper view with MMGeneric_BlockO_Proper_ViewModel:
 * the constructor assigns ViewModelType, then InitializeComponent loads the XAML, and the ProgId
 * attribute names the class for COM.
 */
using BelneLia.LanroVex.MMControls;
using System.Runtime.InteropServices;
using System.Windows.Controls;

namespace BelneLia.LanroVex.MMForms.Generic
{
    [ProgId("MMGeneric.MMGeneric_BlockO_Proper")]
    public partial class MMGeneric_BlockO_Proper : MMTabPage
    {
        public MMGeneric_BlockO_Proper()
        {
            ViewModelType = typeof(MMGeneric_BlockO_Proper_ViewModel);
            // Required to initialize variables
            InitializeComponent();
        }
    }
}
