/*
 * Code-behind for a tab page registered under a COM ProgId; its constructor ties the page to its
 * view model type and then builds the controls declared in markup.
 */
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Controls;
using BelneLia.BravilioCxs.CxsViewModel;
using BelneLia.LanroVex.MMControls;
using BelneLia.LanroVex.MMForms.HybridModels;
using System.Runtime.CompilerServices;

namespace BelneLia.LanroVex.MMForms.HybridModels.Equipment
{
    /// <summary>
    /// MMEquipment_Blocko_Diagno.xaml の相互作用ロジック
    /// </summary>
    [ProgId("MMEquipment.MMEquipment_Blocko_Diagno")]
    public partial class MMEquipment_Blocko_Diagno : MMTabPage
    {
        public MMEquipment_Blocko_Diagno()
        {
            // The view model type is set before InitializeComponent, so it is already in place
            // while the markup loads.
            ViewModelType = typeof(MMEquipment_Blocko_Diagno_ViewModel);
            InitializeComponent();
        }
    }
}
