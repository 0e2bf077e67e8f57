/*
 * Gives a tab page an object's name, type, description and comments, plus a units-set choice. Each
 * value is registered once in the static constructor, with a data path that starts at the page's
 * @main data. Name and type each pick one of two choices, depending on whether an extra path
 * parameter is null. The type getter swaps the raw option value for a localized label keyed by a
 * record type, which comes from the expanded @main path. Units go through the
 * LocalUnitsValueChanged event and fall back to the global input units set, and a property watch
 * on the units-set list raises change notices for the options, the value and the prompt.
 */
using BelneLia.BravilioCxs.CxsViewModel;
using BelneLia.BravilioCxs.CxsViewModel.ViewData;
using BelneLia.LanroVex.Localization;
using BelneLia.LanroVex.MMControls;
using BelneLia.LanroVex.MMControls.CompositeEvents;
using BelneLia.Engineering.GridControls.GridViewModel;
using System;

namespace BelneLia.LanroVex.MMForms.Generic
{
    public class MMGeneric_Input_Info_WithUnits_ViewModel : MMTabPageViewModel
    {

        /// <summary>
        /// Registrations run once per type, before any instance exists, so the static fields below
        /// are set before any getter passes them to GetValue.
        /// </summary>
        static MMGeneric_Input_Info_WithUnits_ViewModel()
        {
            objectName_var_Property = CxvPropertyDeclaration.Register("objectName_var", typeof(MMGeneric_Input_Info_WithUnits_ViewModel),
                new CxvPropertySelector
                {
                    Choices =
                        {
                            new CxvPropertyChoice
                            {
                                // This choice applies when no extraObjectName_path parameter is
                                // given, so the name comes straight from @main; the second choice
                                // follows @main.@extraObjectName_path instead. Both are read-only
                                // and hidden when NotNeedName equals NotNull.
                                Conditions =
                                    {
                                        new CxvLogicalTest
                                        {
                                            Parameter = "extraObjectName_path",
                                            Operator = CxvLogicalOperator.IsNull

                                        }
                                    },
                                Property = new CxvVariableProperty
                                {
                                    DataPath = "@main",
                                    ExposeAs = CxvVariableTypeCode.String,
                                    IsReadOnly = true,
                                    IsCalculated = false,
                                    IsVisibleCondition = new CxvLogicalTest
                                    {
                                        Parameter = "NotNeedName",
                                        Operator = CxvLogicalOperator.NotEquals,
                                        Value = "NotNull"
                                    }
                                }
                            },
                            new CxvPropertyChoice
                            {
                                Conditions =
                                    {
                                        new CxvLogicalTest
                                        {
                                            Parameter = "extraObjectName_path",
                                            Operator = CxvLogicalOperator.IsNotNull
                                        }
                                    },
                                Property = new CxvVariableProperty
                                {
                                    DataPath = "@main.@extraObjectName_path",
                                    ExposeAs = CxvVariableTypeCode.String,
                                    IsReadOnly = true,
                                    IsCalculated = false,
                                    IsVisibleCondition = new CxvLogicalTest
                                    {
                                        Parameter = "NotNeedName",
                                        Operator = CxvLogicalOperator.NotEquals,
                                        Value = "NotNull"
                                    }
                                }
                            }
                        }
                });

            // Same two-way choice as the name, keyed on extraObjectType_path, but reading the type
            // attribute as an editable option set; visibility follows NotNeedType.
            objectType_var_Property = CxvPropertyDeclaration.Register("objectType_var", typeof(MMGeneric_Input_Info_WithUnits_ViewModel),
                new CxvPropertySelector
                {
                    Choices =
                        {
                            new CxvPropertyChoice
                            {
                                Conditions =
                                    {
                                        new CxvLogicalTest
                                        {
                                            Parameter = "extraObjectType_path",
                                            Operator = CxvLogicalOperator.IsNull

                                        }
                                    },
                                Property = new CxvVariableProperty
                                {
                                    DataPath = "@main",
                                    DataAttribute="type",
		                            ExposeAs = CxvVariableTypeCode.OptionSet,
		                            IsReadOnly = false,
                                    IsVisibleCondition = new CxvLogicalTest
                                    {
                                        Parameter = "NotNeedType",
                                        Operator = CxvLogicalOperator.NotEquals,
                                        Value = "NotNull"
                                    }
                                }
                            },
                            new CxvPropertyChoice
                            {
                                Conditions =
                                    {
                                        new CxvLogicalTest
                                        {
                                            Parameter = "extraObjectType_path",
                                            Operator = CxvLogicalOperator.IsNotNull
                                        }
                                    },
                                Property = new CxvVariableProperty
                                {
                                    DataPath = "@main.@extraObjectType_path",
                                    DataAttribute="type",
                                    ExposeAs = CxvVariableTypeCode.OptionSet,
                                    IsReadOnly = false,
                                    IsVisibleCondition = new CxvLogicalTest
                                    {
                                        Parameter = "NotNeedType",
                                        Operator = CxvLogicalOperator.NotEquals,
                                        Value = "NotNull"
                                    }
                                }
                            }
                        }
                });

            // Description has no fallback choice: it reads only through the extra description path
            // and is shown only while that path gives a non-null value.
            description_var_Property = CxvPropertyDeclaration.Register("description_var", typeof(MMGeneric_Input_Info_WithUnits_ViewModel),
	                new CxvVariableProperty
	                {
		                DataPath = "@main.@extraDescription_path",
		                IsVisibleCondition = new CxvLogicalTest
		                {
			                DataPath = "@main.@extraDescription_path",
			                Operator = CxvLogicalOperator.IsNotNull
		                }
	                });

            // Comments follow the same single-path rule as the description, shown only when the
            // extra comments path is non-null, with a limit of 100 lines.
            comments_var_Property = CxvPropertyDeclaration.Register("comments_var", typeof(MMGeneric_Input_Info_WithUnits_ViewModel),
	                new CxvDescriptionProperty
	                {
		                DataPath = "@main.@extraComments_path",
                        IsVisibleCondition = new CxvLogicalTest
		                {
			                DataPath = "@main.@extraComments_path",
			                Operator = CxvLogicalOperator.IsNotNull
		                },
		                LineLimit = 100
	                });

            // Reads the global input units set as an option set; this is the same path UnitsValue
            // falls back to when no local value exists.
            cboInputData_var1_Property = CxvPropertyDeclaration.Register("cboInputData_var1", typeof(MMGeneric_Input_Info_WithUnits_ViewModel),
                new CxvVariableProperty
                {
                    ExposeAs = CxvVariableTypeCode.OptionSet,
                    DataPath = "Top.appModelV8.Setup.Global.Input.INSET",
                    AllowNew = false
                });
        }
        public static readonly CxvPropertyDeclaration objectName_var_Property;
        public object objectName_var
        {
            get { return GetValue(objectName_var_Property); }
        }

