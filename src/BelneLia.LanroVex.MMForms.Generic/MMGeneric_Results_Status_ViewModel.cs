/*
 * Provides a run-status tab's view model. Two multi-map properties turn the BLKSTAT and PROPSTAT
 * values under the smain data path into display options, and var_Message wraps the PER_ERROR
 * description under the same path. On the first data update the view model subscribes to
 * UpdateDisplayEvent and picks smain from the main and extra_message_path parameters. Each later
 * display event picks smain again and raises a change for var_Message, and Unload drops the
 * subscription. LinkCommand turns a clicked description link into a node path and navigates there
 * through SerializableCommand, a plain ICommand that forwards to delegates.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using Unity;
using Microsoft.Practices.Composite.Events;
using Microsoft.Practices.Composite.Presentation.Events;
using BelneLia.BravilioCxs.CxsViewModel;
using BelneLia.BravilioCxs.CxsViewModel.ViewDataV2;
using BelneLia.LanroVex.MMControls;
using BelneLia.LanroVex.MMControls.CompositeEvents;
using BelneLia.BravilioCxs;
using BelneLia.WpfControls.Engineering;
using BelneLia.LanroVex.Localization.Properties;
using BelneLia.LanroVex.Localization;

namespace BelneLia.LanroVex.MMForms.Generic {
    public class MMGeneric_Results_Status_ViewModel : MMTabPageViewModel {
        #region Properties
        public static readonly CxvPropertyDeclaration var_Convergence_Property = CxvPropertyDeclaration.Register(
            "var_Convergence", 
            typeof(MMGeneric_Results_Status_ViewModel), 
            new CxvMultiMapProperty() {
                Variables = {
                    new CxvMultiMapVariable() { Name = "var_Convergence_display", DataPath = "@smain.Output.BLKSTAT" }
                },
                Options =  {
                    new CxvMultiMapOption() { 
                        Values = { new CxvMultiMapValue() { Variable = "var_Convergence_display", Value = null }, },
                    },
                    new CxvMultiMapOption() { Display = "Block calculations were completed normally", DisplayResourceKey = "MMGeneric_Results_Status_Convergence_Option_0_Display", Value = "var_Convergence_option_0",
                        Values = { new CxvMultiMapValue() { Variable = "var_Convergence_display", Value = 0 }, },
                    },
                    new CxvMultiMapOption() { Display = "Block calculations were completed with errors", DisplayResourceKey = "MMGeneric_Results_Status_Convergence_Option_1_Display", Value = "var_Convergence_option_1",
                        Values = { new CxvMultiMapValue() { Variable = "var_Convergence_display", Value = 1 }, },
                    },
                    new CxvMultiMapOption() { Display = "Block calculations were completed with warnings", DisplayResourceKey = "MMGeneric_Results_Status_Convergence_Option_2_Display", Value = "var_Convergence_option_2",
                        Values = { new CxvMultiMapValue() { Variable = "var_Convergence_display", Value = 2 }, },
                    },
                }
            });

        public static readonly CxvPropertyDeclaration var_Properties_Property = CxvPropertyDeclaration.Register(
            "var_Properties", 
            typeof(MMGeneric_Results_Status_ViewModel), 
            new CxvMultiMapProperty() {
                Variables = {
                    new CxvMultiMapVariable() { Name = "var_Properties_display", DataPath = "@smain.Output.PROPSTAT" }
                },
                Options =  {
                    new CxvMultiMapOption() { DisplayResourceKey = "MMGeneric_Results_Status_Covergence_Option_None_Display",
                        Values = { new CxvMultiMapValue() { Variable = "var_Properties_display", Value = null }, },
                    },
                    new CxvMultiMapOption() { Display = "Property calculations were completed normally", DisplayResourceKey = "MMGeneric_Results_Status_Properties_Option_0_Display", Value = "var_Properties_option_0",
                        Values = { new CxvMultiMapValue() { Variable = "var_Properties_display", Value = 0 }, },
                    },
                    new CxvMultiMapOption() { Display = "Property calculations were completed with errors", DisplayResourceKey = "MMGeneric_Results_Status_Properties_Option_1_Display", Value = "var_Properties_option_1",
                        Values = { new CxvMultiMapValue() { Variable = "var_Properties_display", Value = 1 }, },
                    },
                    new CxvMultiMapOption() { Display = "Property calculations were completed with warnings", DisplayResourceKey = "MMGeneric_Results_Status_Properties_Option_2_Display", Value = "var_Properties_option_2",
                        Values = { new CxvMultiMapValue() { Variable = "var_Properties_display", Value = 2 }, },
                    },
                }
            });

        /// <summary>
        /// Cached result of Header; it is only assigned when the product code is 1 or 2.
        /// </summary>
        private string _header;
        /// <summary>
        /// Created on the first read of LinkCommand and reused afterwards.
        /// </summary>
        private ICommand _linkCommand;

        #endregion

        #region Methods

        /// <summary>
        /// Override the base method to unsubscribe the update display event.
        /// </summary>
        public override void Unload() {
            // Removes the handler that OnUpdateData subscribes on the initial update, so a display
            // event no longer reaches an unloaded page. It is skipped when no container is set,
            // which matches the subscribe side.
            base.Unload();

            if (UnityContainer != null) {
                UnityContainer.Resolve<IEventAggregator>().GetEvent<UpdateDisplayEvent>().Unsubscribe(this.OnUpdateDisplayEvent);
            }
        }

        /// <summary>
        /// Override the OnUpdateData method to setup the data binding based on the message path
        /// </summary>
        protected override void OnUpdateData() {
            // The subscription and the first choice of smain happen once. Later changes to smain
            // come through OnUpdateDisplayEvent instead.
            if (this.IsInitialUpdate) {
                // Subscribe the event when Initial Update Data.
                if (UnityContainer != null) {
                    UnityContainer.Resolve<IEventAggregator>().GetEvent<UpdateDisplayEvent>().Subscribe(this.OnUpdateDisplayEvent);
                }

                // Chooses the record that smain points to. With no extra_message_path and a main
                // of "Top.appModelV8.Results Summary", extra_message_path is set to "Run-Status"
                // first, because the expansion on the next line refers to @extra_message_path.
                // With no extra_message_path and any other main, smain is main itself. Otherwise
                // smain expands "@main.@extra_message_path".
                if (string.IsNullOrEmpty(CxsConverter.ValueToString(this.ResolveParameter("extra_message_path")))) {
                    if (CxsConverter.ValueToString(this.ResolveParameter("main")) == "Top.appModelV8.Results Summary") {
                        this.ResolveUpdateParameter("extra_message_path", "Run-Status");
                        this.ResolveUpdateParameter("smain", this.ExpandDataPath("@main.@extra_message_path"));
                    }
                    else {
                        this.ResolveUpdateParameter("smain", this.ResolveParameter("main"));
                    }
                }
                else {
                    this.ResolveUpdateParameter("smain", this.ExpandDataPath("@main.@extra_message_path"));
                }                
            }

            // Runs after smain has been chosen.
            base.OnUpdateData();
        }

        /// <summary>
        /// Event handler for UpdateDisplayEvent, it resets the smain parameter
        /// </summary>
        private void OnUpdateDisplayEvent(UpdateDisplayEventArgs args) {
            // Repeats the choice made in OnUpdateData, but for the Results Summary case it expands
            // the literal "@main.Run-Status" and does not write extra_message_path.
            if (string.IsNullOrEmpty(CxsConverter.ValueToString(this.ResolveParameter("extra_message_path")))) {
                if (CxsConverter.ValueToString(this.ResolveParameter("main")) == "Top.appModelV8.Results Summary") {
                    this.ResolveUpdateParameter("smain", this.ExpandDataPath("@main.Run-Status"));
                }
                else {
                    this.ResolveUpdateParameter("smain", this.ResolveParameter("main"));
                }
            }
            else {
                this.ResolveUpdateParameter("smain", this.ExpandDataPath("@main.@extra_message_path"));
            }
            // var_Message builds a new wrapper on each read. Raising its change makes the view
            // read it again against the smain chosen above.
            this.OnPropertyChanged("var_Message");
        }
        #endregion

        #region Public Accessors

        /// <summary>
        /// Provide public property to get var_Convergence
        /// </summary>
        public object var_Convergence {
            // Returns the value produced by the multi-map declaration above, not the raw BLKSTAT
            // number.
            get { return GetValue(var_Convergence_Property); }
        }

        /// <summary>
        /// Provide public property to get var_Properties
        /// </summary>
        public object var_Properties {
            get { return GetValue(var_Properties_Property); }
        }

        /// <summary>
        /// Provide public property to get var_Message
        /// </summary>
        public object var_Message {
            // A new CxvDescriptionPropertyDataV2 is built on every get, so no state from an
            // earlier smain is held between reads.
            get { return new CxvDescriptionPropertyDataV2(this, new CxvDescriptionProperty(){DataPath="@smain.Output.PER_ERROR", IsReadOnly = true, IsCalculated = true}); /*Force Calculated property. Usually simulation engine update record, we need GUI to update block node*/ }
        }

        public string Header {
            get {
                // Product code 1 and 2 each select a resource string. For any other code, the last
                // header chosen is returned, or null if none was chosen yet.
                if (GetProductCode() == 1) {
                    _header = Resources.MMGeneric_Results_Status_ViewModel__Header_LanroVexMessages;
                }
                if (GetProductCode() == 2) {
                    _header = Resources.MMGeneric_Results_Status_ViewModel__Header_BravilioPropertiesMessages;
                }
                return _header;
            }
        }

        public ICommand LinkCommand {
            get {
                if (_linkCommand == null) {
                    // No can-execute predicate is given, so CanExecute always returns true.
                    _linkCommand = new SerializableCommand(this.LinkCommandExecuted);
                }
                return _linkCommand;
            }
        }

        private void LinkCommandExecuted(object args) {
            // Arguments that are not DescriptionHyperlinkArgs are ignored. The method first
            // rewrites ObjectType and chooses nodeType, then builds a path from ObjectType,
            // ObjectId and nodeType, and navigates to it.
            DescriptionHyperlinkArgs linkArgs = args as DescriptionHyperlinkArgs;
            if (linkArgs != null) {
                String nodeType = ApwnResources.BrowserResults;    
                // Maps record type names to the names used in the node path. For example,
                // "Properties.Estimation" becomes "Estimation". Only Analysis also changes
                // nodeType.
                if (linkArgs.ObjectType.StartsWith("Components.PetroCharacterization")) {
                    linkArgs.ObjectType = "Components.Petro Characterization";
                }
                else if (linkArgs.ObjectType == "Properties.Estimation") {
                    linkArgs.ObjectType = "Estimation";
                }
                else if (linkArgs.ObjectType == "Properties.Analysis" || linkArgs.ObjectType == "Analysis") {
                    linkArgs.ObjectType = "Analysis";
                    nodeType = ApwnResources.BrowserInput;
                }
                else if (linkArgs.ObjectType == "Properties.Regression") {
                    linkArgs.ObjectType = "Regression";
                }
                else if (linkArgs.ObjectType == "Sensors") {
                    nodeType = "Setup";
                }
                else if (linkArgs.ObjectType == "Flowsheeting Options.Pres-Relief") {
                    // The state decides between steady-state and dynamic result nodes. For an
                    // undotted id "PR1" the path is "Top.appModelV8.Flowsheeting
                    // Options.Pres-Relief.PR1.CC Nodes.STATERESUL".
                    String statePath = "";
                    if (!linkArgs.ObjectId.Contains('.')) {
                        statePath = String.Format("Top.appModelV8.Flowsheeting Options.Pres-Relief.{0}.CC Nodes.STATERESUL", linkArgs.ObjectId);
                    }
                    else {
                        // A dotted id is a path through nested blocks. For "H1.H2.PR1", H1 gets
                        // ".Data.Blocks." and H2 gets ".Data.", and PR1 names the relief object.
                        String[] processes = linkArgs.ObjectId.Trim().Split('.');
                        System.Text.StringBuilder builder = new System.Text.StringBuilder("Top.appModelV8.Blocks.", 100);
                        // The id contains a dot here, so processes has at least two entries and
                        // processes.Length - 2 is zero or more.
                        for (int i = 0; i < processes.Length - 1; i++) {
                            builder.Append(processes[i]);
                            builder.Append(".");
                            builder.Append(i == processes.Length - 2 ? "Data" : "Data.Blocks");
                            builder.Append(".");
                        }
                        builder.AppendFormat("Flowsheeting Options.Pres-Relief.{0}.CC Nodes.STATERESUL", processes[processes.Length - 1]);
                        statePath = builder.ToString();
                    }
                    int? state = CxsConverter.ValueToInt32(ExpandDataPathAndGet(statePath, "value"));
                    // A missing value or 0 selects dynamic results. Any other value selects
                    // steady-state results.
                    if (state.HasValue && state.Value != 0) {
                        nodeType = ApwnResources.BrowserSteadyStateResults;
                    }
                    else {
                        nodeType = ApwnResources.BrowserDynamicResults;
                    }
                }
                // This check runs after the chain above, so a HeatX record overrides any nodeType
                // chosen there, including the Pres-Relief one.
                if (linkArgs.RecordType == "HeatX") {
                    nodeType = "Thermal Results";
                }
                // An undotted id gives "ObjectType.ObjectId.nodeType", for example
                // "Regression.R1." followed by the node type. Batch-Options records always go to
                // the fixed "Convergence.Batch-Options.Results" node with no tab header.
                if (!linkArgs.ObjectId.Contains('.')) {
                    if (linkArgs.RecordType != "Convergence.Batch-Options") {
                        this.GoToNode(String.Format("{0}.{1}.{2}", linkArgs.ObjectType, linkArgs.ObjectId, nodeType), ApwnResources.StatusTabHeader, true);
                    }
                    else {
                        this.GoToNode("Convergence.Batch-Options.Results", null, true);
                    }
                }
                else {
                    // A dotted id names nested blocks. For "H1.H2.B3" with ObjectType
                    // "Regression", the prefix becomes
                    // "Simulation!Blocks.H1.Blocks.H2.Regression.", and "B3." plus nodeType is
                    // appended. For Batch-Options, "Results" is appended instead and B3 is left
                    // out.
                    System.Text.StringBuilder builder = new System.Text.StringBuilder("Simulation!Blocks.", 100);
                    String[] processes = linkArgs.ObjectId.Trim().Split('.');
                    for (int i = 0; i < processes.Length - 1; i++) {
                        builder.Append(processes[i]);
                        builder.Append(".");
                        builder.Append(i == processes.Length - 2 ? linkArgs.ObjectType : "Blocks");
                        builder.Append(".");
                    }
                    if (linkArgs.RecordType != "Convergence.Batch-Options") {
                        builder.Append(processes[processes.Length - 1]);
                        builder.Append(".");
                        builder.Append(nodeType);
                        this.GoToNode(builder.ToString(), ApwnResources.StatusTabHeader, true);
                    }
                    else {
                        builder.Append("Results");
                        this.GoToNode(builder.ToString(), null, true);
                    }
                }
            }
        }

        #endregion
    }

    /// <summary>
    /// An ICommand built from an execute delegate and an optional can-execute predicate.
    /// </summary>
    public class SerializableCommand : ICommand {
        private readonly Action<object> _executeMethod;
        private readonly Predicate<object> _canExecuteMethod;

        public SerializableCommand(Action<object> executeMethod) : this(executeMethod, null) {
        }

        public SerializableCommand(Action<object> executeMethod, Predicate<object> canExecuteMethod) {
            this._executeMethod = executeMethod;
            this._canExecuteMethod = canExecuteMethod;
        }

        public event EventHandler CanExecuteChanged;

        public bool CanExecute(object args) {
            // A missing predicate means the command can always execute.
            return (this._canExecuteMethod == null) || this._canExecuteMethod(args);
        }

        /// <summary>
        /// CanExecuteChanged is raised only when this method is called, with this as the sender and
        /// null event arguments.
        /// </summary>
        public void OnCanExecuteChanged() {
            if (this.CanExecuteChanged != null) {
                this.CanExecuteChanged(this, null);
            }
        }

        public void Execute(object args) {
            // A null execute delegate makes Execute do nothing.
            if (this._executeMethod != null) {
                this._executeMethod(args);
            }
        }
    }
}
