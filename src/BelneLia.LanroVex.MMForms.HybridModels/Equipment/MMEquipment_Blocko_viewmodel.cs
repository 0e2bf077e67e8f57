/*
 * View model for a tab page. Five variable declarations map entries under the main CC Nodes data
 * path. Three tab item declarations point back at those variables by their registered names with
 * an @ prefix, not at data paths directly. Every public property is a read-only getter over
 * GetValue with its matching declaration.
 */
using BelneLia.BravilioCxs.CxsViewModel;
using BelneLia.LanroVex.MMControls;

// ReSharper disable once CheckNamespace
namespace BelneLia.LanroVex.MMForms.HybridModels.Equipment
{
	public class MMEquipment_Blocko_ViewModel : MMTabPageViewModel
	{
		public static readonly CxvPropertyDeclaration bkop_Property = CxvPropertyDeclaration.Register("bkop", typeof(MMEquipment_Blocko_ViewModel),
			new CxvVariableProperty { DataPath = "@main.CC Nodes.BKOP" });

		public static readonly CxvPropertyDeclaration bkop2_Property = CxvPropertyDeclaration.Register("bkop2", typeof(MMEquipment_Blocko_ViewModel),
			new CxvVariableProperty { DataPath = "@main.CC Nodes.BKOP2" });

		public static readonly CxvPropertyDeclaration prop_e_Property = CxvPropertyDeclaration.Register("prop_e", typeof(MMEquipment_Blocko_ViewModel),
			new CxvVariableProperty { DataPath = "@main.CC Nodes.ENTBLKPR" });

		public static readonly CxvPropertyDeclaration diag_e_Property = CxvPropertyDeclaration.Register("diag_e", typeof(MMEquipment_Blocko_ViewModel),
			new CxvVariableProperty { DataPath = "@main.CC Nodes.ENTBLKDG" });

		public static readonly CxvPropertyDeclaration rep1_e_Property = CxvPropertyDeclaration.Register("rep1_e", typeof(MMEquipment_Blocko_ViewModel),
			new CxvVariableProperty { DataPath = "@main.CC Nodes.ENTBLKRP" });

		/// <summary>
		/// This tab's complete paths list both bkop variables and its entered path lists prop_e. If
		/// any of those registered names is renamed without updating these strings, the tab loses
		/// its link to that variable.
		/// </summary>
		public static readonly CxvPropertyDeclaration tab0_var_Property = CxvPropertyDeclaration.Register("tab0_var", typeof(MMEquipment_Blocko_ViewModel),
			new CxvTabItemProperty { CompleteDataPaths = { "@bkop", "@bkop2" }, EnteredDataPaths = { "@prop_e" } });

		/// <summary>
		/// This tab and the next each carry a single entered path and no complete paths.
		/// </summary>
		public static readonly CxvPropertyDeclaration tab2_var_Property = CxvPropertyDeclaration.Register("tab2_var", typeof(MMEquipment_Blocko_ViewModel),
			new CxvTabItemProperty { EnteredDataPaths = { "@diag_e" } });

		public static readonly CxvPropertyDeclaration tab3_var_Property = CxvPropertyDeclaration.Register("tab3_var", typeof(MMEquipment_Blocko_ViewModel),
			new CxvTabItemProperty { EnteredDataPaths = { "@rep1_e" } });

		public MMEquipment_Blocko_ViewModel()
		{
		}

		/// <summary>
		/// Values come back untyped as object, so callers must cast them to whatever type the
		/// underlying data holds.
		/// </summary>
		public object bkop
		{
			get { return GetValue(bkop_Property); }
		}

		public object bkop2
		{
			get { return GetValue(bkop2_Property); }
		}

		public object prop_e
		{
			get { return GetValue(prop_e_Property); }
		}

		public object diag_e
		{
			get { return GetValue(diag_e_Property); }
		}

		public object rep1_e
		{
			get { return GetValue(rep1_e_Property); }
		}

		public object tab0_var
		{
			get { return GetValue(tab0_var_Property); }
		}

		public object tab2_var
		{
			get { return GetValue(tab2_var_Property); }
		}

		public object tab3_var
		{
			get { return GetValue(tab3_var_Property); }
		}
	}
}
