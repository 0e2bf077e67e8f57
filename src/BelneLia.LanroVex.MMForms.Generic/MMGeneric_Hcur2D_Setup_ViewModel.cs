/*
 * Declares the bindings for a two-dimensional setup tab and keeps the parameters they depend on up
 * to date. Static property declarations map each control name to a data path or named parameter,
 * with optional enable and visibility tests. On every update, OnUpdateData fills in missing
 * parameters and chooses node names from the range option and independent variable. It then pushes
 * captions and result-column mappings. Many data paths contain segments such as @_123Optrg or
 * @_123CCIC whose names match parameters set there, so the bindings and the update method rely on
 * the same parameter names.
 */
using System;
using BelneLia.BravilioCxs;
using BelneLia.BravilioCxs.CxsViewModel;
using BelneLia.LanroVex.Localization.Properties;
using BelneLia.LanroVex.MMControls;

namespace BelneLia.LanroVex.MMForms.Generic
{
	/// <summary>
	/// Tab view model whose public properties only read values through GetValue, so all state lives
	/// in the registered declarations and the resolved parameters.
	/// </summary>
	public class MMGeneric_Hcur2D_Setup_ViewModel : MMTabPageViewModel
	{
		#region MultiMaps

		/// <summary>
		/// Radio-style group with one variable, ogrRange_var1, bound to the range-method node;
		/// choosing an option writes that option's value (NPOINT, INCREMENT or LIST) into the
		/// variable.
		/// </summary>
		public static readonly CxvPropertyDeclaration ogrRange_MultiMap_Property = CxvPropertyDeclaration.Register("ogrRange_MultiMap", typeof(MMGeneric_Hcur2D_Setup_ViewModel), new CxvMultiMapProperty
		{
			Variables =
			{
				new CxvMultiMapVariable { Name = "ogrRange_var1", DataPath = @"@main.Input.@_123Optrg.@id.@id2" }
			},
			Options =
			{
				new CxvMultiMapOption
				{
					// Display and Prompt hold fallback text, and the ResourceKey fields name
					// localized entries for the same text.
					Display = "Number of data points:",
					DisplayResourceKey = "MMGeneric_Hcur2D_Setup_ViewModel__CxvMultiMapOption_Display_Number_of_data_points_",
					Value = "ogrRange_MultiMapOption_1",
					Prompt = "Specify number of intermediate data points between inlet and outlet.",
					PromptResourceKey = "MMGeneric_Hcur2D_Setup_ViewModel__CxvMultiMapOption_Prompt_Specify_number_of_intermediate_data_point",
					Values = { new CxvMultiMapValue { Variable = "ogrRange_var1", Value = "NPOINT" } }
				},
				new CxvMultiMapOption
				{
					Display = "Increment size:",
					DisplayResourceKey = "MMGeneric_Hcur2D_Setup_ViewModel__CxvMultiMapOption_Display_Increment_size_",
					Value = "ogrRange_MultiMapOption_2",
					Prompt = "Specify increment size.",
					PromptResourceKey = "MMGeneric_Hcur2D_Setup_ViewModel__CxvMultiMapOption_Prompt_Specify_increment_size_",
					Values = { new CxvMultiMapValue { Variable = "ogrRange_var1", Value = "INCREMENT" } }
				},
				new CxvMultiMapOption
				{
					Display = "List of values:",
					DisplayResourceKey = "MMGeneric_Hcur2D_Setup_ViewModel__CxvMultiMapOption_Display_List_of_values_",
					Value = "ogrRange_MultiMapOption_3",
					Prompt = "Specify list of values.",
					PromptResourceKey = "MMGeneric_Hcur2D_Setup_ViewModel__CxvMultiMapOption_Prompt_Specify_list_of_values_",
					Values = { new CxvMultiMapValue { Variable = "ogrRange_var1", Value = "LIST" } }
				}
			}
		});

