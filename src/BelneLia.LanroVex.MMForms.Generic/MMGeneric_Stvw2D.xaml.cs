/*
 * A tab page whose view model lists the children of the node given by the "main" parameter in a
 * grid, and offers commands to open, add, edit, delete, rename, hide and reveal them. The static
 * constructor registers two kinds of property declaration. One kind is the enablement tests, which
 * compare "@main" with a fixed string or check AllSelectedRecordsCount. The other is a grid vector
 * whose rows each bind to one child. Selection reaches the view model as row indexes plus a
 * separate count, and GetSelectedIds turns the indexes into child ids read from each row. Commands
 * that open a node build a path from that id and pass it to GoToNode.
 */
namespace BelneLia.LanroVex.MMForms.Generic
{
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Input;
using BelneLia.BravilioCxs;
using BelneLia.BravilioCxs.CxsViewModel;
using BelneLia.BravilioCxs.CxsViewModel.Converters;
using BelneLia.BravilioCxs.CxsViewModel.ViewData;
using BelneLia.LanroVex.MMControls;
using BelneLia.LanroVex.MMControls.BravilioObject;
using System.Collections.ObjectModel;
using Microsoft.Practices.Composite.Presentation.Commands;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Collections;


	// >>>> USER CODE BLOCK: PartialClassAttributes
	// <<<< USER CODE BLOCK: PartialClassAttributes

[ProgId("MMGeneric.MMGeneric_Stvw2D")]
public partial class MMGeneric_Stvw2D : MMTabPage
{
	public MMGeneric_Stvw2D()
	{
		// The view model type is assigned before InitializeComponent loads the markup.
		this.ViewModelType = typeof(MMGeneric_Stvw2D_ViewModel);
		this.InitializeComponent();
	}
	// >>>>>>>> USER CODE BLOCK: MMGeneric_Stvw2DInitializeComponent
	// <<<<<<<< USER CODE BLOCK: MMGeneric_Stvw2DInitializeComponent
}

/// <summary>
/// View model for the child grid. Each command is built lazily on first read and then reused. Every
/// command except the double-click one is tied to a registered logical property whose Value path
/// decides whether it can run.
/// </summary>
public class MMGeneric_Sub2_ViewModel : MMTabPageViewModel
{
	public static new readonly CxvPropertyDeclaration cmdOptions2_var1_Property;
	private ICommand _rowDoubleClick_Command;
		// >>>> USER CODE BLOCK: OtherFormExposeAsVariablesUsage
		// <<<< USER CODE BLOCK: OtherFormExposeAsVariablesUsage
	
	public object cmdOptions2_var1
	{
		get { return this.GetValue(cmdOptions2_var1_Property); }
	}
	
	// >>>>>>>>>>>>>> USER CODE BLOCK: Folder: Form Class Additional Properties
	// <<<<<<<<<<<<<< USER CODE BLOCK: Folder: Form Class Additional Properties

	public ICommand RowDoubleClick_Command
	{
		get
		{
			if (this._rowDoubleClick_Command == null)
			{
				// No can-execute path is given, so the registered tests never block a
				// double-click. With nothing selected, the enumerator yields nothing and no
				// navigation happens.
				this._rowDoubleClick_Command = new CxvDelegateCommand<Object>(this.rowDoubleClick_CommandExecute);
			}
			return this._rowDoubleClick_Command;
		}
	}
	
	private void rowDoubleClick_CommandExecute(Object parameter)
	{
		IEnumerator<string> collectionEnumerator;
		// >>>> USER CODE BLOCK: TreeNode_RowDoubleClick_CommandExecute_1483714833_1483714833
		collectionEnumerator = this.GetSelectedIds().GetEnumerator();
		// Only the first selected id is used: if SelectedRowIndexes holds {5, 2}, only the child
		// shown in row 5 is opened.
		if (collectionEnumerator.MoveNext())
		{
			// The path is ".!" followed by the child id, so an id of "A1" gives ".!A1".
			string newPath = "." + "!" + collectionEnumerator.Current;
			this.GoToNode(newPath);
		}
		// <<<< USER CODE BLOCK: TreeNode_RowDoubleClick_CommandExecute_1483714833_1483714833
	}
	
	private ICommand _cmdAdd_Command;
	// >>>>>>>>>>>>>> USER CODE BLOCK: cmdAdd_Properties
	// <<<<<<<<<<<<<< USER CODE BLOCK: cmdAdd_Properties
	
