/*
 * Declares the bindable settings behind the BlockO_Proper tab. Each static declaration registers a
 * named property on this view model and ties it to a data path under @main, either as a plain
 * integer parameter or as a multi-map that turns a displayed choice into a value for one
 * underlying variable. The read-only instance properties fetch those values through GetValue using
 * their declaration fields. Two visibility properties start as Visible and hide the electrolyte
 * and petroleum sections when the page's first data update finds that the matching frame parameter
 * resolves to zero.
 */
using BelneLia.BravilioCxs;
using BelneLia.BravilioCxs.CxsViewModel;
using BelneLia.LanroVex.MMControls;
using System.Windows;

namespace BelneLia.LanroVex.MMForms.Generic
{
    public class MMGeneric_BlockO_Proper_ViewModel : MMTabPageViewModel
    {
        public static readonly CxvPropertyDeclaration cboFreeWatProp_var1_Property = CxvPropertyDeclaration.Register("cboFreeWatProp_var1", typeof(MMGeneric_BlockO_Proper_ViewModel), new CxvVariableProperty { ExposeAs = CxvVariableTypeCode.IntegerParameter, DataPath = "@main.Input.FRWATEROPSET" });
        public static readonly CxvPropertyDeclaration cboWaterSol_MultiMap_Property = CxvPropertyDeclaration.Register("cboWaterSol_MultiMap", typeof(MMGeneric_BlockO_Proper_ViewModel), new CxvMultiMapProperty { Variables = { new CxvMultiMapVariable { Name = "cboWaterSol_var1", DataPath = "@main.Input.SOLU_WATER" } }, Options = { new CxvMultiMapOption { Display = "0 - Saturated steam table", DisplayResourceKey = "MMGeneric_BlockO_Proper_ViewModel__CxvMultiMapOption_Display_0___Saturated_steam_table", PromptResourceKey = "MMGeneric_BlockO_Proper_ViewModel__CxvMultiMapOption_Display_0___Saturated_steam_table_Prompt", Value = "cboWaterSol_MultiMapOption_1", Values = { new CxvMultiMapValue { Variable = "cboWaterSol_var1", Value = "0" } } }, new CxvMultiMapOption { Display = "1 - Saturated primary package", DisplayResourceKey = "MMGeneric_BlockO_Proper_ViewModel__CxvMultiMapOption_Display_1___Saturated_primary_package", PromptResourceKey = "MMGeneric_BlockO_Proper_ViewModel__CxvMultiMapOption_Display_1___Saturated_primary_package_Prompt", Value = "cboWaterSol_MultiMapOption_2", Values = { new CxvMultiMapValue { Variable = "cboWaterSol_var1", Value = "1" } } }, new CxvMultiMapOption { Display = "2 - Unsaturated primary package", DisplayResourceKey = "MMGeneric_BlockO_Proper_ViewModel__CxvMultiMapOption_Display_2___Unsaturated_primary_package", PromptResourceKey = "MMGeneric_BlockO_Proper_ViewModel__CxvMultiMapOption_Display_2___Unsaturated_primary_package_Prompt", Value = "cboWaterSol_MultiMapOption_3", Values = { new CxvMultiMapValue { Variable = "cboWaterSol_var1", Value = "2" } } }, new CxvMultiMapOption { Display = "3 - No correction", DisplayResourceKey = "MMGeneric_BlockO_Proper_ViewModel__CxvMultiMapOption_Display_3___No_correction", PromptResourceKey = "MMGeneric_BlockO_Proper_ViewModel__CxvMultiMapOption_Display_3___No_correction_Prompt", Value = "cboWaterSol_MultiMapOption_4", Values = { new CxvMultiMapValue { Variable = "cboWaterSol_var1", Value = "3" } } }, new CxvMultiMapOption { Display = "4 - Water solubility is one", DisplayResourceKey = "MMGeneric_BlockO_Proper_ViewModel__CxvMultiMapOption_Display_4___Water_solubility_is_one", PromptResourceKey = "MMGeneric_BlockO_Proper_ViewModel__CxvMultiMapOption_Display_4___Water_solubility_is_one_Prompt", Value = "cboWaterSol_MultiMapOption_5", Values = { new CxvMultiMapValue { Variable = "cboWaterSol_var1", Value = "4" } } }, new CxvMultiMapOption { Display = "5 - Unsaturated steam", DisplayResourceKey = "MMGeneric_BlockO_Proper_ViewModel__CxvMultiMapOption_Display_5___Unsaturated_steam", PromptResourceKey = "MMGeneric_BlockO_Proper_ViewModel__CxvMultiMapOption_Display_5___Unsaturated_steam_Prompt", Value = "cboWaterSol_MultiMapOption_6", Values = { new CxvMultiMapValue { Variable = "cboWaterSol_var1", Value = "5" } } } } });
        public static readonly CxvPropertyDeclaration cboPropMethod_var1_Property = CxvPropertyDeclaration.Register("cboPropMethod_var1", typeof(MMGeneric_BlockO_Proper_ViewModel), new CxvVariableProperty { ExposeAs = CxvVariableTypeCode.IntegerParameter, DataPath = "@main.Input.OPSETNAME" });
        public static readonly CxvPropertyDeclaration cboHenryComps_var1_Property = CxvPropertyDeclaration.Register("cboHenryComps_var1", typeof(MMGeneric_BlockO_Proper_ViewModel), new CxvVariableProperty { ExposeAs = CxvVariableTypeCode.IntegerParameter, DataPath = "@main.Input.HENRY_COMPS", IsEnabledCondition = new CxvLogicalTest { DataPath = "@main.CC Nodes.HENRYL" } });
        public static readonly CxvPropertyDeclaration cboSimApp_MultiMap_Property = CxvPropertyDeclaration.Register("cboSimApp_MultiMap", typeof(MMGeneric_BlockO_Proper_ViewModel), new CxvMultiMapProperty { Variables = { new CxvMultiMapVariable { Name = "cboSimApp_var1", DataPath = "@main.Input.TRUE_COMPS" } }, Options = { new CxvMultiMapOption { Display = "True components", DisplayResourceKey = "MMGeneric_BlockO_Proper_ViewModel__CxvMultiMapOption_Display_True_components", Value = "cboSimApp_MultiMapOption_1", Values = { new CxvMultiMapValue { Variable = "cboSimApp_var1", Value = "YES" } } }, new CxvMultiMapOption { Display = "Apparent components", DisplayResourceKey = "MMGeneric_BlockO_Proper_ViewModel__CxvMultiMapOption_Display_Apparent_components", Value = "cboSimApp_MultiMapOption_2", Values = { new CxvMultiMapValue { Variable = "cboSimApp_var1", Value = "NO" } } } } });
        public static readonly CxvPropertyDeclaration cboChemId_var1_Property = CxvPropertyDeclaration.Register("cboChemId_var1", typeof(MMGeneric_BlockO_Proper_ViewModel), new CxvVariableProperty { ExposeAs = CxvVariableTypeCode.IntegerParameter, DataPath = "@main.Input.CHEMISTRY" });

