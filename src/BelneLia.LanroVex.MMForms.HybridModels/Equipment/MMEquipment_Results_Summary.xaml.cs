/*
 * Shows a results tab with a group box when @main.CC Nodes.NOOUT tests true and, when OUTPT tests
 * true, a grid with one row per child of @main.Output.VARNAME. Each row shows an output's name,
 * stored unit, value and lower and upper bounds, and offers a unit list read from
 * @main.Input.OUTUOM at its y. Choosing a unit raises change notices for three _Modify properties.
 * Each of these passes the row, a stored value path, the unit kind, the chosen unit and the
 * default unit to MMSensor_Results_ViewModel.GetManualVariable. A row's unit kind is the 1-based
 * position of its OUTUROW value in the parent's UnitEnumList, which OnViewChanged fills from the
 * OUTUROW.#0 option list.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Runtime.InteropServices;
using BelneLia.BravilioCxs;
using BelneLia.BravilioCxs.CxsViewModel;
using BelneLia.LanroVex.MMControls;
using BelneLia.LanroVex.MMForms.HybridModels.Sensor;

namespace BelneLia.LanroVex.MMForms.HybridModels.Equipment
{
  /// <summary>
  /// Interaction logic for MMEquipment_Results_Summary.xaml
  /// </summary>
  [ProgId("MMEquipment.MMEquipment_Results_Summary")]
  public partial class MMEquipment_Results_Summary : MMTabPage
  {
    public MMEquipment_Results_Summary()
    {
      InitializeComponent();
      this.ViewModelType = typeof(MMEquipment_Results_Summary_ViewModel);
    }
  }
  public class MMEquipment_Results_Summary_ViewModel : MMViewModel
  {
    protected override void OnViewChanged()
    {
      // Refills UnitEnumList on each view change; itemUnitKind in every row reads that list
      // through PM.
      InitUnits();
      base.OnViewChanged();
    }

    private void InitUnits()
    {
      var value = ExpandDataPathAndGet("@main.Input.OUTUROW.#0", "option_list");
      string[] units = CxsConverter.ValueToStringArray(value);
      // When the option list converts to null, the previous list is kept. That list is empty until
      // a first successful read, and while it is empty every name maps to 0.
      if (units != null)
      {
        this.UnitEnumList = units.ToList<string>();
      }
    }

    List<string> UnitEnumList = new List<string>();

    /// <summary>
    /// Maps a unit-kind name to its 1-based position in UnitEnumList, or to 0 for a name not in the
    /// list. For a list [A, B], "B" gives 1 + 1 = 2 and "C" gives 0. Matching is exact and
    /// case-sensitive.
    /// </summary>
    public int GetPhysicalType(string typeName)
    {
      int retType = 0;
      int index = UnitEnumList.IndexOf(typeName);
      if (index >= 0)
      {
        retType = index + 1;
      }
      return retType;
    }

    // NOOUT
    public static readonly CxvPropertyDeclaration NoOutput_state_Property = CxvPropertyDeclaration.Register("NoOutput_state", typeof(MMEquipment_Results_Summary_ViewModel),
      new CxvGroupBoxProperty()
      {
        IsVisibleCondition = new CxvLogicalTest { DataPath = "@main.CC Nodes.NOOUT" }
      }
      );

    public object NoOutput_state
    {
      get { return GetValue(NoOutput_state_Property); }
    }
    public static readonly CxvPropertyDeclaration grdVariables_GridData_Property = CxvPropertyDeclaration.Register("grdVariables_GridData", typeof(MMEquipment_Results_Summary_ViewModel),
      new CxvVectorProperty()
      {
        ItemType = typeof(grdVariables_GridData_ItemTemplate),
        IndexBasis = new CxvChildCountIndexBasis()
        {
          Name = "y",
          DataPath = "@main.Output.VARNAME",
          UseChildId = true
        },
        IsVisibleCondition = new CxvLogicalTest { DataPath = "@main.CC Nodes.OUTPT" }
      }
      );

    public object grdVariables_GridData
    {
      get { return GetValue(grdVariables_GridData_Property); }
    }

    public class grdVariables_GridData_ItemTemplate : MMViewModel
    {
      private string _selectedUnit;
      private string _defaultUnit;

      /// <summary>
      /// Rows rely on their Parent being the summary view model, because itemUnitKind calls
      /// GetPhysicalType through this cast.
      /// </summary>
      private MMEquipment_Results_Summary_ViewModel PM
      {
        get { return this.Parent as MMEquipment_Results_Summary_ViewModel; }
      }

      public static readonly CxvPropertyDeclaration txtOutVar_var1_Property = CxvPropertyDeclaration.Register("txtOutVar_var1", typeof(grdVariables_GridData_ItemTemplate),
        new CxvVariableProperty()
        {
          DataPath = "@main.Output.VARNAME.@y"
        }
        );
      public static readonly CxvPropertyDeclaration txtOutUom_var1_Property = CxvPropertyDeclaration.Register("txtOutUom_var1", typeof(grdVariables_GridData_ItemTemplate),
        new CxvVariableProperty()
        {
          DataPath = "@main.Output.VARUOM.@y"
        }
        );

      public static readonly CxvPropertyDeclaration txtOutVal_var1_Property = CxvPropertyDeclaration.Register("txtOutVal_var1", typeof(grdVariables_GridData_ItemTemplate),
        new CxvVariableProperty()
        {
          DataPath = "@main.Output.VALUE.@y"
        }
        );
      public static readonly CxvPropertyDeclaration txtOutLower_var1_Property = CxvPropertyDeclaration.Register("txtOutLower_var1", typeof(grdVariables_GridData_ItemTemplate),
        new CxvVariableProperty()
        {
          DataPath = "@main.Output.LOWER.@y"
        }
        );
      public static readonly CxvPropertyDeclaration txtOutUpper_var1_Property = CxvPropertyDeclaration.Register("txtOutUpper_var1", typeof(grdVariables_GridData_ItemTemplate),
        new CxvVariableProperty()
        {
          DataPath = "@main.Output.UPPER.@y"
        }
        );

      public object txtOutVar_Modify
      {
        get
        {
          // Arguments are evaluated left to right, so reading SelectedUnit first sets _defaultUnit
          // on a row's first read before _defaultUnit itself is passed.
          return MMSensor_Results_ViewModel.GetManualVariable(this, "txtOutVal_var1.Value", "@main.Output.VALUE.@y",
            this.itemUnitKind, this.SelectedUnit, _defaultUnit);
        }
      }
      public object txtOutLowVal_Modify
      {
        get
        {
          return MMSensor_Results_ViewModel.GetManualVariable(this, "txtOutLower_var1.Value", "@main.Output.LOWER.@y",
            this.itemUnitKind, this.SelectedUnit, _defaultUnit);
        }
      }
      public object txtOutUpVal_Modify
      {
        get
        {
          return MMSensor_Results_ViewModel.GetManualVariable(this, "txtOutUpper_var1.Value", "@main.Output.UPPER.@y",
            this.itemUnitKind, this.SelectedUnit, _defaultUnit);
        }
      }

      private int itemUnitKind
      {
        get
        {
          // Reads the unit-kind name stored at OUTUROW element y and turns it into the number
          // GetPhysicalType assigns, which is 0 when the name is not in the list.
          object y = ResolveParameter("y");
          string unitTypePath = string.Format("@main.Input.OUTUROW.{0}", y);
          string unitTypeName = CxsConverter.ValueToString(ExpandDataPathAndGet(unitTypePath, "value"));
          return this.PM.GetPhysicalType(unitTypeName);
        }
      }

      private ObservableCollection<string> GetUnitOptions()
      {
        ObservableCollection<string> unitOptions = new ObservableCollection<string>();
        object y = ResolveParameter("y");
        // A row without a resolved y gets an empty list, and UnitOptions then tries again on its
        // next read.
        if (y == null)
        {
          return unitOptions;
        }
        string unitOptionsPath = string.Format("@main.Input.OUTUOM.{0}", y);
        Collection<string> options = CxsConverter.ValueToStringCollection(ExpandDataPathAndGet(unitOptionsPath, "option_list"));
        if (options != null)
        {
          foreach (string option in options)
          {
            // Null or empty entries are dropped, so the list offers no blank choices.
            if (string.IsNullOrEmpty(option))
              continue;
            unitOptions.Add(option);
          }
        }
        return unitOptions;
      }

      public string SelectedUnit
      {
        get
        {
          // The selection starts lazily from the stored unit, and the setter's null value triggers
          // this step again.
          if (string.IsNullOrEmpty(_selectedUnit))
          {
            string unit = CxsConverter.ValueToString(ResolveViewPropertyPath("txtOutUom_var1.Value"));
            // Swaps in the option spelled the same apart from case, so the selection matches a
            // list entry exactly. For example, stored "abc" with option "ABC" selects "ABC". With
            // no match, the stored text is used as it is.
            string caseChangeUnit = UnitOptions.FirstOrDefault<string>(p => p.Equals(unit, StringComparison.CurrentCultureIgnoreCase));
            if (!string.IsNullOrEmpty(caseChangeUnit))
            {
              unit = caseChangeUnit;
            }

            _selectedUnit = unit;
            // _defaultUnit is assigned only here, so it holds the unit this selection started
            // from, which GetManualVariable receives alongside the chosen unit.
            _defaultUnit = unit;
          }
          return _selectedUnit;
        }
        set
        {
          _selectedUnit = value;
          OnPropertyChanged("SelectedUnit");
          // The three converted cells depend on SelectedUnit, so each is raised again to be
          // re-read with the new unit.
          OnPropertyChanged("txtOutVar_Modify");
          OnPropertyChanged("txtOutLowVal_Modify");
          OnPropertyChanged("txtOutUpVal_Modify");
        }
      }

      /// <summary>
      /// A new stored unit clears the selection, so the next read of SelectedUnit sets it and the
      /// default unit again; the converted cells are shown again after it and after a new value.
      /// </summary>
      protected override void OnSubPropertyDataChanged(CxvPropertyDeclaration pd, string subPropertyName)
      {
        // Only Value changes are handled here; other sub-properties pass straight to base, which
        // runs in every case.
        if (subPropertyName == "Value")
        {
          switch (pd.Name)
          {
            case "txtOutVal_var1":
              OnPropertyChanged("txtOutVar_Modify");
              break;
            case "txtOutLower_var1":
              OnPropertyChanged("txtOutLowVal_Modify");
              break;
            case "txtOutUpper_var1":
              OnPropertyChanged("txtOutUpVal_Modify");
              break;
            case "txtOutUom_var1":
              SelectedUnit = null;
              break;
          }
        }
        base.OnSubPropertyDataChanged(pd, subPropertyName);
      }

      ObservableCollection<string> _unitOptions = new ObservableCollection<string>();
      public ObservableCollection<string> UnitOptions
      {
        get
        {
          // An empty cache is rebuilt on each read, so rows whose options were missing at first
          // pick them up later. This getter does not re-read a non-empty list, even if OUTUOM
          // changes.
          if (_unitOptions.Count == 0)
          {
            _unitOptions = GetUnitOptions();
          }
          return _unitOptions;
        }
        set
        {
          _unitOptions = value;
        }
      }

      public object txtOutVar_var1
      {
        get { return GetValue(txtOutVar_var1_Property); }
      }
      public object txtOutUom_var1
      {
        get { return GetValue(txtOutUom_var1_Property); }
      }

      public object txtOutVal_var1
      {
        get { return GetValue(txtOutVal_var1_Property); }
      }

      public object txtOutLower_var1
      {
        get { return GetValue(txtOutLower_var1_Property); }
      }

      public object txtOutUpper_var1
      {
        get { return GetValue(txtOutUpper_var1_Property); }
      }
    }
  }
}
