// Stand-in for the simulator's forms framework (BelneLia.LanroVex.MMControls): the view-model base
// that evaluates registered declarations against the host's data tree. Only the members the pages
// call. It touches no WPF type, so view models built on it run without WPF.
using System;
using System.Collections.Generic;
using System.Linq;
using BelneLia.BravilioCxs;
using BelneLia.BravilioCxs.CxsViewModel;
using BelneLia.BravilioCxs.CxsViewModel.ViewData;
using Unity;

namespace BelneLia.LanroVex.MMControls
{
    /// <summary>
    /// Base of page and row view models. Parameters are looked up on the view model, then on its
    /// parents; the page's parameters are the form's, given by the host when it attaches the page.
    /// Data paths expand "@name" to a parameter's value or, failing that, to the data path of the
    /// registered property of that name.
    /// </summary>
    public class MMViewModel : CxvViewModel
    {
        private readonly Dictionary<CxvPropertyBase, object> _data = new Dictionary<CxvPropertyBase, object>();
        private IDictionary<string, object> _parameters = new Dictionary<string, object>();
        private MMHost _host;
        private object _view;
        private bool _updated;

        public MMViewModel()
        {
        }

        /// <summary>
        /// The owner: a row's page view model, or what the host attached a page under.
        /// </summary>
        public object Parent { get; set; }

        /// <summary>
        /// The view showing this view model; setting it calls OnViewChanged.
        /// </summary>
        public object View
        {
            get { return _view; }
            set
            {
                _view = value;
                OnViewChanged();
            }
        }

        /// <summary>
        /// True while the first OnUpdateData runs.
        /// </summary>
        public bool IsInitialUpdate { get; private set; }

        /// <summary>
        /// The host's unit conversions.
        /// </summary>
        public AdbUnitsProvider AdbUnitsProvider
        {
            get { return Host.Units; }
        }

        /// <summary>
        /// Direct reads of the host's data tree.
        /// </summary>
        public CxsProvider ResolvedCxsProvider
        {
            get { return new CxsProvider(Host.Data); }
        }

        internal MMHost Host
        {
            get
            {
                if (_host != null)
                {
                    return _host;
                }
                MMViewModel parent = Parent as MMViewModel;
                return parent != null ? parent.Host : MMHost.Current;
            }
        }

        internal virtual bool ReceivesUpdates
        {
            get { return true; }
        }

        internal override IUnityContainer ParentContainer()
        {
            MMViewModel parent = Parent as MMViewModel;
            return parent != null ? parent.UnityContainer : Host.Container;
        }

        internal void AttachTo(MMHost host, IDictionary<string, object> parameters)
        {
            _host = host;
            _parameters = parameters;
            UnityContainer = host.Container;
        }

        internal object LocalParameter(string name)
        {
            object value;
            return _parameters.TryGetValue(name, out value) ? value : null;
        }

        /// <summary>
        /// The page's refresh. This base binds every registered declaration (creating its data,
        /// and the rows of grids; rows already there are updated too) and tells the view that each
        /// declared property changed.
        /// </summary>
        protected virtual void OnUpdateData()
        {
            foreach (CxvPropertyDeclaration declaration in CxvPropertyDeclaration.GetDeclarations(GetType()))
            {
                CxvVectorProperty vector = declaration.Property as CxvVectorProperty;
                if (vector != null)
                {
                    VectorData(vector).Sync(true);
                }
                else
                {
                    GetValue(declaration);
                }
                OnPropertyChanged(declaration.Name);
            }
        }

        protected virtual void OnViewChanged()
        {
        }

        /// <summary>
        /// Called when a part (e.g. "Value") of a declared property's data changed, by a set or in
        /// the tree. This base tells the view that the property changed.
        /// </summary>
        protected virtual void OnSubPropertyDataChanged(CxvPropertyDeclaration pd, string subPropertyName)
        {
            OnPropertyChanged(pd.Name);
        }

        internal void RaiseSubPropertyDataChanged(CxvPropertyDeclaration pd, string subPropertyName)
        {
            OnSubPropertyDataChanged(pd, subPropertyName);
        }

        /// <summary>
        /// Runs OnUpdateData, with IsInitialUpdate true the first time.
        /// </summary>
        internal void RunUpdate()
        {
            IsInitialUpdate = !_updated;
            try
            {
                OnUpdateData();
            }
            finally
            {
                _updated = true;
                IsInitialUpdate = false;
            }
        }

        internal void ViewChanged()
        {
            OnViewChanged();
        }

        /// <summary>
        /// The data of a declaration now: a CxvVariableData, CxvLogicalPropertyData,
        /// CxvMultiMapPropertyData, CxvVectorPropertyData (a list of row view models) and so on;
        /// for a selector, the data of the first choice whose conditions hold, or null.
        /// </summary>
        public object GetValue(CxvPropertyDeclaration declaration)
        {
            return ValueOf(declaration, declaration.Property);
        }