        /// <summary>
        /// Getters only: each property returns whatever GetValue yields for its declaration, typed
        /// as object for both integer parameters and multi-map selections.
        /// </summary>
        public object cboFreeWatProp_var1
        {
            get { return GetValue(cboFreeWatProp_var1_Property); }
        }

        public object cboWaterSol_MultiMap
        {
            get { return GetValue(cboWaterSol_MultiMap_Property); }
        }

        public object cboPropMethod_var1
        {
            get { return GetValue(cboPropMethod_var1_Property); }
        }

        public object cboHenryComps_var1
        {
            get { return GetValue(cboHenryComps_var1_Property); }
        }

        public object cboSimApp_MultiMap
        {
            get { return GetValue(cboSimApp_MultiMap_Property); }
        }

        public object cboChemId_var1
        {
            get { return GetValue(cboChemId_var1_Property); }
        }

        #region ElectrolytesVisibility

        /// <summary>
        /// Defaults to Visibility.Visible, the enum's zero value, so the electrolyte section shows
        /// unless OnUpdateData collapses it.
        /// </summary>
        private Visibility _electrolytesVisibility;
        public Visibility ElectrolytesVisibility
        {
            get
            {
                return _electrolytesVisibility;
            }
            set
            {
                // Raises the change notification on every assignment, even when the value is
                // unchanged.
                _electrolytesVisibility = value;
                OnPropertyChanged(nameof(ElectrolytesVisibility));
            }
        }
        #endregion

        #region PetroleumVisibility

        /// <summary>
        /// Also starts as Visible; only the PetroOptions_Frame check below can collapse it.
        /// </summary>
        private Visibility _petroleumVisibility;
        public Visibility PetroleumVisibility
        {
            get
            {
                return _petroleumVisibility;
            }
            set
            {
                _petroleumVisibility = value;
                OnPropertyChanged(nameof(PetroleumVisibility));
            }
        }
        #endregion

        /// <summary>
        /// Runs the base update first, then applies the frame checks only on the initial update, so
        /// later refreshes keep both visibilities as they were set the first time.
        /// </summary>
        protected override void OnUpdateData()
        {
            base.OnUpdateData();
            if (IsInitialUpdate)
            {
	            // A resolved value of 0 collapses the electrolyte section; any other value, e.g.
	            // 1, leaves it Visible. Nothing in this class sets it back to Visible.
	            if (CxsConverter.ValueToInt32(ResolveParameter("ElecCal_Frame")) == 0)
	            {
		            ElectrolytesVisibility = Visibility.Collapsed;
	            }

	            // Same test for the petroleum options: 0 collapses the section and any nonzero
	            // value keeps the default.
	            if (CxsConverter.ValueToInt32(ResolveParameter("PetroOptions_Frame")) == 0)
	            {
		            PetroleumVisibility = Visibility.Collapsed;
	            }
            }
            
        }
    }
}
