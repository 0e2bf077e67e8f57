/*
 * Backs a tab page that binds its controls to input nodes through registered property
 * declarations, including an independent-variable choice among heat duty, temperature and vapor
 * fraction. Every public getter returns GetValue of its static declaration, and the declarations
 * carry the data paths, option maps, enable conditions and visibility tests. OnUpdateData fills in
 * unset parameters on the first update. On every update it then maps the range parameter to node
 * names and orders captions and result columns so the chosen independent variable comes first.
 * Parameter-bound and logical properties read those parameters back, and OnSubPropertyDataChanged
 * copies the pressure-drop unit shown in the view into the stored node.
 */
using BelneLia.BravilioCxs;
using BelneLia.BravilioCxs.CxsViewModel;
using BelneLia.BravilioCxs.CxsViewModel.ViewData;
using BelneLia.LanroVex.MMControls;
using System;
using System.Collections.Generic;

namespace BelneLia.LanroVex.MMForms.Generic
{
    /// <summary>
    /// Declarations are registered statically against this type, so every instance shares them;
    /// per-instance state lives in the parameters that OnUpdateData writes and in the
    /// raiseValueChanged flag.
    /// </summary>
    public class MMGeneric_Hcurve_Setup_ViewModel : MMTabPageViewModel
    {
        /// <summary>
        /// Exposes the independent-variable option map; the selected option is whatever GetValue
        /// resolves from the declaration below.
        /// </summary>
        public object ogrIndepVar_MultiMap
        {
            get
            {
                return GetValue(ogrIndepVar_MultiMap_Property);
            }
        }
        public static readonly CxvPropertyDeclaration ogrIndepVar_MultiMap_Property = CxvPropertyDeclaration.Register("ogrIndepVar_MultiMap", typeof(MMGeneric_Hcurve_Setup_ViewModel),new CxvMultiMapProperty{ Variables = { new CxvMultiMapVariable { Name = "ogrIndepVar_optInd", DataPath = "@main.Input.@_123Indvar.@id" } } , Options = { new CxvMultiMapOption { Display = "Heat duty", DisplayResourceKey="MMGeneric_Hcurve_Setup_ViewModel__CxvMultiMapOption_Display_Heat_duty", Value = "ogrIndepVar_MultiMapOption_1" , Values = { new CxvMultiMapValue  {Variable = "ogrIndepVar_optInd", Value = "DUTY"}  } } , new CxvMultiMapOption { Display = "Temperature", DisplayResourceKey="MMGeneric_Hcurve_Setup_ViewModel__CxvMultiMapOption_Display_Temperature", Value = "ogrIndepVar_MultiMapOption_2" , Values = { new CxvMultiMapValue  {Variable = "ogrIndepVar_optInd", Value = "TEMP"}  } } , new CxvMultiMapOption { Display = "Vapor fraction", DisplayResourceKey="MMGeneric_Hcurve_Setup_ViewModel__CxvMultiMapOption_Display_Vapor_fraction", Value = "ogrIndepVar_MultiMapOption_3" , Values = { new CxvMultiMapValue  {Variable = "ogrIndepVar_optInd", Value = "VFRAC"}  } }  } } as CxvPropertyBase);
        /// <summary>
        /// Exposes the range-mode option map that decides how the range is given.
        /// </summary>
        public object ogrRange_MultiMap
        {
            get
            {
                return GetValue(ogrRange_MultiMap_Property);
            }
        }
        public static readonly CxvPropertyDeclaration ogrRange_MultiMap_Property = CxvPropertyDeclaration.Register("ogrRange_MultiMap", typeof(MMGeneric_Hcurve_Setup_ViewModel),new CxvMultiMapProperty{ Variables = { new CxvMultiMapVariable { Name = "ogrRange_var1", DataPath = "@main.Input.@_123Optrg.@id" } } , Options = { new CxvMultiMapOption { Display = "Number of data points:", DisplayResourceKey="MMGeneric_Hcurve_Setup_ViewModel__CxvMultiMapOption_Display_Number_of_data_points_", Value = "ogrRange_MultiMapOption_1", Prompt = "Specify number of intermediate data points between inlet and outlet.", PromptResourceKey="MMGeneric_Hcurve_Setup_ViewModel__CxvMultiMapOption_Prompt_Specify_number_of_intermediate_data_point" , Values = { new CxvMultiMapValue  {Variable = "ogrRange_var1", Value = "NPOINT"}  } } , new CxvMultiMapOption { Display = "Increment size:", DisplayResourceKey="MMGeneric_Hcurve_Setup_ViewModel__CxvMultiMapOption_Display_Increment_size_", Value = "ogrRange_MultiMapOption_2", Prompt = "Specify increment size.", PromptResourceKey="MMGeneric_Hcurve_Setup_ViewModel__CxvMultiMapOption_Prompt_Specify_increment_size_" , Values = { new CxvMultiMapValue  {Variable = "ogrRange_var1", Value = "INCREMENT"}  } } , new CxvMultiMapOption { Display = "List of values:", DisplayResourceKey="MMGeneric_Hcurve_Setup_ViewModel__CxvMultiMapOption_Display_List_of_values_", Value = "ogrRange_MultiMapOption_3", Prompt = "Specify list of values.", PromptResourceKey="MMGeneric_Hcurve_Setup_ViewModel__CxvMultiMapOption_Prompt_Specify_list_of_values_" , Values = { new CxvMultiMapValue  {Variable = "ogrRange_var1", Value = "LIST"}  } }  } } as CxvPropertyBase);
        public object txtIncr_var1
        {
            get
            {
                return GetValue(txtIncr_var1_Property);
            }
        }
        /// <summary>
        /// Enabled only while the test on the node named by the _123CCIC parameter holds, and
        /// OnUpdateData sets that parameter to an OPTIONIC variant chosen by the range parameter.
        /// </summary>
        public static readonly CxvPropertyDeclaration txtIncr_var1_Property = CxvPropertyDeclaration.Register("txtIncr_var1", typeof(MMGeneric_Hcurve_Setup_ViewModel),new CxvVariableProperty{ DataPath = "@main.Input.@_123Incr.@id" ,IsEnabledCondition = new CxvLogicalTest{ DataPath = "@main.CC Nodes.@_123CCIC.@id" }} as CxvPropertyBase);
        public object spnNpoint_var1
        {
            get
            {
                return GetValue(spnNpoint_var1_Property);
            }
        }
        /// <summary>
        /// Enabled by the node named in _123CCNP, which OnUpdateData points at an OPTIONNP variant
        /// in step with the range parameter.
        /// </summary>
        public static readonly CxvPropertyDeclaration spnNpoint_var1_Property = CxvPropertyDeclaration.Register("spnNpoint_var1", typeof(MMGeneric_Hcurve_Setup_ViewModel),new CxvVariableProperty{ DataPath = "@main.Input.@_123Npoint.@id" ,IsEnabledCondition = new CxvLogicalTest{ DataPath = "@main.CC Nodes.@_123CCNP.@id" }} as CxvPropertyBase);

