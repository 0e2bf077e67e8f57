/*
 * Shows the children of the node at "@main" as rows of a one-dimensional grid and runs add, edit,
 * delete, copy, rename, hide, reveal and paste on them. The view, or SetSelectedRowFromScript,
 * sets SelectedRowIndexes and AllSelectedRecordsCount, and GetSelectedIds turns those indexes into
 * child ids read from the grid rows. Each command except the row double-click is built on first
 * use and enabled by a registered logical property. Most of these tests read
 * AllSelectedRecordsCount; paste reads CanPaste, which OnCanPasteChanged refreshes after a copy.
 * Navigation builds a ".!id" path and hands it to GoToNodeEx, which rewrites it against the
 * expanded parent path.
 */
using System.Collections.Generic;
using BelneLia.BravilioCxs.CxsViewModel;
using BelneLia.BravilioCxs.CxsViewModel.ViewData;
using BelneLia.LanroVex.MMControls;
using System.Linq;
using BelneLia.LanroVex.Localization;
using BelneLia.WpfControls.Engineering;
using System.Collections;
using System.Windows;
using System.Windows.Input;
using System.IO;
using System;
using System.Collections.ObjectModel;
using BelneLia.BravilioCxs;

namespace BelneLia.LanroVex.MMForms.Generic
{
	/// <summary>
	/// View model class for page Generic_List1D.MMGeneric_List1D
	/// </summary>
	public class MMGeneric_List1D_ViewModel : MMTabPageViewModel
	{
		#region Constructor Code

		/// <summary>
		/// Constructor
		/// </summary>
		public MMGeneric_List1D_ViewModel()
		{
		}
		#endregion

		#region Command Code

		/// <summary>
		/// Only the first selected id is used, because the loop breaks after one navigation. With
		/// no selection the loop body never runs and nothing happens.
		/// </summary>
		private void grid_RowDoubleClickCommandExecute(object parameter)
		{
			foreach (var id in GetSelectedIds())
			{
				string path = ".!" + id;
				GoToNodeEx(path);
				break;
			}
		} // end grid_RowDoubleClickCommandExecute

		// Add command
		private void cmdAdd_CommandExecute(object parameter)
		{
			// The parent is the page's "main" parameter, converted to a string id, which the
			// dialog needs to insert the new child under.
			string parentId = CxsConverter.ValueToString(ResolveParameter("main"));
			string childId;
			// The new id comes back through childId. Navigation happens only when the result
			// equals true, so a cancelled or undecided dialog leaves the view where it is.
			var result = ShowAddChildDialog(parentId, out childId, false);
			if (result == true)
			{
				string path = ".!" + childId;
				GoToNodeEx(path);
			}
		} // end cmdAdd_CommandExecute method

		// Edit command
		private void cmdEdit_CommandExecute(object parameter)
		{
			// This repeats the cmdEditCanExecute test, so a call that bypasses the gate with zero
			// or several rows selected returns without navigating.
			int count = this.AllSelectedRecordsCount;
			if (count != 1)
				return;
			foreach (var id in GetSelectedIds())
			{
				string path = ".!" + id;
				GoToNodeEx(path);
				break;
			}
		} // end cmdEdit_CommandExecute method

		// Delete command
		private void cmdDelete_CommandExecute(object parameter)
		{
			// GetSelectedIds is a lazy iterator, so the ids are copied into a collection first.
			// This fixes the selection before the delete changes the children.
			var selectedIds = new Collection<string>();
			foreach (var id in GetSelectedIds())
			{
				selectedIds.Add(id);
			}
			string parentId = CxsConverter.ValueToString(ResolveParameter("main"));
			DeleteChildren(parentId, selectedIds, false);
		} // end cmdDelete_CommandExecute method

