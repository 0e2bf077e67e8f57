/*
 * Presents the children of the "@main" data node as grid rows, each with an active checkbox, and
 * offers add, edit, delete, copy, paste, rename, hide, reveal and double-click navigation commands
 * over them. Most commands are built with the ".Value" path of a registered logical property. That
 * property tests AllSelectedRecordsCount, or checks whether the "@main" data contains an action
 * name such as "InsertChild". The view supplies the selection through SelectedRowIndexes and
 * AllSelectedRecordsCount. GetSelectedIds turns those indexes into row ids, which the handlers
 * pass with the resolved "main" parameter to base-class operations. Navigation goes through
 * GoToNodeEx, and the nested row template writes checkbox changes back as block activation.
 */
#region Using directives

using BelneLia.BravilioCxs;
using BelneLia.BravilioCxs.CxsViewModel;
using BelneLia.BravilioCxs.CxsViewModel.Drm;
using BelneLia.BravilioCxs.CxsViewModel.ViewData;
using BelneLia.LanroVex.Localization;
using BelneLia.LanroVex.MMControls;
using BelneLia.Engineering.GridControls;
using Infragistics.Windows.DataPresenter.Events;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using BelneLia.WpfControls.Engineering;
using Infragistics.Windows.DataPresenter;

#endregion

