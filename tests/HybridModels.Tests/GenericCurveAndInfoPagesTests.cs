/*
 * Exercises the heat-curve setup, results and tabular-report pages and the Info pages against an
 * MMHost. Each test seeds node values or attributes in m_host.Data, then attaches pages through
 * Page, which merges name/value pairs into the shared m_params dictionary and runs one host
 * update. Assertions read page members by dotted paths through V and Read, and read parameters
 * back through Params. Order matters: a page attached earlier in a test can leave entries in
 * m_params that a later page reads, as with the setup and results pages. xUnit builds a new
 * instance of the class for each test, so m_host and m_params start fresh every time.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Input;
using BelneLia.BravilioCxs.CxsViewModel.ViewData;
using BelneLia.LanroVex.MMControls;
using BelneLia.LanroVex.MMForms.Generic;
using Xunit;

namespace HybridModels.Tests
{
    //The heat-curve pages (setup, results, tabular data) and the Info pages, each through its view
    //model attached to the host stand-in. The pages of a test share the form's parameters, as the
    //pages of one form do; the 1-D pages take the node ids from "id", the 2-D pages from "id"
    //and "id2" (results: "id1id2").
    public class GenericCurveAndInfoPagesTests
    {
        /// <summary>
        /// Main is the "main" parameter every page gets unless a test overrides it; node paths are
        /// built by appending dotted segments, e.g. Main + ".Input.INDEP_VAR.1".
        /// </summary>
        private const string Main = "Top.Blocks.HX";
        private const string Reaction = "Top.appModelV8.Reactions.Reactions.R1";
        /// <summary>
        /// Global's value names the global units set, and its "option_prompts" attribute maps set
        /// names to prompts; see UnitsSets.
        /// </summary>
        private const string Global = "Top.appModelV8.Setup.Global.Input.INSET";

        /// <summary>
        /// Actions on the host is checked either for its last entry or for the exact sequence, so
        /// each test depends on starting with a new host.
        /// </summary>
        private readonly MMHost m_host = new MMHost();
        /// <summary>
        /// Not readonly because one test swaps in an empty dictionary, so a second page sees only
        /// the parameters passed for it.
        /// </summary>
        private Dictionary<string, object> m_params = new Dictionary<string, object> { { "main", Main } };

        //Attaches a new view model of the page with the form's parameters (name, value, ...) and
        //runs the host's first update
        private MMTabPageViewModel Page(Type page, params object[] parameters)
        {
            // Parameters come in name/value pairs, e.g. ("id", "1", "id2", "A") sets two entries;
            // a repeated name overwrites the earlier value, and an odd count throws at
            // parameters[i + 1].
            for (int i = 0; i < parameters.Length; i += 2)
            {
                m_params[(string)parameters[i]] = parameters[i + 1];
            }
            // Activator needs a public parameterless constructor, and the cast throws if the type
            // is not an MMTabPageViewModel. Tests later assert on m_params entries after this
            // call, so they expect the page's writes to land in this dictionary.
            MMTabPageViewModel viewModel = m_host.Attach((MMTabPageViewModel)Activator.CreateInstance(page), m_params);
            // Only the first update runs here; tests that need another one call m_host.UpdateData
            // themselves.
            m_host.UpdateData(viewModel);
            return viewModel;
        }

        /// <summary>
        /// Typed form so tests can reach page-specific members such as grdResults_GridData without
        /// reflection.
        /// </summary>
        private T Page<T>(params object[] parameters) where T : MMTabPageViewModel
        {
            return (T)Page(typeof(T), parameters);
        }

        private static Type SetupPage(bool twoD)
        {
            // The twoD flag picks the page; the 2-D pages take node ids from "id" and "id2".
            return twoD ? typeof(MMGeneric_Hcur2D_Setup_ViewModel) : typeof(MMGeneric_Hcurve_Setup_ViewModel);
        }

        //The resource names the setup pages show (the resources answer with the name)
        private static string Text(bool twoD)
        {
            // E.g. Text(true) is "MMGeneric_Hcur2D_Setup_ViewModel__CxvMultiMapOption_Display_",
            // to which tests append keys such as "Temperature".
            return "MMGeneric_" + (twoD ? "Hcur2D" : "Hcurve") + "_Setup_ViewModel__CxvMultiMapOption_Display_";
        }

        //Reads a dotted path of public properties, e.g. "objectName_var.Value"
        private static object V(object source, string path)
        {
            // Each segment is looked up on the runtime type, so members declared only on derived
            // pages are found. A null value partway along gives null for the whole path, while an
            // unknown name makes GetProperty return null and the following GetValue throw.
            foreach (string name in path.Split('.'))
            {
                source = source == null ? null : source.GetType().GetProperty(name).GetValue(source, null);
            }
            return source;
        }

        private static object[] Read(object source, params string[] paths)
        {
            // One value per path, in path order, as an object[] that Assert.Equal can compare with
            // an object[] of expected values.
            return paths.Select(p => V(source, p)).ToArray();
        }

        private object[] Params(params string[] names)
        {
            // A missing name gives null instead of throwing, so tests can assert that a parameter
            // was never written, e.g. the nulls for an unknown range set.
            return names.Select(n => m_params.ContainsKey(n) ? m_params[n] : null).ToArray();
        }

        private static IList<MMViewModel> Rows(object grid)
        {
            // Grid members are expected to be IList<MMViewModel>; any other type throws
            // InvalidCastException here.
            return (IList<MMViewModel>)grid;
        }

        //Three units sets, ENG the global one; the prompts are those of the global set's options
        private void UnitsSets()
        {
            // The creation order MET, ENG, SI is the order in which tests expect UnitsOptions.
            foreach (string set in new[] { "MET", "ENG", "SI" })
            {
                m_host.Data.Create("Top.appModelV8.Setup.Units-Sets." + set);
            }
            // ENG is the global set; only ENG and MET get prompts, so SI has none.
            m_host.Data.SetValue(Global, "ENG");
            m_host.Data.Set(Global, "option_prompts", new Dictionary<string, string> { { "ENG", "English units" }, { "MET", "Metric units" } });
        }

        private static void SetUnits(MMTabPageViewModel page, string units)
        {
            // Reflection because UnitsValue is not on MMTabPageViewModel and the test runs over
            // two page types.
            page.GetType().GetProperty("UnitsValue").SetValue(page, units, null);
        }

        #region Heat curve

        /// <summary>
        /// Seeds two points, P1 and P2, for the TEMP and DUTY properties under ids "1" (1-D) or
        /// "1.A" (2-D), plus a status code for each point.
        /// </summary>
        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void Result2_ShowsOneRowPerPointWithItsStatusAndValues(bool twoD)
        {
            string ids = twoD ? "1.A" : "1";
            // "HCURVE" and ROWSTAT match the default _123PropRes and _123ROW that the setup page
            // writes, as Setup_UpdateWritesTheParametersFromTheNodeValues asserts.
            string properties = Main + ".Output.Prop Data.HCURVE." + ids;
            m_host.Data.SetValue(properties + ".TEMP.P1", 150.0);
            m_host.Data.SetValue(properties + ".TEMP.P2", 120.0);
            m_host.Data.SetValue(properties + ".DUTY.P1", 0.0);
            m_host.Data.SetValue(properties + ".DUTY.P2", -50.0);
            m_host.Data.SetValue(Main + ".Output.ROWSTAT." + ids + ".P1", "0");
            m_host.Data.SetValue(Main + ".Output.ROWSTAT." + ids + ".P2", "2");
            //The setup page names the property and status nodes that the results page reads
            Page(SetupPage(twoD), "id", "1", "id2", "A", "id1id2", "1.A");
            // Attached after the setup page in the same m_params, so it finds the node names the
            // setup page wrote.
            MMTabPageViewModel page = Page(twoD ? typeof(MMGeneric_Hcur2D_Result2_ViewModel) : typeof(MMGeneric_Hcurve_Result2_ViewModel));

            IList<MMViewModel> rows = Rows(V(page, "grdResults_GridData"));
            Assert.Equal(new object[] { "P1", "P2" }, rows.Select(r => r.ResolveParameter("y")));
            // The status column shows the raw code; the combo maps code "0" to option 1 and "2" to
            // option 3.
            Assert.Equal(new object[] { "0", "2" }, rows.Select(r => V(r, "txtNumber_var1.Value")));
            Assert.Equal(new object[] { "cboRowstat_MultiMapOption_1", "cboRowstat_MultiMapOption_3" }, rows.Select(r => V(r, "cboRowstat_MultiMap.Value")));
            // Inner cells of the second row pair each property's unit label with its value in node
            // order, e.g. TEMP with 120.
            Assert.Equal(new[] { "TEMP=120", "DUTY=-50" }, Rows(V(rows[1], "inner")).Select(c => V(c, "cboUnits_var1.Value") + "=" + V(c, "MMTextBox2_var1.Value")));
        }

        //Rows are the points of the first property; each status code has its option, an unknown
        //code none; the second grid shape shows the same statuses and cells
        [Fact]
        public void Result2_RowsComeFromTheFirstPropertyAndStatusCodesMapToOptions()
        {
            // Code "1" has an option and "9" does not; the loop writes TEMP.P0 = 100 and TEMP.P1 =
            // 101 with those codes.
            string[] codes = { "1", "9" };
            for (int i = 0; i < codes.Length; i++)
            {
                m_host.Data.SetValue(Main + ".Output.Prop Data.HC.7.TEMP.P" + i, 100.0 + i);
                m_host.Data.SetValue(Main + ".Output.ROWSTAT.7.P" + i, codes[i]);
            }
            // The property nodes' own values are the column labels; DUTY has P0 and PX but no P1,
            // and its extra PX point must not add a row.
            m_host.Data.SetValue(Main + ".Output.Prop Data.HC.7.TEMP", "TEMP");
            m_host.Data.SetValue(Main + ".Output.Prop Data.HC.7.DUTY", "DUTY");
            m_host.Data.SetValue(Main + ".Output.Prop Data.HC.7.DUTY.P0", 5.0);
            m_host.Data.SetValue(Main + ".Output.Prop Data.HC.7.DUTY.PX", 6.0);
            // No setup page here, so the node names are passed directly: results under "HC" and
            // statuses under "ROWSTAT" for id "7".
            MMGeneric_Hcurve_Result2_ViewModel page = Page<MMGeneric_Hcurve_Result2_ViewModel>("id", "7", "_123PropRes", "HC", "_123ROW", "ROWSTAT");

            IList<MMViewModel> rows = Rows(page.grdResults_GridData);
            Assert.Equal(new object[] { "P0", "P1" }, rows.Select(r => r.ResolveParameter("y")));
            object[] options = rows.Select(r => V(r, "cboRowstat_MultiMap.Value")).ToArray();
            // Code "1" maps to option 2, and the unknown code "9" leaves the combo null.
            Assert.Equal(new object[] { "cboRowstat_MultiMapOption_2", null }, options);

            // The second grid shape must agree with the first: the same statuses per row and the
            // same cell values.
            IList<MMViewModel> shape2 = Rows(page.GridData_Row);
            Assert.Equal(options, shape2.Select(r => V(r, "status.Value")));
            // The first row's cells are TEMP.P0 = 100.0 and DUTY.P0 = 5.0, in column order.
            Assert.Equal(new object[] { 100.0, 5.0 }, Rows(V(shape2[0], "GridData_Inner")).Select(c => V(c, "CellValue.Value")));
            Assert.Equal(new object[] { 100.0, 5.0 }, Rows(V(rows[0], "inner")).Select(c => V(c, "MMTextBox2_var1.Value")));
            Assert.Equal(new object[] { "TEMP", "DUTY" }, Rows(page.GridData_Column).Select(c => V(c, "indexLabel.Value")));
        }

        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void Setup_UpdateWritesTheParametersFromTheNodeValues(bool twoD)
        {
            // Only the independent-variable node is seeded; every other parameter must come from
            // the page's defaults.
            m_host.Data.SetValue(Main + ".Input.INDEP_VAR." + (twoD ? "1.A" : "1"), "VFRAC");
            MMTabPageViewModel page = Page(SetupPage(twoD), "id", "1", "id2", "A");

            // VFRAC selects option 3.
            Assert.Equal("ogrIndepVar_MultiMapOption_3", V(page, "ogrIndepVar_MultiMap.Value"));
            // Default node names and flags: the stage, stream and column flags are "0", and
            // _VfracIncl is "1".
            Assert.Equal(new object[] { "INDEP_VAR", "NPOINT", "INCR", "LIST", "PRES_PROFILE", "PDROP", "OPT_RANGE", "HCURVE", "0", "0", "0", "0", "0", "1" },
                         Params("_123Indvar", "_123Npoint", "_123Incr", "_123List", "_123Presprofile", "_123Presdrop", "_123Optrg", "_123Results",
                                "_StageNum", "_InletStream", "_ColNum1", "_ColNum2", "_InterStream", "_VfracIncl"));
            // With VFRAC chosen, dummy1 holds "VFRAC", dummy2 holds 3, and the chosen variable's
            // output is the first result column.
            Assert.Equal(new object[] { "OPTIONIC", "OPTIONNP", "OPTIONLS", "PRES_OUT", "ROWSTAT", "VFRAC", 3, "VFRAC_OUT", "DUTY_OUT", "TEMP_OUT", "HCURVE" },
                         Params("_123CCIC", "_123CCNP", "_123CCLS", "_123POUT", "_123ROW", "dummy1", "dummy2", "_123Res1", "_123Res2", "_123Res3", "_123PropRes"));
            string text = Text(twoD);
            // Each caption is the resource name itself, built from Text plus a key.
            Assert.Equal(new object[] { text + "RangeVaporFraction", text + "Vapor_fraction", text + "Heat_duty", text + "Temperature" },
                         Read(page, "OgrRangeCaption.Value", "ResColVar1.Value", "ResColVar2.Value", "ResColVar3.Value"));
        }

        //The chosen variable is the first column, the others follow in a fixed order; every node
        //name takes the suffix of the range set
        [Theory]
        [InlineData(false, "VFRAC", "OPT_RANGE3", "VFRAC_OUT3 DUTY_OUT3 TEMP_OUT3")]
        public void Setup_ColumnsFollowTheIndependentVariableAndTheRangeSet(bool twoD, string indepVar, string range, string results)
        {
            // The variable goes into the node under the default INDEP_VAR name; the range set is
            // given as _123Optrg.
            m_host.Data.SetValue(Main + ".Input.INDEP_VAR." + (twoD ? "1.A" : "1"), indepVar);
            Page(SetupPage(twoD), "id", "1", "id2", "A", "_123Optrg", range);

            // E.g. "OPT_RANGE3".Substring(9) gives "3", the suffix every condition and result node
            // name must carry.
            string suffix = range.Substring("OPT_RANGE".Length);
            // "VFRAC_OUT3 DUTY_OUT3 TEMP_OUT3" splits into the three expected result-column node
            // names.
            string[] columns = results.Split(' ');
            Assert.Equal(columns, Params("_123Res1", "_123Res2", "_123Res3"));
            Assert.Equal(new object[] { "OPTIONIC" + suffix, "OPTIONNP" + suffix, "OPTIONLS" + suffix, "PRES_OUT" + suffix, "ROWSTAT" + suffix },
                         Params("_123CCIC", "_123CCNP", "_123CCLS", "_123POUT", "_123ROW"));
            Dictionary<string, string> captions = new Dictionary<string, string> { { "DUTY", "Heat_duty" }, { "TEMP", "Temperature" }, { "VFRAC", "Vapor_fraction" } };
            // The caption key is the part before the first underscore, e.g. "DUTY_OUT3" gives
            // "DUTY" and then "Heat_duty"; the parameter keys are lower-case resColVar, unlike the
            // ResColVar page members.
            Assert.Equal(columns.Select(c => Text(twoD) + captions[c.Split('_')[0]]), Params("resColVar1", "resColVar2", "resColVar3"));
        }

        //The host's names and flags stay; an unknown range set names no condition or result node;
        //a later update follows the variable chosen; the 2-D page copies the results node name on
        //every update, the 1-D page only while none is set
        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void Setup_HostValuesStayAndLaterUpdatesFollowTheChoice(bool twoD)
        {
            string ids = twoD ? "1.A" : "1";
            // The node sits under the host-given indep-var name "IV", not the default INDEP_VAR.
            m_host.Data.SetValue(Main + ".Input.IV." + ids, "DUTY");
            // "MY_RANGE" has no "OPT_RANGE" prefix, so no suffix can be derived from it.
            MMTabPageViewModel page = Page(SetupPage(twoD), "id", "1", "id2", "A", "_123Indvar", "IV", "_StageNum", "1", "_VfracIncl", "0", "_123Optrg", "MY_RANGE");

            // The host's IV, "1" and "0" are kept; DUTY gives dummy2 2; the unknown range set
            // leaves the condition, status and result names unset.
            Assert.Equal(new object[] { "IV", "1", "0", 2, "DUTY", null, null, null }, Params("_123Indvar", "_StageNum", "_VfracIncl", "dummy2", "dummy1", "_123CCLS", "_123ROW", "_123Res1"));
            Assert.Equal("ogrIndepVar_MultiMapOption_1", V(page, "ogrIndepVar_MultiMap.Value"));

            ((CxvMultiMapPropertyData)V(page, "ogrIndepVar_MultiMap")).Value = "ogrIndepVar_MultiMapOption_2";
            // Set before the second update: only the 2-D page must copy it into _123PropRes, since
            // the 1-D page already has "HCURVE" there.
            m_params["_123Results"] = "HCURVE2";
            // This update must write the newly chosen option 2, TEMP, back into the IV node.
            m_host.UpdateData(page);
            Assert.Equal("TEMP", m_host.Data.GetValue(Main + ".Input.IV." + ids));
            Assert.Equal(new object[] { "TEMP", Text(twoD) + "RangeTemperature", twoD ? "HCURVE2" : "HCURVE" }, Params("dummy1", "ogrRangeCaption", "_123PropRes"));
        }

        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void Setup_RangeFieldsAreEnabledByTheirConditionNodes(bool twoD)
        {
            string ids = twoD ? "1.A" : "1";
            // Two list entries, numbered 1 and 2, under the node ids.
            m_host.Data.SetValue(Main + ".Input.LIST." + ids + ".1", 0.2);
            m_host.Data.SetValue(Main + ".Input.LIST." + ids + ".2", 0.6);
            MMTabPageViewModel page = Page(SetupPage(twoD), "id", "1", "id2", "A");
            string[] fields = { "txtIncr_var1.IsEnabled", "spnNpoint_var1.IsEnabled", "grdList_GridData.IsEnabled" };

            // No condition nodes exist yet, so all three range fields start disabled.
            Assert.Equal(new object[] { false, false, false }, Read(page, fields));
            foreach (string node in new[] { "OPTIONIC", "OPTIONNP", "OPTIONLS" })
            {
                // Each condition node holds the last id segment, "1" for 1-D and "A" for 2-D
                // ("1.A".Split('.').Last()). No update runs in between, so the enabled states must
                // follow the node writes directly.
                m_host.Data.SetValue(Main + ".CC Nodes." + node + "." + ids, ids.Split('.').Last());
            }
            Assert.Equal(new object[] { true, true, true }, Read(page, fields));
            // The list grid rows show LIST entries 1 and 2 in order.
            Assert.Equal(new object[] { 0.2, 0.6 }, Rows(V(page, "grdList_GridData")).Select(r => V(r, "txtList_var1.Value")));
        }

        //1-D: visibility properties over the flags (the column group shows for either column);
        //2-D: the fields' own conditions, and the list only while vapor fraction is included
        [Fact]
        public void Setup_FlagsShowTheirFields()
        {
            // _ColNum2 = "1" alone must show both the column group and ColNum2, and the default
            // _VfracIncl of "1" shows its field.
            MMGeneric_Hcurve_Setup_ViewModel curve = Page<MMGeneric_Hcurve_Setup_ViewModel>("id", "1", "_ColNum2", "1");
            Assert.Equal(new object[] { false, false, true, false, true, false, true },
                         Read(curve, "StageNum_Visible.Value", "InletStream_Visible.Value", "ColNum_Visible.Value", "ColNum1_Visible.Value",
                              "ColNum2_Visible.Value", "InterStream_Visible.Value", "VfracIncl_Visible.Value"));

            // Shares m_params with the 1-D page, so _ColNum2 "1" still shows lbtuColNum2;
            // _VfracIncl "0" hides both the list and its own field.
            MMGeneric_Hcur2D_Setup_ViewModel curve2D = Page<MMGeneric_Hcur2D_Setup_ViewModel>("id2", "A", "_VfracIncl", "0");
            Assert.Equal(new object[] { false, false, false, true, false, false, false },
                         Read(curve2D, "lbtuStageNum_var1.IsVisible", "cboInletstream_var1.IsVisible", "lbtuColNum1_var1.IsVisible", "lbtuColNum2_var1.IsVisible",
                              "lbtuInterStream_var1.IsVisible", "grdList_GridData.IsVisible", "VfracIncl_Visible.Value"));
        }

        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void TabDB_ShowsAndWritesTheReportOptionsAndCloseClosesTheForm(bool twoD)
        {
            string ids = twoD ? "1.A" : "1";
            m_host.Data.SetValue(Main + ".Input.HEADING." + ids, "Feed Cooler Curve");
            m_host.Data.SetValue(Main + ".Input.LINES." + ids, 25);
            m_host.Data.SetValue(Main + ".Input.WIDE." + ids, "YES");
            // The report node names are passed as parameters; the pages read the nodes under them
            // for the current ids.
            MMTabPageViewModel page = Page(twoD ? typeof(MMGeneric_Hcur2D_TabDB_ViewModel) : typeof(MMGeneric_Hcurve_TabDB_ViewModel), "id", "1", "id2", "A",
                                           "_123HEADING", "HEADING", "_123LINES", "LINES", "_123HIGHPREC", "HIGHPREC", "_123WIDE", "WIDE");

            // WIDE "YES" maps to option 2, and the absent HIGHPREC node leaves its option group
            // null.
            Assert.Equal(new object[] { "Feed Cooler Curve", 25, "ogrTableWidth_MultiMapOption_2", null },
                         Read(page, "lbtuHeading_var1.Value", "MMSpinBox1_lines.Value", "ogrTableWidth_MultiMap.Value", "ogrNumFor_MultiMap.Value"));
            ((CxvMultiMapPropertyData)V(page, "ogrNumFor_MultiMap")).Value = "ogrNumFor_MultiMapOption_2";
            // Choosing option 2 must write "HIGH" to the HIGHPREC node at once, with no update
            // call.
            Assert.Equal("HIGH", m_host.Data.GetValue(Main + ".Input.HIGHPREC." + ids));
            ((ICommand)V(page, "cmdClose_Command")).Execute(null);
            // The close command's only observable effect is the host action it records last.
            Assert.Equal("CloseForm()", m_host.Actions.Last().ToString());
        }

        #endregion

        #region Info

        [Fact]
        public void InputInfo_ShowsNameTypeDescriptionAndComments()
        {
            // The record's own value is its name; the "type" attribute is its type.
            m_host.Data.SetValue(Reaction, "R1");
            m_host.Data.Set(Reaction, "type", "POWERLAW");
            m_host.Data.SetValue(Reaction + ".Input.DESCRIPTION", "Main reactions");
            m_host.Data.SetValue(Reaction + ".Input.COMMENTS", "Checked");
            // "NotNull" for both NotNeed parameters shows name and type on this page.
            MMGeneric_Input_Info_ViewModel page = Page<MMGeneric_Input_Info_ViewModel>("main", Reaction, "NotNeedName", "NotNull", "NotNeedType", "NotNull",
                                                                                      "extraDescription_path", "Input.DESCRIPTION", "extraComments_path", "Input.COMMENTS");

            // The name is read-only and the type editable; the translated type column is read-only
            // as well.
            Assert.Equal(new object[] { "R1", true, true }, Read(page.objectName_var, "Value", "IsVisible", "IsReadOnly"));
            Assert.Equal(new object[] { "POWERLAW", true, false }, Read(page.objectType_var, "Value", "IsVisible", "IsReadOnly"));
            // The translation key joins the record class from the path with the lower-cased type,
            // e.g. reactions and POWERLAW.
            Assert.Equal(new object[] { "rectype_reactions_powerlaw", true }, Read(page.txtType_VarCol1, "Value", "IsReadOnly"));
            Assert.Equal(new object[] { "Main reactions", "Checked" }, Read(page, "description_var.Value", "comments_var.Value"));
        }

        [Theory]
        [InlineData(typeof(MMGeneric_Input_Info_WithUnits_ViewModel))]
        [InlineData(typeof(MMGeneric_Input_Info_WithDimUnits_ViewModel))]
        public void InputInfoWithUnits_ShowsTheRecordAndSetsItsUnitsSet(Type pageType)
        {
            m_host.Data.SetValue(Reaction, "R1");
            m_host.Data.Set(Reaction, "type", "POWERLAW");
            m_host.Data.SetValue(Reaction + ".Input.DESCRIPTION", "Main reactions");
            UnitsSets();
            // No comments path is given, and the units node Input.UNITS is not seeded.
            MMTabPageViewModel page = Page(pageType, "main", Reaction, "extraDescription_path", "Input.DESCRIPTION", "extraUnits_path", "Input.UNITS");

            Assert.Equal(new object[] { "R1", "rectype_reactions_powerlaw", "Main reactions" }, Read(page, "objectName_var.Value", "objectType_var.Value", "description_var.Value"));
            Assert.Equal(new[] { "MET", "ENG", "SI" }, (string[])V(page, "UnitsOptions"));
            //With no set of its own the record shows the global one
            Assert.Equal(new object[] { "ENG", "English units" }, Read(page, "UnitsValue", "SelectedUnitsSetPrompt"));
            SetUnits(page, "MET");
            // The local units are keyed by the main path plus extraUnits_path.
            Assert.Equal("MET", m_host.LocalUnits[Reaction + ".Input.UNITS"]);
            // Setting the units must record exactly these two actions, in this order.
            Assert.Equal(new[] { "LocalUnitsValueChanged(" + Reaction + ".Input.UNITS, MET)", "UpdateDisplay()" }, m_host.Actions.Select(a => a.ToString()));
            Assert.Equal(new object[] { "MET", "Metric units" }, Read(page, "UnitsValue", "SelectedUnitsSetPrompt"));
        }

        //With no units set stored, neither the record's nor the global one, there is no prompt
        [Theory]
        [InlineData(typeof(MMGeneric_Input_Info_WithUnits_ViewModel))]
        [InlineData(typeof(MMGeneric_Input_Info_WithDimUnits_ViewModel))]
        public void InputInfoWithUnits_NoUnitsSetStoredGivesNoPrompt(Type pageType)
        {
            // Only the prompts exist: Global has no value and no units sets are created, so there
            // is nothing to show.
            m_host.Data.Set(Global, "option_prompts", new Dictionary<string, string> { { "ENG", "English units" } });
            MMTabPageViewModel page = Page(pageType, "main", Reaction, "extraUnits_path", "Input.UNITS");

            Assert.Equal(new object[] { null, null }, Read(page, "UnitsValue", "SelectedUnitsSetPrompt"));
        }

        //The manual button's handler names System.Windows.MessageBox, which Mono cannot load, so
        //the command does not run here: the manual chosen by block type is only read
        [Fact]
        public void ProcessManual_ShowsTheRecord()
        {
            // The record has no "main" override, so Main is used; the assertion expects its type
            // to appear untranslated.
            m_host.Data.SetValue(Main, "HX");
            m_host.Data.Set(Main, "type", "CYCLONE");
            m_host.Data.SetValue(Main + ".Input.DESCRIPTION", "Cooler");
            m_host.Data.SetValue(Main + ".Input.COMMENTS", "Checked");
            MMGeneric_Input_Info_ProcessManual_ViewModel page = Page<MMGeneric_Input_Info_ProcessManual_ViewModel>("extraDescription_path", "Input.DESCRIPTION",
                                                                                                                  "extraComments_path", "Input.COMMENTS");

            Assert.Equal(new object[] { "HX", "CYCLONE", "Cooler", "Checked" },
                         Read(page, "objectName_var.Value", "objectType_var.Value", "description_var.Value", "comments_var.Value"));
        }

        //Info and WithDimUnits show name and type when the NotNeed parameters are "NotNull",
        //WithUnits hides them then; with the extra paths both come from the node they name
        [Theory]
        [InlineData(typeof(MMGeneric_Input_Info_ViewModel), "NotNull", true)]
        [InlineData(typeof(MMGeneric_Input_Info_ViewModel), null, false)]
        [InlineData(typeof(MMGeneric_Input_Info_WithDimUnits_ViewModel), "NotNull", true)]
        [InlineData(typeof(MMGeneric_Input_Info_WithDimUnits_ViewModel), "Yes", false)]
        [InlineData(typeof(MMGeneric_Input_Info_WithUnits_ViewModel), "NotNull", false)]
        [InlineData(typeof(MMGeneric_Input_Info_WithUnits_ViewModel), null, true)]
        public void InputInfo_NameAndTypeShowByTheNotNeedParametersAndComeFromTheExtraPaths(Type pageType, string notNeed, bool shown)
        {
            // The name node carries its own type attribute, which the extra type path must pick
            // up.
            m_host.Data.SetValue(Reaction + ".Input.NAME", "Feed reactions");
            m_host.Data.Set(Reaction + ".Input.NAME", "type", "LHHW");
            // A null notNeed is stored as a null parameter value, which differs from leaving the
            // name absent.
            MMTabPageViewModel page = Page(pageType, "main", Reaction, "NotNeedName", notNeed, "NotNeedType", notNeed,
                                           "extraObjectName_path", "Input.NAME", "extraObjectType_path", "Input.NAME");

            // The name is asserted for every row; only visibility depends on the page type and
            // notNeed.
            Assert.Equal(new object[] { "Feed reactions", shown, shown }, Read(page, "objectName_var.Value", "objectName_var.IsVisible", "objectType_var.IsVisible"));
        }

        //The record class taken from the path keys the translation; an unknown class leaves it empty
        [Theory]
        [InlineData(typeof(MMGeneric_Input_Info_ViewModel), "Properties.Analysis.A-1", "txtType_VarCol1", "rectype_analysis_pt_env")]
        [InlineData(typeof(MMGeneric_Input_Info_ViewModel), "Model Analysis Tools.Data-Fit.Data-Set.DS1", "txtType_VarCol1", "rectype_data_set_pt_env")]
        [InlineData(typeof(MMGeneric_Input_Info_ViewModel), "Components.Comp-Groups.G1", "txtType_VarCol1", "rectype_components_pt_env")]
        [InlineData(typeof(MMGeneric_Input_Info_WithUnits_ViewModel), "Model Analysis Tools.Sensitivity.S1", "objectType_var", "rectype_model_analysis_pt_env")]
        [InlineData(typeof(MMGeneric_Input_Info_WithUnits_ViewModel), "Model Analysis Tools.Data-Fit.Data-Set.DS1", "objectType_var", "rectype_data_set_pt_env")]
        [InlineData(typeof(MMGeneric_Input_Info_WithDimUnits_ViewModel), "Convergence.Convergence.C1", "objectType_var", "rectype_convergence_pt_env")]
        [InlineData(typeof(MMGeneric_Input_Info_WithDimUnits_ViewModel), "Components.Comp-Groups.G1", "objectType_var", "rectype__pt_env")]
        public void InputInfo_TypeIsTranslatedByTheRecordClass(Type pageType, string record, string field, string text)
        {
            // Only the type attribute is set; the record class comes from the path under
            // Top.appModelV8.
            m_host.Data.Set("Top.appModelV8." + record, "type", "PT-ENV");
            MMTabPageViewModel page = Page(pageType, "main", "Top.appModelV8." + record);

            // The field must be read-only whatever the class; "rectype__pt_env" is the expected
            // text when the class is not recognized.
            Assert.Equal(new object[] { text, true }, Read(page, field + ".Value", field + ".IsReadOnly"));
        }

        //An edit of the type refreshes the translated column; a utility shows its UTILITY_TYPE
        //untranslated, watched until the page unloads
        [Fact]
        public void InputInfo_TypeColumnFollowsTypeEditsAndTheUtilityType()
        {
            m_host.Data.Set(Reaction, "type", "POWERLAW");
            MMGeneric_Input_Info_ViewModel reaction = Page<MMGeneric_Input_Info_ViewModel>("main", Reaction);
            List<string> changed = new List<string>();
            // Collects property names so the test can check which notifications an edit raises.
            reaction.PropertyChanged += (s, e) => changed.Add(e.PropertyName);
            ((CxvVariableData)reaction.objectType_var).Value = "LHHW";
            // Editing the type must write the record's "type" attribute and refresh the translated
            // column.
            Assert.Equal("LHHW", m_host.Data.Get(Reaction, "type"));
            Assert.Contains("txtType_VarCol1", changed);
            Assert.Equal("rectype_reactions_lhhw", V(reaction, "txtType_VarCol1.Value"));

            string utility = "Top.appModelV8.Utilities.U-1";
            m_host.Data.SetValue(utility + ".Input.UTILITY_TYPE", "STEAM");
            // A new dictionary, so the utility page sees only "main" and not the reaction page's
            // entries.
            m_params = new Dictionary<string, object>();
            MMGeneric_Input_Info_ViewModel page = Page<MMGeneric_Input_Info_ViewModel>("main", utility);
            changed.Clear();
            page.PropertyChanged += (s, e) => changed.Add(e.PropertyName);
            Assert.Equal("STEAM", V(page, "txtType_VarCol1.Value"));
            // A node change without any update must raise exactly one notification, for the type
            // column.
            m_host.Data.SetValue(utility + ".Input.UTILITY_TYPE", "WATER");
            Assert.Equal(new[] { "txtType_VarCol1" }, changed);
            Assert.Equal("WATER", V(page, "txtType_VarCol1.Value"));
            // After Unload, a further change must raise nothing; Assert.Single shows the count is
            // still one.
            page.Unload();
            m_host.Data.SetValue(utility + ".Input.UTILITY_TYPE", "AIR");
            Assert.Single(changed);
        }

        //A missing description or comments node hides the field on the Info pages and disables it
        //on the process-manual page
        [Theory]
        [InlineData(typeof(MMGeneric_Input_Info_ViewModel), "IsVisible")]
        [InlineData(typeof(MMGeneric_Input_Info_WithUnits_ViewModel), "IsVisible")]
        [InlineData(typeof(MMGeneric_Input_Info_WithDimUnits_ViewModel), "IsVisible")]
        [InlineData(typeof(MMGeneric_Input_Info_ProcessManual_ViewModel), "IsEnabled")]
        public void InputInfo_DescriptionAndCommentsNeedTheirNodes(Type pageType, string state)
        {
            // Only the description node exists, so comments gives the negative case.
            m_host.Data.SetValue(Main + ".Input.DESCRIPTION", "Cooler");
            MMTabPageViewModel page = Page(pageType, "extraDescription_path", "Input.DESCRIPTION", "extraComments_path", "Input.COMMENTS");

            // The state name comes from the theory: IsVisible on the Info pages, IsEnabled on the
            // process-manual page.
            Assert.Equal(new object[] { true, false }, Read(page, "description_var." + state, "comments_var." + state));
        }

        //A new units set refreshes the options, the value and the prompt once, however often the
        //options were read; choosing the set shown again changes nothing
        [Theory]
        [InlineData(typeof(MMGeneric_Input_Info_WithUnits_ViewModel))]
        [InlineData(typeof(MMGeneric_Input_Info_WithDimUnits_ViewModel))]
        public void InputInfoWithUnits_FollowsTheUnitsSetsAndIgnoresTheSameChoice(Type pageType)
        {
            UnitsSets();
            MMTabPageViewModel page = Page(pageType, "main", Reaction, "extraUnits_path", "Input.UNITS");
            List<string> changed = new List<string>();
            ((INotifyPropertyChanged)page).PropertyChanged += (s, e) => changed.Add(e.PropertyName);

            // Read twice before the change, so the test can show that repeated reads do not
            // multiply the notifications.
            V(page, "UnitsOptions");
            Assert.Equal(3, ((string[])V(page, "UnitsOptions")).Length);
            // Creating a fourth set must raise these three notifications once each, in order.
            m_host.Data.Create("Top.appModelV8.Setup.Units-Sets.MKS");
            Assert.Equal(new[] { "UnitsOptions", "UnitsValue", "SelectedUnitsSetPrompt" }, changed);
            Assert.Equal(new[] { "MET", "ENG", "SI", "MKS" }, (string[])V(page, "UnitsOptions"));
            // Setting the value already shown must produce no host action at all.
            SetUnits(page, (string)V(page, "UnitsValue"));
            Assert.Empty(m_host.Actions);
        }

        #endregion
    }
}