		/// <summary>
		/// Increment box; it is enabled by the node under CC Nodes named by _123CCIC, which
		/// OnUpdateData sets to OPTIONIC, OPTIONIC2, OPTIONIC3 or OPTIONIC4 according to _123Optrg.
		/// </summary>
		public static readonly CxvPropertyDeclaration txtIncr_var1_Property = CxvPropertyDeclaration.Register("txtIncr_var1", typeof(MMGeneric_Hcur2D_Setup_ViewModel), new CxvVariableProperty
		{
			DataPath = @"@main.Input.@_123Incr.@id.@id2",
			IsEnabledCondition = new CxvLogicalTest { DataPath = @"@main.CC Nodes.@_123CCIC.@id.@id2" }
		});

		/// <summary>
		/// Point-count spinner; it is enabled through _123CCNP, which is switched alongside
		/// _123CCIC, so the increment box and this spinner follow the same range set.
		/// </summary>
		public static readonly CxvPropertyDeclaration spnNpoint_var1_Property = CxvPropertyDeclaration.Register("spnNpoint_var1", typeof(MMGeneric_Hcur2D_Setup_ViewModel), new CxvVariableProperty
		{
			DataPath = @"@main.Input.@_123Npoint.@id.@id2",
			IsEnabledCondition = new CxvLogicalTest { DataPath = @"@main.CC Nodes.@_123CCNP.@id.@id2" }
		});

		/// <summary>
		/// Chooses the independent variable, writing DUTY, TEMP or VFRAC to the node named by
		/// _123Indvar; OnUpdateData later reads this value back to pick captions and the order of
		/// result columns.
		/// </summary>
		public static readonly CxvPropertyDeclaration ogrIndepVar_MultiMap_Property = CxvPropertyDeclaration.Register("ogrIndepVar_MultiMap", typeof(MMGeneric_Hcur2D_Setup_ViewModel), new CxvMultiMapProperty
		{
			Variables =
			{
				new CxvMultiMapVariable { Name = "ogrIndepVar_optInd", DataPath = @"@main.Input.@_123Indvar.@id.@id2" }
			},
			Options =
			{
				new CxvMultiMapOption
				{
					// Unlike the range options, these options carry no Prompt.
					Display = "Heat duty",
					DisplayResourceKey = "MMGeneric_Hcur2D_Setup_ViewModel__CxvMultiMapOption_Display_Heat_duty",
					Value = "ogrIndepVar_MultiMapOption_1",
					Values = { new CxvMultiMapValue { Variable = "ogrIndepVar_optInd", Value = "DUTY" } }
				},
				new CxvMultiMapOption
				{
					Display = "Temperature",
					DisplayResourceKey = "MMGeneric_Hcur2D_Setup_ViewModel__CxvMultiMapOption_Display_Temperature",
					Value = "ogrIndepVar_MultiMapOption_2",
					Values = { new CxvMultiMapValue { Variable = "ogrIndepVar_optInd", Value = "TEMP" } }
				},
				new CxvMultiMapOption
				{
					Display = "Vapor fraction",
					DisplayResourceKey = "MMGeneric_Hcur2D_Setup_ViewModel__CxvMultiMapOption_Display_Vapor_fraction",
					Value = "ogrIndepVar_MultiMapOption_3",
					Values = { new CxvMultiMapValue { Variable = "ogrIndepVar_optInd", Value = "VFRAC" } }
				}
			}
		});

		#endregion

		#region Input Variables

		/// <summary>
		/// Pressure-drop field with no enable or visibility test, so it is always shown.
		/// </summary>
		public static readonly CxvPropertyDeclaration lbtuPdrop_var1_Property = CxvPropertyDeclaration.Register("lbtuPdrop_var1", typeof(MMGeneric_Hcur2D_Setup_ViewModel), new CxvVariableProperty
		{
			DataPath = @"@main.Input.@_123Presdrop.@id.@id2",
		});

