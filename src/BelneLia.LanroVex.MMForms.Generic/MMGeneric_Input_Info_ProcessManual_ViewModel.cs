/*
 * Backs a tab page that shows an object's name, type, description and comments, and offers a
 * command that opens a process-manual help page. Name and type are each registered as a selector
 * with two choices. Their conditions test the extraObjectName_path or extraObjectType_path
 * parameter for null and for not null, so the value comes either from @main itself or from the
 * sub-path named by that parameter. Description and comments read fixed extra paths under @main
 * and are enabled only when those paths resolve to data. The help command is built on first read.
 * When run, it takes a block name from the parent's namespace and maps it to a fixed help address.
 */
using System;

using BelneLia.BravilioCxs.CxsViewModel;
using BelneLia.LanroVex.MMControls;
using System.Windows;
using BelneLia.LanroVex.Localization;
using System.Windows.Input;


namespace BelneLia.LanroVex.MMForms.Generic
{
    /// <summary>
    /// Each property is registered against this type, and the public properties below only read the
    /// registered value through GetValue. What they return depends on the selector or property
    /// definition resolved for this instance's data.
    /// </summary>
    public class MMGeneric_Input_Info_ProcessManual_ViewModel : MMTabPageViewModel
    {

        public static readonly CxvPropertyDeclaration objectName_var_Property =
           CxvPropertyDeclaration.Register("objectName_var", typeof(MMGeneric_Input_Info_ProcessManual_ViewModel),
                                            new CxvPropertySelector
                                            {
                                                Choices =
                                                {
                                                    new CxvPropertyChoice
                                                    {
                                                        // The Null and NotNull tests on the same parameter
                                                        // are complementary, so for any parameter value one
                                                        // of the two choices matches.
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
                                                           IsReadOnly = true
                                                           
                               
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
                                                            IsReadOnly = true


                                                        }
                                                    }
                                                }
                                            });

        /// <summary>
        /// Getter only, with no CLR setter, so this property returns whatever the selector resolved
        /// and cannot be assigned through this wrapper.
        /// </summary>
        public object objectName_var
        {
             get { return GetValue(MMGeneric_Input_Info_ProcessManual_ViewModel.objectName_var_Property); }
        }