		// Copy command
		private void cmdCopy_CommandExecute(object parameter)
		{
			var selectedIds = new Collection<string>();
			foreach (var id in GetSelectedIds())
			{
				selectedIds.Add(id);
			}
			string parentId = CxsConverter.ValueToString(ResolveParameter("main"));
			CopyChildren(parentId, selectedIds);
			// A copy changes the clipboard, so CanPaste is announced again to let the paste gate
			// re-read it.
			OnCanPasteChanged();
		} // end cmdCopy_CommandExecute method

		// Rename command
		private void cmdRename_CommandExecute(object parameter)
		{
			// Rename needs exactly one selected row; both zero and more than one return early.
			int count = this.AllSelectedRecordsCount;
			if (count == 0)
				return;
			if (count > 1)
				return;
			string parentId = CxsConverter.ValueToString(ResolveParameter("main"));
			// The count guard above is what makes First() find an element. It relies on
			// AllSelectedRecordsCount agreeing with SelectedRowIndexes.
			string childId = GetSelectedIds().First();

			// childId is passed by ref, but this method does not read it after the dialog returns.
			ShowRenameChildDialog(parentId, ref childId);
		} // end cmdRename_CommandExecute method

		// Hide command
		private void cmdHide_CommandExecute(object parameter)
		{
			var selectedIds = new Collection<string>();
			foreach (var id in GetSelectedIds())
			{
				selectedIds.Add(id);
			}
			string parentId = CxsConverter.ValueToString(ResolveParameter("main"));
			// Same pattern as delete: the selected ids are gathered into a collection and handed
			// to the parent in a single call.
			HideNodeChildren(parentId, selectedIds, false);
		} // end cmdHide_CommandExecute method

		// Reveal command
		private void cmdReveal_CommandExecute(object parameter)
		{
			string parentId = CxsConverter.ValueToString(ResolveParameter("main"));
			// Reveal works on the parent alone and does not look at the grid selection.
			ShowRevealNodeDialog(parentId);
		} // end cmdReveal_CommandExecute method

		public bool CanPaste
		{
			get
			{
				if (ClipboardWrapper.ContainsData("LanroVex Selection") == false)
					return false;
				if (ClipboardWrapper.ContainsData("LanroVex Selection Type"))
				{
					var data = ClipboardWrapper.GetDataObject();
					if (data != null)
					{
						MemoryStream stream = data.GetData("LanroVex Selection Type", false) as MemoryStream;
						if (stream != null)
						{
							string copiedType = new StreamReader(stream).ReadToEnd();
							// ExpandDataPath gives the full path of @main, which BatchGet receives
							// as the object to query for "action_status".
							string parentId = ExpandDataPath("@main");
							try
							{
								var result = CxsConverter.ValueToActionStatusDetails(ResolvedCxsProvider.BatchGet(parentId, "action_status", $"CanPaste:{copiedType}"));
								return result.CanInvoke;
							}
							catch (Exception)
							{
							}
						}
					}
				}
				return true;
			}
		}

		/// <summary>
		/// Raised by OnCanPasteChanged alongside the CanPaste property-change notice.
		/// </summary>
		public event EventHandler CanPasteChanged;
		private void OnCanPasteChanged()
		{
			var handler = CanPasteChanged;
			if (handler != null)
			{
				handler(this, EventArgs.Empty);
			}
			// cmdPaste_CommandCanExecuteProperty tests the CanPaste path, so this notice is what
			// lets the paste button follow clipboard changes made by copy.
			OnPropertyChanged(nameof(CanPaste));
		}

		// Paste command
		private void cmdPaste_CommandExecute(object parameter)
		{
			string parentId = CxsConverter.ValueToString(ResolveParameter("main"));
			DoPaste(parentId);
		} // end cmdPaste_CommandExecute method

		#endregion

		#region Model Update Code

		/// <summary>
		/// Updates the data model from data held in the view model.
		/// </summary>
		protected override void OnUpdateData()
		{
			// Adds nothing to the base update.
			base.OnUpdateData();
		}
		#endregion

