/*
 * Code-behind for a tab page that records its view model type and, once loaded, collapses the hide
 * and reveal buttons when its hosting ContentControl's header matches the custom-forms resource
 * text.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Runtime.InteropServices;

using Infragistics.Windows;
using BelneLia.LanroVex.MMControls;
using BelneLia.LanroVex.Localization;

namespace BelneLia.LanroVex.MMForms.Generic
{
    [ProgId("MMGeneric.MMGeneric_List1D_withCheckBox")]
    public partial class MMGeneric_List1D_withCheckBox : MMTabPage

    {
        public MMGeneric_List1D_withCheckBox()
		{
            ViewModelType = typeof(MMGeneric_List1D_withCheckBox_ViewModel);
            Loaded += new RoutedEventHandler(MMGeneric_List1D_Loaded);
            InitializeComponent();
        }

        #region Event Handlers
        private void MMGeneric_List1D_Loaded(object sender, RoutedEventArgs e)
        {
            // First find the hosting ContentControl
            dynamic Host = Utilities.GetAncestorFromType(this, typeof(ContentControl), true);

            // Host is dynamic, so Header is bound at run time; a null ancestor or null header
            // throws here rather than skipping the check.
            if (Host.Header.ToString().Equals(ApwnResources.BrowserCustomForms))
            {
                cmdHide.Visibility = Visibility.Collapsed;
                cmdReveal.Visibility = Visibility.Collapsed;
            }
        }
        #endregion
    }

}
