/*
 * Defines a tab page that COM clients can create by its ProgId and that uses
 * MMGeneric_Subobj_ViewModel as its view model.
 */
using BelneLia.LanroVex.MMControls;

using System.Windows.Controls;

namespace BelneLia.LanroVex.MMForms.Generic
{
    /// <summary>
    /// Interaction logic for MMGeneric_Subobj.xaml
    /// </summary>
    [System.Runtime.InteropServices.ProgId("MMGeneric.MMGeneric_Subobj")]
    public partial class MMGeneric_Subobj : MMTabPage
    {
        public MMGeneric_Subobj() 
            : base()
        {
            // The view model type is set before InitializeComponent builds the XAML content.
            this.ViewModelType = typeof(MMGeneric_Subobj_ViewModel);
            this.InitializeComponent();
        }       
    }
}