		#region Properties

		/// <summary>
		/// For each index in SelectedRowIndexes, in stored order, this yields the id of that grid
		/// row, and it re-reads the grid on every enumeration. For example, indexes {2, 0} yield
		/// the id of row 2, then row 0. The indexes are positions in grdChild_GridData viewed as an
		/// IList.
		/// </summary>
		IEnumerable<string> GetSelectedIds()
		{
			IList gridData = this.grdChild_GridData as IList;
			foreach (int index in SelectedRowIndexes)
			{
				var record = (gridData[index] as grdChild_GridData_ItemTemplate);
				yield return record.GetId();
			}
		}


		/// <summary>
		/// Created on first get and cached. It has no can-execute property, unlike the commands
		/// below.
		/// </summary>
		private ICommand _grid_RowDoubleClickCommand = null;
		public ICommand grid_RowDoubleClickCommand { get { if (_grid_RowDoubleClickCommand == null) { _grid_RowDoubleClickCommand = new CxvDelegateCommand<object>(grid_RowDoubleClickCommandExecute); } return _grid_RowDoubleClickCommand; } }

		#region Data Operation

		/// <summary>
		/// Turns a ".!id" path into a full navigation path. The parent path is trimmed, and if its
		/// end matches a known folder, that segment is swapped for its localized resource name and
		/// prefixed with "Simulation!" or "Properties!". The id is appended after dropping the
		/// first two characters ".!". For example, parent "Top.appModelV8.A.Data-Fit" with ".!C1"
		/// becomes "Simulation!A.&lt;BrowserDataFit&gt;.C1". Any other ending leaves the path
		/// relative.
		/// </summary>
		void GoToNodeEx(string path)
		{
			// this.Navigate need full PATH, use @main not work
			string parentId = ExpandDataPath("@main");
			if (parentId.Contains("Blocks"))
			{
				// Trims the path so it starts at "Blocks", dropping every "Data." segment and
				// everything before "Blocks".
				parentId = parentId.Replace("Data.", "");
				// "Data." is removed before IndexOf, so the index is taken in the shortened
				// string. For example, "X.Data.Blocks.B1" becomes "X.Blocks.B1", then "Blocks.B1".
				parentId = parentId.Substring(parentId.IndexOf("Blocks"));
			}
			else
			{
				parentId = parentId.Replace("Top.appModelV8.", "");
			}

			if (parentId.EndsWith("Design-Spec"))
			{
				path = $"Simulation!{parentId.Replace("Design-Spec", ApwnResources.BrowserDesignSpec)}.{path.Substring(2)}";
			}
			else if (parentId.EndsWith(".Sensitivity"))
			{
				// The test includes the leading dot, so only a final segment named exactly
				// "Sensitivity" matches.
				path = $"Simulation!{parentId.Replace("Model Analysis Tools", ApwnResources.BrowserModelAnalysisTools).Replace("Sensitivity", ApwnResources.BrowserSensitivity)}.{path.Substring(2)}";
			}
			else if (parentId.EndsWith("Data-Set"))
			{
				// "Data-Set" is checked before "Data-Fit". A Data-Set path also has its "Data-Fit"
				// segments localized in this branch.
				path = $"Simulation!{parentId.Replace("Data-Fit", ApwnResources.BrowserDataFit).Replace("Data-Set", ApwnResources.BrowserDataSet)}.{path.Substring(2)}";
			}
			else if (parentId.EndsWith("Generation"))
			{
				path = $"Properties!{parentId.Replace("PetroCharacterization", ApwnResources.BrowserPetroCharacterization).Replace("Generation", ApwnResources.BrowserGeneration)}.{path.Substring(2)}";
			}
			else if (parentId.EndsWith("Data-Fit"))
			{
				path = $"Simulation!{parentId.Replace("Data-Fit", ApwnResources.BrowserDataFit)}.{path.Substring(2)}";
			}
			// When no branch matched, the unchanged ".!id" path is sent.
			GoToNode(path, null, false);
		}

