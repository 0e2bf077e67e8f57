/*
 * A tab-page view model that registers bindable property declarations, each tied to a data path
 * under @main.Input, and reads their current values through GetValue. Two are multi-map properties
 * that pair display choices with stored codes, one is a text heading and one a plain variable.
 * Most declarations are assigned in the static constructor, so they exist before any instance
 * reads them. A lazily built command closes the form.
 */
using System.Windows.Input;
using BelneLia.BravilioCxs;
using BelneLia.BravilioCxs.CxsViewModel;
using BelneLia.LanroVex.MMControls;

namespace BelneLia.LanroVex.MMForms.Generic
{
	public class MMGeneric_Hcurve_TabDB_ViewModel : MMTabPageViewModel
	{
		/// <summary>
		/// Stays null until the cmdClose_Command getter first runs, then holds that one command for
		/// every later read.
		/// </summary>
		private ICommand _cmdClose_Command;

		/// <summary>
		/// Assigned by a field initializer, which runs before the static constructor body that
		/// registers the remaining declarations.
		/// </summary>
		public static readonly CxvPropertyDeclaration MMSpinBox1_lines_Property = CxvPropertyDeclaration.Register("MMSpinBox1_lines", typeof(MMGeneric_Hcurve_TabDB_ViewModel), new CxvVariableProperty
		{
			DataPath = "@main.Input.@_123LINES.@id"
		});

		public ICommand cmdClose_Command
		{
			get
			{
				// Builds the command on first access only, so later reads return the same instance
				// wrapping cmdClose_CommandExecute.
				if (_cmdClose_Command == null)
				{
					_cmdClose_Command = new CxvDelegateCommand<object>(cmdClose_CommandExecute);
				}
				return _cmdClose_Command;
			}
		}

		/// <summary>
		/// Each of these getters reads through GetValue with its registered declaration instead of
		/// keeping its own field.
		/// </summary>
		public object MMSpinBox1_lines => GetValue(MMSpinBox1_lines_Property);

		public object lbtuHeading_var1 => GetValue(lbtuHeading_var1_Property);
		/// <summary>
		/// These have no initializers; the static constructor assigns them, as well as
		/// lbtuHeading_var1_Property below.
		/// </summary>
		public static readonly CxvPropertyDeclaration ogrNumFor_MultiMap_Property;
		public static readonly CxvPropertyDeclaration ogrTableWidth_MultiMap_Property;

		public object ogrNumFor_MultiMap => GetValue(ogrNumFor_MultiMap_Property);

		public object ogrTableWidth_MultiMap => GetValue(ogrTableWidth_MultiMap_Property);

		public static readonly CxvPropertyDeclaration lbtuHeading_var1_Property;

		/// <summary>
		/// Ignores its parameter and calls the base CloseForm.
		/// </summary>
		private void cmdClose_CommandExecute(object parameter)
		{
			CloseForm();
		}

		public MMGeneric_Hcurve_TabDB_ViewModel()
		{
		}

		static MMGeneric_Hcurve_TabDB_ViewModel()
		{
			// The number-format map has one variable on the @main.Input.@_123HIGHPREC.@id path and
			// two options, each giving that variable its own code.
			CxvMultiMapProperty numberFormatMap = new CxvMultiMapProperty();
			numberFormatMap.Variables.Add(new CxvMultiMapVariable
			{
				Name = "ogrNumFor_display",
				DataPath = "@main.Input.@_123HIGHPREC.@id"
			});
			numberFormatMap.Options.Add(new CxvMultiMapOption
			{
				Display = "5 significant figures",
				DisplayResourceKey = "MMGeneric_Hcurve_TabDB_ViewModel__CxvMultiMapOption_Display_5_significant_figures",
				Value = "ogrNumFor_MultiMapOption_1",
				Values =
				{
					new CxvMultiMapValue
					{
						// Names the variable added above, linking this option's code STD to the
						// HIGHPREC data path.
						Variable = "ogrNumFor_display",
						Value = "STD"
					}
				}
			});
			// Option ogrNumFor_MultiMapOption_2 pairs the same variable with HIGH instead of STD.
			numberFormatMap.Options.Add(new CxvMultiMapOption
			{
				Display = "7 significant figures",
				DisplayResourceKey = "MMGeneric_Hcurve_TabDB_ViewModel__CxvMultiMapOption_Display_7_significant_figures",
				Value = "ogrNumFor_MultiMapOption_2",
				Values =
				{
					new CxvMultiMapValue
					{
						Variable = "ogrNumFor_display",
						Value = "HIGH"
					}
				}
			});
			ogrNumFor_MultiMap_Property = CxvPropertyDeclaration.Register("ogrNumFor_MultiMap", typeof(MMGeneric_Hcurve_TabDB_ViewModel), numberFormatMap);
			// The table-width map follows the same pattern: variable ogrTableWidth_display on the
			// @_123WIDE path, with option 1 mapped to NO and option 2 to YES.
			CxvMultiMapProperty tableWidthMap = new CxvMultiMapProperty();
			tableWidthMap.Variables.Add(new CxvMultiMapVariable
			{
				Name = "ogrTableWidth_display",
				DataPath = "@main.Input.@_123WIDE.@id"
			});
			tableWidthMap.Options.Add(new CxvMultiMapOption
			{
				Display = "80 characters",
				DisplayResourceKey = "MMGeneric_Hcurve_TabDB_ViewModel__CxvMultiMapOption_Display_80_columns",
				Value = "ogrTableWidth_MultiMapOption_1",
				Values =
				{
					new CxvMultiMapValue
					{
						// This Variable string matches the Name given above, which ties the option
						// to the WIDE path.
						Variable = "ogrTableWidth_display",
						Value = "NO"
					}
				}
			});
			tableWidthMap.Options.Add(new CxvMultiMapOption
			{
				Display = "132 characters",
				DisplayResourceKey = "MMGeneric_Hcurve_TabDB_ViewModel__CxvMultiMapOption_Display_132_columns",
				Value = "ogrTableWidth_MultiMapOption_2",
				Values =
				{
					new CxvMultiMapValue
					{
						Variable = "ogrTableWidth_display",
						Value = "YES"
					}
				}
			});
			// Registered only after both options are added, so the declaration is given the
			// complete map.
			ogrTableWidth_MultiMap_Property = CxvPropertyDeclaration.Register("ogrTableWidth_MultiMap", typeof(MMGeneric_Hcurve_TabDB_ViewModel), tableWidthMap);
			// The heading is exposed as text and displayed in mixed case.
			lbtuHeading_var1_Property = CxvPropertyDeclaration.Register("lbtuHeading_var1", typeof(MMGeneric_Hcurve_TabDB_ViewModel), new CxvVariableProperty
			{
				ExposeAs = CxvVariableTypeCode.String,
				DataPath = "@main.Input.@_123HEADING.@id",
				DisplayedCase = CxsDisplayedCase.Mixed
			});
		}
	}
}