	public ICommand cmdAdd_Command
	{
		get
		{
			if (this._cmdAdd_Command == null)
			{
				// The third argument is the path "cmdAddCanExecute.Value" on this view model, so
				// the command's enablement follows the test registered for that property.
				this._cmdAdd_Command = new CxvDelegateCommand<Object>(this.cmdAdd_CommandExecute,this,cmdAddCanExecuteProperty.Name+".Value");
			}
			return this._cmdAdd_Command;
		}
	}
	
	/// <summary>
	/// Assigned in the static constructor, which has run before any instance exists, so the command
	/// getter can safely read its Name.
	/// </summary>
	public static new CxvPropertyDeclaration cmdAddCanExecuteProperty;
	public CxvLogicalPropertyData cmdAddCanExecute
	{
		get { return this.GetValue(cmdAddCanExecuteProperty) as CxvLogicalPropertyData; }
	}
	
	private void cmdAdd_CommandExecute(Object parameter)
	{
		// >>>> USER CODE BLOCK: cmdAdd_CommandExecute_1483714833_1483714835
		string parentPath = CxsConverter.ValueToString(this.ResolveParameter("main"));
		string newChildId;
		
		bool? result = this.ShowAddChildDialog(parentPath,out newChildId);
		// ShowAddChildDialog returns a nullable bool. Only true navigates to the new child; false
		// or null leaves the page as it is.
		if(result.HasValue == true && result.Value)
		{
			var newPath = "." + "!" + newChildId;
			GoToNode(newPath);
		}

		// <<<< USER CODE BLOCK: cmdAdd_CommandExecute_1483714833_1483714835
	}

	private ICommand _cmdEdit_Command;
	// >>>>>>>>>>>>>> USER CODE BLOCK: cmdEdit_Properties
	// <<<<<<<<<<<<<< USER CODE BLOCK: cmdEdit_Properties
		
	public ICommand cmdEdit_Command
	{
		get
		{
			if (this._cmdEdit_Command == null)
			{
				this._cmdEdit_Command = new CxvDelegateCommand<Object>(this.cmdEdit_CommandExecute,this,cmdEditCanExecuteProperty.Name+".Value");
			}
			return this._cmdEdit_Command;
		}
	}

	public static new CxvPropertyDeclaration cmdEditCanExecuteProperty;
	public CxvLogicalPropertyData cmdEditCanExecute
	{
		get { return this.GetValue(cmdEditCanExecuteProperty) as CxvLogicalPropertyData;}
	}


	private void cmdEdit_CommandExecute(Object parameter)
	{
		// >>>> USER CODE BLOCK: cmdEdit_CommandExecute_1483714833_1483714835
		int selectedCount = this.AllSelectedRecordsCount;
		if (selectedCount == 0)
		{
			return;
		}
		
		if (selectedCount > 1)
		{
			return;
		}
		
		// The guard above checks AllSelectedRecordsCount, while the ids come from
		// SelectedRowIndexes. Returning after the first id limits this to at most one navigation.
		foreach (var childId in GetSelectedIds())
		{
			var newPath = "." + "!" + childId;
			this.GoToNode(newPath);
			return;
		}

		// <<<< USER CODE BLOCK: cmdEdit_CommandExecute_1483714833_1483714835
	}

	private ICommand _cmdDelete_Command;
	// >>>>>>>>>>>>>> USER CODE BLOCK: cmdDelete_Properties
	// <<<<<<<<<<<<<< USER CODE BLOCK: cmdDelete_Properties
	
	public ICommand cmdDelete_Command
	{
		get
		{
			if (this._cmdDelete_Command == null)
			{
				this._cmdDelete_Command = new CxvDelegateCommand<Object>(this.cmdDelete_CommandExecute,this,cmdDeleteCanExecuteProperty.Name+".Value");
			}
			return this._cmdDelete_Command;
		}
	}
	
	public static new CxvPropertyDeclaration cmdDeleteCanExecuteProperty;
	public CxvLogicalPropertyData cmdDeleteCanExecute
	{
		get { return this.GetValue(cmdDeleteCanExecuteProperty) as CxvLogicalPropertyData;}
	}

	private void cmdDelete_CommandExecute(Object parameter)
	{
		// >>>> USER CODE BLOCK: cmdDelete_CommandExecute_1483714833_1483714835

		Collection<string> collectionToDelete = new Collection<string>();
		// GetSelectedIds is lazy, so the ids are copied into a collection first. Every id is read
		// from the grid rows before DeleteChildren is called.
		foreach (var selectedId in GetSelectedIds())
		{
			collectionToDelete.Add(selectedId);
		}
		string parentPath = CxsConverter.ValueToString(this.ResolveParameter("main"));
		this.DeleteChildren(parentPath, collectionToDelete);

		// <<<< USER CODE BLOCK: cmdDelete_CommandExecute_1483714833_1483714835
	}
		