		// AllSelectedRecordsCount Property
		public int AllSelectedRecordsCount
		{
			get
			{
				return _allSelectedRecordsCount;
			}
			set
			{
				// Notifications fire only on a real change. Re-setting the same count, for example
				// 1 again from SetSelectedRowFromScript, raises nothing.
				if (value != _allSelectedRecordsCount)
				{
					_allSelectedRecordsCount = value;
					OnAllSelectedRecordsCountChanged();
				}
			}
		}
		static public readonly CxvPropertyDeclaration cmdAddCanExecuteProperty = CxvPropertyDeclaration.Register(
			"cmdAddCanExecute",
			typeof(MMGeneric_List1D_ViewModel),
			new CxvLogicalProperty
			{
				DataPath = "@main",
				Operator = CxvLogicalOperator.CanInvoke,
				Value = "InsertChild"
			});

		// cmdAdd_Command command
		CxvDelegateCommand<object> _cmdAdd_Command = null;
		public ICommand cmdAdd_Command
		{
			get
			{
				if (_cmdAdd_Command == null)
				{
					// The command's enabled state follows the Value of the registered logical
					// property, named here as "cmdAddCanExecute.Value". The other gated commands
					// are wired the same way.
					_cmdAdd_Command = new CxvDelegateCommand<object>(
						cmdAdd_CommandExecute,
						this,
						cmdAddCanExecuteProperty.Name + ".Value");
				}
				return _cmdAdd_Command;
			}
		}

		// cmdAddCanExecute Property
		public CxvLogicalPropertyData cmdAddCanExecute
		{
			get
			{
				return GetValue(cmdAddCanExecuteProperty) as CxvLogicalPropertyData;
			}
		}
		/// <summary>
		/// Edit is enabled only when exactly one record is selected; it has no CanInvoke test.
		/// </summary>
		static public readonly CxvPropertyDeclaration cmdEditCanExecuteProperty = CxvPropertyDeclaration.Register(
			"cmdEditCanExecute",
			typeof(MMGeneric_List1D_ViewModel),
			new CxvLogicalProperty
			{
				PropertyPath = nameof(AllSelectedRecordsCount),
				Operator = CxvLogicalOperator.Equal,
				Value = 1
			});

		// cmdEdit_Command command
		CxvDelegateCommand<object> _cmdEdit_Command = null;
		public ICommand cmdEdit_Command
		{
			get
			{
				if (_cmdEdit_Command == null)
				{
					_cmdEdit_Command = new CxvDelegateCommand<object>(
						cmdEdit_CommandExecute,
						this,
						cmdEditCanExecuteProperty.Name + ".Value");
				}
				return _cmdEdit_Command;
			}
		}

		// cmdEditCanExecute Property
		public CxvLogicalPropertyData cmdEditCanExecute
		{
			get
			{
				return GetValue(cmdEditCanExecuteProperty) as CxvLogicalPropertyData;
			}
		}
		static public readonly CxvPropertyDeclaration cmdDeleteCanExecuteProperty = CxvPropertyDeclaration.Register(
			"cmdDeleteCanExecute",
			typeof(MMGeneric_List1D_ViewModel),
			new CxvLogicalProperty
			{
				Operator = CxvLogicalOperator.And,
				Tests =
				{
					new CxvLogicalTest
					{
						PropertyPath = nameof(AllSelectedRecordsCount),
						Operator = CxvLogicalOperator.NotEqual,
						Value = 0
					}
				}
			});

		// cmdDelete_Command command
		CxvDelegateCommand<object> _cmdDelete_Command = null;
		public ICommand cmdDelete_Command
		{
			get
			{
				if (_cmdDelete_Command == null)
				{
					_cmdDelete_Command = new CxvDelegateCommand<object>(
						cmdDelete_CommandExecute,
						this,
						cmdDeleteCanExecuteProperty.Name + ".Value");
				}
				return _cmdDelete_Command;
			}
		}