        public static readonly CxvPropertyDeclaration objectType_var_Property;

        private string _recType = String.Empty;
        private string RecType
        {
            get
            {
                if (String.IsNullOrEmpty(_recType))
                {
                    string relativePath = this.ExpandDataPath("@main").Replace("Top.appModelV8.", String.Empty);
                    if (relativePath.StartsWith("Reactions.Reactions"))
                    {
                        _recType = "reactions";
                    }
                    else if (relativePath.StartsWith("Model Analysis Tools"))
                    {
                        // The Data-Set test sits inside the broader branch and runs first, since
                        // every Data-Set path also starts with Model Analysis Tools.
                        if (relativePath.StartsWith("Model Analysis Tools.Data-Fit.Data-Set"))
                        {
                            _recType = "data_set";
                        }
                        else
                        {
                            _recType = "model_analysis";
                        }
                    }
                    else if (relativePath.StartsWith("Properties.Analysis"))
                    {
                        _recType = "analysis";
                    }
                    else if (relativePath.StartsWith("Convergence.Convergence"))
                    {
                        _recType = "convergence";
                    }
                    else if (relativePath.StartsWith("Properties.Data"))
                    {
                        _recType = "data";
                    }
                }
                return _recType;
            }
        }

        /// <summary>
        /// Looks up a localized string in ApwnRecTypeResource and returns defaultOptionValue when
        /// the key is null or empty or no usable string is found.
        /// </summary>
        private string GetLocalizedCol1(string key, string defaultOptionValue)
        {
            string localizedOptionValue = String.Empty;

            if (!String.IsNullOrEmpty(key))
            {
                // Every character outside ASCII letters and digits becomes an underscore and the
                // result is lowercased, so rectype_data_set_Mass Flow looks up
                // rectype_data_set_mass_flow.
                key = System.Text.RegularExpressions.Regex.Replace(key, "[^a-zA-Z0-9]", "_").ToLower();

                // A missing resource or a non-string one leaves localizedOptionValue null, which
                // falls through to the default below.
                localizedOptionValue = ApwnRecTypeResource.ResourceManager.GetObject(key, ApwnRecTypeResource.Culture) as string;
            }

            if (!String.IsNullOrEmpty(localizedOptionValue))
            {
                return localizedOptionValue;
            }

            return defaultOptionValue;
        }

