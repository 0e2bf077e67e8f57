/*
 * Supplies a tab page with values read from data paths relative to @main, picking the source for
 * name and type by whether the extraObjectName_path and extraObjectType_path parameters are empty.
 * The type value is translated through a resource lookup keyed by a record type worked out from
 * the expanded @main path. The units set is read and written through LocalUnitsValueChanged with
 * the global INSET value as fallback, and SelectedUnitsSetPrompt depends on the value last stored
 * by UnitsValue. UnitsOptions reads the Units-Sets child ids under a property watch, and any
 * change to them raises notifications for the options, the value and the prompt.
 */
using System;
using BelneLia.BravilioCxs;
using BelneLia.BravilioCxs.CxsViewModel;
using BelneLia.BravilioCxs.CxsViewModel.ViewData;
using BelneLia.LanroVex.MMControls;
using BelneLia.LanroVex.MMControls.CompositeEvents;
using System.Windows;
using System.Text.RegularExpressions;
using BelneLia.LanroVex.Localization;

namespace BelneLia.LanroVex.MMForms.Generic
{
    public class MMGeneric_Input_Info_WithDimUnits_ViewModel : MMTabPageViewModel
    {
        #region Attached property declarations

        public static readonly CxvPropertyDeclaration objectName_var_Property = CxvPropertyDeclaration.Register(
            "objectName_var", typeof(MMGeneric_Input_Info_WithDimUnits_ViewModel),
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
                                Parameter = "extraObjectName_path",
                                Operator = CxvLogicalOperator.LTIsEmpty
                            }
                        },
                        Property = new CxvVariableProperty
                        {
                            DataPath = "@main",
                            ExposeAs = CxvVariableTypeCode.String,
                            IsReadOnly = true,
                            IsCalculated = false,
                            IsVisibleCondition = new CxvLogicalTest()
                            {
                                Parameter = "NotNeedName",
                                Operator = CxvLogicalOperator.LTEqual,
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
                                Operator = CxvLogicalOperator.LTIsNotEmpty
                            }
                        },
                        Property = new CxvVariableProperty
                        {
                            DataPath = "@main.@extraObjectName_path",
                            ExposeAs = CxvVariableTypeCode.String,
                            IsReadOnly = true,
                            IsCalculated = false,
                            IsVisibleCondition = new CxvLogicalTest()
                            {
                                Parameter = "NotNeedName",
                                Operator = CxvLogicalOperator.LTEqual,
                                Value = "NotNull"
                            }
                        }
                    },
                }
            });

        /// <summary>
        /// Returns the selected choice's data as is, with no translation, unlike objectType_var.
        /// </summary>
        public object objectName_var
        {
            get { return GetValue(objectName_var_Property); }
        }

        /// <summary>
        /// Same two-way choice as objectName_var, but keyed on extraObjectType_path, reading the
        /// "type" attribute as a translated string, with visibility tied to NotNeedType.
        /// </summary>
        public static readonly CxvPropertyDeclaration objectType_var_Property = CxvPropertyDeclaration.Register(
            "objectType_var", typeof(MMGeneric_Input_Info_WithDimUnits_ViewModel),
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
                                Operator = CxvLogicalOperator.LTIsEmpty
                            }
                        },
                        Property = new CxvVariableProperty
                        {
                            DataPath = "@main",
                            DataAttribute = "type",
                            ExposeAs = CxvVariableTypeCode.TranslatedString,
                            IsReadOnly = false,
                            IsVisibleCondition = new CxvLogicalTest()
                            {
                                Parameter = "NotNeedType",
                                Operator = CxvLogicalOperator.LTEqual,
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
                                Operator = CxvLogicalOperator.LTIsNotEmpty
                            }
                        },
                        Property = new CxvVariableProperty
                        {
                            DataPath = "@main.@extraObjectType_path",
                            DataAttribute = "type",
                            ExposeAs = CxvVariableTypeCode.TranslatedString,
                            IsReadOnly = false,
                            IsVisibleCondition = new CxvLogicalTest()
                            {
                                Parameter = "NotNeedType",
                                Operator = CxvLogicalOperator.LTEqual,
                                Value = "NotNull"
                            }
                        }
                    },
                }
            });

        public object objectType_var
        {
            get
            {
                // A result that is not CxvVariableData becomes null here and is returned as null
                // below.
                CxvVariableData varData = GetValue(objectType_var_Property) as CxvVariableData;
                if (varData != null && varData.Value != null && !string.IsNullOrEmpty(varData.Value.ToString()))
                {
                    // For example, RecType "reactions" and value "Pump" give
                    // "rectype_reactions_Pump"; an unresolved RecType gives "rectype__Pump".
                    string option_key = "rectype_" + RecType + "_" + varData.Value.ToString();
                    string option_value = GetLocalizedCol1(option_key, varData.Value.ToString());
                    // The editable variable is replaced by read-only data holding the localized
                    // text; only its visibility is carried over.
                    return new CxvManualVariableData
                    {
                        Value = option_value,
                        IsReadOnly = true,
                        IsCalculated = false,
                        IsVisible = varData.IsVisible
                    };
                }
                // A null or empty value is returned without translation.
                return varData;
            }
        }

        /// <summary>
        /// Empty means either not yet resolved or no prefix matched, so the lookup below runs again
        /// on each read until a prefix matches.
        /// </summary>
        private string _recType = string.Empty;
        private string RecType
        {
            get
            {
                if (string.IsNullOrEmpty(_recType))
                {
                    string relativePath = this.ExpandDataPath("@main");
                    // Every occurrence of "Top.appModelV8." is removed, so the prefix tests below
                    // compare against the rest of the path.
                    relativePath = relativePath.Replace("Top.appModelV8.", string.Empty);
                    if (relativePath.StartsWith("Reactions.Reactions"))
                    {
                        _recType = "reactions";
                    }
                    else if (relativePath.StartsWith("Model Analysis Tools"))
                    {
                        // The Data-Fit.Data-Set test is nested under the broader "Model Analysis
                        // Tools" test, so the more specific match wins.
                        if (relativePath.StartsWith("Model Analysis Tools.Data-Fit.Data-Set"))
                            _recType = "data_set";
                        else
                            _recType = "model_analysis";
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
        private string GetLocalizedCol1(string key, string defaultOptionValue)
        {
            string option_value = string.Empty;
            if (!string.IsNullOrEmpty(key))
            {
                // Every non-alphanumeric character becomes an underscore before lowercasing, so
                // "rectype_data_set_Fit 1" looks up "rectype_data_set_fit_1".
                var str = Regex.Replace(key, "[^a-zA-Z0-9]", "_").ToLower();
                // A missing entry, or one that is not a string, leaves null, which leads to the
                // fallback below.
                option_value = ApwnRecTypeResource.ResourceManager.GetObject(str, ApwnRecTypeResource.Culture) as string;
            }
            // Without a localized entry the raw value passed by the caller is shown instead.
            if (!string.IsNullOrEmpty(option_value))
                return option_value;
            else
                return defaultOptionValue;

        }

        public static readonly CxvPropertyDeclaration description_var_Property = CxvPropertyDeclaration.Register(
            "description_var", typeof(MMGeneric_Input_Info_WithDimUnits_ViewModel),
            new CxvVariableProperty { DataPath = "@main.@extraDescription_path", IsVisibleCondition = new CxvLogicalTest {
                DataPath = "@main.@extraDescription_path",
                Operator = CxvLogicalOperator.LTIsNotEmpty
            }});

        public object description_var
        {
            get { return GetValue(description_var_Property); }
        }

        public static readonly CxvPropertyDeclaration comments_var_Property = CxvPropertyDeclaration.Register(
            "comments_var", typeof(MMGeneric_Input_Info_WithDimUnits_ViewModel),
            new CxvDescriptionProperty { DataPath = "@main.@extraComments_path" ,
                IsVisibleCondition = new CxvLogicalTest {
                    DataPath = "@main.@extraComments_path",
                    Operator = CxvLogicalOperator.LTIsNotEmpty
                },LineLimit = 100});

        public object comments_var
        {
            get { return GetValue(comments_var_Property); }
        }
        /// <summary>
        /// Holds the units value from the last UnitsValue get or set; SelectedUnitsSetPrompt reads
        /// it without refreshing it.
        /// </summary>
        private string _unitsValue;

        /// <summary>
        /// Looks up the current units value in the INSET variable's option prompts and yields null
        /// when there is no value, no prompt table or no matching key.
        /// </summary>
        public string SelectedUnitsSetPrompt
        {
            get
            {
                var op = this.cboInputData_var1 as CxvVariableData;
                if (op != null && _unitsValue != null && op.OptionPrompts != null && op.OptionPrompts.ContainsKey(_unitsValue))
                {
                    return op.OptionPrompts[_unitsValue];
                }
                return null;
            }
        }
        /// <summary>
        /// When @extraUnits_path is empty or not exist use Top.appModelV8.Setup.Global.Input.INSET, otherwise use the RecordType.@extraUnits_path.
        /// </summary>
        public string UnitsValue
        {
            get
            {
                // False with a null value makes this a read request, and the handler fills
                // args.Value from the node named by extraUnits_path.
                var args = new LocalUnintsChangedEventArgs(this.ExpandDataPath("@main.@extraUnits_path"), false, null);
                LocalUnitsValueChanged(args);
                _unitsValue = args.Value;
                if (string.IsNullOrEmpty(_unitsValue))
                {
                    // An empty local result falls back to the global INSET value.
                    _unitsValue = ExpandDataPathAndGet("Top.appModelV8.Setup.Global.Input.INSET", "value") as string;
                }
                return _unitsValue;
            }
            set
            {
                // The equality guard keeps a repeated value from sending another write and
                // refreshing the display again.
                if (_unitsValue != value)
                {
                    _unitsValue = value;

                    // True with the new value makes this a write request to the node named by
                    // extraUnits_path.
                    var args = new LocalUnintsChangedEventArgs(this.ExpandDataPath("@main.@extraUnits_path"), true, value);
                    LocalUnitsValueChanged(args);

                    UpdateDisplay();
                    // The prompt is keyed by _unitsValue, so it must be re-raised after each
                    // change.
                    OnPropertyChanged("SelectedUnitsSetPrompt");
                }
            }
        }

        /// <summary>
        /// The read-only global INSET variable whose OptionPrompts dictionary feeds
        /// SelectedUnitsSetPrompt.
        /// </summary>
        public static readonly CxvPropertyDeclaration cboInputData_var1_Property = CxvPropertyDeclaration.Register(
         "cboInputData_var1",
         typeof(MMGeneric_Input_Info_WithDimUnits_ViewModel),
         new CxvVariableProperty { ExposeAs = CxvVariableTypeCode.TranslatedString, DataPath = "Top.appModelV8.Setup.Global.Input.INSET",   AllowNew = false, IsReadOnly = true }
         );
        public object cboInputData_var1
        {
            get { return this.GetValue(cboInputData_var1_Property); }
        }

        /// <summary>
        /// Records the data that the Units-Sets read depends on, so later changes to that data
        /// raise notifications.
        /// </summary>
        private CxvPropertyWatch _optionWatch = new CxvPropertyWatch();
        public string[] UnitsOptions
        {
            get
            {
                if (!_optionWatch.IsEmpty)
                {
                    // Clearing before the read keeps the watch holding only this read's
                    // dependencies.
                    _optionWatch.Clear();
                }
                // The child ids of Units-Sets become the selectable units sets, converted to a
                // string array.
                string[] option_value =
                    CxsConverter.ValueToStringArray(
                        ExpandDataPathAndGet("Top.appModelV8.Setup.Units-Sets", "child_ids", null, _optionWatch));
                if (!_optionWatch.IsEmpty)
                {
                    // The handler is added on every read that finds dependencies; the Clear above
                    // drops the earlier one, so it is subscribed once.
                    _optionWatch.PropertyDependencyChanged += _optionWatch_PropertyDependencyChanged;
                }
                return option_value;
            }
        }

        /// <summary>
        /// The units value and its prompt come from the same units-set data as the options, so all
        /// three are re-raised together.
        /// </summary>
        void _optionWatch_PropertyDependencyChanged(object sender, EventArgs e)
        {
            OnPropertyChanged("UnitsOptions");  
            OnPropertyChanged("UnitsValue"); 
            OnPropertyChanged("SelectedUnitsSetPrompt");
        }
        #endregion
    }
}
