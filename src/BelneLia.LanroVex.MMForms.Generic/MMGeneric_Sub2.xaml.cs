/*
 * A tab page that takes MMGeneric_Sub2_ViewModel, the child-grid view model with its node
 * commands, as its view model.
 */
namespace BelneLia.LanroVex.MMForms.Generic
{
using System.Runtime.InteropServices;
using System.Windows;
using BelneLia.BravilioCxs;
using BelneLia.BravilioCxs.CxsViewModel;
using BelneLia.BravilioCxs.CxsViewModel.Converters;
using BelneLia.BravilioCxs.CxsViewModel.ViewData;
using BelneLia.LanroVex.MMControls;
using BelneLia.LanroVex.MMControls.BravilioObject;
using Microsoft.Practices.Composite.Presentation.Commands;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;


	// >>>> USER CODE BLOCK: PartialClassAttributes
	// <<<< USER CODE BLOCK: PartialClassAttributes

[ProgId("MMGeneric.MMGeneric_Sub2")]
public partial class MMGeneric_Sub2 : MMTabPage
{
	public MMGeneric_Sub2()
	{
		// The view model type is set before InitializeComponent loads the markup.
		this.ViewModelType = typeof(MMGeneric_Sub2_ViewModel);
		this.InitializeComponent();
	}
	// >>>>>>>> USER CODE BLOCK: MMGeneric_Sub2InitializeComponent
	// <<<<<<<< USER CODE BLOCK: MMGeneric_Sub2InitializeComponent
}
}
