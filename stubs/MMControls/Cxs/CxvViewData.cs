// Stand-in for the simulator's view-model layer (BelneLia.BravilioCxs.CxsViewModel.ViewData and
// .ViewDataV2): the data objects GetValue returns for each kind of property. Each reads the data
// tree through the view model that owns it, so it always shows the tree as it is now.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using BelneLia.LanroVex.MMControls;

namespace BelneLia.BravilioCxs.CxsViewModel.ViewData
{
    /// <summary>
    /// Base of the data objects: the owning view model, the declaration and the visible/enabled
    /// conditions. A data change is told to bindings and to the owner's OnSubPropertyDataChanged.
    /// </summary>
    public abstract class CxvPropertyData : INotifyPropertyChanged
    {
        private bool? _isVisible;

        internal CxvPropertyData(MMViewModel owner, CxvPropertyDeclaration declaration, CxvPropertyBase property)
        {
            Owner = owner;
            Declaration = declaration;
            Property = property;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        internal MMViewModel Owner { get; private set; }

        internal CxvPropertyDeclaration Declaration { get; private set; }

        internal CxvPropertyBase Property { get; private set; }

        /// <summary>
        /// The view model the data belongs to.
        /// </summary>
        public CxvViewModel DataContainer
        {
            get { return Owner; }
        }

        public bool IsVisible
        {
            get { return _isVisible ?? Holds(Property == null ? null : Property.IsVisibleCondition); }
            set { _isVisible = value; }
        }

        public bool IsEnabled
        {
            get { return Holds(Property == null ? null : Property.IsEnabledCondition); }
        }

        private bool Holds(CxvLogicalTest condition)
        {
            return condition == null || Owner == null || Owner.Evaluate(condition);
        }

        protected void RaisePropertyChanged(string propertyName)
        {
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// Tells bindings and the owner that a part of the data changed.
        /// </summary>
        internal void Changed(string subPropertyName)
        {
            RaisePropertyChanged(subPropertyName);
            if (Owner != null && Declaration != null)
            {
                Owner.RaiseSubPropertyDataChanged(Declaration, subPropertyName);
            }
        }

        /// <summary>
        /// Called for each change of the tree; tells the change when it touches this data.
        /// </summary>
        internal virtual void OnDataChanged(CxsDataChangedEventArgs change)
        {
        }

        internal bool IsAt(string dataPath, CxsDataChangedEventArgs change)
        {
            return dataPath != null && Owner.ExpandDataPath(dataPath) == change.Path;
        }
    }

    /// <summary>
    /// A variable: an attribute ("value" unless the declaration says otherwise) of one node, with
    /// its unit ("uom").
    /// </summary>
    public class CxvVariableData : CxvPropertyData
    {
        private bool? _isReadOnly;
        private bool? _isCalculated;

        internal CxvVariableData(MMViewModel owner, CxvPropertyDeclaration declaration, CxvVariableProperty property)
            : base(owner, declaration, property)
        {
        }

        internal CxvVariableProperty Variable
        {
            get { return (CxvVariableProperty)Property; }
        }

        private string Attribute
        {
            get { return Variable.DataAttribute ?? "value"; }
        }

        /// <summary>
        /// The expanded path of the node shown.
        /// </summary>
        public string DataPath
        {
            get { return Variable == null ? null : Owner.ExpandDataPath(Variable.DataPath); }
        }

        public virtual object Value
        {
            get
            {
                object value = Owner.ExpandDataPathAndGet(Variable.DataPath, Attribute);
                if (Variable.DisplayedCase == CxsDisplayedCase.Lower && value is string)
                {
                    return ((string)value).ToLowerInvariant();
                }
                return value;
            }
            set { Owner.ExpandDataPathAndSet(Variable.DataPath, Attribute, value); }
        }

        /// <summary>
        /// The unit; setting it sets the unit of the node and of the extra paths.
        /// </summary>
        public virtual string Units
        {
            get { return CxsConverter.ValueToString(Owner.ExpandDataPathAndGet(Variable.DataPath, "uom")); }
            set
            {
                Owner.ExpandDataPathAndSet(Variable.DataPath, "uom", value);
                foreach (string extraPath in Variable.ExtraDataPaths)
                {
                    Owner.ExpandDataPathAndSet(extraPath, "uom", value);
                }
            }
        }

        /// <summary>
        /// The prompts of the node's options, as the host stored them in "option_prompts".
        /// </summary>
        public IDictionary<string, string> OptionPrompts
        {
            get { return Variable == null ? null : Owner.ExpandDataPathAndGet(Variable.DataPath, "option_prompts") as IDictionary<string, string>; }
        }

        /// <summary>
        /// The node's choices, as the host stored them in "option_list", each shown as itself (what
        /// a combo over the variable lists).
        /// </summary>
        public IList<CxvMultiMapOption> Options
        {
            get
            {
                string[] choices = Variable == null ? null : CxsConverter.ValueToStringArray(Owner.ExpandDataPathAndGet(Variable.DataPath, "option_list"));
                return choices == null ? null : choices.Select(c => new CxvMultiMapOption { Display = c, Value = c }).ToList();
            }
        }

        public bool IsReadOnly
        {
            get { return _isReadOnly ?? (Variable != null && Variable.IsReadOnly); }
            set { _isReadOnly = value; }
        }

        public bool IsCalculated
        {
            get { return _isCalculated ?? (Variable != null && Variable.IsCalculated); }
            set { _isCalculated = value; }
        }

        internal override void OnDataChanged(CxsDataChangedEventArgs change)
        {
            if (IsAt(Variable.DataPath, change))
            {
                if (change.Attribute == Attribute)
                {
                    Changed("Value");
                }
                else if (change.Attribute == "uom")
                {
                    Changed("Units");
                }
            }
        }
    }

    /// <summary>
    /// A variable whose value is kept here, not in the tree.
    /// </summary>
    public class CxvManualVariableData : CxvVariableData
    {
        private object _value;
        private string _units;

        public CxvManualVariableData()
            : base(null, null, null)
        {
        }

        public override object Value
        {
            get { return _value; }
            set
            {
                _value = value;
                RaisePropertyChanged("Value");
            }
        }

        public override string Units
        {
            get { return _units; }
            set { _units = value; }
        }

        public Type ValueType { get; set; }

        public CxsMoniker CxsItemMoniker { get; set; }

        internal override void OnDataChanged(CxsDataChangedEventArgs change)
        {
        }
    }

    /// <summary>
    /// The result of a logical property, evaluated on each read.
    /// </summary>
    public class CxvLogicalPropertyData : CxvPropertyData
    {
        internal CxvLogicalPropertyData(MMViewModel owner, CxvPropertyDeclaration declaration, CxvLogicalProperty property)
            : base(owner, declaration, property)
        {
        }

        public bool Value
        {
            get { return Owner.Evaluate((CxvLogicalProperty)Property); }
        }

        internal override void OnDataChanged(CxsDataChangedEventArgs change)
        {
            RaisePropertyChanged("Value");
        }
    }

    /// <summary>
    /// A multimap: the option whose values all match its variables. Setting Value (an option's
    /// Value) writes that option's values.
    /// </summary>
    public class CxvMultiMapPropertyData : CxvPropertyData
    {
        internal CxvMultiMapPropertyData(MMViewModel owner, CxvPropertyDeclaration declaration, CxvMultiMapProperty property)
            : base(owner, declaration, property)
        {
        }

        private CxvMultiMapProperty MultiMap
        {
            get { return (CxvMultiMapProperty)Property; }
        }

        public IList<CxvMultiMapOption> Options
        {
            get { return MultiMap.Options; }
        }

        public CxvMultiMapOption SelectedOption
        {
            get
            {
                foreach (CxvMultiMapOption option in MultiMap.Options)
                {
                    bool matches = true;
                    foreach (CxvMultiMapValue optionValue in option.Values)
                    {
                        CxvMultiMapVariable variable = FindVariable(optionValue.Variable);
                        object actual = variable == null ? null : Owner.ExpandDataPathAndGet(variable.DataPath, "value");
                        if (!MMViewModel.AreEqual(actual, optionValue.Value))
                        {
                            matches = false;
                            break;
                        }
                    }
                    if (matches)
                    {
                        return option;
                    }
                }
                return null;
            }
        }

        public string Value
        {
            get
            {
                CxvMultiMapOption selected = SelectedOption;
                return selected == null ? null : selected.Value;
            }
            set
            {
                CxvMultiMapOption option = MultiMap.Options.FirstOrDefault(o => o.Value == value);
                if (option == null)
                {
                    return;
                }
                foreach (CxvMultiMapValue optionValue in option.Values)
                {
                    CxvMultiMapVariable variable = FindVariable(optionValue.Variable);
                    if (variable != null)
                    {
                        Owner.ExpandDataPathAndSet(variable.DataPath, "value", optionValue.Value);
                    }
                }
            }
        }

        private CxvMultiMapVariable FindVariable(string name)
        {
            return MultiMap.Variables.FirstOrDefault(v => v.Name == name);
        }

        internal override void OnDataChanged(CxsDataChangedEventArgs change)
        {
            if (change.Attribute == "value" && MultiMap.Variables.Any(v => IsAt(v.DataPath, change)))
            {
                Changed("Value");
            }
        }
    }

    /// <summary>
    /// A check box over a node holding TrueValue or FalseValue; any other value reads as
    /// DefaultValue.
    /// </summary>
    public class CxvBooleanPropertyData : CxvPropertyData
    {
        internal CxvBooleanPropertyData(MMViewModel owner, CxvPropertyDeclaration declaration, CxvBooleanProperty property)
            : base(owner, declaration, property)
        {
        }

        private CxvBooleanProperty BooleanProperty
        {
            get { return (CxvBooleanProperty)Property; }
        }

        public bool? Value
        {
            get
            {
                string stored = CxsConverter.ValueToString(Owner.ExpandDataPathAndGet(BooleanProperty.DataPath, "value"));
                if (stored != null && stored == BooleanProperty.TrueValue)
                {
                    return true;
                }
                if (stored != null && stored == BooleanProperty.FalseValue)
                {
                    return false;
                }
                return BooleanProperty.DefaultValue;
            }
            set
            {
                if (value.HasValue)
                {
                    Owner.ExpandDataPathAndSet(BooleanProperty.DataPath, "value", value.Value ? BooleanProperty.TrueValue : BooleanProperty.FalseValue);
                }
            }
        }

        internal override void OnDataChanged(CxsDataChangedEventArgs change)
        {
            if (change.Attribute == "value" && IsAt(BooleanProperty.DataPath, change))
            {
                Changed("Value");
            }
        }
    }

    /// <summary>
    /// A form parameter shown as a value.
    /// </summary>
    public class CxvParameterPropertyData : CxvPropertyData
    {
        internal CxvParameterPropertyData(MMViewModel owner, CxvPropertyDeclaration declaration, CxvParameterProperty property)
            : base(owner, declaration, property)
        {
        }

        private CxvParameterProperty Parameter
        {
            get { return (CxvParameterProperty)Property; }
        }

        public object Value
        {
            get { return Owner.ResolveParameterProperty(Declaration, Parameter); }
            set
            {
                Owner.UpdateParameterProperty(Declaration, Parameter, value);
                Changed("Value");
            }
        }
    }

    /// <summary>
    /// A multi-line text at a node.
    /// </summary>
    public class CxvDescriptionPropertyData : CxvPropertyData
    {
        internal CxvDescriptionPropertyData(MMViewModel owner, CxvPropertyDeclaration declaration, CxvDescriptionProperty property)
            : base(owner, declaration, property)
        {
        }

        private CxvDescriptionProperty Description
        {
            get { return (CxvDescriptionProperty)Property; }
        }

        public object Value
        {
            get { return Owner.ExpandDataPathAndGet(Description.DataPath, "value"); }
            set { Owner.ExpandDataPathAndSet(Description.DataPath, "value", value); }
        }

        internal override void OnDataChanged(CxsDataChangedEventArgs change)
        {
            if (change.Attribute == "value" && IsAt(Description.DataPath, change))
            {
                Changed("Value");
            }
        }
    }

    /// <summary>
    /// A tab's state (see CxvTabItemProperty).
    /// </summary>
    public class CxvTabItemPropertyData : CxvPropertyData
    {
        internal CxvTabItemPropertyData(MMViewModel owner, CxvPropertyDeclaration declaration, CxvTabItemProperty property)
            : base(owner, declaration, property)
        {
        }

        private CxvTabItemProperty TabItem
        {
            get { return (CxvTabItemProperty)Property; }
        }

        public bool IsComplete
        {
            get { return TabItem.CompleteDataPaths.Count > 0 && TabItem.CompleteDataPaths.All(HoldsAt); }
        }

        public bool IsEntered
        {
            get { return TabItem.EnteredDataPaths.Any(HoldsAt); }
        }

        public bool IsAccessible
        {
            get { return TabItem.AccessibleDataPaths.All(HoldsAt); }
        }

        private bool HoldsAt(string dataPath)
        {
            return Owner.Evaluate(new CxvLogicalTest { DataPath = dataPath });
        }

        internal override void OnDataChanged(CxsDataChangedEventArgs change)
        {
            RaisePropertyChanged("IsComplete");
            RaisePropertyChanged("IsEntered");
            RaisePropertyChanged("IsAccessible");
        }
    }

    /// <summary>
    /// A group box or a command button: only its visible and enabled conditions.
    /// </summary>
    public class CxvConditionPropertyData : CxvPropertyData
    {
        internal CxvConditionPropertyData(MMViewModel owner, CxvPropertyDeclaration declaration, CxvPropertyBase property)
            : base(owner, declaration, property)
        {
        }

        internal override void OnDataChanged(CxsDataChangedEventArgs change)
        {
            RaisePropertyChanged("IsVisible");
            RaisePropertyChanged("IsEnabled");
        }
    }

    /// <summary>
    /// A grid: one row view model per index, kept across reads while its index stays.
    /// </summary>
    public class CxvVectorPropertyData : ObservableCollection<MMViewModel>
    {
        internal CxvVectorPropertyData(MMViewModel owner, CxvVectorProperty property)
        {
            Owner = owner;
            Vector = property;
        }

        internal MMViewModel Owner { get; private set; }

        internal CxvVectorProperty Vector { get; private set; }

        public bool IsVisible
        {
            get { return Vector.IsVisibleCondition == null || Owner.Evaluate(Vector.IsVisibleCondition); }
        }

        public bool IsEnabled
        {
            get { return Vector.IsEnabledCondition == null || Owner.Evaluate(Vector.IsEnabledCondition); }
        }

        /// <summary>
        /// The index of each row now, in order.
        /// </summary>
        internal IList<string> Indexes()
        {
            CxvIndexBasisBase basis = Vector.IndexBasis;
            CxsNode node = Owner.FindNode(basis.DataPath);
            if (node != null && basis is CxvSecondLevelChildCountIndexBasis)
            {
                IList<CxsNode> first = node.VisibleChildren;
                node = first.Count > 0 ? first[0] : null;
            }
            if (node == null)
            {
                return new List<string>();
            }
            IList<CxsNode> children = node.VisibleChildren;
            return Enumerable.Range(0, children.Count).Select(i => basis.UseChildId ? children[i].Id : "#" + i).ToList();
        }

        /// <summary>
        /// Brings the rows in line with the tree: a new index gets a new row view model (updated
        /// once and given its view), a gone index loses its row. With updateRows the rows kept are
        /// updated as well.
        /// </summary>
        internal void Sync(bool updateRows)
        {
            IList<string> indexes = Indexes();
            string name = Vector.IndexBasis.Name;
            List<MMViewModel> kept = new List<MMViewModel>();
            List<MMViewModel> rows = new List<MMViewModel>();
            foreach (string index in indexes)
            {
                MMViewModel row = this.FirstOrDefault(r => Equals(r.LocalParameter(name), index));
                if (row != null)
                {
                    kept.Add(row);
                }
                else
                {
                    row = Owner.CreateRow(Vector.ItemType, name, index);
                }
                rows.Add(row);
            }
            if (!rows.SequenceEqual(this))
            {
                Clear();
                foreach (MMViewModel row in rows)
                {
                    Add(row);
                }
            }
            if (updateRows)
            {
                foreach (MMViewModel row in kept)
                {
                    row.RunUpdate();
                }
            }
        }

        internal void OnDataChanged(CxsDataChangedEventArgs change)
        {
            if (change.Attribute == "child_ids" || change.Attribute == "hidden")
            {
                Sync(false);
            }
            foreach (MMViewModel row in this.ToList())
            {
                row.OnDataChanged(change);
            }
        }
    }
}

namespace BelneLia.BravilioCxs.CxsViewModel.ViewDataV2
{
    using BelneLia.BravilioCxs.CxsViewModel.ViewData;

    /// <summary>
    /// A description made on the spot for a view model, not registered.
    /// </summary>
    public class CxvDescriptionPropertyDataV2 : CxvDescriptionPropertyData
    {
        public CxvDescriptionPropertyDataV2(CxvViewModel owner, CxvDescriptionProperty property)
            : base((MMViewModel)owner, null, property)
        {
        }
    }
}
