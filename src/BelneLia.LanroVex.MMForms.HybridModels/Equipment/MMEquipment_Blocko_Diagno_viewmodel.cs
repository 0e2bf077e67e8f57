/*
 * View model for a diagnostics page that exposes three read-only values, each tied to a level
 * entry under the main Input data path. Each getter reads its value from the base class through
 * GetValue, using the matching static declaration.
 */
using BelneLia.BravilioCxs.CxsViewModel;
using BelneLia.LanroVex.MMControls;

// ReSharper disable once CheckNamespace
namespace BelneLia.LanroVex.MMForms.HybridModels.Equipment
{
	public class MMEquipment_Blocko_Diagno_ViewModel : MMTabPageViewModel
	{
		public static readonly CxvPropertyDeclaration sldSimulation_var1_Property = CxvPropertyDeclaration.Register("sldSimulation_var1", typeof(MMEquipment_Blocko_Diagno_ViewModel),
			new CxvVariableProperty { DataPath = "@main.Input.SIM_LEVEL" });

		public static readonly CxvPropertyDeclaration sldStream_var1_Property = CxvPropertyDeclaration.Register("sldStream_var1", typeof(MMEquipment_Blocko_Diagno_ViewModel),
			new CxvVariableProperty { DataPath = "@main.Input.STREAM_LEVEL" });

		public static readonly CxvPropertyDeclaration sldScreen_var1_Property = CxvPropertyDeclaration.Register("sldScreen_var1", typeof(MMEquipment_Blocko_Diagno_ViewModel),
			new CxvVariableProperty { DataPath = "@main.Input.TERM_LEVEL" });

		public MMEquipment_Blocko_Diagno_ViewModel()
		{
		}

		/// <summary>
		/// There is no setter, so the view can show this value but cannot write it back through
		/// this property.
		/// </summary>
		public object sldSimulation_var1
		{
			get { return GetValue(sldSimulation_var1_Property); }
		}

		public object sldStream_var1
		{
			get { return GetValue(sldStream_var1_Property); }
		}

		public object sldScreen_var1
		{
			get { return GetValue(sldScreen_var1_Property); }
		}
	}
}