		// cmdDeleteCanExecute Property
		public CxvLogicalPropertyData cmdDeleteCanExecute
		{
			get
			{
				return GetValue(cmdDeleteCanExecuteProperty) as CxvLogicalPropertyData;
			}
		}
		static public readonly CxvPropertyDeclaration cmdCopyCanExecuteProperty = CxvPropertyDeclaration.Register(
			"cmdCopyCanExecute",
			typeof(MMGeneric_List1D_ViewModel),
			new CxvLogicalProperty
			{
				Operator = CxvLogicalOperator.And,
				Tests =
				{
					new CxvLogicalTest
					{
						PropertyPath = nameof(AllSelectedRecordsCount),
						Operator = CxvLogicalOperator.NotEqual,
						Value = 0
					},
					new CxvLogicalTest
					{
						DataPath = "@main",
						Operator = CxvLogicalOperator.CanInvoke,
						Value = "CopyChildren"
					},
				}
			});

		// cmdCopy_Command command
		CxvDelegateCommand<object> _cmdCopy_Command = null;
		public ICommand cmdCopy_Command
		{
			get
			{
				if (_cmdCopy_Command == null)
				{
					_cmdCopy_Command = new CxvDelegateCommand<object>(
						cmdCopy_CommandExecute,
						this,
						cmdCopyCanExecuteProperty.Name + ".Value");
				}
				return _cmdCopy_Command;
			}
		}

		// cmdCopyCanExecute Property
		public CxvLogicalPropertyData cmdCopyCanExecute
		{
			get
			{
				return GetValue(cmdCopyCanExecuteProperty) as CxvLogicalPropertyData;
			}
		}
		/// <summary>
		/// The count test sets no Operator, so it uses CxvLogicalTest's default comparison against
		/// 1. The execute method still returns unless exactly one row is selected.
		/// </summary>
		static public readonly CxvPropertyDeclaration cmdRenameCanExecuteProperty = CxvPropertyDeclaration.Register(
			"cmdRenameCanExecute",
			typeof(MMGeneric_List1D_ViewModel),
			new CxvLogicalProperty
			{
				Operator = CxvLogicalOperator.And,
				Tests =
				{
					new CxvLogicalTest
					{
						PropertyPath = nameof(AllSelectedRecordsCount),
						Value = 1
					},
					new CxvLogicalTest
					{
						DataPath = "@main",
						Operator = CxvLogicalOperator.CanInvoke,
						Value = "RenameChild"
					},
				}
			});

		// cmdRename_Command command
		CxvDelegateCommand<object> _cmdRename_Command = null;
		public ICommand cmdRename_Command
		{
			get
			{
				if (_cmdRename_Command == null)
				{
					_cmdRename_Command = new CxvDelegateCommand<object>(
						cmdRename_CommandExecute,
						this,
						cmdRenameCanExecuteProperty.Name + ".Value");
				}
				return _cmdRename_Command;
			}
		}

		// cmdRenameCanExecute Property
		public CxvLogicalPropertyData cmdRenameCanExecute
		{
			get
			{
				return GetValue(cmdRenameCanExecuteProperty) as CxvLogicalPropertyData;
			}
		}
		static public readonly CxvPropertyDeclaration cmdHideCanExecuteProperty = CxvPropertyDeclaration.Register(
			"cmdHideCanExecute",
			typeof(MMGeneric_List1D_ViewModel),
			new CxvLogicalProperty
			{
				Operator = CxvLogicalOperator.And,
				Tests =
				{
					new CxvLogicalTest
					{
						PropertyPath = nameof(AllSelectedRecordsCount),
						Operator = CxvLogicalOperator.NotEqual,
						Value = 0
					},
					new CxvLogicalTest
					{
						DataPath = "@main",
						Operator = CxvLogicalOperator.CanInvoke,
						Value = "HideChild"
					},
				}
			});

