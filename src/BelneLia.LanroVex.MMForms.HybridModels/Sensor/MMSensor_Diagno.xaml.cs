/*
 * Defines a tab page whose view model exposes two read-only values, each bound by a data path to
 * an input variable of the main object, and a page class that links itself to that view model.
 */
using BelneLia.BravilioCxs.CxsViewModel;
using BelneLia.LanroVex.MMControls;
using System.Runtime.InteropServices;
using System.Windows.Controls;

namespace BelneLia.LanroVex.MMForms.HybridModels.Sensor
{
    public class MMSensor_Diagno_ViewModel : MMTabPageViewModel
    {
		public object sldSimulation_var1
		{
			get { return GetValue(sldSimulation_var1_Property); }
		}
		public static readonly CxvPropertyDeclaration sldSimulation_var1_Property = CxvPropertyDeclaration.Register("sldSimulation_var1", typeof(MMSensor_Diagno_ViewModel),
			new CxvVariableProperty
			{
						DataPath = "@main.Input.SIM_LEVEL",
			});

		public object sldScreen_var1
		{
			get { return GetValue(sldScreen_var1_Property); }
		}
		public static readonly CxvPropertyDeclaration sldScreen_var1_Property = CxvPropertyDeclaration.Register("sldScreen_var1", typeof(MMSensor_Diagno_ViewModel),
			new CxvVariableProperty
			{
						DataPath = "@main.Input.TERM_LEVEL",
			});
	}

	[ProgId("MMSensor.MMSensor_Diagno")]
	public partial class MMSensor_Diagno : MMTabPage
	{
		/// <summary>
		/// The ProgId attribute gives this page a COM ProgID; the constructor assigns the view
		/// model type before InitializeComponent runs.
		/// </summary>
		public MMSensor_Diagno()
		{
			this.ViewModelType = typeof(MMSensor_Diagno_ViewModel);
			this.InitializeComponent();
		}
	}
}
