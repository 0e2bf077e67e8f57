/*
 * Defines an input-configuration tab page and its view model; the page names that view model as
 * its ViewModelType in its constructor. The view model declares a group box shown when @main.CC
 * Nodes.NOINP tests true and a grid of input variables shown when @main.CC Nodes.INPT tests true.
 * The grid has one row per child of @main.Input.IN_MODELVAR. Each row gets a y index and, through
 * its item template, reads element y of the parallel IN_MODELVAR, INUOM, INVAL, INLOWER and
 * INUPPER vectors. Only the units and value cells are declared without IsReadOnly.
 */
using System;
using System.Runtime.InteropServices;
using BelneLia.BravilioCxs.CxsViewModel;
using BelneLia.LanroVex.MMControls;

namespace BelneLia.LanroVex.MMForms.HybridModels.Equipment
{
  /// <summary>
  /// Interaction logic for MMEquipment_Input_Config.xaml
  /// </summary>
  [ProgId("MMEquipment.MMEquipment_Input_Config")]
  public partial class MMEquipment_Input_Config : MMTabPage
  {
    public MMEquipment_Input_Config()
    {
      InitializeComponent();
      // Ties the page to the view model class below, whose ViewPage property casts View back to
      // this page class.
      this.ViewModelType = typeof(MMEquipment_Input_Config_ViewModel);
    }
  }
  public class MMEquipment_Input_Config_ViewModel : MMTabPageViewModel
  {
    /// <summary>
    /// Lets you gain access to the specific UI/view (e.g., set focus for UI)
    /// </summary>
    internal MMEquipment_Input_Config ViewPage
    {
      get
      {
        // The as-cast gives null while View is unset or holds a different view type, so callers
        // need to check before use.
        return this.View as MMEquipment_Input_Config;
      }
    }
    // NOINP
    public static readonly CxvPropertyDeclaration NoInput_state_Property = CxvPropertyDeclaration.Register("NoInput_state", typeof(MMEquipment_Input_Config_ViewModel),
      new CxvGroupBoxProperty()
      {
        IsVisibleCondition = new CxvLogicalTest { DataPath = "@main.CC Nodes.NOINP" }
      }
      );

    public object NoInput_state
    {
      get { return GetValue(NoInput_state_Property); }
    }

    public static readonly CxvPropertyDeclaration grdVariables_GridData_Property = CxvPropertyDeclaration.Register("grdVariables_GridData", typeof(MMEquipment_Input_Config_ViewModel),
      new CxvVectorProperty()
      {
        ItemType = typeof(grdVariables_GridData_ItemTemplate),
        IndexBasis = new CxvChildCountIndexBasis()
        {
          Name = "y",
          ProxyRow = false,
          DataPath = "@main.Input.IN_MODELVAR",
          UseChildId = false
        },
        IsVisibleCondition = new CxvLogicalTest { DataPath = "@main.CC Nodes.INPT" },
        AllowCollectionChange = false,
      }
      );

    public object grdVariables_GridData
    {
      get { return GetValue(grdVariables_GridData_Property); }
    }

    private System.Windows.Input.ICommand _deleteRowCommand;
    public System.Windows.Input.ICommand DeleteRowCommand
    {
      get
      {
        // The command is built on the first read and then reused, so every binding that reads
        // DeleteRowCommand gets the same instance with the same CanExecute and Executed handlers.
        if (_deleteRowCommand == null)
        {
          _deleteRowCommand = new Microsoft.Practices.Composite.Presentation.Commands.DelegateCommand<object>(
              DeleteRowCommand_Executed,
              DeleteRowCommand_CanExecute);
        }

        return _deleteRowCommand;
      }
    }

    private bool DeleteRowCommand_CanExecute(object arg)
    {
      return false;
    }

    private void DeleteRowCommand_Executed(object obj)
    {
    }
  
    protected override void OnViewChanged()
    {
      base.OnViewChanged();
    }

    public class grdVariables_GridData_ItemTemplate : MMViewModel
    {
      /// <summary>
      /// This property shares its data path with txtVarName_var1 below; the two differ only in
      /// ExposeAs, which presents this one as a number.
      /// </summary>
      public static readonly CxvPropertyDeclaration txtVarID_var1_Property = CxvPropertyDeclaration.Register("txtVarID_var1", typeof(grdVariables_GridData_ItemTemplate),
        new CxvVariableProperty()
        {
          IsReadOnly = true,
          DataPath = "@main.Input.IN_MODELVAR.@y",
          ExposeAs = CxvVariableTypeCode.Num,
        }
        );

      public object txtVarID_var1
      {
        get { return GetValue(txtVarID_var1_Property); }
      }

      public static readonly CxvPropertyDeclaration txtVarName_var1_Property = CxvPropertyDeclaration.Register("txtVarName_var1", typeof(grdVariables_GridData_ItemTemplate),
        new CxvVariableProperty()
        {
          IsReadOnly = true,
          DataPath = "@main.Input.IN_MODELVAR.@y",
        }
        );

      public object txtVarName_var1
      {
        get { return GetValue(txtVarName_var1_Property); }
      }

      public static readonly CxvPropertyDeclaration Units_var1_Property = CxvPropertyDeclaration.Register("Units_var1", typeof(grdVariables_GridData_ItemTemplate),
        new CxvVariableProperty()
        {
          DataPath = "@main.Input.INUOM.@y",
          IsEnabledCondition = new CxvLogicalTest { DataPath = "@main.CC Nodes.GENUOM.@y" },
        }
      );

      public object Units_var1
      {
        get { return GetValue(Units_var1_Property); }
      }

      /// <summary>
      /// Unlike the ID, name and limit cells, the value is not declared read-only.
      /// </summary>
      public static readonly CxvPropertyDeclaration Value_var1_Property = CxvPropertyDeclaration.Register("Value_var1", typeof(grdVariables_GridData_ItemTemplate),
        new CxvVariableProperty()
        {
          DataPath = "@main.Input.INVAL.@y",
        }
        );

      public object Value_var1
      {
        get { return GetValue(Value_var1_Property); }
      }

      public static readonly CxvPropertyDeclaration LLimit_var1_Property = CxvPropertyDeclaration.Register("LLimit_var1", typeof(grdVariables_GridData_ItemTemplate),
        new CxvVariableProperty()
        {
          IsReadOnly = true,
          DataPath = "@main.Input.INLOWER.@y",
        }
        );

      public object LLimit_var1
      {
        get { return GetValue(LLimit_var1_Property); }
      }

      public static readonly CxvPropertyDeclaration ULimit_var1_Property = CxvPropertyDeclaration.Register("ULimit_var1", typeof(grdVariables_GridData_ItemTemplate),
        new CxvVariableProperty()
        {
          IsReadOnly = true,
          DataPath = "@main.Input.INUPPER.@y",
        }
        );

      public object ULimit_var1
      {
        get { return GetValue(ULimit_var1_Property); }
      }
    }
  }
}