		// cmdHide_Command command
		CxvDelegateCommand<object> _cmdHide_Command = null;
		public ICommand cmdHide_Command
		{
			get
			{
				if (_cmdHide_Command == null)
				{
					_cmdHide_Command = new CxvDelegateCommand<object>(
						cmdHide_CommandExecute,
						this,
						cmdHideCanExecuteProperty.Name + ".Value");
				}
				return _cmdHide_Command;
			}
		}

		// cmdHideCanExecute Property
		public CxvLogicalPropertyData cmdHideCanExecute
		{
			get
			{
				return GetValue(cmdHideCanExecuteProperty) as CxvLogicalPropertyData;
			}
		}
		static public readonly CxvPropertyDeclaration cmdRevealCanExecuteProperty = CxvPropertyDeclaration.Register(
			"cmdRevealCanExecute",
			typeof(MMGeneric_List1D_ViewModel),
			new CxvLogicalProperty
			{
				DataPath = "@main",
				Operator = CxvLogicalOperator.CanInvoke,
				Value = "RevealChild"
			});

		// cmdReveal_Command command
		CxvDelegateCommand<object> _cmdReveal_Command = null;
		public ICommand cmdReveal_Command
		{
			get
			{
				if (_cmdReveal_Command == null)
				{
					_cmdReveal_Command = new CxvDelegateCommand<object>(
						cmdReveal_CommandExecute,
						this,
						cmdRevealCanExecuteProperty.Name + ".Value");
				}
				return _cmdReveal_Command;
			}
		}

		// cmdRevealCanExecute Property
		public CxvLogicalPropertyData cmdRevealCanExecute
		{
			get
			{
				return GetValue(cmdRevealCanExecuteProperty) as CxvLogicalPropertyData;
			}
		}
		/// <summary>
		/// Paste is enabled when the CanPaste getter evaluates to true.
		/// </summary>
		static public readonly CxvPropertyDeclaration cmdPaste_CommandCanExecuteProperty = CxvPropertyDeclaration.Register(
			"cmdPaste_CommandCanExecute",
			typeof(MMGeneric_List1D_ViewModel),
			new CxvLogicalProperty
			{
				Operator = CxvLogicalOperator.Equal,
				PropertyPath = "CanPaste",
				Value = true
			});

		// cmdPaste_Command command
		CxvDelegateCommand<object> _cmdPaste_Command = null;
		public ICommand cmdPaste_Command
		{
			get
			{
				if (_cmdPaste_Command == null)
				{
					_cmdPaste_Command = new CxvDelegateCommand<object>(
						cmdPaste_CommandExecute,
						this,
						cmdPaste_CommandCanExecuteProperty.Name + ".Value");
				}
				return _cmdPaste_Command;
			}
		}

		// cmdPaste_CommandCanExecute Property
		public CxvLogicalPropertyData cmdPaste_CommandCanExecute
		{
			get
			{
				return GetValue(cmdPaste_CommandCanExecuteProperty) as CxvLogicalPropertyData;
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
			// The property-change notice is what lets the selection-count tests above re-evaluate.
			OnPropertyChanged(nameof(AllSelectedRecordsCount));
		}
		private int _allSelectedRecordsCount;

		/// <summary>
		/// The setter raises no change notice, and the collection stays null until the view or
		/// SetSelectedRowFromScript supplies one.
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
		} // end SelectedRowIndexes Property

