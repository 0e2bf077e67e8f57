using System.Collections.Generic;
using BelneLia.BravilioCxs.CxsViewModel;
using BelneLia.LanroVex.MMControls;

// ReSharper disable once CheckNamespace
namespace BelneLia.LanroVex.MMForms.HybridModels.Sensor
{
	/// <summary>
	/// The sensor's input variables, one row per child of IN_MODELVAR. Each row keeps the reference
	/// of its variable (the variable type and the prompts) at the FVN_ nodes under the row's id.
	/// </summary>
	public partial class MMSensor_Input_ViewModel
	{
		public static readonly CxvPropertyDeclaration gridVariables_GridData_Property = CxvPropertyDeclaration.Register("gridVariables_GridData", typeof(MMSensor_Input_ViewModel),
			new CxvVectorProperty
			{
				ItemType = typeof(gridVariables_GridData_ItemTemplate),
				IndexBasis = new CxvChildCountIndexBasis
				{
					Name = "y",
					DataPath = "@main.Input.IN_MODELVAR",
					UseChildId = true,
				}
			});

		public object gridVariables_GridData
		{
			get { return GetValue(gridVariables_GridData_Property); }
		}

		/// <summary>
		/// One row of the variables grid. "y" is the id of the row's IN_MODELVAR child.
		/// </summary>
		public class gridVariables_GridData_ItemTemplate : MMViewModel
		{
			public static readonly CxvPropertyDeclaration mnuVarname_var1_Property = CxvPropertyDeclaration.Register("mnuVarname_var1", typeof(gridVariables_GridData_ItemTemplate),
				new CxvVariableProperty
				{
					IsReadOnly = true,
					DataPath = "@main.Input.IN_MODELVAR.@y",
				});

			/// <summary>
			/// The category the option group chose: its buttons ALL, BLOCK, STREAM, MODUT set it to
			/// otAll, otBlock, otStream, otUtility as numbers. It is kept on the row only; nothing
			/// is stored for it.
			/// </summary>
			public static readonly CxvPropertyDeclaration optCategory_var1_Property = CxvPropertyDeclaration.Register("optCategory_var1", typeof(gridVariables_GridData_ItemTemplate),
				new CxvParameterProperty
				{
					Parameter = "optCategory",
					IsLocal = true,
				});

			/// <summary>
			/// The variable that the hybrid browse editor lists the models' variables for. The
			/// dialog finds the type and the block beside it by swapping FVN_VARIABLE in this path.
			/// </summary>
			public static readonly CxvPropertyDeclaration txtHybBlockVar_var1_Property = CxvPropertyDeclaration.Register("txtHybBlockVar_var1", typeof(gridVariables_GridData_ItemTemplate),
				new CxvVariableProperty
				{
					DataPath = "@main.Input.FVN_VARIABLE.@y",
				});

			public static readonly CxvPropertyDeclaration cboVarTypevw_MultiMap_Property;

			/// <summary>
			/// The eight prompt rows edit the nodes named by the first eight prompts (Block ...
			/// Sentence).
			/// </summary>
			private static readonly CxvPropertyDeclaration[] txtRowsvw_var1_Properties = new CxvPropertyDeclaration[8];

			private static List<PromptType> Prompts
			{
				get { return MappingHelper.VAPromptInit(); }
			}

