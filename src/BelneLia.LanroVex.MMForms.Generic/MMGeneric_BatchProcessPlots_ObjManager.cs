/*
 * Manages the children of the "@main" node as rows of a grid and provides add, delete, duplicate
 * and double-click navigation. The tab page only names its view model type. The view model holds
 * the commands, a grid data vector whose items read each child's id and Input values through the
 * "@y" index, and selection state (SelectedRowIndexes, AllSelectedRecordsCount) that is assigned
 * from outside this class. Add and duplicate both open the add-child dialog. Duplicate then
 * renames the new child with a unique "DP" suffix and copies the selected row's Input values into
 * it. Add and double-click move to a node through a ".!" + id path.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using BelneLia.BravilioCxs;
using BelneLia.BravilioCxs.CxsViewModel;
using BelneLia.BravilioCxs.CxsViewModel.ViewData;
using BelneLia.LanroVex.Localization;
using BelneLia.LanroVex.MMControls;
using BelneLia.Engineering.GridControls;
using BelneLia.WpfControls.Engineering;
using Infragistics.Windows.Controls;
using System.Runtime.InteropServices;
using System.Windows.Input;
using Microsoft.Practices.Composite.Presentation.Commands;
using System.Linq;

namespace BelneLia.LanroVex.MMForms.Generic
{
    [ProgId("MMGeneric.BatchProcessPlots_ObjManager")]
    public partial class MMGeneric_BatchProcessPlots_ObjManager : MMTabPage
    {
        /// <summary>
        /// Here InitializeComponent runs before ViewModelType is set, which is the reverse of the
        /// order in MMGeneric_Balanc.
        /// </summary>
        public MMGeneric_BatchProcessPlots_ObjManager()
        {
            InitializeComponent();
            this.ViewModelType = typeof(MMGeneric_BatchProcessPlots_ObjManager_ViewModel);
        }

    }
    /// <summary>
    /// Each command property builds its command on first read and returns the cached field
    /// afterwards, so bindings always get the same instance.
    /// </summary>
    public class MMGeneric_BatchProcessPlots_ObjManager_ViewModel : MMBatchProcessTabPageViewModel
    {

        #region InfagisticGrid-Grid_RowDoubleClick

        private ICommand _grid_RowDoubleClickCommand;

        public ICommand grid_RowDoubleClickCommand
        {
            get
            {
                if (_grid_RowDoubleClickCommand == null)
                {
                    _grid_RowDoubleClickCommand = new CxvDelegateCommand<object>(grid_RowDoubleClickCommandExecute);
                }
                return _grid_RowDoubleClickCommand;
            }
        }

        /// <summary>
        /// Navigates to the first selected child only. The loop breaks after one id, and because
        /// GetSelectedIds is an iterator, later indexes are never resolved. With selection [2, 0]
        /// it goes to ".!" plus row 2's id; with no selection, or only out-of-range indexes,
        /// nothing happens.
        /// </summary>
        void grid_RowDoubleClickCommandExecute(object parameter)
        {
            foreach (string id in this.GetSelectedIds())
            {
                string expandedPath = ".!" + id;
                GoToNode(expandedPath);
                break;
            }
        }

        #endregion

        #region cmdAdd-canExecute Property
        public static CxvPropertyDeclaration cmdAddCanExecuteProperty = CxvPropertyDeclaration.Register("cmdAddCanExecute", typeof(MMGeneric_BatchProcessPlots_ObjManager_ViewModel),
            new CxvLogicalProperty{DataPath = "@main", Operator = CxvLogicalOperator.CanPerformAction, Value = "InsertChild"});
        #endregion
        #region cmdAdd
        private ICommand _cmdAdd_Command = null;

        public System.Windows.Input.ICommand cmdAdd_Command
        {
          get
          {
            if (this._cmdAdd_Command == null)
            {
              this._cmdAdd_Command = new CxvDelegateCommand<object>(new Action<object>(this.cmdAdd_CommandExecute), this, "cmdAddCanExecute.Value");
            }
            return this._cmdAdd_Command;
            }
        }

        public CxvLogicalPropertyData cmdAddCanExecute
        {
            get
            {
                return this.GetValue(cmdAddCanExecuteProperty) as CxvLogicalPropertyData;
            }
        }

        /// <summary>
        /// Resolves the "main" parameter to a data path string and opens the add-child dialog on
        /// it. Only a true result navigates to ".!" plus the returned id; false or null leaves the
        /// current node unchanged.
        /// </summary>
        private void cmdAdd_CommandExecute(object parameter)
        {
            String dataPath = CxsConverter.ValueToString(this.ResolveParameter("main"));
            string newId;
            string newName;
            bool? addChoice = base.ShowAddChildDialog(dataPath, out newId, out newName, false, true);
            if (addChoice == true)
            {
                // New child was added with a valid name, so set active element to that name
                string expandedPath = ".!" + newId;
                GoToNode(expandedPath);
            }
        }
        #endregion

        #region cmdDelete
        private ICommand _cmdDelete_Command = null;

        public System.Windows.Input.ICommand cmdDelete_Command
        {
            get
            {
                if (this._cmdDelete_Command == null)
                {
                    // Built with the Composite DelegateCommand and no can-execute delegate, so
                    // unlike add and duplicate it is not gated by a logical property.
                    this._cmdDelete_Command = new DelegateCommand<object>(new Action<object>(this.cmdDelete_CommandExecute));
                }
                return this._cmdDelete_Command;
            }
        }

        private void cmdDelete_CommandExecute(object parameter)
        {
            String name = parameter as String;
            if (!String.IsNullOrEmpty(name))
            {
                String parentPath = this.ExpandDataPath("@main");
                base.DeleteChildren(parentPath, new Collection<string> { name });
            }
        }
        #endregion

        #region cmdDuplicate-canExecute Property
        // Conditions bases on child_count != 0 and AllSelectedRecordsCount >= 1 
        public static CxvPropertyDeclaration cmdDuplicateCanExecuteProperty =
            CxvPropertyDeclaration.Register("cmdDuplicateCanExecute", typeof(MMGeneric_BatchProcessPlots_ObjManager_ViewModel),
            new CxvLogicalProperty
            {
                Tests =
                {
                    new CxvLogicalTest {DataPath = "@main", DataAttribute = "child_count", Operator = CxvLogicalOperator.NotEqualTo, Value = 0},
                    new CxvLogicalTest { PropertyPath = "AllSelectedRecordsCount", Operator = CxvLogicalOperator.GreaterThanOrEqual, Value = 1},
                },
                Operator = CxvLogicalOperator.And,
            }
        );
        #endregion
        #region cmdDuplicate
        private ICommand _cmdDuplicate_Command = null;

        public System.Windows.Input.ICommand cmdDuplicate_Command
        {
            get
            {
                if (this._cmdDuplicate_Command == null)
                {
                    // The can-execute path is built from the declaration's Name plus ".Value",
                    // rather than from a literal string as in cmdAdd.
                    this._cmdDuplicate_Command = new CxvDelegateCommand<object>(new Action<object>(this.cmdDuplicate_CommandExecute),
                        this, cmdDuplicateCanExecuteProperty.Name + ".Value");
                }
                return this._cmdDuplicate_Command;
            }
        }


        public CxvLogicalPropertyData cmdDuplicateCanExecute
        {
            get
            {
                return this.GetValue(cmdDuplicateCanExecuteProperty) as CxvLogicalPropertyData;
            }
        }

        void cmdDuplicate_CommandExecute(object parameter)
        {
            // Get the ID's of the children that are selected (there should be only one).
            // Get the Title, Description, Variables for that child
            // Bring up the add dialog
            // Place selected title, description, and variables into the items

            {
                // Both notification switches go off before the dialog opens and come back on, in
                // reverse order, after all writes. The rename and the five value writes therefore
                // happen while notifications are held, and UpdateDisplay and UpdateAll then
                // refresh once.
                this.NotifyUpdates = false;
                this.ResolvedCxsProvider.SuspendNotifications();

                string newId;
                bool? addChoice = this.ShowAddChildDialog(ExpandDataPath("@main"), out newId, true);
                
                IList gridData = this.grdChild_GridData as IList;        // IList has a count and canindex 
                // Copying only happens when the dialog returns true, exactly one row is selected
                // and its index is inside the grid data; otherwise the dialog's child, if any,
                // stays as created, with nothing copied.
                if (addChoice == true && null != gridData && null != SelectedRowIndexes && SelectedRowIndexes.Count == 1 && gridData.Count > SelectedRowIndexes[0])
                {
                    // A row that is not a grdChild_GridData_ItemTemplate is skipped, so the new
                    // child is left uncopied.
                    grdChild_GridData_ItemTemplate item = gridData[SelectedRowIndexes[0]] as grdChild_GridData_ItemTemplate;
                    if (item != null)
                    {
                        string title = item.GetTitle();
                        string variables = item.GetVariables();
                        string description = item.GetDescription();
                        string type = item.GetPlotType();
                        string xml = item.GetXMLString();

                        // Get the child Ids of previous items so that we can check if a give suffix exist already and increment it
                        Collection<string> child_ids = CxsConverter.ValueToStringCollection(this.ExpandDataPathAndGet("@main", "child_ids"));
                        // Tries DP1, DP2 and so on until the candidate is not among the current
                        // child ids. Each candidate is built from the selected row's id and cut to
                        // fit 8 characters: id "PLOTDATA" gives "PLOTDDP1", then "PLOTDDP2" if
                        // that name is taken.
                        string name = null;
                        int suffix = 0;
                        do
                        {
                            name = CreateNewVariableName(item.GetId(), string.Format("DP{0}", ++suffix));
                        } while (child_ids.Contains(name));

                        // Renames the dialog's child by setting its id attribute from newId to the
                        // generated name. The five writes below address the child by that new
                        // name, so this step must come first.
                        this.ExpandDataPathAndSet(String.Format("@main.{0}", newId), "id", name);
                        // Copies the selected row's title, plot variables, description, type and
                        // plot XML into the renamed child's Input values, each one as its "value"
                        // attribute.
                        this.ExpandDataPathAndSet(String.Format("@main.{0}.Input.TITLE", name), "value", title);
                        this.ExpandDataPathAndSet(String.Format("@main.{0}.Input.PLOTVARS", name), "value", variables);
                        this.ExpandDataPathAndSet(String.Format("@main.{0}.Input.DESCRIPTION", name), "value", description);
                        this.ExpandDataPathAndSet(String.Format("@main.{0}.Input.TYPE", name), "value", type);
                        this.ExpandDataPathAndSet(String.Format("@main.{0}.Input.PLOTXML", name), "value", xml);
                    }
                }
                this.NotifyUpdates = true;
                this.ResolvedCxsProvider.ResumeNotifications();
                this.UpdateDisplay();
                this.UpdateAll();
            }
        }
        /// <summary>
        /// Create new variable name, based on based on the passed name, 8 length limit. 
        /// If a the name is too long then the name is truncated and the suffix is added.
        /// </summary>
        /// <param name="name"></param>
        /// <param name="suffix"></param>
        private string CreateNewVariableName(string name, string suffix)
        {
            // Results have at most 8 characters: a short name gets the suffix appended unchanged,
            // and any other name is first cut to 8 minus the suffix length. With "DP1", "ABC"
            // gives "ABCDP1" and "ABCDEFGHIJ" gives "ABCDEDP1"; with "DP10" the name is cut to 4
            // characters.
            if (name.Length < (8 - suffix.Length) ) 
            {
                return name + suffix;
            }
            return name.Substring(0, 8 - suffix.Length) + suffix;
        }
        #endregion
 
        #region Bindings

        public object grdChild_GridData
        {
            get
            {
                return (this.GetValue(grdChild_GridData_Property));
            }
        }
        public static readonly CxvPropertyDeclaration grdChild_GridData_Property = CxvPropertyDeclaration.Register("grdChild_GridData", typeof(MMGeneric_BatchProcessPlots_ObjManager_ViewModel),
            new CxvVectorProperty 
            {
                ItemType = typeof(grdChild_GridData_ItemTemplate),
                IndexBasis = new CxvChildCountIndexBasis
                {
                    Name = "y",
                    DataPath = "@main",
                    UseChildId = true,
                    ProxyRow = false
                }
            }
        );
        #endregion
        #region ItemClass
        public class grdChild_GridData_ItemTemplate : MMViewModel
        {
            /// <summary>
            /// Name_var points at the child node itself rather than at an Input value. GetId reads
            /// its Value, which GetSelectedIds and the duplicate naming rely on.
            /// </summary>
            public static readonly CxvPropertyDeclaration Name_var_Property = CxvPropertyDeclaration.Register("Name_var", typeof(grdChild_GridData_ItemTemplate),
                new CxvCustomTooltipProperty
                {
                    ExposeAs = CxvVariableTypeCode.ReadWriteAnyVariable,
                    DataPath = "@main.@y"
                }
            );

            public static readonly CxvPropertyDeclaration Title_var_Property = CxvPropertyDeclaration.Register("Title_var", typeof(grdChild_GridData_ItemTemplate),
                new CxvVariableProperty 
                { 
                    DataPath = "@main.@y.Input.TITLE"
                }
            );

            public static readonly CxvPropertyDeclaration PlotVars_var_Property = CxvPropertyDeclaration.Register("PlotVars_var", typeof(grdChild_GridData_ItemTemplate),
                new CxvVariableProperty
                {
                    DataPath = "@main.@y.Input.PLOTVARS",
                    IsReadOnly = true
                }
            );

            public static readonly CxvPropertyDeclaration Description_var_Property = CxvPropertyDeclaration.Register("Description_var", typeof(grdChild_GridData_ItemTemplate),
                new CxvVariableProperty
                {
                    DataPath = "@main.@y.Input.DESCRIPTION"
                }
            );

            public string GetId()
            {
                object value = this.ResolveViewPropertyPath("Name_var.Value");
                string str = CxsConverter.ValueToString(value); 
                return str;
            }
            public string GetTitle()
            {
                return CxsConverter.ValueToString(this.ResolveViewPropertyPath("Title_var.Value"));
            }

            public string GetVariables()
            {
                return CxsConverter.ValueToString(this.ResolveViewPropertyPath("PlotVars_var.Value"));
            }

            public string GetDescription()
            {
                return CxsConverter.ValueToString(this.ResolveViewPropertyPath("Description_var.Value"));
            }

            /// <summary>
            /// TYPE and PLOTXML have no declared properties, so these two getters read the "value"
            /// attribute straight from the data path instead of going through
            /// ResolveViewPropertyPath.
            /// </summary>
            public string GetPlotType()
            {
                return CxsConverter.ValueToString(this.ExpandDataPathAndGet("@main.@y.Input.TYPE", "value"));
            }

            public string GetXMLString()
            {
                return CxsConverter.ValueToString(this.ExpandDataPathAndGet("@main.@y.Input.PLOTXML", "value"));
            }

            public object Name_var
            {
                get
                {
                    return (this.GetValue(Name_var_Property));
                }
            }

            public object Title_var
            {
                get
                {
                    return (this.GetValue(Title_var_Property));
                }
            }


            public object PlotVars_var
            {
                get
                {
                    return (this.GetValue(PlotVars_var_Property));
                }
            }


            public object Description_var
            {
                get
                {
                    return (this.GetValue(Description_var_Property));
                }
            }


        }
        #endregion
        #region Selection Properties And Methods


        /// <summary>
        /// Raises a change only when the count actually differs. The duplicate command's enable
        /// test reads this property through its PropertyPath.
        /// </summary>
        private int _allSelectedRecordsCount = 0;
        public int AllSelectedRecordsCount
        {
            get
            {
                return _allSelectedRecordsCount;
            }
            set
            {
                if (value != _allSelectedRecordsCount)
                {
                    _allSelectedRecordsCount = value;
                    OnPropertyChanged("AllSelectedRecordsCount");
                }
            }
        }

        ObservableCollection<int> _SelectedRowIndexes;
        /// <summary>
        /// May be null, and readers check for that. The setter raises a change on every assignment,
        /// even when the same collection is assigned again.
        /// </summary>
        public ObservableCollection<int> SelectedRowIndexes
        {
            get { return _SelectedRowIndexes; }
            set 
            {
                _SelectedRowIndexes = value;
                OnPropertyChanged("SelectedRowIndexes");
            }
        }
        /// <summary>
        /// Return a collection of the ID's for selected steps.
        /// </summary>
        /// <returns></returns>
        IEnumerable<string> GetSelectedIds()
        {
            // As an iterator, this runs only when enumerated. Indexes are first copied into a
            // list, so changes to SelectedRowIndexes after the first yield cannot disturb the
            // loop. Out-of-range indexes are skipped and selection order is kept: with indexes [3,
            // 7] and five rows, only row 3's id is returned.
            IList gridData = this.grdChild_GridData as IList;

            // Pull Out Selected Item Ids
            List<int> selectionIndexes = new List<int>();
            if (SelectedRowIndexes != null)
            {
                foreach (int index in SelectedRowIndexes)
                {
                    selectionIndexes.Add(index);
                }
            }
            foreach (int selectedIndex in selectionIndexes)
            {
                if (selectedIndex >= 0 && selectedIndex < gridData.Count)
                {
                    grdChild_GridData_ItemTemplate item = gridData[selectedIndex] as grdChild_GridData_ItemTemplate;
                    yield return item.GetId();
                }
            }
        }
        #endregion
    }
}
