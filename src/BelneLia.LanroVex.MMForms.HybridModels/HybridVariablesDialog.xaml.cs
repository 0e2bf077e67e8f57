/*
 * Lets the user pick a model variable for a CxvVariableData and writes the chosen name back to it.
 * The constructor builds an empty five-column read-only grid and takes the Unity container from
 * the variable's data container. On Loaded, UpdateVariables derives a model base path from the
 * variable's DataPath and fills the grid with input and calculated variables read through the
 * MMViewModel. The Select button is enabled only while exactly one row is selected; it stores that
 * row's first cell at the variable's DataPath and closes with true, while Cancel closes with
 * false.
 */
using BelneLia.BravilioCxs;
using BelneLia.BravilioCxs.CxsViewModel;
using BelneLia.BravilioCxs.CxsViewModel.ViewData;
using BelneLia.LanroVex.Localization;
using BelneLia.LanroVex.MMControls;
using BelneLia.Engineering.GridControls;
using BelneLia.Visualisation.CommonShell;
using Unity;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;
using BelneLia.Visualisation.CommonShell.Infrastructure.Wpf;

namespace BelneLia.LanroVex.MMForms.HybridModels
{
    /// <summary>
    /// Interaction logic for HybridVariablesDialog.xaml
    /// </summary>
    public partial class HybridVariablesDialog : Window
    {
        /// <summary>
        /// Variable being edited; its DataPath both locates the model block and receives the
        /// selected name.
        /// </summary>
        private CxvVariableData _sourceVariable;
        private IUnityContainer _container;

        /// <summary>
        /// Shared by every dialog instance; the column order fixes the row indexes 0 to 4 used in
        /// UpdateVariables.
        /// </summary>
        private static readonly IList<DataColumn> _columns = new List<DataColumn>()
        {
            { new DataColumn(HybridModelsResources.HybridVariablesDialog_Variable) { Width = 150, IsReadOnly = true } },
            { new DataColumn(HybridModelsResources.HybridVariablesDialog_Value) { Width = 150, IsReadOnly = true } },
            { new DataColumn(HybridModelsResources.HybridVariablesDialog_Units) { Width = 120, IsReadOnly = true } },
            { new DataColumn(HybridModelsResources.HybridVariablesDialog_PhysicalType) { Width = 120, IsReadOnly = true } },
            { new DataColumn(HybridModelsResources.HybridVariablesDialog_Specification) { Width = 120, IsReadOnly = true } }
        };

        public HybridVariablesDialog(CxvVariableData sourceVariable)
        {
            InitializeComponent();
            DataContext = this;

            _sourceVariable = sourceVariable;
            // The container comes from the source variable's data container, so sourceVariable and
            // its DataContainer must be non-null here.
            _container = _sourceVariable.DataContainer.UnityContainer;

            Owner = _container.TryResolve<IShellApplication>().ActiveWindow as Window;

            gridVariables.DataSource = new DataTable(_columns);

            // Filling waits for Loaded, so the grid gets rows only after the constructor has
            // returned and the window has loaded.
            this.Loaded += HybridVariablesDialog_Loaded;
        }

        private void HybridVariablesDialog_Loaded(object sender, RoutedEventArgs e)
        {
            UpdateVariables();
        }


        private void ButtonCancel_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = false;
            this.Close();
        }

