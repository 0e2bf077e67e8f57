/*
 * Backs a tab page that lists the children of the "@main" data node in a grid and offers add,
 * edit, delete, copy, rename, hide, reveal, paste and double-click navigation on them. The eight
 * toolbar commands are built lazily, and each is gated by a registered logical property whose
 * ".Value" depends on capabilities of "@main", the selection count, the section type or the
 * clipboard. The selection is held in SelectedRowIndexes and AllSelectedRecordsCount, and
 * GetSelectedIds turns those row indexes into child ids by reading the grid rows. On the first
 * data update GetTPSARInfo classifies the node's host and section type, and that result drives
 * copy/paste visibility, CanPaste, the copy/paste guards and the navigation path built in
 * GoToNodeEx.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Xml;
using System.Collections;
using BelneLia.BravilioCxs;
using BelneLia.BravilioCxs.CxsViewModel;
using BelneLia.BravilioCxs.CxsViewModel.CompositeEvents;
using BelneLia.BravilioCxs.CxsViewModel.ViewData;
using BelneLia.LanroVex.Localization;
using BelneLia.LanroVex.MMControls;
using BelneLia.LanroVex.MMControls.ViewModelExtensions;

namespace BelneLia.LanroVex.MMForms.Generic
{
    /// <summary>
    /// Data reads, parameter resolution, navigation, dialogs and child operations come from the
    /// MMTabPageViewModel base. This class adds command wiring, selection tracking and section
    /// classification on top of them.
    /// </summary>
    public class MMGeneric_Subobj_ViewModel : MMTabPageViewModel
    {
        // ----- Command -------------------
        private System.Windows.Input.ICommand _cmdAdd_Command;

        /// <summary>
        /// Determines whether cmdAdd can execute.
        /// </summary>
        public static CxvPropertyDeclaration cmdAddCanExecuteProperty = CxvPropertyDeclaration.Register("cmdAddCanExecute", typeof(MMGeneric_Subobj_ViewModel), new CxvLogicalProperty
        {
            DataPath = "@main",
            Operator = CxvLogicalOperator.IsCapability,
            Value = "InsertChild"
        });

        // ----- Command -------------------
        private System.Windows.Input.ICommand _cmdEdit_Command;

        /// <summary>
        /// Determines whether cmdEdit can execute.
        /// </summary>
        public static CxvPropertyDeclaration cmdEditCanExecuteProperty = CxvPropertyDeclaration.Register("cmdEditCanExecute", typeof(MMGeneric_Subobj_ViewModel), new CxvLogicalProperty
        {
            PropertyPath = "AllSelectedRecordsCount",
            Operator = CxvLogicalOperator.Equal,
            Value = 1
        });

        // ----- Command -------------------
        private System.Windows.Input.ICommand _cmdDelete_Command;

        /// <summary>
        /// Determines whether cmdDelete can execute.
        /// </summary>
        public static CxvPropertyDeclaration cmdDeleteCanExecuteProperty = CxvPropertyDeclaration.Register("cmdDeleteCanExecute", typeof(MMGeneric_Subobj_ViewModel), new CxvLogicalProperty
        {
            Operator = CxvLogicalOperator.And,
            Tests =
            {
                new CxvLogicalTest { PropertyPath = "AllSelectedRecordsCount", Operator = CxvLogicalOperator.GreaterThan, Value = 0 },
                new CxvLogicalTest { DataPath = "@main", Operator = CxvLogicalOperator.IsCapability, Value = "DeleteChild" }
            }
        });

        // ----- Command -------------------
        private System.Windows.Input.ICommand _cmdCopy_Command;

        /// <summary>
        /// Determines whether cmdCopy can execute.
        /// </summary>
        public static CxvPropertyDeclaration cmdCopyCanExecuteProperty = CxvPropertyDeclaration.Register("cmdCopyCanExecute", typeof(MMGeneric_Subobj_ViewModel), new CxvLogicalProperty
        {
            Operator = CxvLogicalOperator.And,
            Tests =
            {
                new CxvLogicalTest { PropertyPath = "AllSelectedRecordsCount", Operator = CxvLogicalOperator.GreaterThan, Value = 0 },
                new CxvLogicalTest { PropertyPath = "TPSARType", Operator = CxvLogicalOperator.NotEqual, Value = MMGeneric_Subobj_ViewModel.TPSARTypeEnum.NotTPSAR }
            }
        });

        // ----- Command -------------------
        private System.Windows.Input.ICommand _cmdRename_Command;

        /// <summary>
        /// Determines whether cmdRename can execute.
        /// </summary>
        public static CxvPropertyDeclaration cmdRenameCanExecuteProperty = CxvPropertyDeclaration.Register("cmdRenameCanExecute", typeof(MMGeneric_Subobj_ViewModel), new CxvLogicalProperty
        {
            Operator = CxvLogicalOperator.And,
            Tests =
            {
                new CxvLogicalTest { PropertyPath = "AllSelectedRecordsCount", Value = 1 },
                new CxvLogicalTest { DataPath = "@main", Operator = CxvLogicalOperator.IsCapability, Value = "RenameChild" }
            }
        });

        // ----- Command -------------------
        private System.Windows.Input.ICommand _cmdHide_Command;

        /// <summary>
        /// Determines whether cmdHide can execute.
        /// </summary>
        public static CxvPropertyDeclaration cmdHideCanExecuteProperty = CxvPropertyDeclaration.Register("cmdHideCanExecute", typeof(MMGeneric_Subobj_ViewModel), new CxvLogicalProperty
        {
            Operator = CxvLogicalOperator.And,
            Tests =
            {
                new CxvLogicalTest { PropertyPath = "AllSelectedRecordsCount", Operator = CxvLogicalOperator.GreaterThan, Value = 0 },
                new CxvLogicalTest { DataPath = "@main", Operator = CxvLogicalOperator.IsCapability, Value = "HideChild" }
            }
        });

        // ----- Command -------------------
        private System.Windows.Input.ICommand _cmdReveal_Command;

        /// <summary>
        /// Determines whether cmdReveal can execute.
        /// </summary>
        public static CxvPropertyDeclaration cmdRevealCanExecuteProperty = CxvPropertyDeclaration.Register("cmdRevealCanExecute", typeof(MMGeneric_Subobj_ViewModel), new CxvLogicalProperty
        {
            DataPath = "@main",
            Operator = CxvLogicalOperator.IsCapability,
            Value = "RevealChild"
        });

        // ----- Command -------------------
        private System.Windows.Input.ICommand _cmdPaste_Command;

        /// <summary>
        /// Determines whether cmdPaste_Command can execute.
        /// </summary>
        public static CxvPropertyDeclaration cmdPaste_CommandCanExecuteProperty = CxvPropertyDeclaration.Register("cmdPaste_CommandCanExecute", typeof(MMGeneric_Subobj_ViewModel), new CxvLogicalProperty
        {
            Operator = CxvLogicalOperator.Equal,
            PropertyPath = "CanPaste",
            Value = true
        });

        // ----- Command -------------------
        private System.Windows.Input.ICommand _grid_RowDoubleClickCommand;

        /// <summary>
        /// Callers pass a relative path of the form ".!" + childId. For a RadFrac tray-sizing page
        /// it is rewritten into an absolute browser path; for every other page it is forwarded
        /// unchanged. Example: mainPath "Data.Blocks.RadFrac.Subobjects.Tray Sizing" and path ".!1"
        /// give
        /// "Simulation!Blocks.RadFrac.&lt;BrowserSizingAndRating&gt;.&lt;BrowserTraySizing&gt;.1".
        /// </summary>
        private void GoToNodeEx(string path)
        {
            string mainPath = ExpandDataPath("@main"); //"Data.Blocks.RadFrac.Subobjects.Tray Sizing";
            // Both branches cut the expanded path down to the part that starts at the block, so it
            // can be joined after "Simulation!".
            if (mainPath.Contains("Blocks"))
            {
                // Replace removes every "Data." occurrence, not only the leading one.
                mainPath = mainPath.Replace("Data.", "");
                // IndexOf cannot return -1 here because Contains("Blocks") was true, so Substring
                // always gets a valid start.
                mainPath = mainPath.Substring(mainPath.IndexOf("Blocks"));
            }
            else
            {
                // When "Blocks" is absent, only the "Top.appModelV8." prefix is removed, and the
                // match is case-sensitive.
                mainPath = mainPath.Replace("Top.appModelV8.", "");
            }
            // Both classifications come from GetTPSARInfo, which runs on the first data update, so
            // before that update this test is false.
            if (_TPSARHost == TPSSARHostEnum.RadFracTPSAR && _TPSARType == TPSARTypeEnum.TraySizing)
            {
                // The data segment names "Tray Sizing" and "Subobjects" are swapped for their
                // localized browser labels. path.Substring(2) removes the ".!" prefix, so path
                // must be at least two characters long.
                GoToNode(string.Format("Simulation!{0}.{1}", mainPath.Replace("Tray Sizing", ApwnResources.BrowserTraySizing).Replace("Subobjects", ApwnResources.BrowserSizingAndRating), path.Substring(2)));
            }
            else
            {
                // In this branch the relative ".!" path is forwarded as is, leaving GoToNode to
                // resolve it.
                GoToNode(path);
            }
        }

        /// <summary>
        /// Command handler for cmdAdd_Command.
        /// </summary>
        public System.Windows.Input.ICommand cmdAdd_Command
        {
            get
            {
                // The command is created on first read and then reused, so bindings that read it
                // several times share one instance.
                if (_cmdAdd_Command == null)
                {
                    // The third argument is the view property path "cmdAddCanExecute.Value", which
                    // ties the command's enabled state to the InsertChild capability test
                    // registered above.
                    _cmdAdd_Command = new CxvDelegateCommand<object>(cmdAdd_CommandExecute, this, cmdAddCanExecuteProperty.Name + ".Value");
                }
                return _cmdAdd_Command;
            }
        }

        /// <summary>
        /// Gets the run-time value of the cmdAddCanExecute property.
        /// </summary>
        public CxvLogicalPropertyData cmdAddCanExecute =>
            GetValue(cmdAddCanExecuteProperty) as CxvLogicalPropertyData;

        /// <summary>
        /// Command handler for cmdAdd_Command_CommandExecute.
        /// </summary>
        private void cmdAdd_CommandExecute(object parameter)
        {
            // The resolved "main" parameter is the parent data path that receives the new child.
            string parentPath = CxsConverter.ValueToString(ResolveParameter("main"));
            //id given by the add dialog
            string newChildId = null;
            // The dialog returns a nullable bool and reports the id of the created child through
            // newChildId.
            var dialogResult = ShowAddChildDialog(parentPath, out newChildId, false);
            // Nothing happens if the dialog returns null or false, which covers cancelling or
            // closing it.
            if (dialogResult.HasValue && dialogResult.Value == true)
            {
                //For a new section in the subobject view, the browser should be expanded till TPSARs, after that, 
                //all objects except TPSAR should be collapsed. By this way, the new created TPSAR is always in 
                //the same location in the browser.
                string path = ".!" + newChildId;
                // Navigation goes to the new child through the same ".!" + id form used by edit
                // and double-click.
                GoToNodeEx(path);
            }
        }

        /// <summary>
        /// Command handler for cmdEdit_Command.
        /// </summary>
        public System.Windows.Input.ICommand cmdEdit_Command
        {
            get
            {
                if (_cmdEdit_Command == null)
                {
                    _cmdEdit_Command = new CxvDelegateCommand<object>(cmdEdit_CommandExecute, this, cmdEditCanExecuteProperty.Name + ".Value");
                }
                return _cmdEdit_Command;
            }
        }

        /// <summary>
        /// Gets the run-time value of the cmdEditCanExecute property.
        /// </summary>
        public CxvLogicalPropertyData cmdEditCanExecute =>
            GetValue(cmdEditCanExecuteProperty) as CxvLogicalPropertyData;

        /// <summary>
        /// Command handler for cmdEdit_Command_CommandExecute.
        /// </summary>
        private void cmdEdit_CommandExecute(object parameter)
        {
            // This repeats the rule behind cmdEditCanExecute (exactly one row selected), so the
            // handler does nothing unless one row is selected.
            if (AllSelectedRecordsCount != 1)
            {
                return;
            }

            // GetSelectedIds is a lazy iterator. Breaking after the first item means only that
            // row's grid entry is read.
            foreach (var id in GetSelectedIds())
            {
                var path = ".!" + id;
                //For a new section in the subobject view, the browser should be expanded till TPSARs, after that, 
                //all objects except TPSAR should be collapsed. By this way, the new created TPSAR is always in 
                //the same location in the browser.
                GoToNodeEx(path);
                break;
            }
        }

        /// <summary>
        /// Command handler for cmdDelete_Command.
        /// </summary>
        public System.Windows.Input.ICommand cmdDelete_Command
        {
            get
            {
                if (_cmdDelete_Command == null)
                {
                    _cmdDelete_Command = new CxvDelegateCommand<object>(cmdDelete_CommandExecute, this, cmdDeleteCanExecuteProperty.Name + ".Value");
                }
                return _cmdDelete_Command;
            }
        }

        /// <summary>
        /// Gets the run-time value of the cmdDeleteCanExecute property.
        /// </summary>
        public CxvLogicalPropertyData cmdDeleteCanExecute =>
            GetValue(cmdDeleteCanExecuteProperty) as CxvLogicalPropertyData;

        /// <summary>
        /// Command handler for cmdDelete_Command_CommandExecute.
        /// </summary>
        private void cmdDelete_CommandExecute(object parameter)
        {
            // The ids are copied out before deletion, so each one is read from the grid while the
            // rows still line up with SelectedRowIndexes.
            var ids = new System.Collections.ObjectModel.Collection<string>();
            foreach (var id in GetSelectedIds())
            {
                ids.Add(id);
            }
            var parentPath = CxsConverter.ValueToString(ResolveParameter("main"));
            // DeleteChildren receives every selected id in a single call.
            DeleteChildren(parentPath, ids);
            // child_count is read again after the delete to find out whether "@main" has any
            // children left.
            var mainChildCount = CxsConverter.ValueToInt32(ExpandDataPathAndGet("@main", "child_count"));
            // A null count (unreadable value) or a nonzero count leaves the selection state as it
            // is.
            if (mainChildCount.HasValue && mainChildCount.Value == 0)
            {
                // Setting the count to 0 raises AllSelectedRecordsCountChanged, which makes the
                // count-based can-execute tests false for edit, delete, copy, rename and hide.
                AllSelectedRecordsCount = 0;
                // The selection ends up as a non-null empty collection either way, so later
                // enumeration of SelectedRowIndexes finds no stale indexes.
                if (SelectedRowIndexes != null)
                {
                    SelectedRowIndexes.Clear();
                }
                else
                {
                    SelectedRowIndexes = new System.Collections.ObjectModel.ObservableCollection<int>();
                }
            }
        }

        /// <summary>
        /// Command handler for cmdCopy_Command.
        /// </summary>
        public System.Windows.Input.ICommand cmdCopy_Command
        {
            get
            {
                if (_cmdCopy_Command == null)
                {
                    _cmdCopy_Command = new CxvDelegateCommand<object>(cmdCopy_CommandExecute, this, cmdCopyCanExecuteProperty.Name + ".Value");
                }
                return _cmdCopy_Command;
            }
        }

        /// <summary>
        /// Gets the run-time value of the cmdCopyCanExecute property.
        /// </summary>
        public CxvLogicalPropertyData cmdCopyCanExecute =>
            GetValue(cmdCopyCanExecuteProperty) as CxvLogicalPropertyData;

        /// <summary>
        /// Command handler for cmdCopy_Command_CommandExecute.
        /// </summary>
        private void cmdCopy_CommandExecute(object parameter)
        {
            // Copy needs both a recognised section type and a recognised host. Otherwise a Stop
            // message box is shown and nothing is copied.
            if (_TPSARType == TPSARTypeEnum.NotTPSAR || _TPSARHost == TPSSARHostEnum.Unknown)
            {
                this.ShowMessageBox(new ShowMessageBoxEventArgs
                {
                    Message = Localization.Properties.Resources.MMGeneric_Subobj_ViewModel__MSGBox_Message1,
                    Title = Localization.Properties.Resources.MMGeneric_Subobj_ViewModel__MSGBox_Title_LanroVex,
                    MsgBoxButton = MessageBoxButton.OK,
                    MsgBoxImage = MessageBoxImage.Stop
                });
                return;
            }
            // An empty selection gets an informational (Asterisk) message instead of an empty
            // copy.
            if (AllSelectedRecordsCount < 1)
            {
                this.ShowMessageBox(new ShowMessageBoxEventArgs
                {
                    Message = Localization.Properties.Resources.MMGeneric_Subobj_ViewModel__MSGBox_Message2,
                    Title = Localization.Properties.Resources.MMGeneric_Subobj_ViewModel__MSGBox_Title_LanroVex,
                    MsgBoxButton = MessageBoxButton.OK,
                    MsgBoxImage = MessageBoxImage.Asterisk
                });
                return;
            }
            var parentPath = CxsConverter.ValueToString(ResolveParameter("main"));
            // The ids are passed as the lazy sequence, so they are read from the grid while
            // CopyTPSARSections enumerates them.
            this.CopyTPSARSections(parentPath, GetSelectedIds());
            // Copying can change what the clipboard holds. Raising CanPaste change notifications
            // lets the paste command, whose gate reads "CanPaste", re-evaluate.
            OnCanPasteChanged();
        }

        /// <summary>
        /// Command handler for cmdRename_Command.
        /// </summary>
        public System.Windows.Input.ICommand cmdRename_Command
        {
            get
            {
                if (_cmdRename_Command == null)
                {
                    _cmdRename_Command = new CxvDelegateCommand<object>(cmdRename_CommandExecute, this, cmdRenameCanExecuteProperty.Name + ".Value");
                }
                return _cmdRename_Command;
            }
        }

        /// <summary>
        /// Gets the run-time value of the cmdRenameCanExecute property.
        /// </summary>
        public CxvLogicalPropertyData cmdRenameCanExecute =>
            GetValue(cmdRenameCanExecuteProperty) as CxvLogicalPropertyData;

        /// <summary>
        /// Command handler for cmdRename_Command_CommandExecute.
        /// </summary>
        private void cmdRename_CommandExecute(object parameter)
        {
            int allSelectedRecords = AllSelectedRecordsCount;
            // Rename acts only when exactly one row is selected; both zero and several selected
            // rows return without a dialog.
            if (allSelectedRecords == 0)
            {
                return;
            }
            if (allSelectedRecords > 1)
            {
                return;
            }
            var parentPath = CxsConverter.ValueToString(ResolveParameter("main"));
            var ids = new List<string>();
            foreach (var id in GetSelectedIds())
            {
                ids.Add(id);
            }
            // newName is seeded with the current id and passed by ref, so the dialog opens with
            // the old name. Nothing here reads back the value it writes.
            string newName = "";
            // With the one-row guard above, this loop opens at most one rename dialog when
            // SelectedRowIndexes holds a single index.
            foreach (string id in ids)
            {
                newName = id;
                base.ShowRenameChildDialog(parentPath, ref newName);
            }
        }

        /// <summary>
        /// Command handler for cmdHide_Command.
        /// </summary>
        public System.Windows.Input.ICommand cmdHide_Command
        {
            get
            {
                if (_cmdHide_Command == null)
                {
                    _cmdHide_Command = new CxvDelegateCommand<object>(cmdHide_CommandExecute, this, cmdHideCanExecuteProperty.Name + ".Value");
                }
                return _cmdHide_Command;
            }
        }

        /// <summary>
        /// Gets the run-time value of the cmdHideCanExecute property.
        /// </summary>
        public CxvLogicalPropertyData cmdHideCanExecute =>
            GetValue(cmdHideCanExecuteProperty) as CxvLogicalPropertyData;

        /// <summary>
        /// Command handler for cmdHide_Command_CommandExecute.
        /// </summary>
        private void cmdHide_CommandExecute(object parameter)
        {
            // The selected ids are gathered into a Collection because HideNodeChildren takes them
            // all in one call.
            System.Collections.ObjectModel.Collection<string> ids = new System.Collections.ObjectModel.Collection<string>();
            foreach (var id in GetSelectedIds())
            {
                ids.Add(id);
            }
            var parentPath = CxsConverter.ValueToString(ResolveParameter("main"));
            this.HideNodeChildren(parentPath, ids);
        }

        /// <summary>
        /// Command handler for cmdReveal_Command.
        /// </summary>
        public System.Windows.Input.ICommand cmdReveal_Command
        {
            get
            {
                if (_cmdReveal_Command == null)
                {
                    _cmdReveal_Command = new CxvDelegateCommand<object>(cmdReveal_CommandExecute, this, cmdRevealCanExecuteProperty.Name + ".Value");
                }
                return _cmdReveal_Command;
            }
        }

        /// <summary>
        /// Gets the run-time value of the cmdRevealCanExecute property.
        /// </summary>
        public CxvLogicalPropertyData cmdRevealCanExecute =>
            GetValue(cmdRevealCanExecuteProperty) as CxvLogicalPropertyData;

        /// <summary>
        /// Command handler for cmdReveal_Command_CommandExecute.
        /// </summary>
        private void cmdReveal_CommandExecute(object parameter)
        {
            // Reveal does not look at the selection. The dialog gets only the parent path.
            var parentPath = CxsConverter.ValueToString(ResolveParameter("main"));
            this.ShowRevealNodeDialog(parentPath);
        }

        /// <summary>
        /// Command handler for cmdPaste_Command.
        /// </summary>
        public System.Windows.Input.ICommand cmdPaste_Command
        {
            get
            {
                if (_cmdPaste_Command == null)
                {
                    _cmdPaste_Command = new CxvDelegateCommand<object>(cmdPaste_CommandExecute, this, cmdPaste_CommandCanExecuteProperty.Name + ".Value");
                }
                return _cmdPaste_Command;
            }
        }

        /// <summary>
        /// Gets a value telling whether the clipboard has tpsar data
        /// </summary>
        public bool CanPaste
        {
            get
            {
                // Pages that are not TPSAR sections always report false without touching the
                // clipboard.
                if (_TPSARType == TPSARTypeEnum.NotTPSAR)
                    return false;
                return ClipboardHasTPSAR();
            }
        }

        /// <summary>
        /// Gets a value telling whether the clipboard has tpsar data
        /// </summary>
        /// <returns></returns>
        private bool ClipboardHasTPSAR()
        {
            // Checking for text first avoids reading and parsing the clipboard when it holds no
            // text.
            if (!BelneLia.WpfControls.Engineering.ClipboardWrapper.ContainsText(TextDataFormat.Text))
                return false;
            try
            {
                string clipboardText = BelneLia.WpfControls.Engineering.ClipboardWrapper.GetText(TextDataFormat.Text);
                XmlDocument doc = new XmlDocument();
                // With no resolver, external DTDs and entities referenced by the clipboard text
                // are not fetched during LoadXml.
                doc.XmlResolver = null;
                // Text that is not well-formed XML makes LoadXml throw. The empty catch below
                // turns that into a false result.
                doc.LoadXml(clipboardText);
                XmlElement root = doc.DocumentElement;
                // Only XML whose root element is named exactly "APlusTPSAR" is treated as section
                // data.
                if (root != null && root.Name == "APlusTPSAR")
                {
                    string tpsarType = root.GetAttribute("TPSARType");
                    if (tpsarType != null)
                    {
                        // The clipboard's TPSARType attribute must match this page's own type, in
                        // either the spaced or the unspaced spelling. Example: on a TraySizing
                        // page, "Tray Sizing" or "TraySizing" returns true, while "Tray Rating"
                        // breaks out of the switch and falls through to false.
                        switch (_TPSARType)
                        {
                            case TPSARTypeEnum.PackRating:
                                if (tpsarType == "Pack Rating" || tpsarType == "PackRating")
                                    return true;
                                break;
                            case TPSARTypeEnum.PackSizing:
                                if (tpsarType == "Pack Sizing" || tpsarType == "PackSizing")
                                    return true;
                                break;
                            case TPSARTypeEnum.TrayRating:
                                if (tpsarType == "Tray Rating" || tpsarType == "TrayRating")
                                    return true;
                                break;
                            case TPSARTypeEnum.TraySizing:
                                if (tpsarType == "Tray Sizing" || tpsarType == "TraySizing")
                                    return true;
                                break;
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
            // Reached on any mismatch, a missing root, a parse failure, or a NotTPSAR page type,
            // which has no case in the switch.
            return false;
        }

        /// <summary>
        /// Fires when the can paste property changes, for updating of the view (paste button)
        /// </summary>
        public event EventHandler CanPasteChanged;

        /// <summary>
        /// Raises both the CLR event and PropertyChanged("CanPaste"), so listeners that use either
        /// mechanism refresh the paste button.
        /// </summary>
        private void OnCanPasteChanged()
        {
            if (CanPasteChanged != null)
            {
                CanPasteChanged(this, EventArgs.Empty);
            }
            this.OnPropertyChanged("CanPaste");
        }

        /// <summary>
        /// Gets the run-time value of the cmdPaste_CommandCanExecute property.
        /// </summary>
        public CxvLogicalPropertyData cmdPaste_CommandCanExecute =>
            GetValue(cmdPaste_CommandCanExecuteProperty) as CxvLogicalPropertyData;

        /// <summary>
        /// Command handler for cmdPaste_Command_CommandExecute.
        /// </summary>
        private void cmdPaste_CommandExecute(object parameter)
        {
            // This uses the same type and host guard as copy, with its own Stop message.
            if (_TPSARType == TPSARTypeEnum.NotTPSAR || _TPSARHost == TPSSARHostEnum.Unknown)
            {
                this.ShowMessageBox(new ShowMessageBoxEventArgs
                {
                    Message = Localization.Properties.Resources.MMGeneric_Subobj_ViewModel__MSGBox_Message3,
                    Title = Localization.Properties.Resources.MMGeneric_Subobj_ViewModel__MSGBox_Title_LanroVex,
                    MsgBoxButton = MessageBoxButton.OK,
                    MsgBoxImage = MessageBoxImage.Stop
                });
                return;
            }
            var parentPath = CxsConverter.ValueToString(ResolveParameter("main"));
            // The clipboard contents are not checked again here. Enablement through CanPaste is
            // what limits paste to matching section data.
            this.PasteTPSARSections(parentPath);
        }

        /// <summary>
        /// Command handler for grid_RowDoubleClickCommand.
        /// </summary>
        public System.Windows.Input.ICommand grid_RowDoubleClickCommand
        {
            get
            {
                if (_grid_RowDoubleClickCommand == null)
                {
                    // Unlike the toolbar commands, this one is built without a can-execute
                    // property path.
                    _grid_RowDoubleClickCommand = new CxvDelegateCommand<object>(grid_RowDoubleClickCommandExecute);
                }
                return _grid_RowDoubleClickCommand;
            }
        }

        /// <summary>
        /// Command handler for grid_RowDoubleClickCommandExecute.
        /// </summary>
        private void grid_RowDoubleClickCommandExecute(object parameter)
        {
            // A double-click navigates to the first selected row. With an empty selection MoveNext
            // returns false and nothing happens.
            var enumerator = this.GetSelectedIds().GetEnumerator();
            if (enumerator.MoveNext())
            {
                var path = ".!" + enumerator.Current;
                GoToNodeEx(path);
            }
        }
        /// <summary>
        /// Backing field for the selection count that the logical can-execute properties read
        /// through the "AllSelectedRecordsCount" path.
        /// </summary>
        private int _allSelectedRecordsCount;
        public int AllSelectedRecordsCount
        {
            get { return _allSelectedRecordsCount; }
            set
            {
                // Assigning the current value again raises no events, so re-evaluation happens
                // only on real changes.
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
            if (AllSelectedRecordsCountChanged != null)
            {
                AllSelectedRecordsCountChanged(this, EventArgs.Empty);
            }
            // The CLR event and PropertyChanged are both raised, mirroring OnCanPasteChanged.
            this.OnPropertyChanged("AllSelectedRecordsCount");
        }

        /// <summary>
        /// The row indexes into grdChild_GridData that make up the current selection. It is kept
        /// separately from AllSelectedRecordsCount, and the setter raises no change notification.
        /// </summary>
        private System.Collections.ObjectModel.ObservableCollection<int> _SelectedRowIndexes;
        public System.Collections.ObjectModel.ObservableCollection<int> SelectedRowIndexes
        {
            get { return _SelectedRowIndexes; }
            set
            {
                _SelectedRowIndexes = value;
            }
        }


        /// <summary>
        /// Read-only exposure of the classified section type, used by the copy can-execute test
        /// through the "TPSARType" path.
        /// </summary>
        public TPSARTypeEnum TPSARType { get { return _TPSARType; } }

        public enum TPSARTypeEnum
        {
            TraySizing, PackSizing, TrayRating, PackRating, NotTPSAR
        }

        public enum TPSSARHostEnum
        {
            RadFracTPSAR, MultiFracTPSAR, PetroFracMainTPSAR, PetroFracStripperTPSAR, Unknown
        }

        /// <summary>
        /// These defaults stay in place until GetTPSARInfo runs on the first data update.
        /// </summary>
        TPSARTypeEnum _TPSARType = TPSARTypeEnum.NotTPSAR;
        TPSSARHostEnum _TPSARHost = TPSSARHostEnum.Unknown;
        /// <summary>
        /// Assigned only when the host is classified as a PetroFrac stripper.
        /// </summary>
        string _StripperName = string.Empty;

        /// <summary>
        /// Classifies the page from its data path. The host comes from the node two ParentPath
        /// steps above "main", and the section type comes from the id of "main" itself.
        /// </summary>
        private void GetTPSARInfo()
        {
            // Both fields are reset first, so an early return or an unmatched host leaves Unknown
            // and NotTPSAR rather than earlier values.
            _TPSARHost = TPSSARHostEnum.Unknown;
            _TPSARType = TPSARTypeEnum.NotTPSAR;
            // Gets the data path- either Data.Blocks.RadFrac.Sections.ZONE-1.Subsections.1 for RadFrac TPSAR or 
            // Data.Blocks.PETROFRAC.Subobjects.Strippers.STRIPPER1.Subsections.SS-1 for PetroFrac Stripper TPSAR
            string selectTPSARPath = CxsConverter.ValueToString(ResolveParameter("main"));
            //for PetroFrac main TPSAR, the selectTPSARPath is Data.Blocks.PETROFRAC.Subobjects.Subsections.SS-2
            //Pay attention: if the simulation is in C# data model, the data path is Data.Blocks.PETROFRAC.Subobjects.Subsections.SS-2;
            //otherwise, the path becomes Top.Appmodelv8.Data.Blocks.PETROFRAC.Subobjects.Subsections.SS-2.
            string hostPath = CxsPath.ParentPath(CxsPath.ParentPath(selectTPSARPath));
            string hostType = string.Empty;

            // With no host path, the method returns before reading the section id, so the type
            // also stays NotTPSAR.
            if (string.IsNullOrEmpty(hostPath))
                return;
            // The host's "type" attribute is the main way the host is told apart.
            hostType = CxsConverter.ValueToString(ResolvedCxsProvider.BatchGet(hostPath, "type"));

            if (hostType == "RadFrac")
            {
                _TPSARHost = TPSSARHostEnum.RadFracTPSAR;
            }
            else if (hostType == "PetroFrac")
            {
                _TPSARHost = TPSSARHostEnum.PetroFracMainTPSAR;
            }
            else if (hostType == "MultiFrac")
            {
                _TPSARHost = TPSSARHostEnum.MultiFracTPSAR;
            }
            else if (string.IsNullOrEmpty(hostType) || hostPath.Contains("Subobjects.Strippers"))
            {
                //Data.Blocks.PETROFRAC.Subobjects.Strippers.STRIPPER1.Subsections.SS-1
                string grandParentPath = CxsPath.ParentPath(hostPath);
                // This branch is reached when the host has no type or its path contains
                // "Subobjects.Strippers". For the stripper path in the comment above, hostPath is
                // the stripper node and its parent has id "Strippers". Any other parent id leaves
                // the host Unknown.
                if (CxsConverter.ValueToString(ResolvedCxsProvider.BatchGet(grandParentPath, "id")) == "Strippers")
                {
                    //It's Petrofrac but TPSAR is in a stripper
                    _TPSARHost = TPSSARHostEnum.PetroFracStripperTPSAR;
                    //Get the stripper name
                    _StripperName = CxsConverter.ValueToString(ResolvedCxsProvider.BatchGet(hostPath, "id"));
                }
            }
            // The section type is taken from the exact id of the "main" node. Any id other than
            // these four leaves NotTPSAR, even when a host was found.
            string id = CxsConverter.ValueToString(ResolvedCxsProvider.BatchGet(selectTPSARPath, "id"));
            if (id == "Tray Rating")
                _TPSARType = TPSARTypeEnum.TrayRating;
            else if (id == "Pack Rating")
                _TPSARType = TPSARTypeEnum.PackRating;
            else if (id == "Tray Sizing")
                _TPSARType = TPSARTypeEnum.TraySizing;
            else if (id == "Pack Sizing")
                _TPSARType = TPSARTypeEnum.PackSizing;
        }

        protected override void OnUpdateData()
        {
            // The base update runs before the TPSAR check.
            base.OnUpdateData();
            if (IsInitialUpdate) // we only want to get this info once since it never changes
            {
                // GetTPSARInfo runs only on the initial update, so the classification and the
                // button visibility are fixed for this view model's lifetime.
                GetTPSARInfo();
                // Non-TPSAR pages hide both copy and paste. Any recognised section type shows
                // both, even if the host stays Unknown.
                if (_TPSARType == TPSARTypeEnum.NotTPSAR)
                {
                    PasteButtonVisibility = Visibility.Collapsed;
                    CopyButtonVisibility = Visibility.Collapsed;
                }
                else
                {
                    PasteButtonVisibility = Visibility.Visible;
                    CopyButtonVisibility = Visibility.Visible;
                }
            }
        }

        /// <summary>
        /// Visible is the default until the first data update decides otherwise.
        /// </summary>
        private Visibility _pasteButtonVisibility = Visibility.Visible;

        public Visibility PasteButtonVisibility
        {
            get
            {
                return _pasteButtonVisibility;
            }
            set
            {
                // The event and property notification are raised only when the value actually
                // changes.
                if (_pasteButtonVisibility != value)
                {
                    _pasteButtonVisibility = value;
                    OnPasteButtonVisibilityChanged();
                }
            }
        }

        /// <summary>
        /// Fires when the paste button visibility changes
        /// </summary>
        public event EventHandler PasteButtonVisibilityChanged;

        protected virtual void OnPasteButtonVisibilityChanged()
        {
            if (PasteButtonVisibilityChanged != null)
            {
                PasteButtonVisibilityChanged(this, EventArgs.Empty);
            }
            this.OnPropertyChanged("PasteButtonVisibility");
        }

        /// <summary>
        /// Visible is the default until the first data update decides otherwise.
        /// </summary>
        private Visibility _copyButtonVisibility = Visibility.Visible;

        public Visibility CopyButtonVisibility
        {
            get
            {
                return _copyButtonVisibility;
            }
            set
            {
                // The event and property notification are raised only when the value actually
                // changes.
                if (_copyButtonVisibility != value)
                {
                    _copyButtonVisibility = value;
                    OnCopyButtonVisibilityChanged();
                }
            }
        }

        /// <summary>
        /// Fires when the copy button visibility changes
        /// </summary>
        public event EventHandler CopyButtonVisibilityChanged;

        protected virtual void OnCopyButtonVisibilityChanged()
        {
            if (CopyButtonVisibilityChanged != null)
            {
                CopyButtonVisibilityChanged(this, EventArgs.Empty);
            }
            this.OnPropertyChanged("CopyButtonVisibility");
        }

        /// <summary>
        /// A lazy iterator that yields ids in the order of SelectedRowIndexes. It reads the grid
        /// when enumerated, not when called, so SelectedRowIndexes must be non-null and every index
        /// must be a valid row at that moment.
        /// </summary>
        private IEnumerable<string> GetSelectedIds()
        {
            var gridData = grdChild_GridData;
            foreach (var ind in SelectedRowIndexes)
            {
                // Each row is expected to be a grdChild_GridData_ItemTemplate. Any other row type
                // makes item null, and GetId then throws.
                var item = gridData[ind] as grdChild_GridData_ItemTemplate;
                yield return item.GetId();
            }
        }

        public object subobject_Prompt => GetValue(subobject_PromptProperty);
        public static readonly CxvPropertyDeclaration subobject_PromptProperty = CxvPropertyDeclaration.Register("subobject_Prompt", typeof(MMGeneric_Subobj_ViewModel), new CxvVariableProperty
        {
            ExposeAs = CxvVariableTypeCode.String,
            DataPath = "@main"
        });

        public System.Collections.IList grdChild_GridData => (System.Collections.IList)GetValue(grdChild_GridData_Property);
        public static readonly CxvPropertyDeclaration grdChild_GridData_Property = CxvPropertyDeclaration.Register("grdChild_GridData", typeof(MMGeneric_Subobj_ViewModel), new CxvVectorProperty
        {
            IndexBasis = new CxvChildCountIndexBasis { DataPath = "@main", UseChildId = true, Name = "y", ProxyRow = false },
            AllowCollectionChange = false,
            ItemType = typeof(grdChild_GridData_ItemTemplate),
            IsEnabledCondition = new CxvLogicalTest { DataPath = "@main", Operator = CxvLogicalOperator.IsCapability, Value = "InsertChild" }
        });

        /// <summary>
        /// View model for one grid row, reading the name and status of the child selected by index
        /// "y".
        /// </summary>
        public class grdChild_GridData_ItemTemplate : MMViewModel
        {
            public string GetId()
            {
                // The row's id is the value of its name column. Navigation, deletion, copying,
                // hiding and renaming all use this value as the child id.
                return CxsConverter.ValueToString(ResolveViewPropertyPath("txtName_var1.Value"));
            }

            public object txtName_var1 => GetValue(txtName_var1_Property);
            public static readonly CxvPropertyDeclaration txtName_var1_Property = CxvPropertyDeclaration.Register("txtName_var1", typeof(grdChild_GridData_ItemTemplate), new CxvVariableProperty
            {
                ExposeAs = CxvVariableTypeCode.Variable,
                DataPath = "@main.@y",
                IsReadOnly = true,
                IsCalculated = false
            });

            public object cboStatus_Status => GetValue(cboStatus_Status_Property);
            /// <summary>
            /// Reads the child's "status" attribute as a read-only string for the status column.
            /// </summary>
            public static readonly CxvPropertyDeclaration cboStatus_Status_Property = CxvPropertyDeclaration.Register("cboStatus_Status", typeof(grdChild_GridData_ItemTemplate), new CxvVariableProperty
            {
                ExposeAs = CxvVariableTypeCode.String,
                DataPath = "@main.@y",
                DataAttribute = "status",
                IsReadOnly = true,
                IsCalculated = false
            });
        }

        /// <summary>
        /// Moves a single selection onto the row whose id matches itemId, ignoring case. Example:
        /// "ss-1" selects the row whose id is "SS-1". It does nothing unless exactly one record is
        /// selected, and SelectedRowIndexes must already exist.
        /// </summary>
        private void SetItemFocus(string itemId)
        {
            int allSelectedRecords = AllSelectedRecordsCount;
            if (allSelectedRecords == 0 || allSelectedRecords > 1)
            {
                return;
            }
            // The selection is cleared before the search. If no row matches, it stays empty while
            // AllSelectedRecordsCount is still 1.
            SelectedRowIndexes.Clear();
            var allChildInfo = this.grdChild_GridData;
            for (int rowIndex = 0; rowIndex < allChildInfo.Count; rowIndex++)
            {
                var curElementInfo = (allChildInfo[rowIndex] as grdChild_GridData_ItemTemplate);
                var curElementId = curElementInfo.GetId();
                if (string.Compare(itemId, curElementId, true) == 0)
                {
                    SelectedRowIndexes.Add(rowIndex);
                    // Only the first matching row is selected.
                    break;
                }
            }
        }

        /// <summary>
        /// Sets the row to be selected in the grid programmatically.
        /// </summary>
        /// <param name="row">the row to set</param>
        public void SetSelectedRowFromScript(int row)
        {
            // A null collection is replaced by an empty one, so selecting works before the grid
            // has ever set a selection.
            if (SelectedRowIndexes == null)
            {
                SelectedRowIndexes = new System.Collections.ObjectModel.ObservableCollection<int>();
            }
            SelectedRowIndexes.Clear();
            // row is not checked against the grid size, so it must be a valid index into
            // grdChild_GridData for GetSelectedIds to succeed later.
            SelectedRowIndexes.Add(row);
            // Setting the count to 1 raises the change events, which enables the commands that
            // require exactly one selected row.
            AllSelectedRecordsCount = 1;
        }
    }
}