namespace BelneLia.LanroVex.MMForms.Generic
{
    public class MMGeneric_List1D_withCheckBox_ViewModel
         :
            MMTabPageViewModel
    {
        #region GoToNode

        /// <summary>
        /// Created on first read of grid_RowDoubleClickCommand and reused afterwards, so every
        /// binding gets the same command instance.
        /// </summary>
        private ICommand _grid_RowDoubleClickCommand;
        public ICommand grid_RowDoubleClickCommand
        {
            get
            {
                if (_grid_RowDoubleClickCommand == null)
                {
                    // Unlike the other commands here, no can-execute property name is passed.
                    _grid_RowDoubleClickCommand = new CxvDelegateCommand<Object>(grid_RowDoubleClickCommandExecute);
                }
                return _grid_RowDoubleClickCommand;
            }
        }

        #endregion

        #region cmdAdd_Command

        private ICommand _cmdAdd_Command;

        public ICommand cmdAdd_Command
        {
            get
            {
                // The third argument names "cmdAddCanExecute.Value" on this view model as the
                // source of the command's enabled state.
                if (_cmdAdd_Command == null) _cmdAdd_Command = new CxvDelegateCommand<Object>(cmdAdd_CommandExecute, this, cmdAddCanExecuteProperty.Name + ".Value");
                return _cmdAdd_Command;
            }
        }

        public static CxvPropertyDeclaration cmdAddCanExecuteProperty = CxvPropertyDeclaration.Register("cmdAddCanExecute", typeof(MMGeneric_List1D_withCheckBox_ViewModel), new CxvLogicalProperty() {DataPath = "@main", Operator = CxvLogicalOperator.Contains, Value = "InsertChild"});

        public CxvLogicalPropertyData cmdAddCanExecute
        {
            get { return GetValue(cmdAddCanExecuteProperty) as CxvLogicalPropertyData; }
        }

        private void cmdAdd_CommandExecute(Object parameter)
        {
            // The parent is the node bound to the "main" parameter; the dialog returns the new
            // child's name through childName.
            String parentNodePath = CxsConverter.ValueToString(ResolveParameter("main"));
            String childName = null;

            bool? result = ShowAddChildDialog(parentNodePath, out childName);
            // Navigation happens only when the dialog result is true; a null or false result, such
            // as a cancelled dialog, leaves the view where it is.
            if (result != null && result.Value)
            {
                // The ".!" prefix marks a child step; GoToNodeEx either passes it through
                // unchanged or drops these two characters. For example, "B1" becomes ".!B1".
                string movePath = ".!" + childName;
                GoToNodeEx(movePath);
            }
        }

        #endregion

        #region cmdEdit_Command

        private ICommand _cmdEdit_Command;
        public ICommand cmdEdit_Command
        {
            get
            {
                if (_cmdEdit_Command == null) _cmdEdit_Command = new CxvDelegateCommand<Object>(cmdEdit_CommandExecute, this, cmdEditCanExecuteProperty.Name + ".Value");
                return _cmdEdit_Command;
            }
        }

        /// <summary>
        /// Enabled only when exactly one record is selected, because editing opens a single child
        /// node.
        /// </summary>
        public static CxvPropertyDeclaration cmdEditCanExecuteProperty = CxvPropertyDeclaration.Register("cmdEditCanExecute", typeof(MMGeneric_List1D_withCheckBox_ViewModel), new CxvLogicalProperty() { PropertyPath = "AllSelectedRecordsCount", Operator = CxvLogicalOperator.Equal, Value = 1 });

        public CxvLogicalPropertyData cmdEditCanExecute
        {
            get { return GetValue(cmdEditCanExecuteProperty) as CxvLogicalPropertyData; }
        }

        private void cmdEdit_CommandExecute(Object parameter)
        {
            // Checked again here, so a command that is invoked while the count is not 1 does
            // nothing.
            if (AllSelectedRecordsCount != 1)
            {
                return;
            }
            // The return inside the loop means only the first selected id is used; if no id is
            // yielded, nothing happens.
            foreach (string id in GetSelectedIds())
            {
                string movePath = ".!" + id;
                GoToNodeEx(movePath);
                return;
            }
        }

        #endregion

        #region cmdDelete_Command

        private ICommand _cmdDelete_Command;
        public ICommand cmdDelete_Command
        {
            get
            {
                if (_cmdDelete_Command == null) _cmdDelete_Command = new CxvDelegateCommand<Object>(cmdDelete_CommandExecute, this, cmdDeleteCanExecuteProperty.Name + ".Value");
                return _cmdDelete_Command;
            }
        }

        public static CxvPropertyDeclaration cmdDeleteCanExecuteProperty = CxvPropertyDeclaration.Register("cmdDeleteCanExecute", typeof(MMGeneric_List1D_withCheckBox_ViewModel), new CxvLogicalProperty() { Operator = CxvLogicalOperator.AND, Tests = { new CxvLogicalTest() { PropertyPath = "AllSelectedRecordsCount", Operator = CxvLogicalOperator.NotEqual, Value = 0 } } });

        public CxvLogicalPropertyData cmdDeleteCanExecute
        {
            get { return GetValue(cmdDeleteCanExecuteProperty) as CxvLogicalPropertyData; }
        }

        private void cmdDelete_CommandExecute(Object parameter)
        {
            // The lazy id sequence is read into a collection first, so all grid indexes are
            // resolved before DeleteChildren runs.
            Collection<string> idSet = new Collection<string>();
            foreach (var id in GetSelectedIds())
            {
                idSet.Add(id);
            }
            var parentNodePath = CxsConverter.ValueToString(ResolveParameter("main"));
            DeleteChildren(parentNodePath, idSet);
        }


        #endregion

        #region cmdCopy_Command

        private ICommand _cmdCopy_Command;
        public ICommand cmdCopy_Command
        {
            get
            {
                if (_cmdCopy_Command == null) _cmdCopy_Command = new CxvDelegateCommand<Object>(cmdCopy_CommandExecute, this, cmdCopyCanExecuteProperty.Name + ".Value");
                return _cmdCopy_Command;
            }
        }

        public static CxvPropertyDeclaration cmdCopyCanExecuteProperty = CxvPropertyDeclaration.Register("cmdCopyCanExecute", typeof(MMGeneric_List1D_withCheckBox_ViewModel), new CxvLogicalProperty() { Operator = CxvLogicalOperator.AND, Tests = { new CxvLogicalTest() { PropertyPath = "AllSelectedRecordsCount", Operator = CxvLogicalOperator.NotEqual, Value = 0 }, new CxvLogicalTest() { DataPath = "@main", Operator = CxvLogicalOperator.Contains, Value = "CopyChildren" } } });

        public CxvLogicalPropertyData cmdCopyCanExecute
        {
            get { return GetValue(cmdCopyCanExecuteProperty) as CxvLogicalPropertyData; }
        }

        private void cmdCopy_CommandExecute(Object parameter)
        {
            Collection<string> idSet = new Collection<string>();
            foreach (var id in GetSelectedIds())
            {
                idSet.Add(id);
            }
            var parentNodePath = CxsConverter.ValueToString(ResolveParameter("main"));
            CopyChildren(parentNodePath, idSet);
            // After copying, the paste state is announced again so the paste command, whose
            // enabled state tests CanPaste, re-evaluates against the new clipboard.
            OnCanPasteChanged();
        }


        #endregion

        #region cmdRename_Command

        private ICommand _cmdRename_Command;
        public ICommand cmdRename_Command
        {
            get
            {
                if (_cmdRename_Command == null) _cmdRename_Command = new CxvDelegateCommand<Object>(cmdRename_CommandExecute, this, cmdRenameCanExecuteProperty.Name + ".Value");
                return _cmdRename_Command;
            }
        }

        public static CxvPropertyDeclaration cmdRenameCanExecuteProperty = CxvPropertyDeclaration.Register("cmdRenameCanExecute", typeof(MMGeneric_List1D_withCheckBox_ViewModel), new CxvLogicalProperty() { Operator = CxvLogicalOperator.AND, Tests = { new CxvLogicalTest() { PropertyPath = "AllSelectedRecordsCount", Value = 1 }, new CxvLogicalTest() { DataPath = "@main", Operator = CxvLogicalOperator.Contains, Value = "RenameChild" } } });

        public CxvLogicalPropertyData cmdRenameCanExecute
        {
            get { return GetValue(cmdRenameCanExecuteProperty) as CxvLogicalPropertyData; }
        }

        private void cmdRename_CommandExecute(Object parameter)
        {
            // Renaming needs exactly one selected record, so both a zero count and a count above
            // one return without opening the dialog.
            int count = AllSelectedRecordsCount;
            if (count == 0)
            {
                return;
            }
            if (count > 1)
            {
                return;
            }
            var parentNodePath = CxsConverter.ValueToString(ResolveParameter("main"));
            var id = GetSelectedIds().First();
            // The single selected id is handed to the rename dialog together with its parent path.
            ShowRenameChildDialog(parentNodePath, ref id);
        }

        #endregion

        #region cmdHide_Command

        private ICommand _cmdHide_Command;
        public ICommand cmdHide_Command
        {
            get
            {
                if (_cmdHide_Command == null) _cmdHide_Command = new CxvDelegateCommand<Object>(cmdHide_CommandExecute, this, cmdHideCanExecuteProperty.Name + ".Value");
                return _cmdHide_Command;
            }
        }
        public static CxvPropertyDeclaration cmdHideCanExecuteProperty = CxvPropertyDeclaration.Register("cmdHideCanExecute", typeof(MMGeneric_List1D_withCheckBox_ViewModel), new CxvLogicalProperty() { Operator = CxvLogicalOperator.AND, Tests = { new CxvLogicalTest() { PropertyPath = "AllSelectedRecordsCount", Operator = CxvLogicalOperator.NotEqual, Value = 0 }, new CxvLogicalTest() { DataPath = "@main", Operator = CxvLogicalOperator.Contains, Value = "HideChild" } } });

        public CxvLogicalPropertyData cmdHideCanExecute
        {
            get { return GetValue(cmdHideCanExecuteProperty) as CxvLogicalPropertyData; }
        }

        private void cmdHide_CommandExecute(Object parameter)
        {
            Collection<string> idSet = new Collection<string>();
            foreach (var id in GetSelectedIds())
            {
                idSet.Add(id);
            }
            var parentNodePath = CxsConverter.ValueToString(ResolveParameter("main"));
            // All selected children under the parent are hidden in one call.
            HideNodeChildren(parentNodePath, idSet);

        }

        #endregion

        #region cmdReveal_Command

        private ICommand _cmdReveal_Command;
        public ICommand cmdReveal_Command
        {
            get
            {
                if (_cmdReveal_Command == null) _cmdReveal_Command = new CxvDelegateCommand<Object>(cmdReveal_CommandExecute, this, cmdRevealCanExecuteProperty.Name + ".Value");
                return _cmdReveal_Command;
            }
        }

        /// <summary>
        /// Only the action check applies, with no selection test, because the reveal dialog works
        /// from the parent node rather than from the selected rows.
        /// </summary>
        public static CxvPropertyDeclaration cmdRevealCanExecuteProperty = CxvPropertyDeclaration.Register("cmdRevealCanExecute", typeof(MMGeneric_List1D_withCheckBox_ViewModel), new CxvLogicalProperty() { DataPath = "@main", Operator = CxvLogicalOperator.Contains, Value = "RevealChild" });

        public CxvLogicalPropertyData cmdRevealCanExecute
        {
            get { return GetValue(cmdRevealCanExecuteProperty) as CxvLogicalPropertyData; }
        }

        private void cmdReveal_CommandExecute(Object parameter)
        {
            var parentNodePath = CxsConverter.ValueToString(ResolveParameter("main"));
            ShowRevealNodeDialog(parentNodePath);
        }

        #endregion

        #region cmdPaste_Command

        private ICommand _cmdPaste_Command;
        public ICommand cmdPaste_Command
        {
            get
            {
                if (_cmdPaste_Command == null) _cmdPaste_Command = new CxvDelegateCommand<Object>(cmdPaste_CommandExecute, this, cmdPaste_CommandCanExecuteProperty.Name + ".Value");
                return _cmdPaste_Command;
            }
        }


        /// <summary>
        /// Computed from the clipboard on every read rather than stored, so a new value is seen
        /// only when a binding reads it again.
        /// </summary>
        public bool CanPaste
        {
            get
            {
                // Paste is refused whenever the clipboard holds no "LanroVex Selection".
                if (!ClipboardWrapper.ContainsData("LanroVex Selection"))
                {
                    return false;
                }

                // When the clipboard also carries a selection type, the data node decides. Its
                // text is read and "CanPaste:<type>" is queried as "action_status" on the expanded
                // "@main" path. For example, type "T" asks "CanPaste:T".
                if (ClipboardWrapper.ContainsData("LanroVex Selection Type"))
                {
                    IDataObject idataObject = ClipboardWrapper.GetDataObject();
                    if (idataObject != null)
                    {
                        MemoryStream data = idataObject.GetData("LanroVex Selection Type", false) as MemoryStream;
                        if (data != null)
                        {
                            // The stream is read from its current position to the end, and the
                            // whole remaining text is taken as the selection type.
                            string selType = new StreamReader(data).ReadToEnd();
                            string dataPath = ExpandDataPath("@main");
                            try
                            {
                                object actionStatus = ResolvedCxsProvider.BatchGet(dataPath, "action_status", "CanPaste:" + selType);
                                // Any exception from the query or the conversion is swallowed, and
                                // the getter falls through to return true.
                                return CxsConverter.ValueToActionStatusDetails(actionStatus).CanInvoke;
                            }
                            catch (Exception) { }
                        }
                    }
                }

                // Reached when a selection is present but its type cannot be read or checked;
                // paste is then allowed.
                return true;
            }
        }

        /// <summary>
        /// Raised together with a PropertyChanged notification for "CanPaste", for listeners that
        /// do not watch property changes.
        /// </summary>
        public event EventHandler CanPasteChanged;

        private void OnCanPasteChanged()
        {
            // Reading the event into a local before the null check means the handler that is
            // tested is the same one that gets invoked.
            var hadler = CanPasteChanged;
            if (hadler != null)
            {
                hadler(this, EventArgs.Empty);
            }
            OnPropertyChanged("CanPaste");
        }

        /// <summary>
        /// Paste is enabled when the CanPaste getter returns true; in this class its change
        /// notification is raised after a copy.
        /// </summary>
        public static CxvPropertyDeclaration cmdPaste_CommandCanExecuteProperty = CxvPropertyDeclaration.Register("cmdPaste_CommandCanExecute", typeof(MMGeneric_List1D_withCheckBox_ViewModel), new CxvLogicalProperty() { Operator = CxvLogicalOperator.Equal, PropertyPath = "CanPaste", Value = true });

        public CxvLogicalPropertyData cmdPaste_CommandCanExecute
        {
            get { return GetValue(cmdPaste_CommandCanExecuteProperty) as CxvLogicalPropertyData; }
        }

        private void cmdPaste_CommandExecute(Object parameter)
        {
            string parentNode = CxsConverter.ValueToString(ResolveParameter("main"));
            // The node bound to "main" is the paste target.
            DoPaste(parentNode);
        }


        #endregion


        /// <summary>
        /// The command parameter is ignored; navigation goes to the first selected id, and nothing
        /// happens when none is selected.
        /// </summary>
        private void grid_RowDoubleClickCommandExecute(object parameter)
        {
            IEnumerator<string> enumerator = this.GetSelectedIds().GetEnumerator();
            if (enumerator.MoveNext())
            {
                string movePath = ".!" + enumerator.Current;
                GoToNodeEx(movePath);
            }
        }

        private int _allSelectedRecordsCount;
        /// <summary>
        /// The setter raises notifications only when the value actually changes, and those
        /// notifications let the count-based can-execute properties re-evaluate. Setting the same
        /// value again does nothing.
        /// </summary>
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
                    OnAllSelectedRecordsCountChanged();
                }
            }
        }

        public event EventHandler AllSelectedRecordsCountChanged;

        private void OnAllSelectedRecordsCountChanged()
        {
            var handler = AllSelectedRecordsCountChanged;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
            OnPropertyChanged("AllSelectedRecordsCount");
        }

        /// <summary>
        /// Positions in the grdChild_GridData list, filled by the view or by
        /// SetSelectedRowFromScript. The setter raises no change notification.
        /// </summary>
        private ObservableCollection<int> _SelectedRowIndexes;
        public ObservableCollection<int> SelectedRowIndexes
        {
            get
            {
                return _SelectedRowIndexes;
            }
            set
            {
                _SelectedRowIndexes = value;
            }
        }
        /// <summary>   
        /// 获取选中行最终的Ids集合
        /// </summary>
        private IEnumerable<string> GetSelectedIds()
        {
            // The sequence is lazy, so it reads the selection at the time it is enumerated. Each
            // index must be a valid position in the grid data list, and the id of each row is its
            // name column.
            IList gridData = this.grdChild_GridData as IList;
            foreach (int selectedRowIndex in SelectedRowIndexes)
            {
                grdChild_GridData_ItemTemplate selectedRecord = gridData[selectedRowIndex] as grdChild_GridData_ItemTemplate;
                yield return selectedRecord.GetId();
            }
        }

        protected override void OnUpdateData()
        {
            if (IsInitialUpdate)
            {
                if (ExpandDataPath("@main").EndsWith(".Measurement"))
                {
                    ResolveUpdateParameter("descvar", "NAME");
                }
                else
                {
                    ResolveUpdateParameter("descvar", "DESCRIPTION");
                }
            }
            base.OnUpdateData();
        }

        /// <summary>
        /// Turns a ".!child" step into a full browser path when the current node is one of the
        /// known kinds, localizing segment names. For example, a trimmed path "X.Design-Spec" and
        /// ".!DS1" give "Simulation!X.&lt;localized Design-Spec&gt;.DS1". Any other node gets path
        /// unchanged.
        /// </summary>
        private void GoToNodeEx(string path)
        {
            var currentPath = ExpandDataPath("@main");
            if (currentPath.Contains("Blocks"))
            {
                // Every "Data." is removed before "Blocks" is searched, so the substring starts at
                // "Blocks" in the trimmed text. For example, "A.Data.Blocks.B1" becomes
                // "A.Blocks.B1" and then "Blocks.B1".
                currentPath = currentPath.Replace("Data.", "");
                currentPath = currentPath.Substring(currentPath.IndexOf("Blocks"));
            }
            else
            {
                currentPath = currentPath.Replace("Top.appModelV8.", "");
            }
            // The suffixes tested do not overlap, so at most one branch matches. Each Replace
            // changes every occurrence in the path, not only the final segment.
            if (currentPath.EndsWith("Design-Spec"))
            {
                GoToNode(string.Format("Simulation!{0}.{1}", currentPath.Replace("Design-Spec", ApwnResources.BrowserDesignSpec), path.Substring(2)));
            }
            else if (currentPath.EndsWith(".Sensitivity"))
            {
                GoToNode(string.Format("Simulation!{0}.{1}", currentPath.Replace("Model Analysis Tools", ApwnResources.BrowserModelAnalysisTools).Replace("Sensitivity", ApwnResources.BrowserSensitivity), path.Substring(2)));
            }
            else if (currentPath.EndsWith("Data-Set"))
            {
                // Besides Data-Set, this branch also localizes any "Data-Fit" segment elsewhere in
                // the same path.
                GoToNode(string.Format("Simulation!{0}.{1}", currentPath.Replace("Data-Fit", ApwnResources.BrowserDataFit).Replace("Data-Set", ApwnResources.BrowserDataSet), path.Substring(2)));
            }
            else if (currentPath.EndsWith("Generation"))
            {
                // The only branch that targets "Properties!" rather than "Simulation!".
                GoToNode(string.Format("Properties!{0}.{1}", currentPath.Replace("PetroCharacterization", ApwnResources.BrowserPetroCharacterization).Replace("Generation", ApwnResources.BrowserGeneration), path.Substring(2)));
            }
            else if (currentPath.EndsWith("Data-Fit"))
            {
                GoToNode(string.Format("Simulation!{0}.{1}", currentPath.Replace("Data-Fit", ApwnResources.BrowserDataFit), path.Substring(2)));
            }
            else
            {
                GoToNode(path);
            }
        }

        #region record

        public static readonly CxvPropertyDeclaration grdChild_GridData_Property = CxvPropertyDeclaration.Register("grdChild_GridData", typeof(MMGeneric_List1D_withCheckBox_ViewModel), new CxvVectorProperty()
        {
            ItemType=typeof(grdChild_GridData_ItemTemplate) ,
            IndexBasis= new CxvChildCountIndexBasis() { DataPath = "@main" , UseChildId = true , ProxyRow = false , Name="y"} 
            
        });
        public object grdChild_GridData
        {
            get
            {
                return GetValue(grdChild_GridData_Property);
            }
        }

        /// <summary>
        /// One grid row. Its name, status and description are read from the child node, and its
        /// checkbox is kept in a per-child "p_Active" parameter.
        /// </summary>
        public class grdChild_GridData_ItemTemplate : MMViewModel
        {
            /// <summary>
            /// Read-only string taken from the child node itself; GetId uses its Value, so the
            /// displayed name is the row id.
            /// </summary>
            public static readonly CxvPropertyDeclaration txtName_var1_Property = CxvPropertyDeclaration.Register("txtName_var1", typeof(grdChild_GridData_ItemTemplate), new CxvCustomTooltipProperty()
            {
                ExposeAs = CxvVariableTypeCode.String, DataPath = "@main.@y", IsReadOnly = true, IsCalculated = false,
                SubObjectTypePath =  "[]"
            });
            
            /// <summary>
            /// Bound to the parameter "p_Active.&lt;child id&gt;", which OnUpdateData seeds from
            /// the node's status.
            /// </summary>
            public static CxvPropertyDeclaration chkActive_var1_Property = CxvPropertyDeclaration.Register("chkActive_var1", typeof(grdChild_GridData_ItemTemplate), new CxvParameterProperty()
            {
               Parameter = "p_Active.@y"
            });
            
            /// <summary>
            /// Read-only integer taken from the child's "status" attribute.
            /// </summary>
            public  static CxvPropertyDeclaration cboStatus_Status_Property = CxvPropertyDeclaration.Register("cboStatus_Status", typeof(grdChild_GridData_ItemTemplate), new CxvVariableProperty()
            {
                ExposeAs = CxvVariableTypeCode.Integer, DataPath = "@main.@y", DataAttribute = "status", IsReadOnly = true, IsCalculated = false
            });
            
            /// <summary>
            /// Reads the child input variable whose name comes from the outer "descvar" parameter.
            /// </summary>
            public static readonly CxvPropertyDeclaration txtDescription_var1_Property = CxvPropertyDeclaration.Register("txtDescription_var1", typeof(grdChild_GridData_ItemTemplate), new CxvVariableProperty()
            {
                DataPath = "@main.@y.Input.@descvar"
            });

            /// <summary>
            /// Holds the last value read or set; the getter refreshes it on every read.
            /// </summary>
            bool _isBlockActive = true;

            /// <summary>
            /// Bit masks applied to the child's "status_code" attribute; only HAP_ENABLED is tested
            /// here.
            /// </summary>
            private const int HAP_DISABLED = 0x1000;
            private const int HAP_ENABLED = 0x2000;

            /// <summary>
            /// The active state of the block represented by this row.
            /// </summary>
            public bool IsBlockActive
            {
                get
                {
                    // Queried from the data on each read, so the value follows the node even when
                    // it changes without going through the setter.
                    _isBlockActive = GetIsBlockActive(GetId());
                    return _isBlockActive;

                }
                set
                {
                    // The new state is written to the node first; only then are the cached value
                    // and the notification updated.
                    ActivateOrDeactivateBlockNode(ExpandDataPath("@main.@y"), value);
                    _isBlockActive = value;
                    this.OnPropertyChanged("IsBlockActive");
                }
            }

            private bool GetIsBlockActive(string id)
            {
                // True only when "status_code" converts to a number with the HAP_ENABLED bit set.
                // For example, 0x2001 gives true and 0x1000 gives false, while a null or missing
                // code gives false.
                int? status_code = CxsConverter.ValueToInt32(ExpandDataPathAndGet(string.Format("@main.{0}", id), "status_code"));
                if (status_code != null && (status_code & HAP_ENABLED) != 0)
                {
                    return true;
                }
                return false;
            }

            public string GetId()
            {
                return CxsConverter.ValueToString(ResolveViewPropertyPath("txtName_var1.Value"));
            }

            public object txtName_var1
            {
                get
                {
                    return GetValue(txtName_var1_Property);
                }
            }

            public object chkActive_var1
            {
                get
                {
                    return GetValue(chkActive_var1_Property);
                }
            }

            public object cboStatus_Status
            {
                get
                {
                    return GetValue(cboStatus_Status_Property);
                }
            }

            public object txtDescription_var1
            {
                get
                {
                    return GetValue(txtDescription_var1_Property);
                }
            }

            protected override void OnSubPropertyDataChanged(CxvPropertyDeclaration pd, string subPropertyName)
            {
                // Only a change to the checkbox Value is handled. A value that does not convert to
                // a boolean is ignored, and a converted value is written through IsBlockActive.
                if (pd.Name == "chkActive_var1" && subPropertyName == "Value")
                {
                    bool? isActive = CxsConverter.ValueToBoolean(ResolveViewPropertyPath("chkActive_var1.Value"));
                    if (isActive != null)
                    {
                        this.IsBlockActive = (bool)isActive;
                    }
                }
                base.OnSubPropertyDataChanged(pd, subPropertyName);
            }
            protected override void OnUpdateData()
            {
                if (IsInitialUpdate)
                {
                    // On the first update, "p_Active" is seeded for every child of "@main" from
                    // its status, so each row's checkbox starts with the node's state.
                    Collection<string> childIds = CxsConverter.ValueToStringCollection(ExpandDataPathAndGet("@main", "child_ids"));
                    if (childIds != null)
                    {
                        foreach (var id in childIds)
                        {
                            var isActive = GetIsBlockActive(id);
                            ResolveUpdateParameter("p_Active." + id, isActive);
                        }
                    }
                }

                // On every update this row's own parameter is refreshed from the node, and
                // chkActive_var1 is announced so the checkbox redraws. A missing or empty "y"
                // skips this step.
                var childId = CxsConverter.ValueToString(ResolveParameter("y"));
                if (!String.IsNullOrEmpty(childId))
                {
                    ResolveUpdateParameter("p_Active." + childId, IsBlockActive);
                    OnPropertyChanged("chkActive_var1");
                }

                base.OnUpdateData();
            }
        }


        #endregion

        /// <summary>
        /// This method is called from the script to set one of the rows in the grid 
        /// as the selected row and to consider as if only one record is selected. 
        /// </summary>
        /// <param name="row">Row indedx</param>
        public void SetSelectedRowFromScript(int row)
        {
            // Creates the collection if the view has not supplied one, then replaces the whole
            // selection with the single index. Setting the count to 1 enables edit and rename. The
            // index is not checked against the grid size here; GetSelectedIds uses it later.
            if (SelectedRowIndexes == null)
            {
                SelectedRowIndexes = new ObservableCollection<int>();
            }
            SelectedRowIndexes.Clear();
            SelectedRowIndexes.Add(row);
            AllSelectedRecordsCount = 1;
        }
    }
}
