/*
 * Pastable sensor input tab page that widens where drops are accepted: besides the base rule, a
 * drop anywhere inside the scroll area named gridVariables is also allowed.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Controls;
using BelneLia.LanroVex.MMControls;

namespace BelneLia.LanroVex.MMForms.HybridModels.Sensor
{
    [ProgId("MMSensor.MMSensor_Input")]
    public partial class MMSensor_Input : MMTabPagePastable
    {
        public MMSensor_Input()
        {
            InitializeComponent();
            ViewModelType = typeof(MMSensor_Input_ViewModel);
        }

        protected override bool IsAllowedPasteTarget(DragEventArgs e)
        {
            var isAllowed = base.IsAllowedPasteTarget(e);
            if (!isAllowed)
            {
                // This runs only when the base check refuses. It walks up from the drop's original
                // source to an MMScrollAreaMS ancestor and compares that ancestor's name exactly.
                var scrollArea = Infragistics.Windows.Utilities.GetAncestorFromType(e.OriginalSource as DependencyObject, typeof(MMScrollAreaMS), false) as MMScrollAreaMS;
                isAllowed = scrollArea != null && String.Equals(scrollArea.Name, "gridVariables");
            }
            return isAllowed;
        }
    }
}
