/*
 * Backs the general info tab page: object name and type, a read-only localized type label,
 * description and comments. Name and type come from registered selectors that choose between @main
 * and an extra sub-path depending on whether a parameter is null. They are shown only when
 * NotNeedName or NotNeedType equals the text NotNull. The computed txtType_VarCol1 depends on a
 * record kind worked out from the expanded @main path. For utility records it shows the
 * UTILITY_TYPE value; otherwise it shows objectType_var's value translated through a resource
 * table. The label is not registered, so its change notification is raised by hand, both when
 * objectType_var's Value changes and from a data watch set up on the first update and torn down in
 * Unload.
 */
using BelneLia.BravilioCxs.CxsViewModel;
using BelneLia.BravilioCxs.CxsViewModel.ViewData;
using BelneLia.LanroVex.MMControls;
using BelneLia.LanroVex.Localization;
using System;


namespace BelneLia.LanroVex.MMForms.Generic
{
    /// <summary>
    /// All registered properties are declared against this type. txtType_VarCol1 is a plain
    /// computed property whose change notifications come from OnSubPropertyDataChanged and from the
    /// watch handler.
    /// </summary>
    public class MMGeneric_Input_Info_ViewModel : MMTabPageViewModel
    {

        /// <summary>
        /// Same null/not-null switch on extraObjectName_path as a plain name selector. In addition,
        /// each choice is visible only when the NotNeedName parameter equals the literal string
        /// "NotNull".
        /// </summary>
        public static readonly CxvPropertyDeclaration objectName_var_Property =
           CxvPropertyDeclaration.Register("objectName_var", typeof(MMGeneric_Input_Info_ViewModel),
                                            new CxvPropertySelector
                                            {
                                                Choices =
                                                {
                                                    new CxvPropertyChoice
                                                    {
                                                        // The Null and NotNull tests on one parameter are
                                                        // complementary, so one of the two choices always
                                                        // matches.
                                                        Conditions =
                                                        {
                                                            new CxvLogicalTest
                                                            {
                                                                Parameter = "extraObjectName_path",
                                                                Operator = CxvLogicalOperator.Null
                                                            }
                                                        },
                                                        Property = new CxvVariableProperty
                                                        {
                                                           DataPath = "@main",
                                                           ExposeAs = CxvVariableTypeCode.String,
                                                           IsCalculated = false,
                                                           IsReadOnly = true,
                                                           IsVisibleCondition =
                                                            new CxvLogicalTest
                                                                {
                                                                    Parameter = "NotNeedName",
                                                                    Operator = CxvLogicalOperator.Equal,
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
                                                                Operator = CxvLogicalOperator.NotNull
                                                            }
                                                        },
                                                        Property = new CxvVariableProperty
                                                        {
                                                            DataPath = "@main.@extraObjectName_path",
                                                            ExposeAs = CxvVariableTypeCode.String,
                                                            IsCalculated = false,
                                                            IsReadOnly = true,
                                                            IsVisibleCondition =
                                                             new CxvLogicalTest
                                                                 {
                                                                     Parameter = "NotNeedName",
                                                                     Operator =
                                                                         CxvLogicalOperator.Equal,
                                                                     Value = "NotNull"
                                                                 }
                                                          


                                                        }
                                                    }
                                                }
                                            });

        /// <summary>
        /// Getter only, returning whatever the selector resolved for this instance.
        /// </summary>
        public object objectName_var
        {
             get { return GetValue(MMGeneric_Input_Info_ViewModel.objectName_var_Property); }
        }

        /// <summary>
        /// Cache for RecType. An empty value means the record has not been classified yet.
        /// </summary>
        private string _recType = string.Empty;
        private string RecType
        {
            get
            {
                // Recomputed on every read while still empty, so a path that matches no prefix is
                // expanded and tested again each time.
                if(string.IsNullOrEmpty(_recType))
                {
                    // Replace removes every occurrence of the prefix string, not only a leading
                    // one. Example: Top.appModelV8.Utilities.U1 becomes Utilities.U1, which starts
                    // with Utilities and yields utility.
                    var strPath = this.ExpandDataPath("@main").Replace("Top.appModelV8.",  string.Empty);
                    // Prefixes are tested in order and the first match wins. The tokens set here
                    // are also spliced into resource keys in txtType_VarCol1, so renaming a token
                    // changes which translations are found.
                    if (strPath.StartsWith("Reactions.Reactions"))
                    {
                        _recType = "reactions";
                    }
                    else if (strPath.StartsWith("Properties.Analysis"))
                    {
                        _recType = "analysis";
                    }
                    else if (strPath.StartsWith("Convergence.Convergence"))
                    {
                        _recType = "convergence";
                    }
                    else if (strPath.StartsWith("Model Analysis Tools.Data-Fit.Data-Set"))
                    {
                        _recType = "data_set";
                    }
                    else if (strPath.StartsWith("Properties.Data"))
                    {
                        _recType = "data";
                    }
                    else if (strPath.StartsWith("Components"))
                    {
                        _recType = "components";
                    }
                    else if (strPath.StartsWith("Utilities"))
                    {
                        _recType = "utility";
                    }



                }

                return _recType;

            }


        }