		/// <summary>
		/// Pressure-profile combo shown in lower case.
		/// </summary>
		public static readonly CxvPropertyDeclaration cboProfile_var1_Property = CxvPropertyDeclaration.Register("cboProfile_var1", typeof(MMGeneric_Hcur2D_Setup_ViewModel), new CxvVariableProperty
		{
			ExposeAs = CxvVariableTypeCode.Combo,
			DataPath = @"@main.Input.@_123Presprofile.@id.@id2",
			DisplayedCase = CxsDisplayedCase.Lower,
		});

		/// <summary>
		/// This and the three following fields are shown only when their parameter equals "1";
		/// OnUpdateData defaults each of these parameters to "0", so they stay hidden unless the
		/// parameter is set to "1" elsewhere.
		/// </summary>
		public static readonly CxvPropertyDeclaration lbtuInterStream_var1_Property = CxvPropertyDeclaration.Register("lbtuInterStream_var1", typeof(MMGeneric_Hcur2D_Setup_ViewModel), new CxvVariableProperty
		{
			DataPath = @"@main.Input.ICHTR_STRM.@id.@id2",
			IsVisibleCondition = new CxvLogicalTest { Parameter = "_InterStream", Value = "1" }
		});

		public static readonly CxvPropertyDeclaration lbtuColNum1_var1_Property = CxvPropertyDeclaration.Register("lbtuColNum1_var1", typeof(MMGeneric_Hcur2D_Setup_ViewModel), new CxvVariableProperty
		{
			DataPath = @"@main.Input.CH_COL.@id.@id2",
			IsVisibleCondition = new CxvLogicalTest { Parameter = "_ColNum1", Value = "1" }
		});

		public static readonly CxvPropertyDeclaration lbtuColNum2_var1_Property = CxvPropertyDeclaration.Register("lbtuColNum2_var1", typeof(MMGeneric_Hcur2D_Setup_ViewModel), new CxvVariableProperty
		{
			DataPath = @"@main.Input.RH_COL.@id.@id2",
			IsVisibleCondition = new CxvLogicalTest { Parameter = "_ColNum2", Value = "1" }
		});

		/// <summary>
		/// Inlet-stream selector exposed as a combo, unlike the plain fields beside it.
		/// </summary>
		public static readonly CxvPropertyDeclaration cboInletstream_var1_Property = CxvPropertyDeclaration.Register("cboInletstream_var1", typeof(MMGeneric_Hcur2D_Setup_ViewModel), new CxvVariableProperty
		{
			ExposeAs = CxvVariableTypeCode.Combo,
			DataPath = @"@main.Input.SID.@id.@id2",
			IsVisibleCondition = new CxvLogicalTest { Parameter = "_InletStream", Value = "1" }
		});

		public static readonly CxvPropertyDeclaration lbtuStageNum_var1_Property = CxvPropertyDeclaration.Register("lbtuStageNum_var1", typeof(MMGeneric_Hcur2D_Setup_ViewModel), new CxvVariableProperty
		{
			DataPath = @"@main.Input.HC_STG.@id.@id2",
			IsVisibleCondition = new CxvLogicalTest { Parameter = "_StageNum", Value = "1" }
		});

		#endregion

		#region Tables

		/// <summary>
		/// Grid of list values. It has one row per child of the list node, and each child's id is
		/// exposed as "yy" for the row template's path. It is visible when _VfracIncl is "1", which
		/// is its default, and enabled through _123CCLS.
		/// </summary>
		public static readonly CxvPropertyDeclaration grdList_GridData_Property = CxvPropertyDeclaration.Register("grdList_GridData", typeof(MMGeneric_Hcur2D_Setup_ViewModel), new CxvVectorProperty
		{
			ItemType = typeof (grdList_GridData_ItemTemplate),
			IndexBasis = new CxvChildCountIndexBasis
			{
				Name = "yy",
				DataPath = @"@main.Input.@_123List.@id.@id2",
				UseChildId = true
			},
			IsVisibleCondition = new CxvLogicalTest { Parameter = "_VfracIncl", Value = "1" },
			IsEnabledCondition = new CxvLogicalTest { DataPath = @"@main.CC Nodes.@_123CCLS.@id.@id2" }
		});

