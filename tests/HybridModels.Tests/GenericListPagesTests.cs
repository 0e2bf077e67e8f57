/*
 * Tests for the Generic page view models. Each one is attached to an MMHost with a "main" data
 * path, its commands are run the way its view would run them, and the host's data tree and
 * recorded actions are checked. Each test writes nodes through m_host.Data first and then calls
 * Page, which attaches and runs the first update in that order, so the view model starts from data
 * already in place. Grid selection is written by reflection through Select. Dialog answers are
 * given with m_host.Answer before the command that asks for them. The last test reads each
 * compiled view from the page assembly's resources and matches its button and grid names to
 * view-model properties.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Resources;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Input;
using BelneLia.BravilioCxs.CxsViewModel;
using BelneLia.BravilioCxs.CxsViewModel.ViewData;
using BelneLia.LanroVex.MMControls;
using BelneLia.LanroVex.MMControls.CompositeEvents;
using BelneLia.LanroVex.MMForms.Generic;
using BelneLia.WpfControls.Engineering;
using Microsoft.Practices.Composite.Events;
using Unity;
using Xunit;

namespace HybridModels.Tests
{
    //The Generic results, balance and list pages through their own view models on the host
    //stand-in, as the forms host joins them. MMGeneric_Subobj_ViewModel holds WPF Visibility values,
    //so it cannot be created under Mono and has no test here.
    public class GenericListPagesTests
    {
        /// <summary>
        /// Specs is the data folder the list-page tests use. SpecNav is the browser-path prefix
        /// that list pages are expected to put before a child id in GoToNode for that folder, as
        /// ListPages_RunTheListCommands asserts.
        /// </summary>
        private const string Specs = "Top.appModelV8.Data.Blocks.H1.Data.Design-Spec";
        private const string SpecNav = "Simulation!Blocks.H1.BrowserDesignSpec.";
        /// <summary>
        /// These are all the list commands checked here. With none of them set on a folder, only
        /// cmdEdit can run (see ListPages_CommandsNeedTheFolderActionAndTheSelection).
        /// </summary>
        private static readonly string[] AllActions = { "InsertChild", "DeleteChild", "ClearChild", "CopyChildren",
                                                        "RenameChild", "HideChild", "RevealChild" };
        /// <summary>
        /// Input fields written on the plot record PLT, each holding its own name in lower case; a
        /// duplicate must carry every one over.
        /// </summary>
        private static readonly string[] PlotFields = { "TITLE", "PLOTVARS", "DESCRIPTION", "TYPE", "PLOTXML" };

        /// <summary>
        /// xUnit builds a new instance of the class for each test, so each test gets its own host,
        /// data tree and action list.
        /// </summary>
        private readonly MMHost m_host = new MMHost();

        public GenericListPagesTests()
        {
            // The clipboard is reached through a type rather than through the host, so it is
            // emptied here; otherwise a copy made in one test could be pasted in another.
            ClipboardWrapper.Clear();
        }

        //Attaches the page's view model with its "main" (and further name, value pairs), then the
        //host's first update
        private T Page<T>(T viewModel, string main, params string[] more) where T : MMViewModel
        {
            // Extra arguments are read as name, value pairs. A trailing odd name is skipped
            // because i + 1 must stay inside the array, and a later pair overwrites an earlier
            // one, "main" included. Example: ("extra_message_path", null) adds that key with a
            // null value.
            var parameters = new Dictionary<string, object> { { "main", main } };
            for (int i = 0; i + 1 < more.Length; i += 2)
            {
                parameters[more[i]] = more[i + 1];
            }
            // Attach gives the view model its parameters before UpdateData fills it, so the first
            // update already knows main.
            m_host.Attach(viewModel, parameters);
            m_host.UpdateData(viewModel);
            return viewModel;
        }

        private MMViewModel Page(Type page, string main)
        {
            // Lets theories pass the page as a Type. The page needs a public parameterless
            // constructor, and the cast fails for a type that is not an MMViewModel.
            return Page((MMViewModel)Activator.CreateInstance(page), main);
        }

        //A folder accepting the actions, with children that each hold their name as their value
        //and have a description
        private void Folder(string path, string[] actions, params string[] children)
        {
            // The folder node is created first, so it exists even with no actions and no children.
            m_host.Data.Create(path);
            if (actions != null)
            {
                // A null list leaves the folder with no actions attribute, which the enablement
                // test relies on.
                m_host.Data.Set(path, "actions", actions);
            }
            foreach (string child in children)
            {
                // Each child's value is its name. The description "about <name>" is what tests
                // look for after a paste or rename, to show the record's contents went with it.
                m_host.Data.SetValue(path + "." + child, child);
                m_host.Data.SetValue(path + "." + child + ".Input.DESCRIPTION", "about " + child);
            }
        }

        //What the grid writes when rows are selected
        private static void Select(object vm, params int[] rows)
        {
            // The index list and the count are both written, as the grid does. Because vm is taken
            // as object, the properties are found by name, and a page without one fails with a
            // NullReferenceException.
            vm.GetType().GetProperty("SelectedRowIndexes").SetValue(vm, new ObservableCollection<int>(rows), null);
            vm.GetType().GetProperty("AllSelectedRecordsCount").SetValue(vm, rows.Length, null);
        }

        //The command that the button named so runs
        private static ICommand Cmd(object vm, string button)
        {
            // A button maps to the property "<button>_Command". A button with no such property
            // fails with a NullReferenceException.
            return (ICommand)vm.GetType().GetProperty(button + "_Command").GetValue(vm, null);
        }

        private string LastAction
        {
            // Throws if the host has recorded no action. The text has the form Name(arguments),
            // for example "GoToNode(.!P3)".
            get { return m_host.Actions.Last().ToString(); }
        }

        private string[] Ids(string path)
        {
            // A folder whose child_ids converts to null reads as an empty array, so assertions can
            // compare arrays without a null check.
            return CxsConverter.ValueToStringArray(m_host.Data.Get(path, "child_ids")) ?? new string[0];
        }

        [Fact]
        public void ResultsStatus_ShowsTheRunStatusAndFollowsMessagesAndLinks()
        {
            const string main = "Top.appModelV8.Results Summary";
            // Status values of 2 on both outputs select the second option of each multi-map, read
            // back below as "var_Convergence_option_2" and "var_Properties_option_2".
            m_host.Data.SetValue(main + ".Run-Status.Output.BLKSTAT", 2);
            m_host.Data.SetValue(main + ".Run-Status.Output.PROPSTAT", 2);
            m_host.Data.SetValue(main + ".Run-Status.Output.PER_ERROR", "run messages");
            m_host.Data.SetValue(main + ".Other.Output.PER_ERROR", "other messages");
            var vm = Page(new MMGeneric_Results_Status_ViewModel(), main);

            Assert.Equal("var_Convergence_option_2", ((CxvMultiMapPropertyData)vm.var_Convergence).Value);
            Assert.Equal("var_Properties_option_2", ((CxvMultiMapPropertyData)vm.var_Properties).Value);
            Assert.Equal("run messages", ((CxvDescriptionPropertyData)vm.var_Message).Value);
            //Brought into view, its tab item hands an empty path: the summary keeps Run-Status
            vm.ResolveUpdateParameter("extra_message_path", "");
            m_host.Container.Resolve<IEventAggregator>().GetEvent<UpdateDisplayEvent>().Publish(new UpdateDisplayEventArgs());
            Assert.Equal("run messages", ((CxvDescriptionPropertyData)vm.var_Message).Value);
            //The tab hands its messages path to the view model; the next display update follows it
            vm.ResolveUpdateParameter("extra_message_path", "Other");
            m_host.Container.Resolve<IEventAggregator>().GetEvent<UpdateDisplayEvent>().Publish(new UpdateDisplayEventArgs());
            Assert.Equal("other messages", ((CxvDescriptionPropertyData)vm.var_Message).Value);

            // Here the link goes to Analysis.A1.BrowserInput, without the Properties part of the
            // object type, and names StatusTabHeader as the tab to open.
            vm.LinkCommand.Execute(new DescriptionHyperlinkArgs { ObjectType = "Properties.Analysis", ObjectId = "A1", RecordType = "" });
            Assert.Equal("GoToNode(Analysis.A1.BrowserInput, StatusTabHeader)", LastAction);
        }

        [Theory]
        [InlineData(null, "block messages")]
        [InlineData("Run-Status", "run messages")]
        public void ResultsStatus_MessagesComeFromMainOrItsExtraPath(string extra, string expected)
        {
            // With no extra path the messages come from main's own Output.PER_ERROR. With
            // "Run-Status" they come from main + ".Run-Status.Output.PER_ERROR".
            m_host.Data.SetValue("Top.Blocks.B1.Output.PER_ERROR", "block messages");
            m_host.Data.SetValue("Top.Blocks.B1.Run-Status.Output.PER_ERROR", "run messages");
            var vm = Page(new MMGeneric_Results_Status_ViewModel(), "Top.Blocks.B1", "extra_message_path", extra);

            Assert.Equal(expected, ((CxvDescriptionPropertyData)vm.var_Message).Value);
        }

        /// <summary>
        /// Traced rows: a plain object goes to Type.Id plus a page that depends on its type
        /// (Sensors to Setup, HeatX to Thermal Results, Unknown to BrowserResults). A dotted id
        /// such as H1.PR3 gets the Simulation!Blocks.H1. prefix. The Convergence row with a record
        /// type opens that record's Results without a tab.
        /// </summary>
        [Theory]
        [InlineData("Sensors", "S1", "", "GoToNode(Sensors.S1.Setup, StatusTabHeader)")]
        [InlineData("Blocks", "E1", "HeatX", "GoToNode(Blocks.E1.Thermal Results, StatusTabHeader)")]
        [InlineData("Flowsheeting Options.Pres-Relief", "PR1", "", "GoToNode(Flowsheeting Options.Pres-Relief.PR1.BrowserSteadyStateResults, StatusTabHeader)")]
        [InlineData("Flowsheeting Options.Pres-Relief", "PR2", "", "GoToNode(Flowsheeting Options.Pres-Relief.PR2.BrowserDynamicResults, StatusTabHeader)")]
        [InlineData("Flowsheeting Options.Pres-Relief", "H1.PR3", "", "GoToNode(Simulation!Blocks.H1.Flowsheeting Options.Pres-Relief.PR3.BrowserSteadyStateResults, StatusTabHeader)")]
        [InlineData("Blocks", "H1.B2", "", "GoToNode(Simulation!Blocks.H1.Blocks.B2.BrowserResults, StatusTabHeader)")]
        [InlineData("Convergence", "C1", "Convergence.Batch-Options", "GoToNode(Convergence.Batch-Options.Results)")]
        [InlineData("Unknown Objects", "X1", "Unknown", "GoToNode(Unknown Objects.X1.BrowserResults, StatusTabHeader)")]
        public void ResultsStatus_MessageLinkGoesToTheLinkedObject(string type, string id, string recordType, string expected)
        {
            // Only PR1, and PR3 inside hierarchy H1's Data, have a STATERESUL node. That is the
            // single difference between the PR1 row (BrowserSteadyStateResults) and the PR2 row
            // (BrowserDynamicResults).
            m_host.Data.SetValue("Top.appModelV8.Flowsheeting Options.Pres-Relief.PR1.CC Nodes.STATERESUL", 1);
            m_host.Data.SetValue("Top.appModelV8.Blocks.H1.Data.Flowsheeting Options.Pres-Relief.PR3.CC Nodes.STATERESUL", 1);
            var vm = Page(new MMGeneric_Results_Status_ViewModel(), "Top.Blocks.B1");

            vm.LinkCommand.Execute(new DescriptionHyperlinkArgs { ObjectType = type, ObjectId = id, RecordType = recordType });
            Assert.Equal(expected, LastAction);
        }

        [Fact]
        public void Balanc_ShowsTheBalanceAndKeepsInAndOutUnitsTogether()
        {
            // Each row of pairs is in-label, in-node, out-label, out-node. The labels name the
            // view-model properties txt<label>_var1, and the nodes are the Output values they
            // show.
            const string output = "Top.Blocks.B1.Output.";
            var pairs = new[] { new[] { "MolInTot", "BAL_MOLI_TFL", "MolOutTot", "BAL_MOLO_TFL" },
                                new[] { "MassInTot", "BAL_MASI_TFL", "MassOutTot", "BAL_MASO_TFL" },
                                new[] { "EnthInTot", "TOT_ENTH_ABS", "EnthOutTot", "BAL_ENTH_OUT" } };
            foreach (string[] pair in pairs)
            {
                // Both sides get unit "A", 10.0 in and 9.5 out, so each pair's out value and unit
                // link can be checked below.
                m_host.Data.SetValue(output + pair[1], 10.0);
                m_host.Data.Set(output + pair[1], "uom", "A");
                m_host.Data.SetValue(output + pair[3], 9.5);
                m_host.Data.Set(output + pair[3], "uom", "A");
            }
            // A non-zero generation together with a BAL_NNCI_FLW value leaves both
            // GeneratedVisible and ExtraRowVisible true.
            m_host.Data.SetValue(output + "BAL_MOLG_TFL", 0.5);
            m_host.Data.SetValue(output + "BAL_NNCI_FLW", 1.2);
            var vm = Page(new MMGeneric_Balanc_ViewModel(), "Top.Blocks.B1");
            // The property is found by name because the label changes from pair to pair.
            Func<string, CxvVariableData> var1 = name => (CxvVariableData)vm.GetType().GetProperty("txt" + name + "_var1").GetValue(vm, null);

            Assert.Equal(0.5, var1("MolGenTot").Value);
            Assert.True(((CxvLogicalPropertyData)vm.GeneratedVisible).Value);
            Assert.True(((CxvLogicalPropertyData)vm.ExtraRowVisible).Value);
            foreach (string[] pair in pairs)
            {
                Assert.Equal(9.5, var1(pair[2]).Value);
                // Setting the unit on either side of a pair sets it on the other: "B" set on the
                // in side shows on the out side, then "C" set on the out side shows on the in
                // side.
                var1(pair[0]).Units = "B";
                Assert.Equal("B", var1(pair[2]).Units);
                var1(pair[2]).Units = "C";
                Assert.Equal("C", var1(pair[0]).Units);
            }
        }

        /// <summary>
        /// new object[] { null } passes one null argument; a bare null would be taken as the params
        /// array itself.
        /// </summary>
        [Theory]
        [InlineData(new object[] { null })]
        [InlineData(0.0)]
        public void Balanc_NoGenerationHidesTheGeneratedColumn(double? generated)
        {
            // The null case writes DBNull.Value, so the node exists with no value. Both that and
            // 0.0 hide the generated column and the extra row.
            m_host.Data.SetValue("Top.Blocks.B1.Output.BAL_MOLG_TFL", generated.HasValue ? (object)generated.Value : DBNull.Value);
            var vm = Page(new MMGeneric_Balanc_ViewModel(), "Top.Blocks.B1");

            Assert.False(((CxvLogicalPropertyData)vm.GeneratedVisible).Value);
            Assert.False(((CxvLogicalPropertyData)vm.ExtraRowVisible).Value);
        }

        [Fact]
        public void BatchProcessPlots_AddsDuplicatesDeletesAndOpensPlots()
        {
            const string main = "Top.Blocks.B1.Plots";
            // Only InsertChild is allowed on the folder, which lets cmdAdd run.
            m_host.Data.Set(main, "actions", new[] { "InsertChild" });
            m_host.Data.SetValue(main + ".PLT", "PLT");
            foreach (string field in PlotFields)
            {
                m_host.Data.SetValue(main + ".PLT.Input." + field, field.ToLower());
            }
            var vm = Page(new MMGeneric_BatchProcessPlots_ObjManager_ViewModel(), main);

            // The dialog answer "P3" names the new plot, and the page then opens it.
            m_host.Answer(true, "P3");
            vm.cmdAdd_Command.Execute(null);
            Assert.Equal("GoToNode(.!P3)", LastAction);
            Select(vm, 0);
            // The answer text "NEW" is not used as the name. The copy of PLT comes out as PLTDP1
            // (id, "DP", number) and is placed after P3 in child_ids.
            m_host.Answer(true, "NEW");
            vm.cmdDuplicate_Command.Execute(null);
            Assert.Equal(new[] { "PLT", "P3", "PLTDP1" }, Ids(main));
            foreach (string field in PlotFields)
            {
                Assert.Equal(field.ToLower(), m_host.Data.GetValue(main + ".PLTDP1.Input." + field));
            }
            // Delete takes the id as its parameter, not the grid selection.
            vm.cmdDelete_Command.Execute("P3");
            Assert.Equal(new[] { "PLT", "PLTDP1" }, Ids(main));
            // The double-click opens row 0, which is still PLT once P3 is gone.
            vm.grid_RowDoubleClickCommand.Execute(null);
            Assert.Equal("GoToNode(.!PLT)", LastAction);
        }

        [Fact]
        public void BatchProcessPlots_DuplicateNeedsASelectedRowAndAnAcceptedDialog()
        {
            const string main = "Top.Blocks.B1.Plots";
            m_host.Data.SetValue(main + ".PLT.Input.TITLE", "title");
            var vm = Page(new MMGeneric_BatchProcessPlots_ObjManager_ViewModel(), main);

            // No actions attribute is set here, so cmdAdd stays off, and duplicate also waits for
            // a selected row.
            Assert.False(vm.cmdAdd_Command.CanExecute(null));
            Assert.False(vm.cmdDuplicate_Command.CanExecute(null));
            Select(vm, 0);
            Assert.True(vm.cmdDuplicate_Command.CanExecute(null));
            // A refused dialog leaves child_ids and PLT's input as they were.
            m_host.Answer(false, "NEW");
            vm.cmdDuplicate_Command.Execute(null);
            Assert.Equal(new[] { "PLT" }, Ids(main));
            Assert.Equal("title", m_host.Data.GetValue(main + ".PLT.Input.TITLE"));
        }

        [Fact]
        public void BatchProcessPlots_DuplicateIsNamedIdDPnInEightCharacters()
        {
            const string main = "Top.Blocks.B1.Plots";
            // BATCHPLOT has nine characters, so the id is cut to keep the name at eight: "BATCH"
            // (5) + "DP1" (3) = 8. PLT in the first test gave PLTDP1 with nothing cut.
            m_host.Data.SetValue(main + ".BATCHPLOT", "BATCHPLOT");
            m_host.Data.SetValue(main + ".BATCHPLOT.Input.TITLE", "title");
            var vm = Page(new MMGeneric_BatchProcessPlots_ObjManager_ViewModel(), main);

            Select(vm, 0);
            m_host.Answer(true, "NEW");
            vm.cmdDuplicate_Command.Execute(null);
            Assert.Equal("title", m_host.Data.GetValue(main + ".BATCHDP1.Input.TITLE"));
        }

        [Fact]
        public void Rename_OkRenamesTheNode()
        {
            m_host.Data.SetValue("Top.Blocks.B1.Input.TEMP", 300);
            var vm = Page(new MMGeneric_Rename_ViewModel(), "Top.Blocks.B1");

            ((CxvParameterPropertyData)vm.txtNewId_var1).Value = "B2";
            // OK moves the whole record: B1's input TEMP is found under B2, B1 no longer exists,
            // and the form closes.
            vm.cmdOK_Command.Execute(null);
            Assert.Equal(300, m_host.Data.GetValue("Top.Blocks.B2.Input.TEMP"));
            Assert.Null(m_host.Data.Find("Top.Blocks.B1"));
            Assert.Equal("CloseForm()", LastAction);
        }

        [Fact]
        public void Rename_CancelKeepsTheName()
        {
            m_host.Data.SetValue("Top.Blocks.B1.Input.TEMP", 300);
            var vm = Page(new MMGeneric_Rename_ViewModel(), "Top.Blocks.B1");

            ((CxvParameterPropertyData)vm.txtNewId_var1).Value = "B2";
            // Cancel discards the id typed above but still closes the form.
            vm.cmdCancel_Command.Execute(null);
            Assert.Equal(new[] { "B1" }, Ids("Top.Blocks"));
            Assert.Equal("CloseForm()", LastAction);
        }

        //Add, edit, open by double-click, copy and paste, rename, hide, reveal, delete
        [Theory]
        [InlineData(typeof(MMGeneric_List1D_ViewModel), SpecNav, true, true)]
        [InlineData(typeof(MMGeneric_List1D_withCheckBox_ViewModel), SpecNav, true, true)]
        [InlineData(typeof(MMGeneric_Stvw2D_ViewModel), ".!", true, false)]
        [InlineData(typeof(MMGeneric_Sub2_ViewModel), ".!", false, true)]
        public void ListPages_RunTheListCommands(Type page, string nav, bool copies, bool deletes)
        {
            // nav is the GoToNode prefix each page uses for this folder. copies and deletes say
            // whether the page's copy, paste and delete steps are checked.
            Folder(Specs, AllActions, "DS1", "DS2");
            var vm = Page(page, Specs);

            m_host.Answer(true, "DS3");
            Cmd(vm, "cmdAdd").Execute(null);
            Assert.Equal("GoToNode(" + nav + "DS3)", LastAction);
            // Index 1 stays selected throughout. It points at DS2, then at DS2 renamed to DS9,
            // which the reveal puts back at index 1 before the delete.
            Select(vm, 1);
            Cmd(vm, "cmdEdit").Execute(null);
            Assert.Equal("GoToNode(" + nav + "DS2)", LastAction);
            // The actions are cleared so the next assertion can only pass on a GoToNode from the
            // double-click, not on the one cmdEdit just recorded. The double-click command has a
            // different name on different pages, so the first name is tried and then the second.
            m_host.Actions.Clear();
            ((ICommand)(vm.ResolveViewPropertyPath("grid_RowDoubleClickCommand") ?? vm.ResolveViewPropertyPath("RowDoubleClick_Command"))).Execute(null);
            Assert.Equal("GoToNode(" + nav + "DS2)", LastAction);
            if (copies)
            {
                Cmd(vm, "cmdCopy").Execute(null);
                // Pasting the copy of DS2 makes DS2-1, which carries DS2's description.
                Cmd(vm, "cmdPaste").Execute(null);
                Assert.Equal("about DS2", m_host.Data.GetValue(Specs + ".DS2-1.Input.DESCRIPTION"));
            }
            m_host.Answer(true, "DS9");
            // Rename applies to the selected DS2, and its description moves to DS9.
            Cmd(vm, "cmdRename").Execute(null);
            Assert.Equal("about DS2", m_host.Data.GetValue(Specs + ".DS9.Input.DESCRIPTION"));
            Cmd(vm, "cmdHide").Execute(null);
            Assert.DoesNotContain("DS9", Ids(Specs));
            // The reveal dialog is accepted with no text.
            m_host.Answer(true);
            Cmd(vm, "cmdReveal").Execute(null);
            // The revealed record returns to its former place at index 1.
            Assert.Equal("DS9", Ids(Specs)[1]);
            if (deletes)
            {
                Cmd(vm, "cmdDelete").Execute(null);
                Assert.Null(m_host.Data.Find(Specs + ".DS9"));
            }
        }

        [Fact]
        public void List1DWithCheckBox_CheckBoxActivatesTheRow()
        {
            Folder(Specs, AllActions, "DS1", "DS2");
            // As checked below, status_code 0x2000 reads as a checked box and 0x1000 as an
            // unchecked one.
            m_host.Data.Set(Specs + ".DS1", "status_code", 0x2000);
            m_host.Data.Set(Specs + ".DS2", "status_code", 0x1000);
            var vm = Page(new MMGeneric_List1D_withCheckBox_ViewModel(), Specs);
            // The rows are read as the page's own item type so their columns can be reached.
            var rows = ((IList)vm.grdChild_GridData).Cast<MMGeneric_List1D_withCheckBox_ViewModel.grdChild_GridData_ItemTemplate>().ToList();

            Assert.Equal(true, ((CxvParameterPropertyData)rows[0].chkActive_var1).Value);
            Assert.Equal(false, ((CxvParameterPropertyData)rows[1].chkActive_var1).Value);
            Assert.Equal("about DS2", ((CxvVariableData)rows[1].txtDescription_var1).Value);
            ((CxvParameterPropertyData)rows[1].chkActive_var1).Value = true;
            // Checking the box on DS2 above wrote 0x2000 to its status_code and made the row
            // report IsBlockActive.
            Assert.Equal(0x2000, m_host.Data.Get(Specs + ".DS2", "status_code"));
            Assert.True(rows[1].IsBlockActive);
        }

        [Fact]
        public void Stvw2D_ClearsMolecularStructuresAndShowsRecordTypes()
        {
            const string main = "Top.appModelV8.Properties.Molecular Structure";
            Folder(main, AllActions, "WATER");
            // The record's type is shown as "rectype__" plus the type in lower case.
            m_host.Data.Set(main + ".WATER", "type", "CONVENTIONAL");
            var vm = Page(new MMGeneric_Stvw2D_ViewModel(), main);
            var row = (MMGeneric_Stvw2D_ViewModel.grdChild_GridData_ItemTemplate)((IList)vm.grdChild_GridData)[0];

            Assert.Equal("rectype__conventional", ((CxvVariableData)row.txtType_VarCol1).Value);
            // Selecting through SetSelectedRowFromScript, with no Select call, is enough to enable
            // cmdClear.
            vm.SetSelectedRowFromScript(0);
            Assert.True(vm.cmdClear_Command.CanExecute(null));
            // Clear removes WATER's children, here the Input.DESCRIPTION that Folder wrote, but
            // keeps WATER itself.
            vm.cmdClear_Command.Execute(null);
            Assert.Empty(m_host.Data.Find(main + ".WATER").Children);
        }

        [Theory]
        [InlineData(typeof(MMGeneric_List1D_ViewModel))]
        [InlineData(typeof(MMGeneric_List1D_withCheckBox_ViewModel))]
        [InlineData(typeof(MMGeneric_Stvw2D_ViewModel))]
        [InlineData(typeof(MMGeneric_Sub2_ViewModel))]
        public void ListPages_CommandsNeedTheFolderActionAndTheSelection(Type page)
        {
            Folder(Specs, null, "DS1", "DS2");
            var vm = Page(page, Specs);
            string[] buttons = { "cmdAdd", "cmdEdit", "cmdRename", "cmdHide", "cmdReveal" };
            // Lists, in button order and comma-joined, the buttons whose command can run.
            Func<string> enabled = () => string.Join(",", buttons.Where(b => Cmd(vm, b).CanExecute(null)));

            // With no selection, nothing runs. One row enables only cmdEdit. The folder actions
            // then add cmdAdd, cmdRename, cmdHide and cmdReveal. Two rows turn off cmdEdit and
            // cmdRename, which work on a single record.
            Assert.Equal("", enabled());
            Select(vm, 0);
            Assert.Equal("cmdEdit", enabled());
            m_host.Data.Set(Specs, "actions", AllActions);
            Assert.Equal("cmdAdd,cmdEdit,cmdRename,cmdHide,cmdReveal", enabled());
            Select(vm, 0, 1);
            Assert.Equal("cmdAdd,cmdHide,cmdReveal", enabled());
        }

        [Theory]
        [InlineData(typeof(MMGeneric_List1D_ViewModel))]
        [InlineData(typeof(MMGeneric_List1D_withCheckBox_ViewModel))]
        [InlineData(typeof(MMGeneric_Stvw2D_ViewModel))]
        [InlineData(typeof(MMGeneric_Sub2_ViewModel))]
        public void ListPages_CancelledDialogsChangeNothing(Type page)
        {
            Folder(Specs, AllActions, "DS1");
            var vm = Page(page, Specs);

            // A false answer to the add dialog and a null answer to the rename dialog both count
            // as cancelled: the folder still holds only DS1 and nothing was opened.
            m_host.Answer(false, "DS3");
            Cmd(vm, "cmdAdd").Execute(null);
            Select(vm, 0);
            m_host.Answer(null, "DS9");
            Cmd(vm, "cmdRename").Execute(null);
            Assert.Equal(new[] { "DS1" }, Ids(Specs));
            Assert.DoesNotContain(m_host.Actions, a => a.Name == "GoToNode");
        }

        [Theory]
        [InlineData("Top.appModelV8.Model Analysis Tools.Sensitivity", "GoToNode(Simulation!BrowserModelAnalysisTools.BrowserSensitivity.S1)")]
        [InlineData("Top.appModelV8.Data.Blocks.H1.Data.Data-Fit", "GoToNode(Simulation!Blocks.H1.BrowserDataFit.S1)")]
        [InlineData("Top.appModelV8.Streams", "GoToNode(.!S1)")]
        public void List1D_OpensAChildAtItsBrowserPath(string main, string expected)
        {
            // The browser path depends on main: Model Analysis Tools and a hierarchy's Data-Fit
            // map to their browser folders, while Streams gets the ".!" prefix.
            Folder(main, AllActions, "S1");
            var vm = Page(new MMGeneric_List1D_ViewModel(), main);

            vm.SetSelectedRowFromScript(0);
            vm.cmdEdit_Command.Execute(null);
            Assert.Equal(expected, LastAction);
        }

        //The host joins a button cmdX to cmdX_Command and a grid X to X_GridData: each one the
        //compiled view names must meet its member on the view model
        [Theory]
        [InlineData("mmgeneric_batchprocessplots_objmanager.baml", typeof(MMGeneric_BatchProcessPlots_ObjManager_ViewModel))]
        [InlineData("mmgeneric_rename.baml", typeof(MMGeneric_Rename_ViewModel))]
        [InlineData("mmgeneric_sub2.baml", typeof(MMGeneric_Sub2_ViewModel))]
        [InlineData("mmgeneric_list1d.baml", typeof(MMGeneric_List1D_ViewModel))]
        [InlineData("mmgeneric_list1d_withcheckbox.baml", typeof(MMGeneric_List1D_withCheckBox_ViewModel))]
        [InlineData("mmgeneric_stvw2d.baml", typeof(MMGeneric_Stvw2D_ViewModel))]
        public void Pages_EachButtonAndGridMeetsItsViewModel(string view, Type viewModel)
        {
            // A WPF build keeps compiled XAML as .baml entries in the "<assembly
            // name>.g.resources" resource, keyed by lower-case file name.
            string resources = viewModel.Assembly.GetName().Name + ".g.resources";
            string type;
            byte[] baml;
            using (var reader = new ResourceReader(viewModel.Assembly.GetManifestResourceStream(resources)))
            {
                reader.GetResourceData(view, out type, out baml);
            }
            //Names are stored as a length byte followed by the text
            string text = Encoding.GetEncoding(28591).GetString(baml);
            // The regex can run on past a name into following letters, so the byte before the
            // match is read as the name's length. A match is kept only if that length fits inside
            // it, and is then cut to that length. Example: length byte 6 before "cmdAddX" keeps
            // "cmdAdd".
            var names = Regex.Matches(text, "(cmd|grd)[A-Za-z0-9_]+").Cast<Match>()
                .Where(m => baml[m.Index - 1] <= m.Length).Select(m => m.Value.Substring(0, baml[m.Index - 1])).ToList();

            // Guards against a view whose names were all missed, which would otherwise pass with
            // no check.
            Assert.NotEmpty(names);
            foreach (string name in names)
            {
                // The name is the failure message, so a failing run shows which button or grid
                // lacks its property.
                Assert.True(viewModel.GetProperty(name + (name.StartsWith("cmd") ? "_Command" : "_GridData")) != null, name);
            }
        }
    }
}