        private object ValueOf(CxvPropertyDeclaration declaration, CxvPropertyBase property)
        {
            CxvPropertySelector selector = property as CxvPropertySelector;
            if (selector != null)
            {
                CxvPropertyChoice choice = selector.Choices.FirstOrDefault(c => c.Conditions.All(Evaluate));
                return choice == null ? null : ValueOf(declaration, choice.Property);
            }
            CxvVectorProperty vector = property as CxvVectorProperty;
            if (vector != null)
            {
                CxvVectorPropertyData rows = VectorData(vector);
                rows.Sync(false);
                return rows;
            }
            object data;
            if (!_data.TryGetValue(property, out data))
            {
                data = CreateData(declaration, property);
                _data[property] = data;
            }
            return data;
        }

        private object CreateData(CxvPropertyDeclaration declaration, CxvPropertyBase property)
        {
            if (property is CxvVariableProperty)
            {
                return new CxvVariableData(this, declaration, (CxvVariableProperty)property);
            }
            if (property is CxvLogicalProperty)
            {
                return new CxvLogicalPropertyData(this, declaration, (CxvLogicalProperty)property);
            }
            if (property is CxvMultiMapProperty)
            {
                return new CxvMultiMapPropertyData(this, declaration, (CxvMultiMapProperty)property);
            }
            if (property is CxvParameterProperty)
            {
                return new CxvParameterPropertyData(this, declaration, (CxvParameterProperty)property);
            }
            if (property is CxvBooleanProperty)
            {
                return new CxvBooleanPropertyData(this, declaration, (CxvBooleanProperty)property);
            }
            if (property is CxvDescriptionProperty)
            {
                return new CxvDescriptionPropertyData(this, declaration, (CxvDescriptionProperty)property);
            }
            if (property is CxvTabItemProperty)
            {
                return new CxvTabItemPropertyData(this, declaration, (CxvTabItemProperty)property);
            }
            return new CxvConditionPropertyData(this, declaration, property);
        }

        private CxvVectorPropertyData VectorData(CxvVectorProperty vector)
        {
            object data;
            if (!_data.TryGetValue(vector, out data))
            {
                data = new CxvVectorPropertyData(this, vector);
                _data[vector] = data;
            }
            return (CxvVectorPropertyData)data;
        }

        /// <summary>
        /// A new row of a grid: its parent is this view model and its index parameter is set; it
        /// is updated once and told its view changed.
        /// </summary>
        internal MMViewModel CreateRow(Type itemType, string indexName, string index)
        {
            MMViewModel row = (MMViewModel)Activator.CreateInstance(itemType);
            row.Parent = this;
            row._parameters[indexName] = index;
            row.RunUpdate();
            row.ViewChanged();
            return row;
        }

        /// <summary>
        /// Passes a change of the tree to the data made so far, and to the rows of grids.
        /// </summary>
        internal void OnDataChanged(CxsDataChangedEventArgs change)
        {
            if (!ReceivesUpdates)
            {
                return;
            }
            foreach (object data in _data.Values.ToList())
            {
                CxvPropertyData propertyData = data as CxvPropertyData;
                if (propertyData != null)
                {
                    propertyData.OnDataChanged(change);
                }
                CxvVectorPropertyData rows = data as CxvVectorPropertyData;
                if (rows != null)
                {
                    rows.OnDataChanged(change);
                }
            }
        }

        #region Parameters

        /// <summary>
        /// The parameter's value, from this view model or the nearest parent that has it; null
        /// when none has.
        /// </summary>
        public object ResolveParameter(string name)
        {
            for (MMViewModel model = this; model != null; model = model.Parent as MMViewModel)
            {
                object value;
                if (model._parameters.TryGetValue(name, out value))
                {
                    return value;
                }
            }
            return null;
        }

        /// <summary>
        /// Sets the parameter where it is found (this view model or a parent), or else on the page,
        /// i.e. among the form's parameters.
        /// </summary>
        public void ResolveUpdateParameter(string name, object value)
        {
            MMViewModel top = this;
            for (MMViewModel model = this; model != null; model = model.Parent as MMViewModel)
            {
                if (model._parameters.ContainsKey(name))
                {
                    model._parameters[name] = value;
                    return;
                }
                top = model;
            }
            top._parameters[name] = value;
        }

        private string ParameterName(CxvPropertyDeclaration declaration, CxvParameterProperty property)
        {
            string name = property.Parameter ?? declaration.Name;
            return string.Join(".", name.Split('.').Select(p => p.StartsWith("@") ? CxsConverter.ValueToString(ResolveParameter(p.Substring(1))) : p).ToArray());
        }