		/// <summary>
		/// Row template; each row binds one value under the list node.
		/// </summary>
		public class grdList_GridData_ItemTemplate : MMViewModel
		{
			#region Input Variables

			public static readonly CxvPropertyDeclaration txtList_var1_Property = CxvPropertyDeclaration.Register("txtList_var1", typeof(grdList_GridData_ItemTemplate), new CxvVariableProperty
			{
				DataPath = @"@main.Input.@_123List.@id.@id2.@yy",
				IsEnabledCondition = new CxvLogicalTest { DataPath = @"@main.CC Nodes.@_123CCLS.@id.@id2" }
			});

			#endregion

			/// <summary>
			/// Read-only from code; the value comes from the declaration above.
			/// </summary>
			public object txtList_var1
			{
				get { return GetValue(txtList_var1_Property); }
			}
		}

		#endregion

		#region Visibility Variables

		/// <summary>
		/// True only when _VfracIncl is "1", the same test the list grid uses for its visibility.
		/// </summary>
		public static CxvPropertyDeclaration VfracIncl_Visible_Property = CxvPropertyDeclaration.Register("VfracIncl_Visible", typeof(MMGeneric_Hcur2D_Setup_ViewModel), new CxvLogicalProperty
		{
			Value = true,
			Tests = { new CxvLogicalTest { Parameter = "_VfracIncl", Value = "1" } }
		});

		#endregion

		#region Parameters

		/// <summary>
		/// These expose named parameters. The caption and the three result-column titles are
		/// rewritten on each update, and the underscore parameters hold the visibility flags.
		/// </summary>
		public static CxvPropertyDeclaration OgrRangeCaption_Property = CxvPropertyDeclaration.Register("OgrRangeCaption", typeof(MMGeneric_Hcur2D_Setup_ViewModel), new CxvParameterProperty { Parameter = "ogrRangeCaption" });
		public static CxvPropertyDeclaration ResColVar1_Property = CxvPropertyDeclaration.Register("ResColVar1", typeof(MMGeneric_Hcur2D_Setup_ViewModel), new CxvParameterProperty { Parameter = "resColVar1" });
		public static CxvPropertyDeclaration ResColVar2_Property = CxvPropertyDeclaration.Register("ResColVar2", typeof(MMGeneric_Hcur2D_Setup_ViewModel), new CxvParameterProperty { Parameter = "resColVar2" });
		public static CxvPropertyDeclaration ResColVar3_Property = CxvPropertyDeclaration.Register("ResColVar3", typeof(MMGeneric_Hcur2D_Setup_ViewModel), new CxvParameterProperty { Parameter = "resColVar3" });
		public static CxvPropertyDeclaration _StageNum_Property = CxvPropertyDeclaration.Register("_StageNum", typeof(MMGeneric_Hcur2D_Setup_ViewModel), new CxvParameterProperty { Parameter = "_StageNum" });
		public static CxvPropertyDeclaration _InletStream_Property = CxvPropertyDeclaration.Register("_InletStream", typeof(MMGeneric_Hcur2D_Setup_ViewModel), new CxvParameterProperty { Parameter = "_InletStream" });
		public static CxvPropertyDeclaration _ColNum1_Property = CxvPropertyDeclaration.Register("_ColNum1", typeof(MMGeneric_Hcur2D_Setup_ViewModel), new CxvParameterProperty { Parameter = "_ColNum1" });
		public static CxvPropertyDeclaration _ColNum2_Property = CxvPropertyDeclaration.Register("_ColNum2", typeof(MMGeneric_Hcur2D_Setup_ViewModel), new CxvParameterProperty { Parameter = "_ColNum2" });
		public static CxvPropertyDeclaration _InterStream_Property = CxvPropertyDeclaration.Register("_InterStream", typeof(MMGeneric_Hcur2D_Setup_ViewModel), new CxvParameterProperty { Parameter = "_InterStream" });
		public static CxvPropertyDeclaration _VfracIncl_Property = CxvPropertyDeclaration.Register("_VfracIncl", typeof(MMGeneric_Hcur2D_Setup_ViewModel), new CxvParameterProperty { Parameter = "_VfracIncl" });