        private void UpdateVariables()
        {
            // All reads go through the MMViewModel; any other data container leaves the grid
            // empty.
            MMViewModel modeldata = _sourceVariable.DataContainer as MMViewModel;
            if (modeldata == null)
                return;

            string appmdlobjdata = @"Top.appModelV8.";

            bool inputsOnly = false;

            string category = @"FVN_VARIABLE";
            string type = @"FVN_VARTYPE";
            string subtype = @"FVN_BLOCK";

            // The DataPath kind picks the three node names, and the FVN names apply when neither
            // EQVARIABLE nor VARYVARIABLE appears. For example, a path containing EQVARIABLE swaps
            // it for EQVARTYPE to read the type and for EQBLOCK to read the block name;
            // VARYVARIABLE also limits the list to inputs.
            if (_sourceVariable.DataPath.Contains(@"EQVARIABLE"))
            {
                category = @"EQVARIABLE";
                type = @"EQVARTYPE";
                subtype = @"EQBLOCK";
            }
            else if (_sourceVariable.DataPath.Contains(@"VARYVARIABLE"))
            {
                category = @"VARYVARIABLE";
                type = @"VARY_VARTYPE";
                subtype = @"VARYBLOCK";
                inputsOnly = true;
            }

            string blockstypepath = _sourceVariable.DataPath.Replace(category, type);

            // A type value of SENSOR-VAR selects the Sensors collection and turns on skipping of
            // mapped inputs; any other value uses Blocks.
            bool sensor = CxsConverter.ValueToString(modeldata.ExpandDataPathAndGet(blockstypepath, @"value")) == @"SENSOR-VAR";
            string blocktype = sensor ? @"Sensors" : @"Blocks";

            string blockpath = _sourceVariable.DataPath.Replace(category, subtype);

            // The prefix keeps everything up to and including the last .Data. (6 characters):
            // A.Data.EQBLOCK gives A.Data., and when .Data. is absent or at index 0 the default
            // prefix stays.
            int startidx = blockpath.LastIndexOf(@".Data.");
            if (startidx > 0)
            {
                appmdlobjdata = blockpath.Substring(0, startidx + 6);
            }

            // A missing block name becomes empty, so the concatenation and Contains below never
            // see null.
            string blockname = CxsConverter.ValueToString(modeldata.ExpandDataPathAndGet(blockpath, @"value")) ?? string.Empty;

            List<DataRow> rows = new List<DataRow>();

            string modelbasepath = appmdlobjdata + blocktype + @"." + blockname;

            // A dotted name nests blocks: P.Q.R yields prefix + Blocks.P.Data.Blocks.Q.Data. +
            // blocktype + .R, since after the loop i equals the last token's index.
            if (blockname.Contains("."))
            {
                string[] blocktokens = blockname.Split('.');
                modelbasepath = appmdlobjdata;
                int i = 0;
                for (i = 0; i < blocktokens.Length - 1; i++)
                {
                    modelbasepath = modelbasepath + @"Blocks." + blocktokens[i] + @".Data.";
                }
                modelbasepath = modelbasepath + blocktype + @"." + blocktokens[i];
            }

            // The child ids of IN_MODELVAR key the parallel nodes INVAL, INUOM and INUROW, so each
            // id gives one row's name, value, units and type.
            string[] ids = CxsConverter.ValueToStringArray(modeldata.ExpandDataPathAndGet(modelbasepath + @".Input.IN_MODELVAR", @"child_ids"));
            if (ids != null)
            {
                foreach (var idstr in ids)
                {
                    // For sensors, an input whose VARMODE is MAPPED is left out of the list.
                    if (sensor && @"MAPPED" == CxsConverter.ValueToString(modeldata.ExpandDataPathAndGet(modelbasepath + @".Input.VARMODE." + idstr, @"value")))
                    { continue; }

                    DataRow row = new DataRow(gridVariables.DataSource);

                    string mdlvarname = CxsConverter.ValueToString(modeldata.ExpandDataPathAndGet(modelbasepath + @".Input.IN_MODELVAR." + idstr, @"value"));
                    double? mdlvarvalue = CxsConverter.ValueToDouble(modeldata.ExpandDataPathAndGet(modelbasepath + @".Input.INVAL." + idstr, @"value"));
                    string mdlvaruom = CxsConverter.ValueToString(modeldata.ExpandDataPathAndGet(modelbasepath + @".Input.INUOM." + idstr, @"value"));
                    string mdlvarutype = CxsConverter.ValueToString(modeldata.ExpandDataPathAndGet(modelbasepath + @".Input.INUROW." + idstr, @"value"));

                    row[0] = new DataCellText(mdlvarname);
                    row[1] = new DataCellDouble(mdlvarvalue);
                    row[2] = new DataCellText(mdlvaruom);
                    row[3] = new DataCellText(mdlvarutype);
                    row[4] = new DataCellText(@"Input");

                    rows.Add(row);
                }
            }

            ids = CxsConverter.ValueToStringArray(modeldata.ExpandDataPathAndGet(modelbasepath + @".Input.OUT_MODELVAR", @"child_ids"));
            // The calculated ids are still read for inputs only, but no rows are added from them.
            if (!inputsOnly && ids != null)
            {
                // Calculated rows read the OUT_MODELVAR, OUTVAL, OUTUOM and OUTUROW nodes with the
                // same id scheme, still under .Input.
                foreach (var idstr in ids)
                {
                    DataRow row = new DataRow(gridVariables.DataSource);
                    string mdlvarname = CxsConverter.ValueToString(modeldata.ExpandDataPathAndGet(modelbasepath + @".Input.OUT_MODELVAR." + idstr, @"value"));
                    double? mdlvarvalue = CxsConverter.ValueToDouble(modeldata.ExpandDataPathAndGet(modelbasepath + @".Input.OUTVAL." + idstr, @"value"));
                    string mdlvaruom = CxsConverter.ValueToString(modeldata.ExpandDataPathAndGet(modelbasepath + @".Input.OUTUOM." + idstr, @"value"));
                    string mdlvarutype = CxsConverter.ValueToString(modeldata.ExpandDataPathAndGet(modelbasepath + @".Input.OUTUROW." + idstr, @"value"));

                    row[0] = new DataCellText(mdlvarname);
                    row[1] = new DataCellDouble(mdlvarvalue);
                    row[2] = new DataCellText(mdlvaruom);
                    row[3] = new DataCellText(mdlvarutype);
                    row[4] = new DataCellText(@"Calculated");

                    rows.Add(row);
                }
            }
            // Rows from both passes reach the grid in a single call.
            gridVariables.DataSource.UpdateRows(rows);
        }

        private void ButtonSelect_Click(object sender, RoutedEventArgs e)
        {
            if (gridVariables.SelectedRows.Count() > 0)
            {
                // Only the first selected row's first cell, the variable name, is written back.
                string variable = gridVariables.SelectedRows.First()[0].ValueAsString;
                MMViewModel modeldata = _sourceVariable.DataContainer as MMViewModel;
                if (modeldata == null)
                    return;

                // The value is set before UpdateDisplay so the refresh shows the new name; a
                // container that is not an MMViewModel leaves the dialog open.
                modeldata.ExpandDataPathAndSet(_sourceVariable.DataPath, @"value", variable);
                modeldata.UpdateDisplay(null);
                DialogResult = true;
                Close();
            }
        }

        private void GridVariables_SelectionChanged(object sender, RoutedEventArgs e)
        {
            // With no rows or several rows selected, Select stays disabled.
            if(gridVariables.SelectedRows.Count() == 1)
            {
                buttonSelect.IsEnabled = true;
            }
            else
            {
                buttonSelect.IsEnabled = false;
            }
        }
    }
}