        internal object ResolveParameterProperty(CxvPropertyDeclaration declaration, CxvParameterProperty property)
        {
            string name = ParameterName(declaration, property);
            return property.IsLocal ? LocalParameter(name) : ResolveParameter(name);
        }

        internal void UpdateParameterProperty(CxvPropertyDeclaration declaration, CxvParameterProperty property, object value)
        {
            string name = ParameterName(declaration, property);
            if (property.IsLocal)
            {
                _parameters[name] = value;
            }
            else
            {
                ResolveUpdateParameter(name, value);
            }
        }

        #endregion

        #region Data paths

        /// <summary>
        /// The path with each "@name" segment replaced; null when a name has no value.
        /// </summary>
        public string ExpandDataPath(string path)
        {
            if (path == null)
            {
                return null;
            }
            List<string> parts = new List<string>();
            foreach (KeyValuePair<string, bool> segment in CxsDataTree.Segments(path))
            {
                string text = segment.Key;
                if (text.StartsWith("@"))
                {
                    text = ExpandName(text.Substring(1));
                    if (string.IsNullOrEmpty(text))
                    {
                        return null;
                    }
                }
                parts.Add(segment.Value ? CxsDataTree.Quote(text) : text);
            }
            return string.Join(".", parts.ToArray());
        }

        private string ExpandName(string name)
        {
            object value = ResolveParameter(name);
            if (value != null)
            {
                return CxsConverter.ValueToString(value);
            }
            for (MMViewModel model = this; model != null; model = model.Parent as MMViewModel)
            {
                CxvPropertyDeclaration declaration = CxvPropertyDeclaration.GetDeclarations(model.GetType()).FirstOrDefault(d => d.Name == name);
                if (declaration != null)
                {
                    string dataPath = DataPathOf(declaration.Property);
                    return dataPath == null || dataPath.StartsWith("@" + name) ? null : model.ExpandDataPath(dataPath);
                }
            }
            return null;
        }

        private static string DataPathOf(CxvPropertyBase property)
        {
            if (property is CxvVariableProperty)
            {
                return ((CxvVariableProperty)property).DataPath;
            }
            if (property is CxvDescriptionProperty)
            {
                return ((CxvDescriptionProperty)property).DataPath;
            }
            if (property is CxvBooleanProperty)
            {
                return ((CxvBooleanProperty)property).DataPath;
            }
            return null;
        }

        internal CxsNode FindNode(string path)
        {
            string expanded = ExpandDataPath(path);
            return expanded == null ? null : Host.Data.Find(expanded);
        }

        /// <summary>
        /// An attribute of the node at the expanded path; null when there is no such node.
        /// </summary>
        public object ExpandDataPathAndGet(string path, string attribute)
        {
            string expanded = ExpandDataPath(path);
            return expanded == null ? null : Host.Data.Get(expanded, attribute);
        }

        /// <summary>
        /// As ExpandDataPathAndGet; the argument goes with the attribute (e.g. an action for
        /// "action_status"), and the watch, if given, is told of the change of that attribute.
        /// </summary>
        public object ExpandDataPathAndGet(string path, string attribute, object argument, CxvPropertyWatch watch)
        {
            string expanded = ExpandDataPath(path);
            if (expanded == null)
            {
                return null;
            }
            if (watch != null)
            {
                watch.Add(Host.Data, expanded, attribute);
            }
            return argument == null ? Host.Data.Get(expanded, attribute) : ResolvedCxsProvider.BatchGet(expanded, attribute, CxsConverter.ValueToString(argument));
        }

        /// <summary>
        /// Sets an attribute of the node at the expanded path, creating the node when missing.
        /// </summary>
        public void ExpandDataPathAndSet(string path, string attribute, object value)
        {
            string expanded = ExpandDataPath(path);
            if (expanded == null)
            {
                throw new ArgumentException("The data path does not expand: " + path, "path");
            }
            Host.Data.Set(expanded, attribute, value);
        }

        /// <summary>
        /// Reads a dotted path of this view model's properties, e.g. "txtName_var1.Value".
        /// </summary>
        public object ResolveViewPropertyPath(string path)
        {
            return PropertyPath.Resolve(this, path);
        }

        #endregion

        #region Logical tests

        internal bool Evaluate(CxvLogicalProperty property)
        {
            if (property.Tests.Count == 0)
            {
                return Evaluate(property.OwnTest());
            }
            bool result = property.Operator == CxvLogicalOperator.Or ? property.Tests.Any(Evaluate) : property.Tests.All(Evaluate);
            if (property.Value is bool)
            {
                return result == (bool)property.Value;
            }
            return result;
        }

