/*
 * Defines a tabbed setup page and its view model. The view model reads two values from the main
 * object's CC Nodes data and declares two tab items that reference those values. The page class
 * links itself to that view model.
 */
using BelneLia.BravilioCxs.CxsViewModel;
using BelneLia.LanroVex.MMControls;
using System.Runtime.InteropServices;
using System.Windows.Controls;

namespace BelneLia.LanroVex.MMForms.HybridModels.Sensor
{
    public class MMSensor_Setup_ViewModel : MMTabPageViewModel
    {
		public object SPEC
		{
			get { return GetValue(SPEC_Property); }
		}
		public static readonly CxvPropertyDeclaration SPEC_Property = CxvPropertyDeclaration.Register("SPEC", typeof(MMSensor_Setup_ViewModel),
			new CxvVariableProperty
			{
						DataPath = "@main.CC Nodes.SPEC",
			});

		public object ENTDG
		{
			get { return GetValue(ENTDG_Property); }
		}
		public static readonly CxvPropertyDeclaration ENTDG_Property = CxvPropertyDeclaration.Register("ENTDG", typeof(MMSensor_Setup_ViewModel),
			new CxvVariableProperty
			{
						DataPath = "@main.CC Nodes.ENTDG",
			});

		public object tab1_var
		{
			get { return GetValue(tab1_var_Property); }
		}
		/// <summary>
		/// Both tab declarations write their paths as an @ prefix plus the name of a property
		/// registered in this class: the first lists SPEC under CompleteDataPaths, the second lists
		/// ENTDG under EnteredDataPaths.
		/// </summary>
		public static readonly CxvPropertyDeclaration tab1_var_Property = CxvPropertyDeclaration.Register("tab1_var", typeof(MMSensor_Setup_ViewModel),
			new CxvTabItemProperty
			{
				CompleteDataPaths = { "@SPEC"},
			}); 

		public object tab2_var
		{
			get { return GetValue(tab2_var_Property); }
		}
		public static readonly CxvPropertyDeclaration tab2_var_Property = CxvPropertyDeclaration.Register("tab2_var", typeof(MMSensor_Setup_ViewModel),
			new CxvTabItemProperty
			{
				EnteredDataPaths = { "@ENTDG"},
			}); 
	}

	[ProgId("MMSensor.MMSensor_Setup")]
	public partial class MMSensor_Setup : MMTabTemplate
	{
		/// <summary>
		/// Here InitializeComponent runs before the view model type is assigned, the reverse of the
		/// diagnostics page.
		/// </summary>
		public MMSensor_Setup()
		{
			this.InitializeComponent();
			this.ViewModelType = typeof(MMSensor_Setup_ViewModel);
		}
	}
}
