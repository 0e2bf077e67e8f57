/*
 * View model for the sensor input page; it adds nothing to the base tab page view model.
 */
using BelneLia.BravilioCxs.CxsViewModel;
using BelneLia.LanroVex.MMControls;

// ReSharper disable once CheckNamespace
namespace BelneLia.LanroVex.MMForms.HybridModels.Sensor
{
	public partial class MMSensor_Input_ViewModel : MMTabPageViewModel
	{
		public MMSensor_Input_ViewModel()
		{
		}
	}
}