        internal bool Evaluate(CxvLogicalTest test)
        {
            object actual = null;
            CxsNode node = null;
            if (test.DataPath != null)
            {
                node = FindNode(test.DataPath);
                actual = node == null ? null : node.Get(test.DataAttribute ?? "value");
            }
            else if (test.Parameter != null)
            {
                actual = ResolveParameter(test.Parameter);
            }
            else if (test.PropertyPath != null)
            {
                actual = ResolveViewPropertyPath(test.PropertyPath);
            }
            object expected = test.Value;
            if (!test.HasOperator && expected == null)
            {
                return !IsMissing(actual);
            }
            switch (test.Operator)
            {
                case CxvLogicalOperator.Equal:
                case CxvLogicalOperator.Equals:
                case CxvLogicalOperator.EqualTo:
                case CxvLogicalOperator.IsEqual:
                case CxvLogicalOperator.LTEqual:
                case CxvLogicalOperator.JustOne:
                    return (test.DataPath != null && HasAction(node, expected)) || AreEqual(actual, expected);
                case CxvLogicalOperator.NotEqual:
                case CxvLogicalOperator.NotEquals:
                case CxvLogicalOperator.NotEqualTo:
                case CxvLogicalOperator.Not:
                    return !AreEqual(actual, expected);
                case CxvLogicalOperator.Null:
                case CxvLogicalOperator.IsNull:
                case CxvLogicalOperator.LTIsEmpty:
                    return IsMissing(actual);
                case CxvLogicalOperator.GreaterThan:
                    return !IsMissing(actual) && Compare(actual, expected) > 0;
                case CxvLogicalOperator.GreaterThanOrEqual:
                    return !IsMissing(actual) && Compare(actual, expected) >= 0;
                case CxvLogicalOperator.Contains:
                case CxvLogicalOperator.CanInvoke:
                case CxvLogicalOperator.CanPerformAction:
                case CxvLogicalOperator.IsCapability:
                    if (test.DataPath != null)
                    {
                        return HasAction(node, expected);
                    }
                    return actual != null && expected != null && CxsConverter.ValueToString(actual).Contains(CxsConverter.ValueToString(expected));
                default:
                    return !IsMissing(actual);
            }
        }

        /// <summary>
        /// Whether the node's "actions" hold the action.
        /// </summary>
        private static bool HasAction(CxsNode node, object action)
        {
            if (node == null || action == null)
            {
                return false;
            }
            string[] actions = CxsConverter.ValueToStringArray(node.Get("actions"));
            return actions != null && actions.Contains(CxsConverter.ValueToString(action));
        }

        private static bool IsMissing(object value)
        {
            return value == null || value is DBNull || (value is string && ((string)value).Length == 0);
        }

        /// <summary>
        /// Equality of data values: missing values (null, DBNull, "") are equal to each other;
        /// numbers and numeric text compare by value; otherwise the text must match.
        /// </summary>
        internal static bool AreEqual(object a, object b)
        {
            if (IsMissing(a) || IsMissing(b))
            {
                return IsMissing(a) && IsMissing(b);
            }
            if (a is bool || b is bool)
            {
                return CxsConverter.ValueToBoolean(a) == CxsConverter.ValueToBoolean(b);
            }
            if (a is Enum || b is Enum)
            {
                return a.Equals(b) || CxsConverter.ValueToString(a) == CxsConverter.ValueToString(b);
            }
            double? x = CxsConverter.ValueToDouble(a);
            double? y = CxsConverter.ValueToDouble(b);
            if (x.HasValue && y.HasValue)
            {
                return x.Value == y.Value;
            }
            return string.Equals(CxsConverter.ValueToString(a), CxsConverter.ValueToString(b), StringComparison.Ordinal);
        }

        private static int Compare(object a, object b)
        {
            double? x = CxsConverter.ValueToDouble(a);
            double? y = CxsConverter.ValueToDouble(b);
            if (x.HasValue && y.HasValue)
            {
                return x.Value.CompareTo(y.Value);
            }
            return string.CompareOrdinal(CxsConverter.ValueToString(a), CxsConverter.ValueToString(b));
        }

        #endregion

        #region Host operations

        /// <summary>
        /// Marks the block active or not in its "status_code" (0x2000 enabled, 0x1000 disabled).
        /// </summary>
        public void ActivateOrDeactivateBlockNode(string path, bool active)
        {
            Host.ActivateOrDeactivateBlockNode(path, active);
        }

        /// <summary>
        /// Refreshes what the views show and publishes UpdateDisplayEvent.
        /// </summary>
        public void UpdateDisplay(object arg = null)
        {
            Host.UpdateDisplay();
        }

        #endregion
    }
}
