/*
 * Code-behind for a tab page that names MMGeneric_BlockO_Diagno_ViewModel as its view model type
 * and then builds its XAML-defined content; the ProgId attribute exposes it to COM.
 */
using BelneLia.LanroVex.MMControls;
using System.Runtime.InteropServices;

namespace BelneLia.LanroVex.MMForms.Generic
{
    [ProgId("MMGeneric.MMGeneric_BlockO_Diagno")]
    public partial class MMGeneric_BlockO_Diagno : MMTabPage
    {
        public MMGeneric_BlockO_Diagno()
        {
            ViewModelType = typeof(MMGeneric_BlockO_Diagno_ViewModel);
            // Required to initialize variables
            InitializeComponent();
        }
    }
}