	private ICommand _cmdRename_Command;
	// >>>>>>>>>>>>>> USER CODE BLOCK: cmdRename_Properties
	// <<<<<<<<<<<<<< USER CODE BLOCK: cmdRename_Properties
	
	public ICommand cmdRename_Command
	{
		get
		{
			if (this._cmdRename_Command == null)
			{
				this._cmdRename_Command = new CxvDelegateCommand<Object>(this.cmdRename_CommandExecute,this,cmdRenameCanExecuteProperty.Name+".Value");
			}
			return this._cmdRename_Command;
		}
	}
	
	public static new CxvPropertyDeclaration cmdRenameCanExecuteProperty;
	public CxvLogicalPropertyData cmdRenameCanExecute
	{
		get { return this.GetValue(cmdRenameCanExecuteProperty) as CxvLogicalPropertyData;}
	}
	
	private void cmdRename_CommandExecute(Object parameter)
	{
		// >>>> USER CODE BLOCK: cmdRename_CommandExecute_1483714833_1483714835
		int selectedCount = this.AllSelectedRecordsCount;
		if (selectedCount == 0)
		{
			return;
		}
		
		if (selectedCount > 1)
		{
			return;
		}
		
		var parentPath =CxsConverter.ValueToString(this.ResolveParameter("main"));
		string childId = "";
		// childId is reset from each selected id before it is passed by reference to
		// ShowRenameChildDialog.
		foreach (var str in GetSelectedIds())
		{
		    childId = str;
		    this.ShowRenameChildDialog(parentPath, ref childId);
		}
		// <<<< USER CODE BLOCK: cmdRename_CommandExecute_1483714833_1483714835
	}
	
	private ICommand _cmdHide_Command;
	// >>>>>>>>>>>>>> USER CODE BLOCK: cmdHide_Properties
	// <<<<<<<<<<<<<< USER CODE BLOCK: cmdHide_Properties
	
	public ICommand cmdHide_Command
	{
		get
		{
			if (this._cmdHide_Command == null)
			{
				this._cmdHide_Command = new CxvDelegateCommand<Object>(this.cmdHide_CommandExecute,this,cmdHideCanExecuteProperty.Name+".Value");
			}
			return this._cmdHide_Command;
		}
	}
	
	public static new CxvPropertyDeclaration cmdHideCanExecuteProperty;
	public CxvLogicalPropertyData cmdHideCanExecute
	{
		get { return this.GetValue(cmdHideCanExecuteProperty) as CxvLogicalPropertyData;}
	}
	
	private void cmdHide_CommandExecute(Object parameter)
	{
		// >>>> USER CODE BLOCK: cmdHide_CommandExecute_1483714833_1483714835
		
		Collection<string> idsToHide = new Collection<string>();
		// Like delete, the ids are copied out of the lazy sequence before HideNodeChildren runs.
		foreach (var selectedId in GetSelectedIds())
		{
			idsToHide.Add(selectedId);
		}
		string parentPath = CxsConverter.ValueToString(this.ResolveParameter("main"));
		this.HideNodeChildren(parentPath, idsToHide);
		
		// <<<< USER CODE BLOCK: cmdHide_CommandExecute_1483714833_1483714835
	}
	
	private ICommand _cmdReveal_Command;
	// >>>>>>>>>>>>>> USER CODE BLOCK: cmdReveal_Properties
	// <<<<<<<<<<<<<< USER CODE BLOCK: cmdReveal_Properties
	
	public ICommand cmdReveal_Command
	{
		get
		{
			if (this._cmdReveal_Command == null)
			{
				this._cmdReveal_Command = new CxvDelegateCommand<Object>(this.cmdReveal_CommandExecute,this,cmdRevealCanExecuteProperty.Name+".Value");
			}
			return this._cmdReveal_Command;
		}
	}
	
	public static new CxvPropertyDeclaration cmdRevealCanExecuteProperty;
	public CxvLogicalPropertyData cmdRevealCanExecute
	{
		get { return this.GetValue(cmdRevealCanExecuteProperty) as CxvLogicalPropertyData;}
	}
	
	private void cmdReveal_CommandExecute(Object parameter)
	{
		// >>>> USER CODE BLOCK: cmdReveal_CommandExecute_1483714833_1483714835

		string parentPath = CxsConverter.ValueToString(this.ResolveParameter("main"));
		this.ShowRevealNodeDialog(parentPath);
		
		// <<<< USER CODE BLOCK: cmdReveal_CommandExecute_1483714833_1483714835
	}

