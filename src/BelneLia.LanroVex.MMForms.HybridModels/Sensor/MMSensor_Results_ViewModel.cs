/*
 * Supplies the data behind the results tab as two grids, one for inputs and one for outputs. Each
 * grid has one row per child of an output name list, and each row binds its name, unit, value and
 * bounds variables at the row index y. A row holds a selected unit and a default unit, both taken
 * from its stored unit of measure. It also exposes read-only calculated copies of value, lower and
 * upper, passed through the units provider for those two units. The parent rebuilds its
 * physical-type list on each view change, and rows turn their unit-row string into a one-based
 * position in that list. Changing the selected unit or a bound value raises change notices for the
 * matching converted cells, so the view reads them again.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using BelneLia.BravilioCxs;
using BelneLia.BravilioCxs.CxsViewModel;
using BelneLia.BravilioCxs.CxsViewModel.ViewData;
using BelneLia.LanroVex.MMControls;

namespace BelneLia.LanroVex.MMForms.HybridModels.Sensor
{


	public class MMSensor_Results_ViewModel: MMTabPageViewModel
	{

		public static readonly CxvPropertyDeclaration MMScrollAreaIn_GridData_Property =
			CxvPropertyDeclaration.Register(nameof(MMScrollAreaIn_GridData), typeof(MMSensor_Results_ViewModel),
				new CxvVectorProperty() {
					ItemType=typeof(MMScrollAreaIn_GridData_ItemTemplate),
					IndexBasis=new CxvChildCountIndexBasis() { 
						Name = "y",
						DataPath = "@main.Output.INVARNAME",
						UseChildId=true,
					}
				});
		public object MMScrollAreaIn_GridData
		{ 
			get 
			{
				return this.GetValue(MMScrollAreaIn_GridData_Property);
			}
		}

		public static readonly CxvPropertyDeclaration MMScrollAreaOut_GridData_Property =
			CxvPropertyDeclaration.Register(nameof(MMScrollAreaOut_GridData), typeof(MMSensor_Results_ViewModel),
				new CxvVectorProperty() {
					ItemType=typeof(MMScrollAreaOut_GridData_ItemTemplate),
					IndexBasis=new CxvChildCountIndexBasis() { 
						Name = "y",
						DataPath = "@main.Output.OUTVNAME",
						UseChildId=true,
					}
				});
		public object MMScrollAreaOut_GridData
		{
			get
			{
				return this.GetValue(MMScrollAreaOut_GridData_Property);
			}
		}

		/// <summary>
		/// Physical-type names in list order. GetPhysicalType returns a position plus one, and that
		/// number goes to the units provider, so the order of this list fixes those numbers.
		/// </summary>
		private List<String> UnitEnumList = new List<String>();

		/// <summary>
		/// InitUnits runs before base.OnViewChanged, so anything the base call triggers already
		/// sees the new list.
		/// </summary>
		protected override void OnViewChanged()
		{
			InitUnits();

			base.OnViewChanged();
		}

		/// <summary>
		/// Reads the option list of the first input unit-row entry (#0) and falls back to the first
		/// output unit-row entry when that yields no array. If neither gives one, the earlier list
		/// is kept rather than cleared.
		/// </summary>
		private void InitUnits()
		{
			var units = CxsConverter.ValueToStringArray(ExpandDataPathAndGet("@main.Input.INUROW.#0", "option_list"));
			if (units == null)
			{
				units = CxsConverter.ValueToStringArray(ExpandDataPathAndGet("@main.Input.OUTUROW.#0", "option_list"));
			}
			if (units != null)
			{
				this.UnitEnumList = units.ToList();
			}
		}

		/// <summary>
		/// Returns the one-based position of typeName in UnitEnumList, or 0 when it is absent. E.g.
		/// with list [A, B, C], "B" gives index 1 and returns 2, while "D" returns 0, which makes
		/// GetManualVariable skip conversion.
		/// </summary>
		public int GetPhysicalType(string typeName)
		{
			var unitKind = 0;
			var index = UnitEnumList.IndexOf(typeName);
			if(index >= 0)
			{
				unitKind = index + 1;
			}
			return unitKind;
		}

		/// <summary>
		/// Builds a read-only calculated cell from the number found at valuePath, tied to the data
		/// item at cxsPath. A missing or non-numeric value gives a cell whose Value is null.
		/// Physical type 0 keeps the stored number. Any other type sends it to the units provider
		/// with defaultUnit before units, e.g. Convert(3, 2.5, default, selected).
		/// </summary>
		internal static CxvManualVariableData GetManualVariable(MMViewModel viewModel, string valuePath, string cxsPath,
			int physicalType, string units, string defaultUnit)
		{
			var value = CxsConverter.ValueToDouble(viewModel.ResolveViewPropertyPath(valuePath));
			// The path is expanded before the branch, so both returned cells carry the same
			// moniker.
			var path = viewModel.ExpandDataPath(cxsPath);
			if (value.HasValue)
			{
				double? newValue = value;
				if (physicalType > 0)
				{
					newValue = viewModel.AdbUnitsProvider.Convert(physicalType, value.Value, defaultUnit, units);
				}
				return new CxvManualVariableData()
				{
					Value = newValue,
					ValueType = typeof(double),
					IsCalculated = true,
					IsReadOnly = true,
					CxsItemMoniker = CxvObservableObject.CxsPathToMoniker(path),
				};
			}

			return new CxvManualVariableData()
			{
				Value = null,
				ValueType = typeof(double),
				IsCalculated = true,
				IsReadOnly = true,
				CxsItemMoniker = CxvObservableObject.CxsPathToMoniker(path),
			};
		}

		/// <summary>
		/// Row model for the input grid: each variable property binds one Output list at this row's
		/// y. The three _Modify cells are rebuilt by GetManualVariable on every read, using the
		/// row's physical type and its selected and default units.
		/// </summary>
		public class MMScrollAreaIn_GridData_ItemTemplate : MMViewModel
		{

			public static readonly CxvPropertyDeclaration txtInVar_var1_Property =
				CxvPropertyDeclaration.Register(nameof(txtInVar_var1), typeof(MMScrollAreaIn_GridData_ItemTemplate),
					new CxvVariableProperty() {DataPath="@main.Output.INVARNAME.@y"});
			public object txtInVar_var1
			{ 
				get 
				{
					return this.GetValue(txtInVar_var1_Property);
				}
			}

			public static readonly CxvPropertyDeclaration txtInUom_var1_Property =
				CxvPropertyDeclaration.Register(nameof(txtInUom_var1), typeof(MMScrollAreaIn_GridData_ItemTemplate),
					new CxvVariableProperty() {DataPath="@main.Output.INVARUOM.@y"});
			public object txtInUom_var1
			{ 
				get 
				{
					return this.GetValue(txtInUom_var1_Property);
				}
			}

			public static readonly CxvPropertyDeclaration txtInVal_var1_Property =
				CxvPropertyDeclaration.Register(nameof(txtInVal_var1), typeof(MMScrollAreaIn_GridData_ItemTemplate),
					new CxvVariableProperty() {DataPath="@main.Output.INVALUE.@y"});
			public object txtInVal_var1
			{ 
				get 
				{
					return this.GetValue(txtInVal_var1_Property);
				}
			}

			public static readonly CxvPropertyDeclaration txtInLower_var1_Property =
				CxvPropertyDeclaration.Register(nameof(txtInLower_var1), typeof(MMScrollAreaIn_GridData_ItemTemplate),
					new CxvVariableProperty() {DataPath="@main.Output.INLOWER.@y"});
			public object txtInLower_var1
			{ 
				get 
				{
					return this.GetValue(txtInLower_var1_Property);
				}
			}

			public static readonly CxvPropertyDeclaration txtInUpper_var1_Property =
				CxvPropertyDeclaration.Register(nameof(txtInUpper_var1), typeof(MMScrollAreaIn_GridData_ItemTemplate),
					new CxvVariableProperty() {DataPath="@main.Output.INUPPER.@y"});
			public object txtInUpper_var1
			{ 
				get 
				{
					return this.GetValue(txtInUpper_var1_Property);
				}
			}

			public object txtInVar_Modify
			{ 
				get 
				{
					// C# evaluates arguments left to right, so the SelectedUnit getter, which can
					// set _defaultUnit, runs before _defaultUnit is read.
					return MMSensor_Results_ViewModel.GetManualVariable(this, "txtInVal_var1.Value",
						"@main.Output.INVALUE.@y", itemUnitKind, SelectedUnit, _defaultUnit);
				}
			}

			public object txtLowVal_Modify
			{ 
				get 
				{
					return MMSensor_Results_ViewModel.GetManualVariable(this, "txtInLower_var1.Value",
						"@main.Output.INLOWER.@y", itemUnitKind, SelectedUnit, _defaultUnit);
				}
			}

			public object txtUpVal_Modify
			{ 
				get 
				{
					return MMSensor_Results_ViewModel.GetManualVariable(this, "txtInUpper_var1.Value",
						"@main.Output.INUPPER.@y", itemUnitKind, SelectedUnit, _defaultUnit);
				}
			}

			

			/// <summary>
			/// A null _selectedUnit means no unit is chosen yet; the SelectedUnit getter then fills
			/// it and _defaultUnit from the stored unit.
			/// </summary>
			private string _selectedUnit;
			private string _defaultUnit;
			private ObservableCollection<string> _unitOptions = new ObservableCollection<String>();

			/// <summary>
			/// The owning results view model, whose unit list itemUnitKind consults.
			/// </summary>
			private MMSensor_Results_ViewModel PM
			{
				get
				{
					return Parent as MMSensor_Results_ViewModel;
				}
			}

			/// <summary>
			/// Reads this row's entry in INUROW at y and maps its string to a physical-type number
			/// through the parent; it gives 0 when the string is not in the list. The value is
			/// recomputed on each read.
			/// </summary>
			private int itemUnitKind
			{
				get
				{
					var y = ResolveParameter("y");
					var unitPath = String.Format("@main.Input.INUROW.{0}", y);
					var unitType = CxsConverter.ValueToString(ExpandDataPathAndGet(unitPath, "value"));
					var unitKind = PM.GetPhysicalType(unitType);
					return unitKind;
				}
			}

			/// <summary>
			/// Copies this row's INUOM option list into a new collection, which is empty if y is
			/// not resolved or no list comes back. Unlike the output row, empty strings are kept.
			/// </summary>
			private ObservableCollection<String> GetUnitOptions()
			{
				var result = new ObservableCollection<String>();
				var y = ResolveParameter("y");
				if (y == null)
				{
					return result;
				}
				var unitPath = String.Format("@main.Input.INUOM.{0}", y);
				var unitOptions =
					CxsConverter.ValueToStringCollection(ExpandDataPathAndGet(unitPath,
						"option_list"));
				if (unitOptions != null)
				{
					foreach (var unitOption in unitOptions)
					{
						result.Add(unitOption);
					}
				}
				return result;
			}

			/// <summary>
			/// When no unit is set, takes the stored UOM string and, if an option equals it
			/// ignoring case, uses that option's spelling. The result becomes both the selected and
			/// the default unit. E.g. stored "kpa" with options ["kPa", "bar"] gives "kPa"; with no
			/// match the stored string is used as it is.
			/// </summary>
			public String SelectedUnit
			{ 
				get 
				{
					if (_selectedUnit == null)
					{
						var unit = CxsConverter.ValueToString(ResolveViewPropertyPath("txtInUom_var1.Value"));
						var matchingOption = UnitOptions.FirstOrDefault((p) => p.Equals(unit, StringComparison.InvariantCultureIgnoreCase));
						if (!String.IsNullOrEmpty(matchingOption))
						{
							unit = matchingOption;
						}
						_defaultUnit = unit;
						_selectedUnit = unit;
					}
					return _selectedUnit;
				}
				// Setting a unit leaves _defaultUnit unchanged, so the converted cells keep the
				// stored unit as their source. Each dependent cell is notified so the view reads
				// it again, and setting null re-arms the lazy getter.
				set
				{
					this._selectedUnit = value;
					OnPropertyChanged(nameof(SelectedUnit));
					OnPropertyChanged(nameof(txtInVar_Modify));
					OnPropertyChanged(nameof(txtLowVal_Modify));
					OnPropertyChanged(nameof(txtUpVal_Modify));
				}
			}

			/// <summary>
			/// The list is loaded on first read and again on any read while it is empty, so a row
			/// with no options retries each time.
			/// </summary>
			public ObservableCollection<String> UnitOptions
			{ 
				get 
				{
					if (_unitOptions.Count == 0)
					{
						_unitOptions = GetUnitOptions();
					}
					return _unitOptions;
				}
				set { _unitOptions = value; }
			}

			/// <summary>
			/// Maps the Value change of each bound variable to the converted cell built from it;
			/// other sub-property changes only reach the base.
			/// </summary>
			protected override void OnSubPropertyDataChanged(CxvPropertyDeclaration pd, string subPropertyName)
			{
				if (subPropertyName == "Value")
				{
					switch (pd.Name)
					{
						case "txtInVal_var1":
							OnPropertyChanged(nameof(txtInVar_Modify));
							break;
						case "txtInLower_var1":
							OnPropertyChanged(nameof(txtLowVal_Modify));
							break;
						case "txtInUpper_var1":
							OnPropertyChanged(nameof(txtUpVal_Modify));
							break;
						// A new stored UOM clears the selection, so the next read sets both units
						// again from the new value, and the converted cells are shown again.
						case "txtInUom_var1":
							SelectedUnit = null;
							break;
					}
				}
				base.OnSubPropertyDataChanged(pd, subPropertyName);
			}
		}
		/// <summary>
		/// Row model for the output grid, built on the OUT lists in the same way as the input row.
		/// It also resets its units on each view change and drops empty options.
		/// </summary>
		public class MMScrollAreaOut_GridData_ItemTemplate : MMViewModel
		{

			public static readonly CxvPropertyDeclaration txtOutVar_var1_Property =
				CxvPropertyDeclaration.Register(nameof(txtOutVar_var1), typeof(MMScrollAreaOut_GridData_ItemTemplate),
					new CxvVariableProperty() {DataPath="@main.Output.OUTVNAME.@y"});
			public object txtOutVar_var1
			{ 
				get 
				{
					return this.GetValue(txtOutVar_var1_Property);
				}
			}

			public static readonly CxvPropertyDeclaration txtOutUom_var1_Property =
				CxvPropertyDeclaration.Register(nameof(txtOutUom_var1), typeof(MMScrollAreaOut_GridData_ItemTemplate),
					new CxvVariableProperty() {DataPath="@main.Output.OUTVARUOM.@y"});
			public object txtOutUom_var1
			{ 
				get 
				{
					return this.GetValue(txtOutUom_var1_Property);
				}
			}

			public static readonly CxvPropertyDeclaration txtOutVal_var1_Property =
				CxvPropertyDeclaration.Register(nameof(txtOutVal_var1), typeof(MMScrollAreaOut_GridData_ItemTemplate),
					new CxvVariableProperty() {DataPath="@main.Output.OUTVALUE.@y"});
			public object txtOutVal_var1
			{ 
				get 
				{
					return this.GetValue(txtOutVal_var1_Property);
				}
			}

			public static readonly CxvPropertyDeclaration txtOutLower_var1_Property =
				CxvPropertyDeclaration.Register(nameof(txtOutLower_var1), typeof(MMScrollAreaOut_GridData_ItemTemplate),
					new CxvVariableProperty() {DataPath="@main.Output.OUTLOWER.@y"});
			public object txtOutLower_var1
			{ 
				get 
				{
					return this.GetValue(txtOutLower_var1_Property);
				}
			}

			public static readonly CxvPropertyDeclaration txtOutUpper_var1_Property =
				CxvPropertyDeclaration.Register(nameof(txtOutUpper_var1), typeof(MMScrollAreaOut_GridData_ItemTemplate),
					new CxvVariableProperty() {DataPath="@main.Output.OUTUPPER.@y"});
			public object txtOutUpper_var1
			{ 
				get 
				{
					return this.GetValue(txtOutUpper_var1_Property);
				}
			}

			public object txtOutVar_Modify
			{ 
				get 
				{
					return MMSensor_Results_ViewModel.GetManualVariable(this, "txtOutVal_var1.Value",
						"@main.Output.OUTVALUE.@y", itemUnitKind, SelectedUnit, _defaultUnit);
				}
			}

			public object txtOutLowVal_Modify
			{ 
				get 
				{
					return MMSensor_Results_ViewModel.GetManualVariable(this, "txtOutLower_var1.Value",
						"@main.Output.OUTLOWER.@y", itemUnitKind, SelectedUnit, _defaultUnit);
				}
			}

			public object txtOutUpVal_Modify
			{ 
				get 
				{
					return MMSensor_Results_ViewModel.GetManualVariable(this, "txtOutUpper_var1.Value",
						"@main.Output.OUTUPPER.@y", itemUnitKind, SelectedUnit, _defaultUnit);
				}
			}

			
			private ObservableCollection<string> _unitOptions = new ObservableCollection<string>();
			private string _defaultUnit;
			private string _selectedUnit;

			private MMSensor_Results_ViewModel PM
			{
				get
				{
					return Parent as MMSensor_Results_ViewModel;
				}
			}

			/// <summary>
			/// Same mapping as the input row, but read from OUTUROW at y.
			/// </summary>
			private int itemUnitKind
			{
				get
				{
					var y = ResolveParameter("y");
					var unitPath = String.Format("@main.Input.OUTUROW.{0}", y);
					var unitType = CxsConverter.ValueToString(ExpandDataPathAndGet(unitPath, "value"));
					var unitKind = PM.GetPhysicalType(unitType);
					return unitKind;
				}
			}

			private ObservableCollection<String> GetUnitOptions()
			{
				var result = new ObservableCollection<String>();
				var y = ResolveParameter("y");
				if (y == null)
				{
					return result;
				}
				var unitPath = String.Format("@main.Input.OUTUOM.{0}", y);
				var unitOptions =
					CxsConverter.ValueToStringCollection(ExpandDataPathAndGet(unitPath, "option_list"));
				if (unitOptions != null)
				{
					foreach (var unitOption in unitOptions)
					{
						// Empty options are skipped, so a blank entry never becomes a choice or a
						// match.
						if(!String.IsNullOrEmpty(unitOption))
							result.Add(unitOption);
					}
				}
				return result;
			}

			public String SelectedUnit
			{ 
				get 
				{
					if (_selectedUnit == null)
					{
						var unit = CxsConverter.ValueToString(ResolveViewPropertyPath("txtOutUom_var1.Value"));
						var matchingOption = UnitOptions.FirstOrDefault((p) => p.Equals(unit, StringComparison.InvariantCultureIgnoreCase));
						if (!String.IsNullOrEmpty(matchingOption))
						{
							unit = matchingOption;
						}
						_selectedUnit = unit;
						_defaultUnit = unit;
					}
					return _selectedUnit;
				}
				set
				{
					this._selectedUnit = value;
					OnPropertyChanged(nameof(SelectedUnit));
					OnPropertyChanged(nameof(txtOutVar_Modify));
					OnPropertyChanged(nameof(txtOutLowVal_Modify));
					OnPropertyChanged(nameof(txtOutUpVal_Modify));
				}
			}

			public ObservableCollection<String> UnitOptions
			{ 
				get 
				{
					if (_unitOptions.Count == 0)
					{
						_unitOptions = GetUnitOptions();
					}
					return _unitOptions;
				}
				set { _unitOptions = value; }
			}

			protected override void OnUpdateData()
			{
				base.OnUpdateData();
			}

			/// <summary>
			/// Resets the units from the stored UOM on each view change, matching options with
			/// current-culture case rules rather than the invariant rules the getter uses.
			/// _defaultUnit is set before SelectedUnit, so the converted cells that the setter
			/// notifies see both units.
			/// </summary>
			protected override void OnViewChanged()
			{
				var unit = CxsConverter.ValueToString(ResolveViewPropertyPath("txtOutUom_var1.Value"));
				var matchingOption = UnitOptions.FirstOrDefault((p) => p.Equals(unit, StringComparison.CurrentCultureIgnoreCase));
				if (!String.IsNullOrEmpty(matchingOption))
				{
					unit = matchingOption;
				}
				_defaultUnit = unit;
				this.SelectedUnit = unit;
				base.OnViewChanged();
			}

			/// <summary>
			/// Works like the input row's handler, but for the output variables and their converted
			/// cells.
			/// </summary>
			protected override void OnSubPropertyDataChanged(CxvPropertyDeclaration pd, string subPropertyName)
			{
				if (subPropertyName == "Value")
				{
					switch (pd.Name)
					{
						case "txtOutVal_var1":
							OnPropertyChanged(nameof(txtOutVar_Modify));
							break;
						case "txtOutLower_var1":
							OnPropertyChanged(nameof(txtOutLowVal_Modify));
							break;
						case "txtOutUpper_var1":
							OnPropertyChanged(nameof(txtOutUpVal_Modify));
							break;
						// A new stored UOM clears the selection, so the next read sets it again,
						// and the converted cells are shown again.
						case "txtOutUom_var1":
							SelectedUnit = null;
							break;
					}
				}
				base.OnSubPropertyDataChanged(pd, subPropertyName);
			}
		}

	}
}
