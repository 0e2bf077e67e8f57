/*
 * Sets up the grid of a folder's children and the commands that act on it. The static constructor
 * registers, once for the type, every can-execute condition the command partials bind to. It also
 * registers the grdChild_GridData vector, whose rows are grdChild_GridData_ItemTemplate items
 * indexed by a basis named "y" over @main. Row double-click and Add both navigate with GoToNode to
 * a ".!" plus child-id path. Double-click takes the first selected id, and Add takes the id its
 * dialog returns.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Input;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;


using BelneLia.LanroVex.MMControls;
using BelneLia.WpfControls.Engineering;
using BelneLia.Engineering.GridControls;
using BelneLia.BravilioCxs;
using BelneLia.BravilioCxs.CxsContract;
using BelneLia.BravilioCxs.CxsViewModel;
using BelneLia.BravilioCxs.CxsViewModel.ViewData;

using BelneLia.LanroVex.Localization;


namespace BelneLia.LanroVex.MMForms.Generic
{
    // MMGeneric_Stvw2D
    public partial class MMGeneric_Stvw2D_ViewModel : MMTabPageViewModel
    {
        /// <summary>
        /// Runs before the first instance or static member is used, so every command getter can
        /// read its declaration's Name without a null check.
        /// </summary>
        static MMGeneric_Stvw2D_ViewModel()
        {
            // Add depends only on @main: it tests that path with Equals against "InsertChild" and
            // ignores the selection.
            cmdAddCanExecuteProperty = CxvPropertyDeclaration.Register(
                "cmdAddCanExecute",
                typeof(MMGeneric_Stvw2D_ViewModel),
                new CxvLogicalProperty
                {
                    DataPath = "@main",
                    Operator = CxvLogicalOperator.Equals,
                    Value = "InsertChild"
                }
                );
            // Edit tests the AllSelectedRecordsCount property rather than a data path, using the
            // JustOne operator with a value of 1.
            cmdEditCanExecuteProperty = CxvPropertyDeclaration.Register(
                "cmdEditCanExecute",
                typeof(MMGeneric_Stvw2D_ViewModel),
                new CxvLogicalProperty
                {
                    PropertyPath = "AllSelectedRecordsCount",
                    Operator = CxvLogicalOperator.JustOne,
                    Value = 1,
                }
                );
            // Clear is enabled only when all three tests joined by And hold. At least one record
            // must be selected, @main must Equal "ClearChild", and the "main" parameter must be
            // IsEqual to the model path given below. Outside that one path, Clear stays disabled.
            cmdClearCanExecuteProperty = CxvPropertyDeclaration.Register(
                "cmdClearCanExecute",
                typeof(MMGeneric_Stvw2D_ViewModel),
                new CxvLogicalProperty
                {
                    Operator = CxvLogicalOperator.And,
                    Tests =
                {
                    new CxvLogicalTest
                    {
                        PropertyPath = "AllSelectedRecordsCount",
                        Operator = CxvLogicalOperator.GreaterThan,
                        Value = 0
                    },
                    new CxvLogicalTest
                    {
                        DataPath = "@main",
                        Operator = CxvLogicalOperator.Equals,
                        Value = "ClearChild"
                    },
                    new CxvLogicalTest
                    {
                        Parameter = "main",
                        Value = "Top.appModelV8.Properties.Molecular Structure",
                        Operator = CxvLogicalOperator.IsEqual
                    }
                }
                }
                );
            // Copy needs a selection count greater than 0, and @main must Equal "CopyChildren".
            // The handler passes the selected ids on.
            cmdCopyCanExecuteProperty = CxvPropertyDeclaration.Register(
                "cmdCopyCanExecute",
                typeof(MMGeneric_Stvw2D_ViewModel),
                new CxvLogicalProperty
                {
                    Operator = CxvLogicalOperator.And,
                    Tests =
                {
                    new CxvLogicalTest
                    {
                        PropertyPath = "AllSelectedRecordsCount",
                        Operator = CxvLogicalOperator.GreaterThan,
                        Value = 0
                    },
                    new CxvLogicalTest
                    {
                        DataPath = "@main",
                        Operator = CxvLogicalOperator.Equals,
                        Value = "CopyChildren"
                    }
                }
                }
                );
            // Rename joins a count test with @main tested against "RenameChild". The count test
            // sets no Operator, so it uses whatever CxvLogicalTest defaults to. The handler
            // separately rejects any count other than 1.
            cmdRenameCanExecuteProperty = CxvPropertyDeclaration.Register(
                "cmdRenameCanExecute",
                typeof(MMGeneric_Stvw2D_ViewModel),
                new CxvLogicalProperty
                {
                    Operator = CxvLogicalOperator.And,
                    Tests =
                {
                    new CxvLogicalTest
                    {
                        PropertyPath = "AllSelectedRecordsCount",
                        Value = 1
                    },
                    new CxvLogicalTest
                    {
                        DataPath = "@main",
                        Operator = CxvLogicalOperator.Equals,
                        Value = "RenameChild"
                    }
                }
                }
                );
            // Hide has the same shape as Copy: a count greater than 0, and @main must Equal
            // "HideChild".
            cmdHideCanExecuteProperty = CxvPropertyDeclaration.Register(
                "cmdHideCanExecute",
                typeof(MMGeneric_Stvw2D_ViewModel),
                new CxvLogicalProperty
                {
                    Operator = CxvLogicalOperator.And,
                    Tests =
                {
                    new CxvLogicalTest
                    {
                        PropertyPath = "AllSelectedRecordsCount",
                        Operator = CxvLogicalOperator.GreaterThan,
                        Value = 0
                    },
                    new CxvLogicalTest
                    {
                        DataPath = "@main",
                        Operator = CxvLogicalOperator.Equals,
                        Value = "HideChild"
                    }
                }
                }
                );
            // Reveal, like Add, ignores the selection and tests only @main against "RevealChild".
            // Its handler uses only the folder path.
            cmdRevealCanExecuteProperty = CxvPropertyDeclaration.Register(
                "cmdRevealCanExecute",
                typeof(MMGeneric_Stvw2D_ViewModel),
                new CxvLogicalProperty
                {
                    DataPath = "@main",
                    Operator = CxvLogicalOperator.Equals,
                    Value = "RevealChild"
                }
                );
            // Paste reads the CanPaste property with JustOne and true, so its state follows the
            // clipboard checks in CanPaste. OnCanPasteChanged announces changes to that property.
            cmdPaste_CommandCanExecuteProperty = CxvPropertyDeclaration.Register(
                "cmdPaste_CommandCanExecute",
                typeof(MMGeneric_Stvw2D_ViewModel),
                new CxvLogicalProperty
                {
                    Operator = CxvLogicalOperator.JustOne
                    , Value = true
                    , PropertyPath = "CanPaste"
                }
                );
            // Rows come from the children of @main. The index basis is named "y", the name the
            // item template's "@main.@y" paths refer to. UseChildId is set, and ProxyRow is off.
            grdChild_GridData_Property = CxvPropertyDeclaration.Register(
                "grdChild_GridData",
                typeof(MMGeneric_Stvw2D_ViewModel),
                new CxvVectorProperty
                {
                    ItemType = typeof(grdChild_GridData_ItemTemplate),
                    IndexBasis = new CxvChildCountIndexBasis
                    {
                        Name = "y",
                        DataPath = "@main",
                        ProxyRow = false,
                        UseChildId = true
                    }
                }
                );

        }

        #region Command grid_RowDoubleClickCommand

        /// <summary>
        /// Handler for command grid_RowDoubleClickCommand
        /// </summary>
        private void grid_RowDoubleClickCommandExecute(object parameter)
        {
            // Manual enumeration takes only the first id. With an empty selection, MoveNext
            // returns false and nothing happens.
            IEnumerator<string> childIdEnumerator = this.GetSelectedIds().GetEnumerator();
            if (childIdEnumerator.MoveNext())
            {
                string nodePath = ".!" + childIdEnumerator.Current;
                this.GoToNode(nodePath);
            }
        }

        private System.Windows.Input.ICommand _grid_RowDoubleClickCommand;

        public System.Windows.Input.ICommand grid_RowDoubleClickCommand
        {
            get
            {
                if (this._grid_RowDoubleClickCommand == null)
                {
                    // Built without a can-execute path, unlike the toolbar commands, so no
                    // registered condition governs it.
                    this._grid_RowDoubleClickCommand = new CxvDelegateCommand<object>(this.grid_RowDoubleClickCommandExecute);
                }

                return this._grid_RowDoubleClickCommand;
            }
        }

        #endregion

        #region Command cmdAdd_Command

        /// <summary>
        /// Handler for command cmdAdd_Command
        /// </summary>
        private void cmdAdd_CommandExecute(object parameter)
        {
            string folderPath = CxsConverter.ValueToString(this.ResolveParameter("main"));

            string childId;
            // The new child's id comes back through the out parameter and is used only when the
            // dialog returns true.
            Nullable<bool> dialogResult = this.ShowAddChildDialog(folderPath, out childId, false);
            // A null or false result skips navigation. Only an explicit true moves to ".!" plus
            // the new id.
            if (dialogResult.HasValue && dialogResult.Value == true)
            {
                string nodePath = ".!" + childId;
                this.GoToNode(nodePath);
            }
        }

        private System.Windows.Input.ICommand _cmdAdd_Command;

        public static CxvPropertyDeclaration cmdAddCanExecuteProperty;
        public System.Windows.Input.ICommand cmdAdd_Command
        {
            get
            {
                if (this._cmdAdd_Command == null)
                {
                    // Lazily created once per instance, with enablement following
                    // cmdAddCanExecute.Value.
                    this._cmdAdd_Command = new CxvDelegateCommand<object>(
                        this.cmdAdd_CommandExecute
                        , this
                        , cmdAddCanExecuteProperty.Name + ".Value"
                        );
                }

                return this._cmdAdd_Command;
            }
        }

        /// <summary>
        /// Resolved DataPath
        /// </summary>
        public CxvLogicalPropertyData cmdAddCanExecute
        {
            get
            {
                // The as cast returns null if the stored value is not CxvLogicalPropertyData.
                return this.GetValue(cmdAddCanExecuteProperty) as CxvLogicalPropertyData;
            }
        }
        #endregion
    }
}
