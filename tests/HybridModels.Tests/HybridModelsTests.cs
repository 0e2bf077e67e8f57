/*
 * Tests for the HybridModels module registration, MappingHelper's variable-kind and prompt lists,
 * and the Equipment and Sensor page view models. Each test instance has its own MMHost with
 * mass-flow and temperature units defined in the constructor. Helpers write nodes under
 * Top.Blocks.B1, and Page attaches a view model with main set to that block and runs the first
 * update. Many tests change nodes after attaching and check that the view model shows the change
 * with no further UpdateData; a few call it again. Unit conversions are checked against the
 * factors and the offset defined up front.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BelneLia.BravilioCxs.CxsViewModel.ViewData;
using BelneLia.LanroVex.Infrastructure;
using BelneLia.LanroVex.MMControls;
using BelneLia.LanroVex.MMForms.HybridModels;
using BelneLia.LanroVex.MMForms.HybridModels.Equipment;
using BelneLia.LanroVex.MMForms.HybridModels.Sensor;
using Unity;
using Unity.Lifetime;
using Xunit;

namespace HybridModels.Tests
{
    //The HybridModels module and the view models of its pages, each attached as its page would be to a host
    //stand-in of its own whose form parameter "main" is the block (or sensor) B1.
    public class HybridModelsTests
    {
        /// <summary>
        /// The trailing dot lets helpers append relative paths such as "Input.SIM_LEVEL".
        /// </summary>
        private const string Main = "Top.Blocks.B1.";

        private readonly MMHost m_host = new MMHost();
        /// <summary>
        /// One dictionary is passed to every attach in this test instance.
        /// </summary>
        private readonly Dictionary<string, object> m_form = new Dictionary<string, object> { { "main", "Top.Blocks.B1" } };

        public HybridModelsTests()
        {
            //Unit conversions of physical type 2 (mass flow) and 3 (temperature)
            m_host.Units.Define(2, "kg/s", 1);
            // Define takes the physical type, unit, factor and an optional offset. Traced in later
            // tests: 2 kg/s shown in kg/h is 2 / (1/3600) = 7200, and 300 K shown in C is 300 −
            // 273.15 = 26.85.
            m_host.Units.Define(2, "kg/h", 1 / 3600.0);
            m_host.Units.Define(3, "K", 1);
            m_host.Units.Define(3, "C", 1, 273.15);
        }

        private void Set(string path, object value)
        {
            m_host.Data.SetValue(Main + path, value);
        }

        //Record nodes as the host fills them: each holds its name as its value
        private void Create(params string[] paths)
        {
            foreach (string path in paths)
            {
                // "CC Nodes.GENUOM.T" gets the value "T". A path with no dot keeps its whole text,
                // since LastIndexOf returns -1 and +1 gives 0.
                m_host.Data.SetValue(Main + path, path.Substring(path.LastIndexOf('.') + 1));
            }
        }

        private void Options(string path, params string[] options)
        {
            // Options go into the node's option_list attribute, which the results pages read for
            // unit and type choices.
            m_host.Data.Set(Main + path, "option_list", options);
        }

        private object Node(string path)
        {
            // A node that was never set reads as null, which the sensor input test checks for a
            // row left alone.
            return m_host.Data.GetValue(Main + path);
        }

        //Attaches the view model as its page does and runs the host's first update
        private T Page<T>(T viewModel) where T : MMViewModel
        {
            m_host.Attach(viewModel, m_form);
            m_host.UpdateData(viewModel);
            return viewModel;
        }

        private static List<T> Rows<T>(object gridData)
        {
            // Fails with an InvalidCastException if the grid data is not a sequence of MMViewModel
            // rows.
            return ((IEnumerable<MMViewModel>)gridData).Cast<T>().ToList();
        }

        private static object Value(object data)
        {
            return ((CxvVariableData)data).Value;
        }

        private static CxvTabItemPropertyData Tab(object data)
        {
            return (CxvTabItemPropertyData)data;
        }

        #region The module

        //The presenter's interface takes a WPF element, so under Mono the presenter is not built:
        //the registration is checked instead
        [Fact]
        public void Module_Initialize_RegistersOnePresenterPerContainer()
        {
            // Single throws unless the interface has exactly one registration.
            // ContainerControlledLifetimeManager makes Unity hand out one instance per container.
            IUnityContainer container = new UnityContainer();
            new HybridModelsModule(container).Initialize();

            IContainerRegistration registration = container.Registrations.Single(r => r.RegisteredType == typeof(IHybridVariableListPresenter));
            Assert.Equal(typeof(HybridVariableListPresenter), registration.MappedToType);
            Assert.IsType<ContainerControlledLifetimeManager>(registration.LifetimeManager);
        }

        #endregion

        #region MappingHelper

        [Fact]
        public void MappingHelper_KindsPromptsMixedCaseAndIndex()
        {
            // Only names in the given list are kept, and the unknown "NOPE" is dropped. The result
            // follows the full list's order, not the input's, so Block-Var comes before Mole-Flow.
            // MOLE-FLOW is then at index 1.
            List<VarType> kinds = MappingHelper.VAVarTypeInit(new[] { "MOLE-FLOW", "BLOCK-VAR", "NOPE" });
            Assert.Equal(new[] { "Block-Var", "Mole-Flow" }, kinds.Select(k => k.MCase));
            Assert.Equal(new[] { "Mole-Flow" }, MappingHelper.VAGetVarIndex(kinds, ObjType.otStream).Select(k => k.MCase));
            Assert.Equal(1, MappingHelper.VAVarFindUCaseIndex(kinds, "MOLE-FLOW"));

            List<PromptType> prompts = MappingHelper.VAPromptInit();
            // The prompt table has 16 entries. Entry 7 carries the Sentence1 label key, and only
            // FVN_PHYS_QTY both hides when locked and converts to mixed case.
            Assert.Equal(16, prompts.Count);
            Assert.Equal("FVN_BLOCK", prompts[0].Variable);
            Assert.Equal("MMCalcul_Input_Define_ViewModel__Sentence1", prompts[7].Label);
            Assert.Equal(new[] { "FVN_PHYS_QTY" }, prompts.Where(p => p.HideWhenLocked && p.ConvertToMixedCase).Select(p => p.Variable));

            // Each hyphen-separated part keeps its first letter and lower-cases the rest.
            Assert.Equal("Mole-Flow", MappingHelper.StrConvMixCase("MOLE-FLOW"));
        }

        //The filter of one call is that caller's only: the cache keeps every kind
        [Theory]
        [InlineData("MOLE-FLOW", 1)]
        [InlineData("NOPE", 0)]
        public void MappingHelper_VarTypeInit_FilterOfOneCallerLeavesLaterCallsTheFullList(string first, int firstCount)
        {
            // The calls after the first one show that its filter left the shared list whole: null
            // and an empty array both give all 18, a new filter gives just Parameter, and null
            // gives 18 again.
            Assert.Equal(firstCount, MappingHelper.VAVarTypeInit(new[] { first }).Count);

            List<VarType> all = MappingHelper.VAVarTypeInit(null);
            Assert.Equal(18, all.Count);
            Assert.Equal(18, MappingHelper.VAVarTypeInit(new string[0]).Count);
            Assert.Equal(new[] { "Parameter" }, MappingHelper.VAVarTypeInit(new[] { "PARAMETER" }).Select(k => k.MCase));
            Assert.Equal(18, MappingHelper.VAVarTypeInit(null).Count);
        }

        [Theory]
        [InlineData(ObjType.otAll, 18, "Block-Var")]
        [InlineData(ObjType.otBlock, 1, "Block-Var")]
        [InlineData(ObjType.otStream, 14, "Compattr-Var")]
        [InlineData(ObjType.otUtility, 1, "Parameter")]
        [InlineData(ObjType.otReactions, 2, "Chem-Var")]
        public void MappingHelper_GetVarIndex_KeepsTheKindsOfTheCategoryInOrder(ObjType category, int count, string first)
        {
            // Each category keeps its own kinds in full-list order. Streams have 14, starting with
            // Compattr-Var; reactions have 2; blocks and utilities have 1 each.
            List<VarType> kinds = MappingHelper.VAGetVarIndex(MappingHelper.VAVarTypeInit(null), category);
            Assert.Equal(count, kinds.Count);
            Assert.Equal(first, kinds.Select(k => k.MCase).FirstOrDefault());
        }

        //PSD-Var is kept under SUBSATTR-VAR: look-ups go by the exact upper-case key
        [Fact]
        public void MappingHelper_FindUCaseIndex_MatchesTheExactKeyOnly()
        {
            List<VarType> all = MappingHelper.VAVarTypeInit(null);
            // The key SUBSATTR-VAR finds PSD-Var, while the key PSD-VAR finds nothing and returns
            // -1.
            Assert.Equal("PSD-Var", all[MappingHelper.VAVarFindUCaseIndex(all, "SUBSATTR-VAR")].MCase);
            Assert.Equal(-1, MappingHelper.VAVarFindUCaseIndex(all, "PSD-VAR"));
        }

        #endregion

        #region Equipment pages

        [Fact]
        public void EquipmentBlocko_TabStatusFollowsTheCCNodes()
        {
            MMEquipment_Blocko_ViewModel vm = Page(new MMEquipment_Blocko_ViewModel());
            Assert.False(Tab(vm.tab0_var).IsComplete);
            Assert.False(Tab(vm.tab2_var).IsEntered);

            // BKOP alone does not complete tab 0. After the other three nodes exist, tab 0 is
            // complete and entered and tab 2 is entered, all with no further UpdateData, while tab
            // 3 stays not entered.
            Create("CC Nodes.BKOP");
            Assert.False(Tab(vm.tab0_var).IsComplete);
            Create("CC Nodes.BKOP2", "CC Nodes.ENTBLKPR", "CC Nodes.ENTBLKDG");
            Assert.True(Tab(vm.tab0_var).IsComplete);
            Assert.True(Tab(vm.tab0_var).IsEntered);
            Assert.True(Tab(vm.tab2_var).IsEntered);
            Assert.False(Tab(vm.tab3_var).IsEntered);
        }

        [Fact]
        public void EquipmentInput_TabStatusFollowsTheCCNodes()
        {
            // The nodes exist before Page this time, so the first update already sees them.
            Create("CC Nodes.SPEC", "CC Nodes.ENTFLSP");
            MMEquipment_Input_ViewModel vm = Page(new MMEquipment_Input_ViewModel());
            Assert.True(Tab(vm.tab1_var).IsComplete);
            Assert.False(Tab(vm.tab2_var).IsEntered);
            Assert.False(Tab(vm.tab3_var).IsComplete);
            Assert.True(Tab(vm.tab3_var).IsEntered);
        }

        [Fact]
        public void EquipmentBlockoDiagno_ShowsAndSetsTheThreeLevels()
        {
            // The three levels are read into the simulation, stream and screen sliders in that
            // order.
            Set("Input.SIM_LEVEL", 4);
            Set("Input.STREAM_LEVEL", 2);
            Set("Input.TERM_LEVEL", 10);
            MMEquipment_Blocko_Diagno_ViewModel vm = Page(new MMEquipment_Blocko_Diagno_ViewModel());
            Assert.Equal(new object[] { 4, 2, 10 }, new[] { Value(vm.sldSimulation_var1), Value(vm.sldStream_var1), Value(vm.sldScreen_var1) });

            ((CxvVariableData)vm.sldScreen_var1).Value = 6;
            // Moving the screen slider above wrote its value back to Input.TERM_LEVEL.
            Assert.Equal(6, Node("Input.TERM_LEVEL"));
        }

        //Rows are by position (#n) in the lists parallel to IN_MODELVAR
        [Fact]
        public void EquipmentInputConfig_OneRowPerInputVariable()
        {
            // Each v holds name, value, unit, lower and upper. Each is written under its own
            // parallel list, keyed by the variable's name.
            foreach (string[] v in new[] { new[] { "T", "25", "C", "0", "200" }, new[] { "F", "3", "kg/s", "0", "10" } })
            {
                Create("Input.IN_MODELVAR." + v[0]);
                Set("Input.INVAL." + v[0], v[1]);
                Set("Input.INUOM." + v[0], v[2]);
                Set("Input.INLOWER." + v[0], v[3]);
                Set("Input.INUPPER." + v[0], v[4]);
            }
            // INPT makes the grid visible. GENUOM.T holds "T" while GENUOM.F is an empty string,
            // which leaves row 0's units enabled and row 1's disabled.
            Create("CC Nodes.INPT", "CC Nodes.GENUOM.T");
            Set("CC Nodes.GENUOM.F", "");
            MMEquipment_Input_Config_ViewModel vm = Page(new MMEquipment_Input_Config_ViewModel());

            List<MMEquipment_Input_Config_ViewModel.grdVariables_GridData_ItemTemplate> rows = Rows<MMEquipment_Input_Config_ViewModel.grdVariables_GridData_ItemTemplate>(vm.grdVariables_GridData);
            Assert.Equal(2, rows.Count);
            // Row 1 is F. Its values read back as written, and its lower limit is read-only.
            var row = rows[1];
            Assert.Equal(new object[] { "F", "3", "kg/s", "0", "10" }, new[] { Value(row.txtVarName_var1), Value(row.Value_var1), Value(row.Units_var1), Value(row.LLimit_var1), Value(row.ULimit_var1) });
            Assert.True(((CxvVariableData)rows[0].Units_var1).IsEnabled);
            Assert.False(((CxvVariableData)row.Units_var1).IsEnabled);
            Assert.True(((CxvVariableData)row.LLimit_var1).IsReadOnly);

            ((CxvVariableData)row.Value_var1).Value = "4";
            // Editing the value above wrote "4" to Input.INVAL.F.
            Assert.Equal("4", Node("Input.INVAL.F"));
        }

        [Fact]
        public void EquipmentInputConfig_GridAndNoInputBoxFollowTheCCNodes()
        {
            MMEquipment_Input_Config_ViewModel vm = Page(new MMEquipment_Input_Config_ViewModel());
            Assert.False(((CxvVectorPropertyData)vm.grdVariables_GridData).IsVisible);
            Assert.False(((CxvPropertyData)vm.NoInput_state).IsVisible);

            // Both the grid and the no-input box stay hidden until INPT and NOINP exist.
            Create("CC Nodes.INPT", "CC Nodes.NOINP");
            Assert.True(((CxvVectorPropertyData)vm.grdVariables_GridData).IsVisible);
            Assert.True(((CxvPropertyData)vm.NoInput_state).IsVisible);
        }

        [Fact]
        public void EquipmentResults_Tab2AccessibleOnceTheBalanceExists()
        {
            MMEquipment_Results_ViewModel vm = Page(new MMEquipment_Results_ViewModel());
            Assert.False(Tab(vm.tab2_var).IsAccessible);

            // Once BAL_MOLI_TFL has a value, tab 2 can be opened.
            Set("Output.BAL_MOLI_TFL", 12.5);
            Assert.True(Tab(vm.tab2_var).IsAccessible);
        }

        private void OutputSummaryTree()
        {
            // F is stored as 2.0 "KG/S" with limits 1 and 4 and type MassFlow. T is stored as 300
            // "K" with type Pressure, no limits and no options.
            Set("Output.VARNAME.F", "F");
            Set("Output.VALUE.F", 2.0);
            Set("Output.LOWER.F", 1.0);
            Set("Output.UPPER.F", 4.0);
            Set("Output.VARUOM.F", "KG/S");
            Set("Input.OUTUROW.F", "MassFlow");
            Options("Input.OUTUROW.F", "Temperature", "MassFlow", "Temperature");
            // The empty option is left out of UnitOptions, and the stored "KG/S" shows as the
            // chosen "kg/s".
            Options("Input.OUTUOM.F", "kg/s", "", "kg/h");
            Set("Output.VARNAME.T", "T");
            Set("Output.VALUE.T", 300.0);
            Set("Output.VARUOM.T", "K");
            Set("Input.OUTUROW.T", "Pressure");
        }

        [Fact]
        public void EquipmentResultsSummary_ChoosingAUnitConvertsValueAndLimits()
        {
            OutputSummaryTree();
            MMEquipment_Results_Summary_ViewModel vm = Page(new MMEquipment_Results_Summary_ViewModel());
            var rows = Rows<MMEquipment_Results_Summary_ViewModel.grdVariables_GridData_ItemTemplate>(vm.grdVariables_GridData);
            Assert.Equal(new object[] { "F", "T" }, rows.Select(r => Value(r.txtOutVar_var1)));

            var row = rows[0];
            Assert.Equal(new[] { "kg/s", "kg/h" }, row.UnitOptions);
            Assert.Equal("kg/s", row.SelectedUnit);
            Assert.Equal(2.0, Value(row.txtOutVar_Modify));

            row.SelectedUnit = "kg/h";
            // 2, 1 and 4 kg/s become 7200, 3600 and 14400 kg/h. Rounding to six places absorbs
            // floating-point error from the 1/3600 factor.
            Assert.Equal(new[] { 7200.0, 3600.0, 14400.0 }, new[] { row.txtOutVar_Modify, row.txtOutLowVal_Modify, row.txtOutUpVal_Modify }.Select(d => Math.Round((double)Value(d), 6)));
        }

        //A run that stores its value in a new unit: the row shows both again, and converts from that unit
        [Fact]
        public void EquipmentResultsSummary_NewStoredUnitClearsTheChoice()
        {
            OutputSummaryTree();
            MMEquipment_Results_Summary_ViewModel vm = Page(new MMEquipment_Results_Summary_ViewModel());
            var row = Rows<MMEquipment_Results_Summary_ViewModel.grdVariables_GridData_ItemTemplate>(vm.grdVariables_GridData)[0];
            row.SelectedUnit = "kg/s";
            List<string> changed = new List<string>();
            row.PropertyChanged += (sender, e) => changed.Add(e.PropertyName);

            // Storing kg/h raises txtOutVar_Modify at once. After the value becomes 3600 and
            // UpdateData runs, the row shows kg/h again, and choosing kg/s turns 3600 kg/h into
            // 1.0.
            Set("Output.VARUOM.F", "kg/h");
            Assert.Contains("txtOutVar_Modify", changed);
            changed.Clear();
            Set("Output.VALUE.F", 3600.0);
            m_host.UpdateData(vm);
            Assert.Contains("txtOutVar_Modify", changed);
            Assert.Equal("kg/h", row.SelectedUnit);
            row.SelectedUnit = "kg/s";
            Assert.Equal(1.0, Math.Round((double)Value(row.txtOutVar_Modify), 6));
        }

        //A type not in OUTUROW.#0's list is physical type 0: shown as stored; a missing value is empty
        [Fact]
        public void EquipmentResultsSummary_UnknownTypeIsNotConvertedAndMissingValueIsEmpty()
        {
            OutputSummaryTree();
            MMEquipment_Results_Summary_ViewModel vm = Page(new MMEquipment_Results_Summary_ViewModel());
            // Row 1 is T, of type Pressure. Choosing C leaves 300 as stored, and its lower limit
            // is null because T has no LOWER node.
            var row = Rows<MMEquipment_Results_Summary_ViewModel.grdVariables_GridData_ItemTemplate>(vm.grdVariables_GridData)[1];
            row.SelectedUnit = "C";
            Assert.Equal(300.0, Value(row.txtOutVar_Modify));
            Assert.Null(Value(row.txtOutLowVal_Modify));
        }

        [Fact]
        public void EquipmentResultsSummary_NoOutputBoxIsThePagesOwn()
        {
            MMEquipment_Results_Summary_ViewModel vm = Page(new MMEquipment_Results_Summary_ViewModel());
            List<string> changed = new List<string>();
            vm.PropertyChanged += (sender, e) => changed.Add(e.PropertyName);
            // A plain update raises NoOutput_state on the page itself; the box stays hidden until
            // NOOUT exists.
            m_host.UpdateData(vm);
            Assert.Contains("NoOutput_state", changed);

            Assert.False(((CxvPropertyData)vm.NoOutput_state).IsVisible);
            Create("CC Nodes.NOOUT");
            Assert.True(((CxvPropertyData)vm.NoOutput_state).IsVisible);
        }

        #endregion

        #region Sensor pages

        [Fact]
        public void SensorSetup_TabStatusFollowsTheCCNodes()
        {
            MMSensor_Setup_ViewModel vm = Page(new MMSensor_Setup_ViewModel());
            Assert.False(Tab(vm.tab1_var).IsComplete);
            Assert.False(Tab(vm.tab2_var).IsEntered);

            // SPEC completes tab 1 and ENTDG marks tab 2 entered, with no further UpdateData.
            Create("CC Nodes.SPEC", "CC Nodes.ENTDG");
            Assert.True(Tab(vm.tab1_var).IsComplete);
            Assert.True(Tab(vm.tab2_var).IsEntered);
        }

        [Fact]
        public void SensorDiagno_ShowsAndSetsTheTwoLevels()
        {
            Set("Input.SIM_LEVEL", 3);
            Set("Input.TERM_LEVEL", 7);
            // The two levels are read into the simulation and screen sliders in that order.
            MMSensor_Diagno_ViewModel vm = Page(new MMSensor_Diagno_ViewModel());
            Assert.Equal(new object[] { 3, 7 }, new[] { Value(vm.sldSimulation_var1), Value(vm.sldScreen_var1) });

            ((CxvVariableData)vm.sldSimulation_var1).Value = 9;
            // Moving the simulation slider above wrote 9 back to Input.SIM_LEVEL.
            Assert.Equal(9, Node("Input.SIM_LEVEL"));
        }

        private void SensorResultsTree()
        {
            Set("Output.INVARNAME.T", "T");
            Set("Output.INVALUE.T", 300.0);
            Set("Output.INLOWER.T", 273.15);
            Set("Output.INUPPER.T", 473.15);
            // The stored unit is the lower-case "k", yet the input row shows "K" as its chosen
            // unit.
            Set("Output.INVARUOM.T", "k");
            Set("Input.INUROW.T", "Temperature");
            Options("Input.INUROW.T", "Dimensionless", "MassFlow", "Temperature");
            Options("Input.INUOM.T", "K", "C");
            Set("Output.OUTVNAME.F", "F");
            Set("Output.OUTVALUE.F", 2.0);
            Set("Output.OUTLOWER.F", 0.0);
            Set("Output.OUTUPPER.F", 5.0);
            Set("Output.OUTVARUOM.F", "kg/s");
            Set("Input.OUTUROW.F", "MassFlow");
            Options("Input.OUTUOM.F", "kg/s", "kg/h");
        }

        //Both rows convert from the stored unit into the chosen one
        [Fact]
        public void SensorResults_InputAndOutputRows_ChoosingAUnitConverts()
        {
            SensorResultsTree();
            MMSensor_Results_ViewModel vm = Page(new MMSensor_Results_ViewModel());
            var input = Rows<MMSensor_Results_ViewModel.MMScrollAreaIn_GridData_ItemTemplate>(vm.MMScrollAreaIn_GridData).Single();
            var output = Rows<MMSensor_Results_ViewModel.MMScrollAreaOut_GridData_ItemTemplate>(vm.MMScrollAreaOut_GridData).Single();
            Assert.Equal("T", Value(input.txtInVar_var1));
            Assert.Equal("F", Value(output.txtOutVar_var1));
            Assert.Equal("K", input.SelectedUnit);
            Assert.Equal("kg/s", output.SelectedUnit);

            input.SelectedUnit = "C";
            // 300, 273.15 and 473.15 K become 26.85, 0 and 200 C. Below, 2, 0 and 5 kg/s become
            // 7200, 0 and 18000 kg/h.
            Assert.Equal(new[] { 26.85, 0.0, 200.0 }, new[] { input.txtInVar_Modify, input.txtLowVal_Modify, input.txtUpVal_Modify }.Select(d => Math.Round((double)Value(d), 6)));
            output.SelectedUnit = "kg/h";
            Assert.Equal(new[] { 7200.0, 0.0, 18000.0 }, new[] { output.txtOutVar_Modify, output.txtOutLowVal_Modify, output.txtOutUpVal_Modify }.Select(d => Math.Round((double)Value(d), 6)));
        }

        //A new stored unit clears the choice: the row shows, and converts from, the new unit
        [Fact]
        public void SensorResults_NewStoredUnitClearsTheChoice()
        {
            SensorResultsTree();
            MMSensor_Results_ViewModel vm = Page(new MMSensor_Results_ViewModel());
            var output = Rows<MMSensor_Results_ViewModel.MMScrollAreaOut_GridData_ItemTemplate>(vm.MMScrollAreaOut_GridData).Single();
            output.SelectedUnit = "kg/s";
            List<string> changed = new List<string>();
            output.PropertyChanged += (sender, e) => changed.Add(e.PropertyName);

            Set("Output.OUTVARUOM.F", "kg/h");
            Assert.Contains("txtOutVar_Modify", changed);
            // Unlike the equipment test, no UpdateData follows here: the new value alone brings
            // the choice back to kg/h, and kg/s then reads 3600 / 3600 = 1.0.
            Set("Output.OUTVALUE.F", 3600.0);
            Assert.Equal("kg/h", output.SelectedUnit);
            output.SelectedUnit = "kg/s";
            Assert.Equal(1.0, Math.Round((double)Value(output.txtOutVar_Modify), 6));
        }

        //Rows follow IN_MODELVAR; a row's category filters its types; the chosen type and each
        //prompt row's value go to the FVN_ nodes of the row's variable
        [Fact]
        public void SensorInput_RowsFollowModelVariables_CategoryFiltersTypes_ReferenceIsStored()
        {
            Create("Input.IN_MODELVAR.T", "Input.IN_MODELVAR.P");
            MMSensor_Input_ViewModel vm = Page(new MMSensor_Input_ViewModel());
            var rows = Rows<MMSensor_Input_ViewModel.gridVariables_GridData_ItemTemplate>(vm.gridVariables_GridData);
            Assert.Equal(new object[] { "T", "P" }, rows.Select(r => Value(r.mnuVarname_var1)));
            // A third model variable adds a row to the same grid without attaching again.
            Create("Input.IN_MODELVAR.Q");
            Assert.Equal(3, ((CxvVectorPropertyData)vm.gridVariables_GridData).Count);

            var row = rows[1];
            CxvMultiMapPropertyData types = (CxvMultiMapPropertyData)row.cboVarTypevw_MultiMap;
            Assert.Equal(18, types.Options.Count);
            ((CxvParameterPropertyData)row.optCategory_var1).Value = (int)ObjType.otBlock;
            // Choosing the block category on row P cuts its types to Block-Var. Row T keeps all 18
            // kinds, so the filter belongs to the row.
            types = (CxvMultiMapPropertyData)row.cboVarTypevw_MultiMap;
            Assert.Equal(new[] { "Block-Var" }, types.Options.Select(o => o.Display));
            Assert.Equal(18, ((CxvMultiMapPropertyData)rows[0].cboVarTypevw_MultiMap).Options.Count);

            types.Value = types.Options[0].Value;
            ((CxvVariableData)row.txtRowsvw_0_var1).Value = "MIXER";
            // Choosing the type and filling the first prompt wrote to P's FVN_VARTYPE and
            // FVN_BLOCK. T's nodes stay unset.
            Assert.Equal("BLOCK-VAR", Node("Input.FVN_VARTYPE.P"));
            Assert.Equal("MIXER", Node("Input.FVN_BLOCK.P"));
            Assert.Null(Node("Input.FVN_VARTYPE.T"));
        }

        //The eight prompt rows: Block ... Sentence, each at its own FVN_ node with its prompt's
        //label; the hybrid browse editor edits FVN_VARIABLE, beside FVN_VARTYPE and FVN_BLOCK
        [Fact]
        public void SensorInput_PromptRowsEditTheirNodesAndShowTheirLabels()
        {
            Create("Input.IN_MODELVAR.T");
            MMSensor_Input_ViewModel vm = Page(new MMSensor_Input_ViewModel());
            var row = Rows<MMSensor_Input_ViewModel.gridVariables_GridData_ItemTemplate>(vm.gridVariables_GridData).Single();
            object[] edits = { row.txtRowsvw_0_var1, row.txtRowsvw_1_var1, row.txtRowsvw_2_var1, row.txtRowsvw_3_var1, row.txtRowsvw_4_var1, row.txtRowsvw_5_var1, row.txtRowsvw_6_var1, row.txtRowsvw_7_var1 };
            string[] nodes = { "FVN_BLOCK", "FVN_STREAM", "FVN_SUBS", "FVN_COMPONEN", "FVN_PARAMNO", "FVN_ATTRIB", "FVN_VARIABLE", "FVN_SENTENCE" };
            for (int i = 0; i < edits.Length; i++)
            {
                ((CxvVariableData)edits[i]).Value = "v" + i;
                // The eight edits map in order to the FVN_ nodes listed above, each keyed by the
                // row's variable T.
                Assert.Equal("v" + i, Node("Input." + nodes[i] + ".T"));
            }
            // Labels are resource keys. With the shared prefix removed they run Block1 to
            // Sentence1.
            Assert.Equal(new[] { "Block1", "Stream1", "Substream1", "Component1", "ParaNo1", "Attribute1", "Variable1", "Sentence1" },
                new[] { row.lblrowsvw_0_var1, row.lblrowsvw_1_var1, row.lblrowsvw_2_var1, row.lblrowsvw_3_var1, row.lblrowsvw_4_var1, row.lblrowsvw_5_var1, row.lblrowsvw_6_var1, row.lblrowsvw_7_var1 }
                .Select(l => l.Replace("MMCalcul_Input_Define_ViewModel__", "")));

            // The browse editor shows v6, the value written through the seventh prompt row,
            // FVN_VARIABLE.
            CxvVariableData browsed = (CxvVariableData)row.txtHybBlockVar_var1;
            Assert.Equal("v6", browsed.Value);
        }

        #endregion
    }
}