	private int _allSelectedRecordsCount;
	public int AllSelectedRecordsCount
	{
		get
		{
			return this._allSelectedRecordsCount;
		}
		set
		{
			// Only a real change notifies. Setting 3 when the value is already 3 raises nothing.
			// Setting 1 from 0 fires AllSelectedRecordsCountChanged and then PropertyChanged for
			// "AllSelectedRecordsCount", the property path the edit, delete, rename and hide tests
			// read.
			if (value != this._allSelectedRecordsCount)
			{
				this._allSelectedRecordsCount = value;
				
				this.OnAllSelectedRecordsCountChanged();
			}
		}
	}
	
	public event EventHandler AllSelectedRecordsCountChanged;
	private void OnAllSelectedRecordsCountChanged()
	{
		if (AllSelectedRecordsCountChanged != null) { AllSelectedRecordsCountChanged(this, EventArgs.Empty); }
		
		// >>>> USER CODE BLOCK: OnAllSelectedRecordsCountChanged_1483714833_1483714835
		
		// <<<< USER CODE BLOCK: OnAllSelectedRecordsCountChanged_1483714833_1483714835
		base.OnPropertyChanged("AllSelectedRecordsCount");
	}

	// >>>>>>>>>>>>>> USER CODE BLOCK: Folder: OnAllSelectedRecordsCountChangedFolder
	// <<<<<<<<<<<<<< USER CODE BLOCK: Folder: OnAllSelectedRecordsCountChangedFolder

	private ObservableCollection<int> _SelectedRowIndexes;
	/// <summary>
	/// Holds indexes into the grdChild_GridData rows. The setter replaces the collection without
	/// notification and leaves AllSelectedRecordsCount alone, so callers must keep the two in step,
	/// as SetSelectedRowFromScript does.
	/// </summary>
	public ObservableCollection<int> SelectedRowIndexes
	{
		get
		{
			return this._SelectedRowIndexes;
		}
		set
		{
			this._SelectedRowIndexes = value;
		}
	}

	/// <summary>
	/// An iterator, so nothing runs until the result is enumerated. Each index is looked up in the
	/// grid list and mapped to that row's GetId. When enumerated, SelectedRowIndexes must be set
	/// and each index must point at a grdChild_GridData_ItemTemplate row.
	/// </summary>
	private IEnumerable<string> GetSelectedIds()
	{
		var srcCollection = this.grdChild_GridData as IList;
		foreach (var index in this.SelectedRowIndexes)
		{
			var row = srcCollection[index] as grdChild_GridData_ItemTemplate;
			string id = row.GetId();
			yield return id;
		}
	}

	protected override void OnUpdateData()
	{
		base.OnUpdateData();
	}

	public static CxvPropertyDeclaration grdChild_GridData_Property;

	public object grdChild_GridData
	{ 
	  get { return this.GetValue(grdChild_GridData_Property); }
	}	

	// >>>>>>>>>>>>>> USER CODE BLOCK: Folder: Script Functions For Form
	public void SetSelectedRowFromScript(int row)
	{
	    // The collection is created on first use so that Clear and Add have something to act on.
	    // The call then replaces any selection with the single row and sets the count to 1; for
	    // example, row 4 gives indexes {4} and a count of 1.
	    if (this.SelectedRowIndexes == null)
	    {
	        SelectedRowIndexes = new ObservableCollection<int>();
	    }
	    SelectedRowIndexes.Clear();
	    SelectedRowIndexes.Add(row);
	    AllSelectedRecordsCount = 1;
	}
	// <<<<<<<<<<<<<< USER CODE BLOCK: Folder: Script Functions For Form

	// >>>>>>>>>>>>>> USER CODE BLOCK: Form Methods

