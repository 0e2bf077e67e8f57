/*
 * A tab page registered for COM under a ProgId; its constructor names MMGeneric_Balanc_ViewModel
 * as its view model type and then loads its markup.
 */
using System.Windows;
using System.Windows.Controls;
using BelneLia.BravilioCxs;
using BelneLia.BravilioCxs.CxsViewModel;
using BelneLia.BravilioCxs.CxsViewModel.ViewData;
using BelneLia.LanroVex.Localization;
using BelneLia.LanroVex.MMControls;
using BelneLia.Engineering.GridControls;
using BelneLia.WpfControls.Engineering;
using Infragistics.Windows.Controls;
using System.Runtime.InteropServices;
using Microsoft.Practices.Composite.Presentation.Commands;

namespace BelneLia.LanroVex.MMForms.Generic
{
    [ProgId("MMGeneric.MMGeneric_Balanc")]
	public partial class MMGeneric_Balanc : MMTabPage
	{
        public MMGeneric_Balanc()
		{
            // ViewModelType is assigned before InitializeComponent, so the type is already set
            // while the markup loads.
            this.ViewModelType = typeof(MMGeneric_Balanc_ViewModel);
			InitializeComponent();
		}
	}
}