		#endregion

		#region Properties

		/// <summary>
		/// Each property returns whatever its declaration currently resolves to; none has a setter.
		/// </summary>
		public object ogrRange_MultiMap { get { return GetValue(ogrRange_MultiMap_Property); } }
		public object txtIncr_var1 { get { return GetValue(txtIncr_var1_Property); } }
		public object spnNpoint_var1 { get { return GetValue(spnNpoint_var1_Property); } }
		public object ogrIndepVar_MultiMap { get { return GetValue(ogrIndepVar_MultiMap_Property); } }
		public object lbtuPdrop_var1 { get { return GetValue(lbtuPdrop_var1_Property); } }
		public object cboProfile_var1 { get { return GetValue(cboProfile_var1_Property); } }
		public object lbtuInterStream_var1 { get { return GetValue(lbtuInterStream_var1_Property); } }
		public object lbtuColNum1_var1 { get { return GetValue(lbtuColNum1_var1_Property); } }
		public object lbtuColNum2_var1 { get { return GetValue(lbtuColNum2_var1_Property); } }
		public object cboInletstream_var1 { get { return GetValue(cboInletstream_var1_Property); } }
		public object lbtuStageNum_var1 { get { return GetValue(lbtuStageNum_var1_Property); } }
		public object grdList_GridData { get { return GetValue(grdList_GridData_Property); } }
		public object VfracIncl_Visible { get { return GetValue(VfracIncl_Visible_Property); } }
		public object OgrRangeCaption { get { return GetValue(OgrRangeCaption_Property); } }
		public object ResColVar1 { get { return GetValue(ResColVar1_Property); } }
		public object ResColVar2 { get { return GetValue(ResColVar2_Property); } }
		public object ResColVar3 { get { return GetValue(ResColVar3_Property); } }
		public object _StageNum { get { return GetValue(_StageNum_Property); } }
		public object _InletStream { get { return GetValue(_InletStream_Property); } }
		public object _ColNum1 { get { return GetValue(_ColNum1_Property); } }
		public object _ColNum2 { get { return GetValue(_ColNum2_Property); } }
		public object _InterStream { get { return GetValue(_InterStream_Property); } }
		public object _VfracIncl { get { return GetValue(_VfracIncl_Property); } }

		#endregion