        public static readonly CxvPropertyDeclaration objectType_var_Property =
           CxvPropertyDeclaration.Register("objectType_var", typeof(MMGeneric_Input_Info_ProcessManual_ViewModel),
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
                                                           IsReadOnly = false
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
                                                            IsReadOnly = false
                                                        }
                                                    }
                                                }
                                            });

        /// <summary>
        /// Getter only. Any edits go through the data object that the selector returns, not through
        /// this property.
        /// </summary>
        public object objectType_var
        {
            get { return GetValue(MMGeneric_Input_Info_ProcessManual_ViewModel.objectType_var_Property); }
        }

        /// <summary>
        /// Backing field for the lazily built command. It stays null until
        /// cmdBravilioProcessManual_Command is first read.
        /// </summary>
        private System.Windows.Input.ICommand _cmdBravilioProcessManual_Command;

        public ICommand cmdBravilioProcessManual_Command
        {
            get
            {
                // The command is created on first read and then cached, so every binding shares
                // one command instance. The third constructor argument is passed as null.
                if (_cmdBravilioProcessManual_Command == null)
                    _cmdBravilioProcessManual_Command = new CxvDelegateCommand<object>(this.cmdBravilioProcessManual_CommandExecute, this, null);
                return this._cmdBravilioProcessManual_Command;
            }

        }
        /// <summary>
        /// Runs only when the parent's namespace contains "Blocks"; the check is case-sensitive.
        /// Otherwise the command silently does nothing. The namespace's last segment is upper-cased
        /// and matched against the block names in the switch.
        /// </summary>
        private void cmdBravilioProcessManual_CommandExecute(object parameter)
        {
            string ns = this.Parent.GetType().Namespace;

            if (ns.Contains("Blocks"))
            { 
                // Example: for namespace A.Blocks.Dryer, idx points at the last dot, block becomes
                // "Dryer" and then "DRYER". If there is no dot, idx is -1 and Substring(0) keeps
                // the whole namespace, which falls to the default case unless it happens to match
                // a block name.
                int idx = ns.LastIndexOf(".");
                string block = ns.Substring(idx+1);
                // Upper-casing lets a segment such as Dryer or dryer reach the same case label.
                block = block.ToUpper();
                // Every case that breaks assigns url, and the default returns first, so url is
                // always assigned before it is passed on below.
                string url;
                switch (block)
                {
                    // Each case chooses one fixed help address and nothing else. To support a new
                    // block, add a case whose label is the upper-cased last namespace segment.
                    case "HYCYC":
                        url = "http://help.processdocs.example/nohelp.html?type=PM&relativeurl=%2Fapi%2Fprocess_manuals%2Fapp%2F%23%2FPM%20-%20Solid%20Liquid%20Separation%2F49ed002a-25b9-4a36-b7c3-efc938a67ecc%2F&label=Part%205%20-%20Hydrocyclones";
                        break;

                    case "EXTRACT":
                        url = "http://help.processdocs.example/nohelp.html?type=PM&relativeurl=%2Fapi%2Fprocess_manuals%2Fapp%2F%23%2FPM%20-%20Solvent%20Extraction%2F6f6ec78d-f727-4fab-a3cf-9018bfb04dd3%2F&label=LLE%201%3A%20General%20Principles%20of%20Liquid%20Liquid%20Extraction";
                        break;

                    case "CRYSTALLIZER":                            
                            url = "http://help.processdocs.example/nohelp.html?type=PM&relativeurl=%2Fapi%2Fprocess_manuals%2Fapp%2F%23%2FPM%20-%20Crystallization%2F10994765-c2f6-42d6-8498-d241e994fae9%2F&label=CR%201%3A%20Introduction%20to%20Crystallization%20Technology";
                        break;

                    case "CYCLONE":
                        url = "http://help.processdocs.example/nohelp.html?type=PM&relativeurl=%2Fapi%2Fprocess_manuals%2Fapp%2F%23%2FPM%20-%20Gas%20Cleaning%2Fb2f81be1-a618-4a6f-afa4-7f377cb59266%2F&label=GC%202%3A%20Cyclones";
                        break;

                    case "DRYER":
                        url = "http://help.processdocs.example/nohelp.html?type=PM&relativeurl=%2Fapi%2Fprocess_manuals%2Fapp%2F%23%2FPM%20-%20Drying%2F6472dd0f-9457-4a3b-9489-4f8af775cc0f%2F&label=DRY%201%3A%20Introduction%20to%20Drying%20Technology";
                        break;

                    case "CFUGE":
                        url = "http://help.processdocs.example/nohelp.html?type=PM&relativeurl=%2Fapi%2Fprocess_manuals%2Fapp%2F%23%2FPM%20-%20Solid%20Liquid%20Separation%2F1c98f577-755f-4ffd-b4de-e659e1309c53%2F&label=SLS%206%3A%20Centrifugation";
                        break;

                    case "ESP":
                        url = "http://help.processdocs.example/nohelp.html?type=PM&relativeurl=%2Fapi%2Fprocess_manuals%2Fapp%2F%23%2FPM%20-%20Gas%20Cleaning%2F23850592-b659-4e79-84b7-918c88e40fd6%2F&label=GC%204%3A%20Electrostatic%20Precipitators";
                        break;

                    case "FABFL":
                        url = "http://help.processdocs.example/nohelp.html?type=PM&relativeurl=%2Fapi%2Fprocess_manuals%2Fapp%2F%23%2FPM%20-%20Gas%20Cleaning%2F8eafd206-9ca5-4238-9222-cbdde7bf2b00%2F&label=GC%206%3A%20Fabric%20Filtration";
                        break;

                    case "FILTER":
                        url = "http://help.processdocs.example/nohelp.html?type=PM&relativeurl=%2Fapi%2Fprocess_manuals%2Fapp%2F%23%2FPM%20-%20Solid%20Liquid%20Separation%2Feced59a6-4538-4659-9241-39876e0bf083%2F&label=SLS%202%3A%20Cake%20Filtration";
                        break;

                    case "VSCRUB":
                        url = "http://help.processdocs.example/nohelp.html?type=PM&relativeurl=%2Fapi%2Fprocess_manuals%2Fapp%2F%23%2FPM%20-%20Gas%20Cleaning%2F986257be-3cbe-4b3e-9e6c-039be345dad3%2F&label=GC%203%3A%20Wet%20Dedusters";
                        break;
                        
                    case "CRUSHER":
                        url = "http://help.processdocs.example/nohelp.html?type=PM&relativeurl=%2Fapi%2Fprocess_manuals%2Fapp%2F%23%2FPM%20-%20Mini%20Manual%20Series%2F19bdb889-9e4a-45d6-bc0a-5420e7dfa562%2F&label=MM%203%3A%20Comminution%20Mini%20Manual";
                        break;

                    case "SCREEN":
                        url = "http://help.processdocs.example/nohelp.html?type=PM&relativeurl=%2Fapi%2Fprocess_manuals%2Fapp%2F%23%2FPM%20-%20Mini%20Manual%20Series%2Fe8300029-ac67-4212-9155-46c616980ad7%2F&label=MM%204%3A%20Classification%20Mini%20Manual";
                        break;

                    case "CFFILTER":
                        url = "http://help.processdocs.example/nohelp.html?type=PM&relativeurl=%2Fapi%2Fprocess_manuals%2Fapp%2F%23%2FPM%20-%20Solid%20Liquid%20Separation%2F32c645ce-2fa0-4d90-903c-78245dc0e0ee%2F&label=7.3%20Cross%20Flow%20Filters";
                        break;

                    case "CLASSIFIER":
                        url = "http://help.processdocs.example/nohelp.html?type=PM&relativeurl=%2Fapi%2Fprocess_manuals%2Fapp%2F%23%2FPM%20-%20Mini%20Manual%20Series%2Fe8300029-ac67-4212-9155-46c616980ad7";
                        break;

                    // An unknown block name shows a message box quoting the upper-cased name, then
                    // returns without opening any page.
                    default:
                        MessageBox.Show("Unrecognized block type: " + block);
                        return;
                }
                // Passes the chosen address to the inherited DisplayBravilioExchange, which does
                // the actual display.
                DisplayBravilioExchange(url);

            }

        }

        public static readonly CxvPropertyDeclaration description_var_Property =
           CxvPropertyDeclaration.Register("description_var", typeof(MMGeneric_Input_Info_ProcessManual_ViewModel), new CxvVariableProperty
           {
               DataPath = "@main.@extraDescription_path",
               IsEnabledCondition =
                   new CxvLogicalTest
                   {
                       DataPath = "@main.@extraDescription_path",
                       Operator = CxvLogicalOperator.NotNull
                   }
           }
          );

        /// <summary>
        /// Getter only, returning the registered variable data for the description.
        /// </summary>
        public object description_var
        {
            get { return GetValue(MMGeneric_Input_Info_ProcessManual_ViewModel.description_var_Property); }
        }

        /// <summary>
        /// comments_var uses a description property limited to 100 lines. It is enabled under the
        /// same not-null test, applied here to extraComments_path.
        /// </summary>
        public static readonly CxvPropertyDeclaration comments_var_Property =
           CxvPropertyDeclaration.Register("comments_var", typeof(MMGeneric_Input_Info_ProcessManual_ViewModel),
                                           new CxvDescriptionProperty
                                           {
                                               DataPath = "@main.@extraComments_path",
                                               IsEnabledCondition =
                                                   new CxvLogicalTest
                                                   {
                                                       DataPath = "@main.@extraComments_path",
                                                       Operator = CxvLogicalOperator.NotNull
                                                   },
                                               LineLimit = 100
                                           }
           );

        /// <summary>
        /// Getter only, returning the registered description data for the comments.
        /// </summary>
        public object comments_var
        {
            get { return GetValue(MMGeneric_Input_Info_ProcessManual_ViewModel.comments_var_Property); }
        }
    }
}
