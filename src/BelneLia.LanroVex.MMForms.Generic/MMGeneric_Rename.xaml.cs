/*
 * Code-behind for a tab page that names MMGeneric_Rename_ViewModel as its view model type and then
 * loads its XAML.
 */
using System.Windows;
using Unity;
using Microsoft.Practices.Composite.Events;
using BelneLia.BravilioCxs.CxsViewModel;
using BelneLia.BravilioCxs.CxsViewModel.ViewDataV2;
using BelneLia.LanroVex.MMControls;
using BelneLia.LanroVex.MMControls.CompositeEvents;
using BelneLia.BravilioCxs;
using BelneLia.WpfControls.Engineering;
using BelneLia.LanroVex.Localization;
using System.Runtime.InteropServices;

namespace BelneLia.LanroVex.MMForms.Generic {
    [ProgId("MMGeneric.MMGeneric_Rename")]
    public partial class MMGeneric_Rename : MMTabPage {
        
        public MMGeneric_Rename() {
            ViewModelType = typeof(MMGeneric_Rename_ViewModel);
            InitializeComponent();
        }        
    }
}
