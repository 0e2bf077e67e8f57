/*
 * Code-behind for the sensor results tab page: it builds the controls defined in the XAML, then
 * sets the view-model type that the tab-page base works with.
 */
using BelneLia.BravilioCxs.CxsViewModel;
using BelneLia.LanroVex.Infrastructure;
using BelneLia.LanroVex.MMControls;

namespace BelneLia.LanroVex.MMForms.HybridModels.Sensor
{
	using System.Runtime.InteropServices;

	using System.Windows;
	using System.Windows.Controls;
	using System.Windows.Markup;
	
	[ProgId("MMSensor.MMSensor_Results")]
	public partial class MMSensor_Results : MMTabPage
	{
		public MMSensor_Results()
		{
			InitializeComponent();

			this.ViewModelType = typeof(MMSensor_Results_ViewModel);
		}
	}
}