        /// <summary>
        /// Row template for the list-of-values grid; grdList_GridData creates one instance per row.
        /// </summary>
        public class grdList_GridData_ItemTemplate : MMViewModel
        {
            /// <summary>
            /// Exposes the value of one list row.
            /// </summary>
            public object txtList_var1
            {
                get
                {
                return GetValue(txtList_var1_Property);
                }
            }
            public static readonly CxvPropertyDeclaration txtList_var1_Property = CxvPropertyDeclaration.Register("txtList_var1", typeof(grdList_GridData_ItemTemplate),new CxvVariableProperty{ DataPath = "@main.Input.@_123List.@id.@yy"} as CxvPropertyBase);
        }
        /// <summary>
        /// Exposes the pressure-drop input; OnSubPropertyDataChanged watches its Value to keep the
        /// stored unit in step with the one shown.
        /// </summary>
        public object lbtuPdrop_var1
        {
            get
            {
                return GetValue(lbtuPdrop_var1_Property);
            }
        }
        public static readonly CxvPropertyDeclaration lbtuPdrop_var1_Property = CxvPropertyDeclaration.Register("lbtuPdrop_var1", typeof(MMGeneric_Hcurve_Setup_ViewModel),new CxvVariableProperty{ DataPath = "@main.Input.@_123Presdrop.@id"} as CxvPropertyBase);
        /// <summary>
        /// Exposes the pressure-profile choice as a list.
        /// </summary>
        public object cboProfile_var1
        {
            get
            {
                return GetValue(cboProfile_var1_Property);
            }
        }
        /// <summary>
        /// ExposeAs List presents the node's allowed values as choices, and DisplayedCase
        /// Configurable leaves the letter case of those choices to configuration.
        /// </summary>
        public static readonly CxvPropertyDeclaration cboProfile_var1_Property = CxvPropertyDeclaration.Register("cboProfile_var1", typeof(MMGeneric_Hcurve_Setup_ViewModel),new CxvVariableProperty{ ExposeAs = CxvVariableTypeCode.List, DataPath = "@main.Input.@_123Presprofile.@id" ,DisplayedCase = CxsDisplayedCase.Configurable} as CxvPropertyBase);
        /// <summary>
        /// Runs on each data update. It writes parameters in a fixed order: defaults first, then
        /// range-dependent node names, then captions and result columns, then the property-result
        /// fallback, and the base update last so that it sees the final values.
        /// </summary>
        protected override void OnUpdateData()
        {
            // Defaults apply only on the first update and only where a parameter is still null, so
            // values the host supplied beforehand are kept.
            if (IsInitialUpdate)
            {
                if (ResolveParameter("_123Indvar") == null)
                {
                    this.ResolveUpdateParameter("_123Indvar", "INDEP_VAR");
                }
                if (ResolveParameter("_123Npoint") == null)
                {
                    this.ResolveUpdateParameter("_123Npoint", "NPOINT");
                }
                if (ResolveParameter("_123Incr") == null)
                {
                    this.ResolveUpdateParameter("_123Incr", "INCR");
                }
                if (ResolveParameter("_123List") == null)
                {
                    this.ResolveUpdateParameter("_123List", "LIST");
                }
                if (ResolveParameter("_123Presprofile") == null)
                {
                    this.ResolveUpdateParameter("_123Presprofile", "PRES_PROFILE");
                }
                if (ResolveParameter("_123Presdrop") == null)
                {
                    this.ResolveUpdateParameter("_123Presdrop", "PDROP");
                }
                if (ResolveParameter("_123Optrg") == null)
                {
                    this.ResolveUpdateParameter("_123Optrg", "OPT_RANGE");
                }
                if (ResolveParameter("_123Results") == null)
                {
                    this.ResolveUpdateParameter("_123Results", "HCURVE");
                }
                // The five visibility switches default to "0" and _VfracIncl defaults to "1". Only
                // a value of "1" satisfies the matching visibility test, so by default only the
                // vapor-fraction part passes its test.
                if (ResolveParameter("_StageNum") == null)
                {
                    this.ResolveUpdateParameter("_StageNum", "0");
                }
                if (ResolveParameter("_InletStream") == null)
                {
                    this.ResolveUpdateParameter("_InletStream", "0");
                }
                if (ResolveParameter("_ColNum1") == null)
                {
                    this.ResolveUpdateParameter("_ColNum1", "0");
                }
                if (ResolveParameter("_ColNum2") == null)
                {
                    this.ResolveUpdateParameter("_ColNum2", "0");
                }
                if (ResolveParameter("_InterStream") == null)
                {
                    this.ResolveUpdateParameter("_InterStream", "0");
                }
                if (ResolveParameter("_VfracIncl") == null)
                {
                    this.ResolveUpdateParameter("_VfracIncl", "1");
                }
            }
            // The range parameter picks one of four suffixed node-name sets; after a first update
            // it is "OPT_RANGE" unless the host set another value.
            string optRange = CxsConverter.ValueToString((ResolveParameter("_123Optrg")));
            // For example "OPT_RANGE2" points _123CCIC, _123CCNP, _123CCLS, _123POUT and _123ROW
            // at the names ending in 2. Any value outside the four cases writes nothing here, so
            // these parameters keep whatever they held before.
            switch (optRange)
            {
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
            // With the default _VfracIncl of "1", dummy2 becomes 3. If the value cannot be read as
            // an integer the converter yields null and dummy2 is left unchanged.
            int? vfracIncl = CxsConverter.ValueToInt32((ResolveParameter("_VfracIncl")));
            if( vfracIncl != null)
            {
               ResolveUpdateParameter("dummy2", vfracIncl + 2);
            }
            // Reads the current independent-variable code straight from the data node rather than
            // from the option map, and records it in dummy1.
            string s = CxsConverter.ValueToString(ExpandDataPathAndGet("@main.Input.@_123Indvar.@id", "value"));
            ResolveUpdateParameter("dummy1", s);
            // Heat duty was chosen, so duty leads the caption and result columns, followed by
            // temperature and vapor fraction.
            if (s == "DUTY")
            {
                ResolveUpdateParameter("ogrRangeCaption", Localization.Properties.Resources.MMGeneric_Hcurve_Setup_ViewModel__CxvMultiMapOption_Display_RangeHeatDuty);
                ResolveUpdateParameter("resColVar1", Localization.Properties.Resources.MMGeneric_Hcurve_Setup_ViewModel__CxvMultiMapOption_Display_Heat_duty);
                ResolveUpdateParameter("resColVar2", Localization.Properties.Resources.MMGeneric_Hcurve_Setup_ViewModel__CxvMultiMapOption_Display_Temperature);
                ResolveUpdateParameter("resColVar3", Localization.Properties.Resources.MMGeneric_Hcurve_Setup_ViewModel__CxvMultiMapOption_Display_Vapor_fraction);
                // Same suffix rule as above: for example "OPT_RANGE4" gives DUTY_OUT4, TEMP_OUT4
                // and VFRAC_OUT4. An unknown range value leaves the result parameters as they
                // were.
                switch (optRange)
                {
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
            }
            else if (s == "VFRAC")
            {
                ResolveUpdateParameter("ogrRangeCaption", Localization.Properties.Resources.MMGeneric_Hcurve_Setup_ViewModel__CxvMultiMapOption_Display_RangeVaporFraction);
                ResolveUpdateParameter("resColVar1", Localization.Properties.Resources.MMGeneric_Hcurve_Setup_ViewModel__CxvMultiMapOption_Display_Vapor_fraction);
                ResolveUpdateParameter("resColVar2", Localization.Properties.Resources.MMGeneric_Hcurve_Setup_ViewModel__CxvMultiMapOption_Display_Heat_duty);
                ResolveUpdateParameter("resColVar3", Localization.Properties.Resources.MMGeneric_Hcurve_Setup_ViewModel__CxvMultiMapOption_Display_Temperature);
                // For example "OPT_RANGE3" gives _123Res1 = VFRAC_OUT3, _123Res2 = DUTY_OUT3 and
                // _123Res3 = TEMP_OUT3.
                switch (optRange)
                {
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
            else
            {
                ResolveUpdateParameter("ogrRangeCaption", Localization.Properties.Resources.MMGeneric_Hcurve_Setup_ViewModel__CxvMultiMapOption_Display_RangeTemperature);
                ResolveUpdateParameter("resColVar1", Localization.Properties.Resources.MMGeneric_Hcurve_Setup_ViewModel__CxvMultiMapOption_Display_Temperature);
                ResolveUpdateParameter("resColVar2", Localization.Properties.Resources.MMGeneric_Hcurve_Setup_ViewModel__CxvMultiMapOption_Display_Heat_duty);
                ResolveUpdateParameter("resColVar3", Localization.Properties.Resources.MMGeneric_Hcurve_Setup_ViewModel__CxvMultiMapOption_Display_Vapor_fraction);
                switch (optRange)
                {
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
            // Set only while unset. On the first update it copies _123Results, which is "HCURVE"
            // unless the host supplied another value, and after that it keeps its value even if
            // _123Results changes.
            if (ResolveParameter("_123PropRes") == null)
                {
                    this.ResolveUpdateParameter("_123PropRes", ResolveParameter("_123Results"));
                }
            // Called after every parameter above is written.
            base.OnUpdateData();
        }
        /// <summary>
        /// Guard for OnSubPropertyDataChanged. It is false only while that method writes the unit
        /// back, so Value changes arriving during the write are ignored.
        /// </summary>
        bool raiseValueChanged = true;
        /// <summary>
        /// The base handler runs first. The extra work applies only to Value changes of the
        /// pressure-drop property while the guard is set.
        /// </summary>
        protected override void OnSubPropertyDataChanged(CxvPropertyDeclaration pd, string subPropertyName)
        {
            base.OnSubPropertyDataChanged(pd, subPropertyName);
            if (pd == lbtuPdrop_var1_Property && subPropertyName == "Value" && raiseValueChanged)
            {
                // If the property value is not CxvVariableData, nothing further happens.
                var lbtuPdrop = lbtuPdrop_var1 as CxvVariableData;
                if (lbtuPdrop != null)
                { 
                    var viewUnit = lbtuPdrop.Units;
                    // The stored unit is read from the "uom" attribute of the same node the
                    // property is bound to.
                    var dataUnit = CxsConverter.ValueToString(ExpandDataPathAndGet("@main.Input.@_123Presdrop.@id", "uom"));
                    // Writes only when the view has a non-empty unit that differs from the stored
                    // one. The ordinal comparison is case-sensitive, so two unit strings that
                    // differ only in case also trigger a write.
                    if (!String.IsNullOrEmpty(viewUnit) && String.Compare(viewUnit, dataUnit, StringComparison.Ordinal) != 0)
                    {
                        // Lowers the guard before the write so that a Value change raised by
                        // setting the unit does not re-enter this branch.
                        raiseValueChanged = false;
                        try
                        { 
                            ExpandDataPathAndSet("@main.Input.@_123Presdrop.@id", "uom", viewUnit);
                        }
                        catch { }
                        raiseValueChanged = true;
                    }
                }
            }
        }
        /// <summary>
        /// Exposes the stage-number input bound to the node under the HC_STG path; StageNum_Visible
        /// governs whether it shows.
        /// </summary>
        public object lbtuStageNum_var1
        {
            get
            {
                return GetValue(lbtuStageNum_var1_Property);
            }
        }
        public static readonly CxvPropertyDeclaration lbtuStageNum_var1_Property = CxvPropertyDeclaration.Register("lbtuStageNum_var1", typeof(MMGeneric_Hcurve_Setup_ViewModel),new CxvVariableProperty{ DataPath = "@main.Input.HC_STG.@id"} as CxvPropertyBase);
        /// <summary>
        /// Exposes the inlet-stream choice as a list of the node's allowed values.
        /// </summary>
        public object cboInletstream_var1
        {
            get
            {
                return GetValue(cboInletstream_var1_Property);
            }
        }
        public static readonly CxvPropertyDeclaration cboInletstream_var1_Property = CxvPropertyDeclaration.Register("cboInletstream_var1", typeof(MMGeneric_Hcurve_Setup_ViewModel),new CxvVariableProperty{ ExposeAs = CxvVariableTypeCode.List, DataPath = "@main.Input.SID.@id"} as CxvPropertyBase);
        /// <summary>
        /// Exposes the first column-number input; ColNum1_Visible and ColNum_Visible depend on
        /// _ColNum1.
        /// </summary>
        public object lbtuColNum1_var1
        {
            get
            {
                return GetValue(lbtuColNum1_var1_Property);
            }
        }
        public static readonly CxvPropertyDeclaration lbtuColNum1_var1_Property = CxvPropertyDeclaration.Register("lbtuColNum1_var1", typeof(MMGeneric_Hcurve_Setup_ViewModel),new CxvVariableProperty{ DataPath = "@main.Input.CH_COL.@id"} as CxvPropertyBase);
        /// <summary>
        /// Exposes the second column-number input, governed by _ColNum2.
        /// </summary>
        public object lbtuColNum2_var1
        {
            get
            {
                return GetValue(lbtuColNum2_var1_Property);
            }
        }
        public static readonly CxvPropertyDeclaration lbtuColNum2_var1_Property = CxvPropertyDeclaration.Register("lbtuColNum2_var1", typeof(MMGeneric_Hcurve_Setup_ViewModel),new CxvVariableProperty{ DataPath = "@main.Input.RH_COL.@id"} as CxvPropertyBase);
        /// <summary>
        /// Exposes the intermediate-stream input, governed by _InterStream.
        /// </summary>
        public object lbtuInterStream_var1
        {
            get
            {
                return GetValue(lbtuInterStream_var1_Property);
            }
        }
        public static readonly CxvPropertyDeclaration lbtuInterStream_var1_Property = CxvPropertyDeclaration.Register("lbtuInterStream_var1", typeof(MMGeneric_Hcurve_Setup_ViewModel),new CxvVariableProperty{ DataPath = "@main.Input.ICHTR_STRM.@id"} as CxvPropertyBase);
        /// <summary>
        /// Returns the range caption OnUpdateData chose for the independent variable; note that the
        /// property name starts with an upper-case O while its parameter starts with a lower-case
        /// o.
        /// </summary>
        public object OgrRangeCaption
        {
            get
            {
                return GetValue(OgrRangeCaption_Property);
            }
        }
        public static readonly CxvPropertyDeclaration OgrRangeCaption_Property = CxvPropertyDeclaration.Register("OgrRangeCaption", typeof(MMGeneric_Hcurve_Setup_ViewModel),new CxvParameterProperty{ Parameter = "ogrRangeCaption" } as CxvPropertyBase);
        /// <summary>
        /// The three result-column headings follow the order set in OnUpdateData; for "VFRAC" that
        /// order is vapor fraction, heat duty, temperature.
        /// </summary>
        public object ResColVar1
        {
            get
            {
                return GetValue(ResColVar1_Property);
            }
        }
        public static readonly CxvPropertyDeclaration ResColVar1_Property = CxvPropertyDeclaration.Register("ResColVar1", typeof(MMGeneric_Hcurve_Setup_ViewModel),new CxvParameterProperty{ Parameter = "resColVar1" } as CxvPropertyBase);
        public object ResColVar2
        {
            get
            {
                return GetValue(ResColVar2_Property);
            }
        }
        public static readonly CxvPropertyDeclaration ResColVar2_Property = CxvPropertyDeclaration.Register("ResColVar2", typeof(MMGeneric_Hcurve_Setup_ViewModel),new CxvParameterProperty{ Parameter = "resColVar2" } as CxvPropertyBase);
        public object ResColVar3
        {
            get
            {
                return GetValue(ResColVar3_Property);
            }
        }
        public static readonly CxvPropertyDeclaration ResColVar3_Property = CxvPropertyDeclaration.Register("ResColVar3", typeof(MMGeneric_Hcurve_Setup_ViewModel),new CxvParameterProperty{ Parameter = "resColVar3" } as CxvPropertyBase);
        public object StageNum_Visible
        {
            get
            {
                return GetValue(StageNum_Visible_Property);
            }
        }
        /// <summary>
        /// The test matches when the _StageNum parameter equals "1". With the first-update default
        /// of "0" it does not match.
        /// </summary>
        public static CxvPropertyDeclaration StageNum_Visible_Property = CxvPropertyDeclaration.Register("StageNum_Visible", typeof(MMGeneric_Hcurve_Setup_ViewModel),new CxvLogicalProperty{ Value = true, Tests = {  new CxvLogicalTest{ Parameter="_StageNum",Value="1"} } } as CxvPropertyBase);
        public object InletStream_Visible
        {
            get
            {
                return GetValue(InletStream_Visible_Property);
            }
        }
        public static CxvPropertyDeclaration InletStream_Visible_Property = CxvPropertyDeclaration.Register("InletStream_Visible", typeof(MMGeneric_Hcurve_Setup_ViewModel),new CxvLogicalProperty{ Value = true, Tests = {  new CxvLogicalTest{ Parameter="_InletStream",Value="1"} } } as CxvPropertyBase);
        public object ColNum_Visible
        {
            get
            {
                return GetValue(ColNum_Visible_Property);
            }
        }
        /// <summary>
        /// Uses Or across two tests, so the shared column area passes when either _ColNum1 or
        /// _ColNum2 is "1". Unlike the single-test properties it sets no Value.
        /// </summary>
        public static CxvPropertyDeclaration ColNum_Visible_Property = CxvPropertyDeclaration.Register("ColNum_Visible", typeof(MMGeneric_Hcurve_Setup_ViewModel),new CxvLogicalProperty{ Operator = CxvLogicalOperator.Or, Tests = {  new CxvLogicalTest{ Parameter="_ColNum1",Value="1"}, new CxvLogicalTest{ Parameter="_ColNum2",Value="1"} } } as CxvPropertyBase);
        public object ColNum1_Visible
        {
            get
            {
                return GetValue(ColNum1_Visible_Property);
            }
        }
        public static CxvPropertyDeclaration ColNum1_Visible_Property = CxvPropertyDeclaration.Register("ColNum1_Visible", typeof(MMGeneric_Hcurve_Setup_ViewModel),new CxvLogicalProperty{ Value = true, Tests = {  new CxvLogicalTest{ Parameter="_ColNum1",Value="1"} } } as CxvPropertyBase);
        public object ColNum2_Visible
        {
            get
            {
                return GetValue(ColNum2_Visible_Property);
            }
        }
        public static CxvPropertyDeclaration ColNum2_Visible_Property = CxvPropertyDeclaration.Register("ColNum2_Visible", typeof(MMGeneric_Hcurve_Setup_ViewModel),new CxvLogicalProperty{ Value = true, Tests = {  new CxvLogicalTest{ Parameter="_ColNum2",Value="1"} } } as CxvPropertyBase);
        public object InterStream_Visible
        {
            get
            {
                return GetValue(InterStream_Visible_Property);
            }
        }
        public static CxvPropertyDeclaration InterStream_Visible_Property = CxvPropertyDeclaration.Register("InterStream_Visible", typeof(MMGeneric_Hcurve_Setup_ViewModel),new CxvLogicalProperty{ Value = true, Tests = {  new CxvLogicalTest{ Parameter="_InterStream",Value="1"} } } as CxvPropertyBase);
        public object VfracIncl_Visible
        {
            get
            {
                return GetValue(VfracIncl_Visible_Property);
            }
        }
        /// <summary>
        /// _VfracIncl defaults to "1", so this test matches unless the host supplies another value.
        /// </summary>
        public static CxvPropertyDeclaration VfracIncl_Visible_Property = CxvPropertyDeclaration.Register("VfracIncl_Visible", typeof(MMGeneric_Hcurve_Setup_ViewModel),new CxvLogicalProperty{ Value = true, Tests = {  new CxvLogicalTest{ Parameter="_VfracIncl",Value="1"} } } as CxvPropertyBase);
        /// <summary>
        /// Exposes the list-of-values grid rows.
        /// </summary>
        public object grdList_GridData
        {
            get
            {
                return GetValue(grdList_GridData_Property);
            }
        }
        public static readonly CxvPropertyDeclaration grdList_GridData_Property = CxvPropertyDeclaration.Register("grdList_GridData", typeof(MMGeneric_Hcurve_Setup_ViewModel),new CxvVectorProperty{ ItemType=typeof(MMGeneric_Hcurve_Setup_ViewModel.grdList_GridData_ItemTemplate) , IndexBasis=new CxvChildCountIndexBasis{DataPath = "@main.Input.@_123List.@id", Name = "yy", UseChildId=true } ,IsEnabledCondition = new CxvLogicalTest{ DataPath = "@main.CC Nodes.@_123CCLS.@id" }} as CxvPropertyBase);
        /// <summary>
        /// The underscore-prefixed properties expose the raw switch parameters that OnUpdateData
        /// defaults and the visibility tests read.
        /// </summary>
        public object _StageNum
        {
            get
            {
                return GetValue(_StageNum_Property);
            }
        }
        public static readonly CxvPropertyDeclaration _StageNum_Property = CxvPropertyDeclaration.Register("_StageNum", typeof(MMGeneric_Hcurve_Setup_ViewModel) , new CxvParameterProperty { Parameter = "_StageNum" } as CxvPropertyBase);
        public object _InletStream
        {
            get
            {
                return GetValue(_InletStream_Property);
            }
        }
        public static readonly CxvPropertyDeclaration _InletStream_Property = CxvPropertyDeclaration.Register("_InletStream", typeof(MMGeneric_Hcurve_Setup_ViewModel) , new CxvParameterProperty { Parameter = "_InletStream" } as CxvPropertyBase);
        public object _ColNum1
        {
            get
            {
                return GetValue(_ColNum1_Property);
            }
        }
        public static readonly CxvPropertyDeclaration _ColNum1_Property = CxvPropertyDeclaration.Register("_ColNum1", typeof(MMGeneric_Hcurve_Setup_ViewModel) , new CxvParameterProperty { Parameter = "_ColNum1" } as CxvPropertyBase);
        public object _ColNum2
        {
            get
            {
                return GetValue(_ColNum2_Property);
            }
        }
        public static readonly CxvPropertyDeclaration _ColNum2_Property = CxvPropertyDeclaration.Register("_ColNum2", typeof(MMGeneric_Hcurve_Setup_ViewModel) , new CxvParameterProperty { Parameter = "_ColNum2" } as CxvPropertyBase);
        public object _InterStream
        {
            get
            {
                return GetValue(_InterStream_Property);
            }
        }
        public static readonly CxvPropertyDeclaration _InterStream_Property = CxvPropertyDeclaration.Register("_InterStream", typeof(MMGeneric_Hcurve_Setup_ViewModel) , new CxvParameterProperty { Parameter = "_InterStream" } as CxvPropertyBase);
        public object _VfracIncl
        {
            get
            {
                return GetValue(_VfracIncl_Property);
            }
        }
        public static readonly CxvPropertyDeclaration _VfracIncl_Property = CxvPropertyDeclaration.Register("_VfracIncl", typeof(MMGeneric_Hcurve_Setup_ViewModel) , new CxvParameterProperty { Parameter = "_VfracIncl" } as CxvPropertyBase);
    }
}
