/*
 * Hosts a tab page bound to MMGeneric_Input_Info_WithDimUnits_ViewModel, which supplies the name,
 * type, description, comments and units set shown on it.
 */
using System.Windows;
using System.Windows.Controls;
using System.Runtime.InteropServices;
using BelneLia.LanroVex.MMControls;
using BelneLia.BravilioCxs.CxsViewModel;
using BelneLia.BravilioCxs.CxsViewModel.ViewData;
using BelneLia.BravilioCxs;
using BelneLia.LanroVex.MMControls.CompositeEvents;

namespace BelneLia.LanroVex.MMForms.Generic
{
    /// <summary>
    /// MMGeneric_Input_Info_WithDimUnits
    /// </summary>
    [ProgId("MMGeneric.MMGeneric_Input_Info_WithDimUnits")]
    public partial class MMGeneric_Input_Info_WithDimUnits : MMTabPage
    {
        public MMGeneric_Input_Info_WithDimUnits()
        {
            // ViewModelType is assigned before InitializeComponent, so the view model type is
            // already set while the page is being built.
            ViewModelType = typeof(MMGeneric_Input_Info_WithDimUnits_ViewModel);
            InitializeComponent();
        }
    }
}