		// grdChild_GridData Property
		public static readonly CxvPropertyDeclaration grdChild_GridData_Property = CxvPropertyDeclaration.Register(
			"grdChild_GridData",
			typeof(MMGeneric_List1D_ViewModel),
			new CxvVectorProperty()
			{
				IndexBasis = new CxvChildCountIndexBasis()
				{
					Name = "y",
					DataPath = "@main",
					UseChildId = true,
					ProxyRow = false
				},
				ItemType = typeof(grdChild_GridData_ItemTemplate)
			}); // end grdChild_GridData_Property
		public object grdChild_GridData
		{
			get
			{
				return GetValue(grdChild_GridData_Property);
			}
		} // end grdChild_GridData Property
		#endregion Data Operation

		#endregion

		/// <summary>
		/// Replaces the selection with the single given row, creating the collection if needed. The
		/// count is set to 1 so the edit and rename paths see one selected record. The row is not
		/// checked against the grid size.
		/// </summary>
		public void SetSelectedRowFromScript(int row)
		{
			if (SelectedRowIndexes == null)
			{
				SelectedRowIndexes = new ObservableCollection<int>();
			}
			SelectedRowIndexes.Clear();
			SelectedRowIndexes.Add(row);
			AllSelectedRecordsCount = 1;
		}

/*********************************************************/
		/// <summary>
		/// View model for collection class grdChild_GridData_ItemTemplate.
		/// </summary>
		public class grdChild_GridData_ItemTemplate : MMViewModel
		{
			/// <summary>
			/// The row's id is the string form of txtName_var1's value. This id is what the
			/// navigation, delete, copy, hide and rename calls receive.
			/// </summary>
			public string GetId()
			{
				var id = CxsConverter.ValueToString(ResolveViewPropertyPath("txtName_var1.Value"));
				return id;
			}
			#region txtName_var1 Property
			public static readonly CxvPropertyDeclaration txtName_var1_Property = CxvPropertyDeclaration.Register(
				"txtName_var1", // property name
				typeof(grdChild_GridData_ItemTemplate), // view model type
				new CxvCustomTooltipProperty      // property type
				{
					// Viewable
					ExposeAs = CxvVariableTypeCode.Input,
					DataPath = "@main.@y",
					IsReadOnly = true,
					IsCalculated = false,

					// Data constraints
					SubObjectTypePath = @"[]"
				}); // end Register method

			//txtName_var1 Property
			public object txtName_var1
			{
				get
				{
					return GetValue(txtName_var1_Property);
				}
			} // end txtName_var1 Property
			#endregion txtName_var1 Property

			#region cboStatus_Status Property
			/// <summary>
			/// Shows the child's "status" attribute read-only.
			/// </summary>
			public static CxvPropertyDeclaration cboStatus_Status_Property = CxvPropertyDeclaration.Register(
				"cboStatus_Status", // property name
				typeof(grdChild_GridData_ItemTemplate), // view model type
				new CxvVariableProperty      // property type
				{
					// Viewable
					ExposeAs = CxvVariableTypeCode.Status,
					DataPath = "@main.@y",
					DataAttribute = "status",
					IsReadOnly = true,
					IsCalculated = false
				}); // end Register method

			//cboStatus_Status Property
			public object cboStatus_Status
			{
				get
				{
					return GetValue(cboStatus_Status_Property);
				}
			} // end cboStatus_Status Property

			#endregion cboStatus_Status Property

			#region txtDescription_var1 Property
			/// <summary>
			/// Reads the child's Input.DESCRIPTION value for the description column.
			/// </summary>
			public static readonly CxvPropertyDeclaration txtDescription_var1_Property = CxvPropertyDeclaration.Register(
				"txtDescription_var1", // property name
				typeof(grdChild_GridData_ItemTemplate), // view model type
				new CxvVariableProperty      // property type
				{
					// Viewable
					DataPath = "@main.@y.Input.DESCRIPTION"
				}); // end Register method

			//txtDescription_var1 Property
			public object txtDescription_var1
			{
				get
				{
					return GetValue(txtDescription_var1_Property);
				}
			} // end txtDescription_var1 Property

			#endregion txtDescription_var1 Property
		}

	}
}
