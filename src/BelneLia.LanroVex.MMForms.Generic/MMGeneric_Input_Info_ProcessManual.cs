/*
 * Hosts a tab page whose constructor sets the view model type to
 * MMGeneric_Input_Info_ProcessManual_ViewModel and then builds the page's visual content.
 */
using System.Windows;
using System.Windows.Controls;
using System.Runtime.InteropServices;

using BelneLia.LanroVex.MMControls;
using BelneLia.LanroVex.MMControls.CompositeEvents;
using BelneLia.BravilioCxs.CxsViewModel;
using BelneLia.BravilioCxs.CxsViewModel.ViewData;

namespace BelneLia.LanroVex.MMForms.Generic
{
    /// <summary>
    /// MMGeneric_Input_Info_ProcessManual
    /// </summary>
    [ProgId("MMGeneric.MMGeneric_Input_Info_ProcessManual")]
    public partial class MMGeneric_Input_Info_ProcessManual : MMTabPage
    {
        public MMGeneric_Input_Info_ProcessManual()
        {
            // ViewModelType is assigned before InitializeComponent, so the view model type is
            // already set while the page is being built.
            ViewModelType = typeof(MMGeneric_Input_Info_ProcessManual_ViewModel);
            InitializeComponent();
        }
    }
}