        /// <summary>
        /// Looks up a translated label for key, and falls back to defaultOptionValue when the key
        /// is null or empty, has no resource, or maps to an empty or non-string resource.
        /// </summary>
        private string GetLocalizedCol1(string key, string defaultOptionValue)
        {
            string transCol1 = string.Empty;
            if (!string.IsNullOrEmpty(key))
            {
                // Every character outside ASCII letters and digits, including spaces, dots and
                // hyphens, becomes an underscore, and the result is lower-cased. Example:
                // rectype_data_set_Type A becomes rectype_data_set_type_a.
                var resourceKey = System.Text.RegularExpressions.Regex.Replace(key, @"[^a-zA-Z0-9]", "_").ToLower();

                // The lookup uses the resource class's Culture. The 'as string' cast yields null
                // for a non-string resource, which then falls through to the default.
                transCol1 = ApwnRecTypeResource.ResourceManager.GetObject(resourceKey, ApwnRecTypeResource.Culture) as string;
            }

            if (!string.IsNullOrEmpty(transCol1))
            {
                return transCol1;
            }
            //return resource is not found
            return defaultOptionValue;
        }

        /// <summary>
        /// Returns a read-only variable for the type label, or null. Utility records take their
        /// text from UTILITY_TYPE, and all others take it from objectType_var's value.
        /// </summary>
        public object txtType_VarCol1 //non-populated read only text type
        {
            get
            {
                // Utility records skip objectType_var entirely.
                if (RecType == "utility")
                {
                    // A value that is not a string becomes null through the 'as' cast, which hides
                    // the label.
                    var utilityType = this.ExpandDataPathAndGet("@main.Input.UTILITY_TYPE", "value") as string;
                    var valueVar = new CxvManualVariableData
                    {
                        Value = utilityType,
                        IsReadOnly = true,
                        IsCalculated = false,
                        IsVisible = !String.IsNullOrEmpty(utilityType)
                    };

                    return valueVar;
                }

                // If objectType_var does not hold CxvVariableData, including when it is null, the
                // label is null.
                if (this.GetValue(objectType_var_Property) is CxvVariableData)
                {
                    var cxvVar = (CxvVariableData)(this.GetValue(objectType_var_Property));

                    if(cxvVar != null &&cxvVar.Value != null && !string.IsNullOrEmpty(cxvVar.Value.ToString()))
                    {
                        // Example: with RecType reactions and value POWER, the key
                        // rectype_reactions_POWER is looked up as rectype_reactions_power. If no
                        // translation exists, the raw value POWER is shown.
                        var localizedValue = GetLocalizedCol1("rectype_" + RecType + "_" + cxvVar.Value.ToString(), cxvVar.Value.ToString());
                        // Returns a new read-only wrapper instead of the source variable, so the
                        // label cannot write back to the type attribute. Its visibility follows
                        // the source variable.
                        var valueVar = new CxvManualVariableData
                            {
                                Value = localizedValue,
                                IsReadOnly = true, 
                                IsCalculated = false,
                                IsVisible = cxvVar.IsVisible
                            };

                        return valueVar;
                    }

                    // With a null or empty value, the source variable itself is returned
                    // unchanged.
                    return cxvVar;

                }
                else
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// Mirrors objectName_var's structure, but reads the editable 'type' attribute as a Choice.
        /// Visibility depends on the NotNeedType parameter equalling the literal string "NotNull".
        /// </summary>
        public static readonly CxvPropertyDeclaration objectType_var_Property =
           CxvPropertyDeclaration.Register("objectType_var", typeof(MMGeneric_Input_Info_ViewModel),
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
                                                                Operator = CxvLogicalOperator.Null
                                                            }
                                                        },
                                                        Property = new CxvVariableProperty
                                                        {
                                                           DataPath = "@main",
                                                           DataAttribute = "type",
                                                           ExposeAs = CxvVariableTypeCode.Choice,
                                                           IsReadOnly = false,
                                                           IsVisibleCondition =
                                                            new CxvLogicalTest
                                                                {
                                                                    Parameter = "NotNeedType",
                                                                    Operator = CxvLogicalOperator.Equal,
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
                                                                Operator = CxvLogicalOperator.NotNull
                                                            }
                                                        },
                                                        Property = new CxvVariableProperty
                                                        {
                                                            DataPath = "@main.@extraObjectType_path",
                                                            DataAttribute = "type",
                                                            ExposeAs = CxvVariableTypeCode.Choice,
                                                            IsReadOnly = false,
                                                            IsVisibleCondition =
                                                             new CxvLogicalTest
                                                                 {
                                                                     Parameter = "NotNeedType",
                                                                     Operator =
                                                                         CxvLogicalOperator.Equal,
                                                                     Value = "NotNull"
                                                                 }

                                                        }
                                                    }
                                                }
                                            });

        /// <summary>
        /// Getter only. txtType_VarCol1 reads this same registered value.
        /// </summary>
        public object objectType_var
        {
            get { return GetValue(MMGeneric_Input_Info_ViewModel.objectType_var_Property); }
        }

        /// <summary>
        /// txtType_VarCol1 is computed, so nothing raises its change automatically. When
        /// objectType_var's Value sub-property changes, the label is re-raised before base
        /// processing continues.
        /// </summary>
        protected override void OnSubPropertyDataChanged(CxvPropertyDeclaration pd, string subPropertyName)
        {
            if (pd.Name == "objectType_var" && subPropertyName == "Value")
            {
                OnPropertyChanged("txtType_VarCol1");
            }
            base.OnSubPropertyDataChanged(pd, subPropertyName);
        }

        /// <summary>
        /// The description is hidden, not merely disabled, when the extraDescription_path sub-path
        /// resolves to null.
        /// </summary>
        public static readonly CxvPropertyDeclaration description_var_Property =
           CxvPropertyDeclaration.Register("description_var", typeof(MMGeneric_Input_Info_ViewModel), new CxvVariableProperty
           {
               DataPath = "@main.@extraDescription_path",
               IsVisibleCondition =
                   new CxvLogicalTest
                   {
                       DataPath = "@main.@extraDescription_path",
                       Operator = CxvLogicalOperator.NotNull
                   }
           }
          );

        public object description_var
        {
            get { return GetValue(MMGeneric_Input_Info_ViewModel.description_var_Property); }
        }

        /// <summary>
        /// The comments field is limited to 100 lines and is hidden when extraComments_path
        /// resolves to null.
        /// </summary>
        public static readonly CxvPropertyDeclaration comments_var_Property =
           CxvPropertyDeclaration.Register("comments_var", typeof(MMGeneric_Input_Info_ViewModel),
                                           new CxvDescriptionProperty
                                           {
                                               DataPath = "@main.@extraComments_path",
                                               IsVisibleCondition =
                                                   new CxvLogicalTest
                                                   {
                                                       DataPath = "@main.@extraComments_path",
                                                       Operator = CxvLogicalOperator.NotNull
                                                   },
                                               LineLimit = 100
                                           }
           );

        public object comments_var
        {
            get { return GetValue(MMGeneric_Input_Info_ViewModel.comments_var_Property); }
        }


        /// <summary>
        /// Created only for utility records on the first update. For all other records it stays
        /// null.
        /// </summary>
        private ICxsDataWatch _watch;

        /// <summary>
        /// Base processing runs first. The watch is set up only during the initial update, so later
        /// updates never add a second subscription.
        /// </summary>
        protected override void OnUpdateData()
        {
            base.OnUpdateData();
            if (IsInitialUpdate)
            {
                if (RecType == "utility")
                {
                    // Watches the 'value' attribute of the same UTILITY_TYPE node that
                    // txtType_VarCol1 reads.
                    _watch = CreateCxsWatch();
                    _watch.AddWatch(ExpandDataPath("@main.Input.UTILITY_TYPE"), "value");
                    // Reads Values once and discards the result before the handler is attached.
                    _ = _watch.Values;
                    // Each change of the watched value re-raises the label, which then re-reads
                    // UTILITY_TYPE.
                    _watch.ValuesChanged += _watch_ValuesChanged;

                }

            }

        }

        private void _watch_ValuesChanged(object sender, EventArgs e)
        {
            // Only raises the notification. The new text is produced when the binding reads
            // txtType_VarCol1 again.
            OnPropertyChanged("txtType_VarCol1");
        }


        /// <summary>
        /// Base unload runs first. The handler is detached before the watch is unloaded, and the
        /// field is cleared so that a repeated Unload skips this block.
        /// </summary>
        public override void Unload()
        {
            base.Unload();
            if (_watch != null)
            {
                _watch.ValuesChanged -= _watch_ValuesChanged;
                _watch.Unload();
                _watch = null;
            }


        }
    }
}