			/// <summary>
			/// Registers the prompt rows, and one list of variable types per category: the type
			/// combo shows the list whose category the row has chosen, ALL when none. Each type
			/// shows its mixed-case name and stores its upper-case key in FVN_VARTYPE.
			/// </summary>
			static gridVariables_GridData_ItemTemplate()
			{
				for (int i = 0; i < txtRowsvw_var1_Properties.Length; i++)
				{
					txtRowsvw_var1_Properties[i] = CxvPropertyDeclaration.Register("txtRowsvw_" + i + "_var1", typeof(gridVariables_GridData_ItemTemplate),
						new CxvVariableProperty { DataPath = "@main.Input." + Prompts[i].Variable + ".@y" });
				}

				CxvPropertySelector typeSelector = new CxvPropertySelector();
				foreach (ObjType category in new ObjType[] { ObjType.otBlock, ObjType.otStream, ObjType.otUtility, ObjType.otAll })
				{
					CxvMultiMapProperty typeMap = new CxvMultiMapProperty();
					typeMap.Variables.Add(new CxvMultiMapVariable
					{
						Name = "cboVarTypevw_var1",
						DataPath = "@main.Input.FVN_VARTYPE.@y"
					});
					foreach (VarType varType in MappingHelper.VAGetVarIndex(MappingHelper.VAVarTypeInit(null), category))
					{
						typeMap.Options.Add(new CxvMultiMapOption
						{
							Display = varType.MCase,
							Value = "cboVarTypevw_MultiMapOption_" + varType.UCase,
							Values =
							{
								new CxvMultiMapValue { Variable = "cboVarTypevw_var1", Value = varType.UCase }
							}
						});
					}
					CxvPropertyChoice choice = new CxvPropertyChoice { Property = typeMap };
					// The ALL list comes last and has no condition, so it is also the list of a row
					// that has chosen no category.
					if (category != ObjType.otAll)
					{
						choice.Conditions.Add(new CxvLogicalTest { Parameter = "optCategory", Value = (int)category });
					}
					typeSelector.Choices.Add(choice);
				}
				cboVarTypevw_MultiMap_Property = CxvPropertyDeclaration.Register("cboVarTypevw_MultiMap", typeof(gridVariables_GridData_ItemTemplate), typeSelector);
			}

			public object mnuVarname_var1
			{
				get { return GetValue(mnuVarname_var1_Property); }
			}

			public object optCategory_var1
			{
				get { return GetValue(optCategory_var1_Property); }
			}

			public object cboVarTypevw_MultiMap
			{
				get { return GetValue(cboVarTypevw_MultiMap_Property); }
			}

			public object txtHybBlockVar_var1
			{
				get { return GetValue(txtHybBlockVar_var1_Property); }
			}

			public object txtRowsvw_0_var1
			{
				get { return GetValue(txtRowsvw_var1_Properties[0]); }
			}

			public object txtRowsvw_1_var1
			{
				get { return GetValue(txtRowsvw_var1_Properties[1]); }
			}

			public object txtRowsvw_2_var1
			{
				get { return GetValue(txtRowsvw_var1_Properties[2]); }
			}

			public object txtRowsvw_3_var1
			{
				get { return GetValue(txtRowsvw_var1_Properties[3]); }
			}

			public object txtRowsvw_4_var1
			{
				get { return GetValue(txtRowsvw_var1_Properties[4]); }
			}

			public object txtRowsvw_5_var1
			{
				get { return GetValue(txtRowsvw_var1_Properties[5]); }
			}

			public object txtRowsvw_6_var1
			{
				get { return GetValue(txtRowsvw_var1_Properties[6]); }
			}

			/// <summary>
			/// The sentence, the only prompt row that is a text edit.
			/// </summary>
			public object txtRowsvw_7_var1
			{
				get { return GetValue(txtRowsvw_var1_Properties[7]); }
			}

			/// <summary>
			/// Each prompt row's label is its prompt's label.
			/// </summary>
			public string lblrowsvw_0_var1
			{
				get { return Prompts[0].Label; }
			}

			public string lblrowsvw_1_var1
			{
				get { return Prompts[1].Label; }
			}

			public string lblrowsvw_2_var1
			{
				get { return Prompts[2].Label; }
			}

			public string lblrowsvw_3_var1
			{
				get { return Prompts[3].Label; }
			}

			public string lblrowsvw_4_var1
			{
				get { return Prompts[4].Label; }
			}

			public string lblrowsvw_5_var1
			{
				get { return Prompts[5].Label; }
			}

			public string lblrowsvw_6_var1
			{
				get { return Prompts[6].Label; }
			}

			public string lblrowsvw_7_var1
			{
				get { return Prompts[7].Label; }
			}

			/// <summary>
			/// A new category changes the list the type combo shows.
			/// </summary>
			protected override void OnSubPropertyDataChanged(CxvPropertyDeclaration pd, string subPropertyName)
			{
				if (subPropertyName == "Value" && pd.Name == "optCategory_var1")
				{
					OnPropertyChanged("cboVarTypevw_MultiMap");
				}
				base.OnSubPropertyDataChanged(pd, subPropertyName);
			}
		}
	}
}
