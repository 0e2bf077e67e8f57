/*
 * Tab page for object information with a units setting. Its constructor only sets the view model
 * type to MMGeneric_Input_Info_WithUnits_ViewModel and then loads its XAML. The ProgId attribute
 * registers the class under a COM name.
 */
using BelneLia.LanroVex.Localization;
using i18nN = BelneLia.LanroVex.Localization.ApwnGenericResource;
using BelneLia.BravilioCxs;
using BelneLia.BravilioCxs.CxsViewModel;
using BelneLia.LanroVex.MMControls;
using BelneLia.WpfControls.Engineering;
using Infragistics.Windows.DataPresenter;
using System.Windows;
using System.Windows.Controls;
using System.Runtime.InteropServices;

namespace BelneLia.LanroVex.MMForms.Generic
{
	/// <summary>
	/// Interaction logic for MMGeneric_Input_Info_WithUnits.xaml
	/// </summary>
	[ProgId("MMGeneric.MMGeneric_Input_Info_WithUnits")]
    public partial class MMGeneric_Input_Info_WithUnits : MMTabPage
	{
		public MMGeneric_Input_Info_WithUnits()
		{
			this.ViewModelType = typeof(MMGeneric_Input_Info_WithUnits_ViewModel);
			this.InitializeComponent();
		}

	}
}