	static MMGeneric_Sub2_ViewModel()
	{
		// This button is enabled only when the data at "@main" equals "InsertChild", the same test
		// the add command uses below.
		cmdOptions2_var1_Property = CxvPropertyDeclaration.Register(
			"cmdOptions2_var1",
			typeof(MMGeneric_Sub2_ViewModel),
			new CxvCmdButtonProperty
			{
			IsEnabledCondition = new CxvLogicalTest
			{
				DataPath = "@main",
				Operator = CxvLogicalOperator.EqualTo,
				Value= "InsertChild"
			}
			});
		
		cmdAddCanExecuteProperty = CxvPropertyDeclaration.Register(
			"cmdAddCanExecute",
			typeof(MMGeneric_Sub2_ViewModel),
			new CxvLogicalProperty
			{
			DataPath = "@main",
			Operator = CxvLogicalOperator.EqualTo,
			Value= "InsertChild"
			});
		
		// Edit can run only when exactly one record is selected, whatever "@main" holds.
		cmdEditCanExecuteProperty = CxvPropertyDeclaration.Register(
			"cmdEditCanExecute",
			typeof(MMGeneric_Sub2_ViewModel),
			new CxvLogicalProperty
			{
			PropertyPath="AllSelectedRecordsCount",
			Operator = CxvLogicalOperator.EqualTo,
			Value = 1
			});

		// Both tests must hold: at least one selected record, and "@main" equal to "DeleteChild".
		cmdDeleteCanExecuteProperty = CxvPropertyDeclaration.Register(
			"cmdDeleteCanExecute",
			typeof(MMGeneric_Sub2_ViewModel),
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
				Operator = CxvLogicalOperator.EqualTo,
				Value= "DeleteChild"
				},
			}
			});

		// Two tests joined by And: the selected count compared with 1, and "@main" equal to
		// "RenameChild".
		cmdRenameCanExecuteProperty = CxvPropertyDeclaration.Register(
			"cmdRenameCanExecute",
			typeof(MMGeneric_Sub2_ViewModel),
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
				Operator = CxvLogicalOperator.EqualTo,
				Value= "RenameChild"
				},
			}
			});
		
		// Both tests must hold: at least one selected record, and "@main" equal to "HideChild".
		cmdHideCanExecuteProperty = CxvPropertyDeclaration.Register(
			"cmdHideCanExecute",
			typeof(MMGeneric_Sub2_ViewModel),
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
				Operator = CxvLogicalOperator.EqualTo,
				Value= "HideChild"
				},
			}
			});
		
		cmdRevealCanExecuteProperty = CxvPropertyDeclaration.Register(
			"cmdRevealCanExecute",
			typeof(MMGeneric_Sub2_ViewModel),
			new CxvLogicalProperty
			{
			DataPath = "@main",
			Operator = CxvLogicalOperator.EqualTo,
			Value= "RevealChild"
			});

		// The rows come from the child count of "@main" under the index name "y", using child ids.
		// The item template's DataPath "@main.@y" then binds each row to one child.
		// AllowCollectionChange is set to false.
		grdChild_GridData_Property =  CxvPropertyDeclaration.Register(
			"grdChild_GridData",
		typeof(MMGeneric_Sub2_ViewModel),
		new CxvVectorProperty  
		{
//>>>>>>>>>>>>>> USER CODE BLOCK: grdChild_GridData_IndexBasisBlock
		IndexBasis = new CxvChildCountIndexBasis
		{
			Name = "y",
			DataPath = "@main",
			ProxyRow = false,
			UseChildId = true
		},
//<<<<<<<<<<<<<< USER CODE BLOCK: grdChild_GridData_IndexBasisBlock
		ItemType = typeof(grdChild_GridData_ItemTemplate),
		AllowCollectionChange = false,
		});

	}
	
	/// <summary>
	/// Row view model. txtName_var1 exposes the child's value as a read-only string that also
	/// serves as its id. cboStatus_Status exposes the child's "status" attribute as a read-only
	/// enum.
	/// </summary>
	public class grdChild_GridData_ItemTemplate : MMViewModel
	{
		public static CxvPropertyDeclaration txtName_var1_Property = CxvPropertyDeclaration.Register(
			"txtName_var1",
			typeof(grdChild_GridData_ItemTemplate),
			new CxvVariableProperty  
			{
			ExposeAs = CxvVariableTypeCode.String,
			DataPath = "@main.@y",
			IsReadOnly = true,
			IsCalculated = false,
			});
		
		public object txtName_var1
		{ 
		  get { return this.GetValue(txtName_var1_Property); }
		}
		
		public static CxvPropertyDeclaration cboStatus_Status_Property = CxvPropertyDeclaration.Register(
			"cboStatus_Status",
			typeof(grdChild_GridData_ItemTemplate),
			new CxvVariableProperty  
			{
			ExposeAs = CxvVariableTypeCode.Enum,
			DataPath = "@main.@y",
			DataAttribute = "status",
			IsReadOnly = true,
			IsCalculated = false,
			});
		
		public object cboStatus_Status
		{ 
		  get { return this.GetValue(cboStatus_Status_Property); }
		}
		
		
		/// <summary>
		/// Reads the Value of txtName_var1 by view property path and converts it to a string.
		/// GetSelectedIds, and through it every command that acts on a selection, uses this as the
		/// child id.
		/// </summary>
		public string GetId()
		{
			return CxsConverter.ValueToString(this.ResolveViewPropertyPath("txtName_var1.Value"));
		}
		
	}
	// <<<<<<<<<<<<<< USER CODE BLOCK: Form Methods
}
}