        public object objectType_var
        {
            get
            {
                // If the stored value is not CxvVariableData, vd is null and the getter returns
                // null.
                CxvVariableData vd = GetValue(objectType_var_Property) as CxvVariableData;
                if (vd != null && vd.Value != null && !String.IsNullOrEmpty(vd.Value.ToString()))
                {
                    // The key joins the record type and the raw value: record type analysis and
                    // value Ideal give rectype_analysis_Ideal before normalization. An empty
                    // RecType yields a double underscore. The raw value is the fallback label.
                    string localized_Col1 = GetLocalizedCol1("rectype_" + RecType + "_" + vd.Value.ToString(), vd.Value.ToString());
                    // The replacement keeps only the original visibility and is read-only, so the
                    // bound control shows the label without editing it, even though the registered
                    // property is editable.
                    return new CxvManualVariableData { Value = localized_Col1, IsReadOnly = true, IsCalculated = false, IsVisible = vd.IsVisible};
                }
                return vd;
            }
        }

        public static readonly CxvPropertyDeclaration description_var_Property;
        public object description_var
        {
            get { return GetValue(description_var_Property); }
        }

        public static readonly CxvPropertyDeclaration comments_var_Property;
        public object comments_var
        {
            get { return GetValue(comments_var_Property); }
        }

        /// <summary>
        /// Reads _unitsValue as last stored by UnitsValue, so it yields null until UnitsValue has
        /// been read or set at least once.
        /// </summary>
        public string SelectedUnitsSetPrompt
        {
            get
            {
                CxvVariableData vd = this.cboInputData_var1 as CxvVariableData;
                // Returns null when the global units set is not variable data, no units set is
                // chosen or the current units value has no prompt entry.
                if (null != vd && null != vd.OptionPrompts && _unitsValue != null && vd.OptionPrompts.ContainsKey(_unitsValue))
                {
                    return vd.OptionPrompts[_unitsValue];
                }
                return null;
            }
        }

        /// <summary>
        /// Last units value seen, shared by UnitsValue and SelectedUnitsSetPrompt.
        /// </summary>
        private string _unitsValue;
        public string UnitsValue
        {
            get
            {
                // Each read asks LocalUnitsValueChanged handlers about the expanded extra units
                // path, passing false and no value; whatever e.Value holds after the call is used.
                LocalUnintsChangedEventArgs e = new LocalUnintsChangedEventArgs(ExpandDataPath("@main.@extraUnits_path"), false, null);
                LocalUnitsValueChanged(e);
                _unitsValue = e.Value;
                // A null or empty answer falls back to the global input units set, so a page
                // without a local units value shows the global one.
                if (String.IsNullOrEmpty(_unitsValue))
                {
                    _unitsValue = ExpandDataPathAndGet("Top.appModelV8.Setup.Global.Input.INSET", "value") as string;
                }
                return _unitsValue;
            }

            set
            {
                // Equal values are ignored, so setting the same value again raises no event,
                // redisplay or notification.
                if (_unitsValue != value)
                {
                    _unitsValue = value;

                    // The setter passes true with the new value, on the same extra units path the
                    // getter queries.
                    LocalUnintsChangedEventArgs e = new LocalUnintsChangedEventArgs(ExpandDataPath("@main.@extraUnits_path"), true, value);
                    LocalUnitsValueChanged(e);

                    // The display is refreshed before the prompt notice is raised; the prompt is
                    // then looked up from the new _unitsValue.
                    UpdateDisplay(null);
                    OnPropertyChanged("SelectedUnitsSetPrompt");
                }
            }
        }

        public static readonly CxvPropertyDeclaration cboInputData_var1_Property;
        public object cboInputData_var1
        {
            get { return GetValue(cboInputData_var1_Property); }
        }

        /// <summary>
        /// Records which data UnitsOptions read, so its handler can report changes to that data.
        /// </summary>
        CxvPropertyWatch _optionWatch = new CxvPropertyWatch();
        public string[] UnitsOptions
        {
            get
            {
                // Dependencies recorded by the previous read are dropped before the new read
                // records fresh ones.
                if (!_optionWatch.IsEmpty)
                {
                    _optionWatch.Clear();
                }

                // The option list is the child ids of the Units-Sets node, read through
                // _optionWatch so that node is recorded as a dependency.
                string[] options = CxsConverter.ValueToStringArray(ExpandDataPathAndGet("Top.appModelV8.Setup.Units-Sets", "child_ids", null, _optionWatch));

                if (!_optionWatch.IsEmpty)
                {
                    // Subscription happens on each read that records dependencies. The watch is
                    // cleared first, so a change raises only one notification set.
                    _optionWatch.PropertyDependencyChanged += _optionWatch_PropertyDependencyChanged;
                }
                return options;
            }
        }
        /// <summary>
        /// When a watched dependency changes, the options, the chosen value and its prompt are all
        /// announced, since each can change with the units-set list.
        /// </summary>
        void _optionWatch_PropertyDependencyChanged(object sender, EventArgs e)
        {
            OnPropertyChanged("UnitsOptions");
            OnPropertyChanged("UnitsValue");
            OnPropertyChanged("SelectedUnitsSetPrompt");
        }
    }
}