		/// <summary>
		/// Runs the defaulting and mapping below, then the base update, so the base work sees the
		/// parameters already set.
		/// </summary>
		override protected void OnUpdateData()
		{
			// Defaults are applied only on the first update. A parameter that already resolves to
			// a value is kept, so values supplied by the host win over these node names.
			if (IsInitialUpdate)
			{
				// For example, if _123Indvar is unresolved it becomes INDEP_VAR, and paths with
				// @_123Indvar then point at that node.
				if (ResolveParameter("_123Indvar") == null)
				{
					ResolveUpdateParameter("_123Indvar", "INDEP_VAR");
				}
				if (ResolveParameter("_123Npoint") == null)
				{
					ResolveUpdateParameter("_123Npoint", "NPOINT");
				}
				if (ResolveParameter("_123Incr") == null)
				{
					ResolveUpdateParameter("_123Incr", "INCR");
				}
				if (ResolveParameter("_123List") == null)
				{
					ResolveUpdateParameter("_123List", "LIST");
				}
				if (ResolveParameter("_123Presprofile") == null)
				{
					ResolveUpdateParameter("_123Presprofile", "PRES_PROFILE");
				}
				if (ResolveParameter("_123Presdrop") == null)
				{
					ResolveUpdateParameter("_123Presdrop", "PDROP");
				}
				if (ResolveParameter("_123Optrg") == null)
				{
					ResolveUpdateParameter("_123Optrg", "OPT_RANGE");
				}
				if (ResolveParameter("_123Results") == null)
				{
					ResolveUpdateParameter("_123Results", "HCURVE");
				}
				// The four visibility flags below default to "0", which keeps the matching fields
				// hidden.
				if (ResolveParameter("_StageNum") == null)
				{
					ResolveUpdateParameter("_StageNum", "0");
				}
				if (ResolveParameter("_InletStream") == null)
				{
					ResolveUpdateParameter("_InletStream", "0");
				}
				if (ResolveParameter("_ColNum1") == null)
				{
					ResolveUpdateParameter("_ColNum1", "0");
				}
				if (ResolveParameter("_ColNum2") == null)
				{
					ResolveUpdateParameter("_ColNum2", "0");
				}
				if (ResolveParameter("_InterStream") == null)
				{
					ResolveUpdateParameter("_InterStream", "0");
				}
				// _VfracIncl defaults to "1", so the list grid and VfracIncl_Visible are on by
				// default.
				if (ResolveParameter("_VfracIncl") == null)
				{
					ResolveUpdateParameter("_VfracIncl", "1");
				}
			}
			// Read after the defaults, so on a first update with nothing supplied this is
			// OPT_RANGE.
			String		optIrgValue	=	CxsConverter.ValueToString (ResolveParameter ("_123Optrg"));
			// Picks one of four suffixed node sets. For example, OPT_RANGE3 maps _123CCIC to
			// OPTIONIC3 and _123ROW to ROWSTAT3. Any other value, including null, matches no case,
			// so these five parameters keep their previous values.
			switch (optIrgValue) {
				case "OPT_RANGE" : 
					ResolveUpdateParameter("_123CCIC", "OPTIONIC");
					ResolveUpdateParameter("_123CCNP", "OPTIONNP");
					ResolveUpdateParameter("_123CCLS", "OPTIONLS");
					ResolveUpdateParameter("_123POUT", "PRES_OUT");
					ResolveUpdateParameter("_123ROW", "ROWSTAT");
					break;
				case "OPT_RANGE2" : 
					ResolveUpdateParameter("_123CCIC", "OPTIONIC2");
					ResolveUpdateParameter("_123CCNP", "OPTIONNP2");
					ResolveUpdateParameter("_123CCLS", "OPTIONLS2");
					ResolveUpdateParameter("_123POUT", "PRES_OUT2");
					ResolveUpdateParameter("_123ROW", "ROWSTAT2");
					break;
				case "OPT_RANGE3" : 
					ResolveUpdateParameter("_123CCIC", "OPTIONIC3");
					ResolveUpdateParameter("_123CCNP", "OPTIONNP3");
					ResolveUpdateParameter("_123CCLS", "OPTIONLS3");
					ResolveUpdateParameter("_123POUT", "PRES_OUT3");
					ResolveUpdateParameter("_123ROW", "ROWSTAT3");
					break;
				case "OPT_RANGE4" : 
					ResolveUpdateParameter("_123CCIC", "OPTIONIC4");
					ResolveUpdateParameter("_123CCNP", "OPTIONNP4");
					ResolveUpdateParameter("_123CCLS", "OPTIONLS4");
					ResolveUpdateParameter("_123POUT", "PRES_OUT4");
					ResolveUpdateParameter("_123ROW", "ROWSTAT4");
					break;
			}
			// For example, a _VfracIncl of "1" gives 1 here and sets dummy2 to 3; if the value
			// does not convert, the result is null and dummy2 is left alone.
			Nullable<Int32>	vfracIncl	=	CxsConverter.ValueToInt32 (ResolveParameter ("_VfracIncl"));
			if (vfracIncl != null) {
				ResolveUpdateParameter ("dummy2", vfracIncl.Value + 2);
			}
			// Reads the independent-variable choice straight from the data, not from a parameter,
			// so it reflects what the radio group last wrote.
			String		optIndVal	=	CxsConverter.ValueToString (ExpandDataPathAndGet ("@main.Input.@_123Indvar.@id.@id2", "value"));
			ResolveUpdateParameter("dummy1", optIndVal);
			// The chosen variable is placed first. For example, DUTY gives columns heat duty,
			// temperature and vapor fraction, and OPT_RANGE2 maps them to DUTY_OUT2, TEMP_OUT2 and
			// VFRAC_OUT2.
			if (optIndVal == "DUTY") {
				ResolveUpdateParameter ("ogrRangeCaption", LanroVex.Localization.Properties.Resources.MMGeneric_Hcur2D_Setup_ViewModel__CxvMultiMapOption_Display_RangeHeatDuty);
				ResolveUpdateParameter ("resColVar1", LanroVex.Localization.Properties.Resources.MMGeneric_Hcur2D_Setup_ViewModel__CxvMultiMapOption_Display_Heat_duty);
				ResolveUpdateParameter ("resColVar2", LanroVex.Localization.Properties.Resources.MMGeneric_Hcur2D_Setup_ViewModel__CxvMultiMapOption_Display_Temperature);
				ResolveUpdateParameter ("resColVar3", LanroVex.Localization.Properties.Resources.MMGeneric_Hcur2D_Setup_ViewModel__CxvMultiMapOption_Display_Vapor_fraction);
				switch (optIrgValue) {
					case "OPT_RANGE" : 
						ResolveUpdateParameter("_123Res1", "DUTY_OUT");
						ResolveUpdateParameter("_123Res2", "TEMP_OUT");
						ResolveUpdateParameter("_123Res3", "VFRAC_OUT");
						break;
					case "OPT_RANGE2" : 
						ResolveUpdateParameter("_123Res1", "DUTY_OUT2");
						ResolveUpdateParameter("_123Res2", "TEMP_OUT2");
						ResolveUpdateParameter("_123Res3", "VFRAC_OUT2");
						break;
					case "OPT_RANGE3" : 
						ResolveUpdateParameter("_123Res1", "DUTY_OUT3");
						ResolveUpdateParameter("_123Res2", "TEMP_OUT3");
						ResolveUpdateParameter("_123Res3", "VFRAC_OUT3");
						break;
					case "OPT_RANGE4" : 
						ResolveUpdateParameter("_123Res1", "DUTY_OUT4");
						ResolveUpdateParameter("_123Res2", "TEMP_OUT4");
						ResolveUpdateParameter("_123Res3", "VFRAC_OUT4");
						break;
				}
			} else if (optIndVal == "VFRAC") {
				// Vapor fraction comes first, followed by heat duty and temperature.
				ResolveUpdateParameter ("ogrRangeCaption", LanroVex.Localization.Properties.Resources.MMGeneric_Hcur2D_Setup_ViewModel__CxvMultiMapOption_Display_RangeVaporFraction);
				ResolveUpdateParameter ("resColVar1", LanroVex.Localization.Properties.Resources.MMGeneric_Hcur2D_Setup_ViewModel__CxvMultiMapOption_Display_Vapor_fraction);
				ResolveUpdateParameter ("resColVar2", LanroVex.Localization.Properties.Resources.MMGeneric_Hcur2D_Setup_ViewModel__CxvMultiMapOption_Display_Heat_duty);
				ResolveUpdateParameter ("resColVar3", LanroVex.Localization.Properties.Resources.MMGeneric_Hcur2D_Setup_ViewModel__CxvMultiMapOption_Display_Temperature);
				switch (optIrgValue) {
					case "OPT_RANGE" : 
						ResolveUpdateParameter("_123Res1", "VFRAC_OUT");
						ResolveUpdateParameter("_123Res2", "DUTY_OUT");
						ResolveUpdateParameter("_123Res3", "TEMP_OUT");
						break;
					case "OPT_RANGE2" : 
						ResolveUpdateParameter("_123Res1", "VFRAC_OUT2");
						ResolveUpdateParameter("_123Res2", "DUTY_OUT2");
						ResolveUpdateParameter("_123Res3", "TEMP_OUT2");
						break;
					case "OPT_RANGE3" : 
						ResolveUpdateParameter("_123Res1", "VFRAC_OUT3");
						ResolveUpdateParameter("_123Res2", "DUTY_OUT3");
						ResolveUpdateParameter("_123Res3", "TEMP_OUT3");
						break;
					case "OPT_RANGE4" : 
						ResolveUpdateParameter("_123Res1", "VFRAC_OUT4");
						ResolveUpdateParameter("_123Res2", "DUTY_OUT4");
						ResolveUpdateParameter("_123Res3", "TEMP_OUT4");
						break;
				}
			}
			else {
				// Any value other than DUTY or VFRAC, including TEMP, null or an empty read, takes
				// this branch with temperature first. If _123Optrg matches none of the four cases,
				// only the captions change and _123Res1 to _123Res3 stay as they were.
				ResolveUpdateParameter ("ogrRangeCaption", LanroVex.Localization.Properties.Resources.MMGeneric_Hcur2D_Setup_ViewModel__CxvMultiMapOption_Display_RangeTemperature);
				ResolveUpdateParameter ("resColVar1", LanroVex.Localization.Properties.Resources.MMGeneric_Hcur2D_Setup_ViewModel__CxvMultiMapOption_Display_Temperature);
				ResolveUpdateParameter ("resColVar2", LanroVex.Localization.Properties.Resources.MMGeneric_Hcur2D_Setup_ViewModel__CxvMultiMapOption_Display_Heat_duty);
				ResolveUpdateParameter ("resColVar3", LanroVex.Localization.Properties.Resources.MMGeneric_Hcur2D_Setup_ViewModel__CxvMultiMapOption_Display_Vapor_fraction);
				switch (optIrgValue) {
					case "OPT_RANGE" : 
						ResolveUpdateParameter("_123Res1", "TEMP_OUT");
						ResolveUpdateParameter("_123Res2", "DUTY_OUT");
						ResolveUpdateParameter("_123Res3", "VFRAC_OUT");
						break;
					case "OPT_RANGE2" : 
						ResolveUpdateParameter("_123Res1", "TEMP_OUT2");
						ResolveUpdateParameter("_123Res2", "DUTY_OUT2");
						ResolveUpdateParameter("_123Res3", "VFRAC_OUT2");
						break;
					case "OPT_RANGE3" : 
						ResolveUpdateParameter("_123Res1", "TEMP_OUT3");
						ResolveUpdateParameter("_123Res2", "DUTY_OUT3");
						ResolveUpdateParameter("_123Res3", "VFRAC_OUT3");
						break;
					case "OPT_RANGE4" : 
						ResolveUpdateParameter("_123Res1", "TEMP_OUT4");
						ResolveUpdateParameter("_123Res2", "DUTY_OUT4");
						ResolveUpdateParameter("_123Res3", "VFRAC_OUT4");
						break;
				}
			}
			// Copies the resolved results node name, HCURVE unless supplied otherwise, into
			// _123PropRes.
			ResolveUpdateParameter ("_123PropRes", ResolveParameter ("_123Results"));
			// Called last, after every parameter above has been updated.
			base.OnUpdateData();
		}
	}
}
