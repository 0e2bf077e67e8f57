// Stand-in for the simulator's view-model layer (BelneLia.BravilioCxs.CxsViewModel): the property
// declarations the view models register, and the kinds of property they describe. Only the members
// the pages set or read.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace BelneLia.BravilioCxs.CxsViewModel
{
    /// <summary>
    /// A property of a view model type, registered once by name with what it shows.
    /// GetValue on a view model evaluates it against the data tree.
    /// </summary>
    public class CxvPropertyDeclaration
    {
        private static readonly Dictionary<Type, List<CxvPropertyDeclaration>> _registered = new Dictionary<Type, List<CxvPropertyDeclaration>>();

        private CxvPropertyDeclaration(string name, CxvPropertyBase property)
        {
            Name = name;
            Property = property;
        }

        public string Name { get; private set; }

        public CxvPropertyBase Property { get; private set; }

        public static CxvPropertyDeclaration Register(string name, Type ownerType, CxvPropertyBase property)
        {
            CxvPropertyDeclaration declaration = new CxvPropertyDeclaration(name, property);
            lock (_registered)
            {
                List<CxvPropertyDeclaration> list;
                if (!_registered.TryGetValue(ownerType, out list))
                {
                    list = new List<CxvPropertyDeclaration>();
                    _registered[ownerType] = list;
                }
                list.Add(declaration);
            }
            return declaration;
        }

        /// <summary>
        /// The declarations registered for the type and its base types, the type's own first.
        /// </summary>
        public static IList<CxvPropertyDeclaration> GetDeclarations(Type ownerType)
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(ownerType.TypeHandle);
            List<CxvPropertyDeclaration> result = new List<CxvPropertyDeclaration>();
            lock (_registered)
            {
                for (Type type = ownerType; type != null; type = type.BaseType)
                {
                    List<CxvPropertyDeclaration> list;
                    if (_registered.TryGetValue(type, out list))
                    {
                        result.AddRange(list);
                    }
                }
            }
            return result;
        }
    }

    /// <summary>
    /// Base of every kind of property. A condition that is not set always holds.
    /// </summary>
    public abstract class CxvPropertyBase
    {
        public CxvLogicalTest IsVisibleCondition { get; set; }

        public CxvLogicalTest IsEnabledCondition { get; set; }
    }

    /// <summary>
    /// How a variable is exposed; the union of the names the pages use.
    /// </summary>
    public enum CxvVariableTypeCode
    {
        Variable,
        Value,
        String,
        Combo,
        Choice,
        OptionSet,
        Input,
        Status,
        Integer,
        IntegerParameter,
        Num,
        ReadWriteAnyVariable,
        List,
        TranslatedString,
        Enum
    }

    /// <summary>
    /// The letter case a string is shown in: Lower shows it in lower case, the others as stored.
    /// </summary>
    public enum CxsDisplayedCase
    {
        Mixed,
        Lower,
        Configurable
    }

    /// <summary>
    /// One attribute ("value" unless DataAttribute says otherwise) of the node at DataPath.
    /// </summary>
    public class CxvVariableProperty : CxvPropertyBase
    {
        private readonly Collection<string> _extraDataPaths = new Collection<string>();

        public string DataPath { get; set; }

        public string DataAttribute { get; set; }

        public CxvVariableTypeCode ExposeAs { get; set; }

        public bool IsReadOnly { get; set; }

        public bool IsCalculated { get; set; }

        public bool AllowNew { get; set; }

        public CxsDisplayedCase DisplayedCase { get; set; }

        /// <summary>
        /// Further paths shown with the same unit (the unit columns of a row).
        /// </summary>
        public Collection<string> ExtraDataPaths
        {
            get { return _extraDataPaths; }
        }
    }

    /// <summary>
    /// A variable whose tooltip shows the node's sub-object type.
    /// </summary>
    public class CxvCustomTooltipProperty : CxvVariableProperty
    {
        public string SubObjectTypePath { get; set; }
    }

    /// <summary>
    /// A multi-line text at DataPath.
    /// </summary>
    public class CxvDescriptionProperty : CxvPropertyBase
    {
        public string DataPath { get; set; }

        public bool IsReadOnly { get; set; }

        public bool IsCalculated { get; set; }

        public int LineLimit { get; set; }
    }

    /// <summary>
    /// A form parameter. With no Parameter the declaration's own name is the parameter; with
    /// IsLocal it is looked up on the view model itself only. "@name" parts of the name expand.
    /// </summary>
    public class CxvParameterProperty : CxvPropertyBase
    {
        public string Parameter { get; set; }

        public bool IsLocal { get; set; }

        public bool IsReadOnly { get; set; }
    }

    /// <summary>
    /// A check box that stores TrueValue or FalseValue at DataPath.
    /// </summary>
    public class CxvBooleanProperty : CxvPropertyBase
    {
        public string DataPath { get; set; }

        public string TrueValue { get; set; }

        public string FalseValue { get; set; }

        public bool? DefaultValue { get; set; }
    }

    /// <summary>
    /// A command button; IsEnabledCondition says when it can be used.
    /// </summary>
    public class CxvCmdButtonProperty : CxvPropertyBase
    {
    }

    /// <summary>
    /// A group box; IsVisibleCondition says when it shows.
    /// </summary>
    public class CxvGroupBoxProperty : CxvPropertyBase
    {
    }

    /// <summary>
    /// A tab's state: complete when every complete path holds, entered when any entered path
    /// holds, accessible when every accessible path holds. A path holds when its node exists with
    /// a value.
    /// </summary>
    public class CxvTabItemProperty : CxvPropertyBase
    {
        private readonly Collection<string> _complete = new Collection<string>();
        private readonly Collection<string> _entered = new Collection<string>();
        private readonly Collection<string> _accessible = new Collection<string>();

        public ICollection<string> CompleteDataPaths
        {
            get { return _complete; }
        }

        public ICollection<string> EnteredDataPaths
        {
            get { return _entered; }
        }

        public ICollection<string> AccessibleDataPaths
        {
            get { return _accessible; }
        }
    }

    /// <summary>
    /// The operators of logical tests; the union of the names the pages use. Equal, Equals,
    /// EqualTo, IsEqual, LTEqual and JustOne test equality; a test on a DataPath with one of them,
    /// or with Contains, CanInvoke, CanPerformAction or IsCapability, also holds when the node's
    /// "actions" hold the value. And/AND/Or combine a property's tests.
    /// </summary>
    public enum CxvLogicalOperator
    {
        Equal,
        Equals,
        EqualTo,
        IsEqual,
        LTEqual,
        JustOne,
        NotEqual,
        NotEquals,
        NotEqualTo,
        Not,
        Null,
        IsNull,
        LTIsEmpty,
        NotNull,
        IsNotNull,
        LTIsNotEmpty,
        NotMissing,
        GreaterThan,
        GreaterThanOrEqual,
        Contains,
        CanInvoke,
        CanPerformAction,
        IsCapability,
        And,
        AND,
        Or
    }

    /// <summary>
    /// One test of a value: the node at DataPath (its DataAttribute, "value" by default), a form
    /// parameter, or a property of the view model (PropertyPath), against Value. With no operator
    /// the test is for equality, or, with no Value either, for the node existing with a value.
    /// </summary>
    public class CxvLogicalTest
    {
        private CxvLogicalOperator? _operator;

        public string DataPath { get; set; }

        public string DataAttribute { get; set; }

        public string Parameter { get; set; }

        public string PropertyPath { get; set; }

        public object Value { get; set; }

        public CxvLogicalOperator Operator
        {
            get { return _operator ?? CxvLogicalOperator.Equal; }
            set { _operator = value; }
        }

        internal bool HasOperator
        {
            get { return _operator.HasValue; }
        }
    }

    /// <summary>
    /// A true/false property: either a single test written on the property itself, or its Tests
    /// combined by Operator (And unless Or). When Tests are given and Value is a bool, the result
    /// is whether the combination equals Value.
    /// </summary>
    public class CxvLogicalProperty : CxvPropertyBase
    {
        private readonly Collection<CxvLogicalTest> _tests = new Collection<CxvLogicalTest>();
        private CxvLogicalOperator? _operator;

        public string DataPath { get; set; }

        public string PropertyPath { get; set; }

        public object Value { get; set; }

        public CxvLogicalOperator Operator
        {
            get { return _operator ?? CxvLogicalOperator.Equal; }
            set { _operator = value; }
        }

        public Collection<CxvLogicalTest> Tests
        {
            get { return _tests; }
        }

        /// <summary>
        /// The property's own test, when it has no Tests.
        /// </summary>
        internal CxvLogicalTest OwnTest()
        {
            CxvLogicalTest test = new CxvLogicalTest { DataPath = DataPath, PropertyPath = PropertyPath, Value = Value };
            if (_operator.HasValue)
            {
                test.Operator = _operator.Value;
            }
            return test;
        }
    }

    /// <summary>
    /// A choice among options, each written as values of the named variables.
    /// </summary>
    public class CxvMultiMapProperty : CxvPropertyBase
    {
        private readonly Collection<CxvMultiMapVariable> _variables = new Collection<CxvMultiMapVariable>();
        private readonly Collection<CxvMultiMapOption> _options = new Collection<CxvMultiMapOption>();

        public Collection<CxvMultiMapVariable> Variables
        {
            get { return _variables; }
        }

        public Collection<CxvMultiMapOption> Options
        {
            get { return _options; }
        }
    }

    public class CxvMultiMapVariable
    {
        public string Name { get; set; }

        public string DataPath { get; set; }
    }

    /// <summary>
    /// One option: chosen when every one of its Values matches its variable.
    /// </summary>
    public class CxvMultiMapOption
    {
        private readonly Collection<CxvMultiMapValue> _values = new Collection<CxvMultiMapValue>();

        public string Display { get; set; }

        public string DisplayResourceKey { get; set; }

        public string Prompt { get; set; }

        public string PromptResourceKey { get; set; }

        public string Value { get; set; }

        public Collection<CxvMultiMapValue> Values
        {
            get { return _values; }
        }
    }

    public class CxvMultiMapValue
    {
        public string Variable { get; set; }

        public object Value { get; set; }
    }

    /// <summary>
    /// What a grid's rows are indexed by.
    /// </summary>
    public abstract class CxvIndexBasisBase
    {
        /// <summary>
        /// The parameter each row gets its index under, e.g. "y".
        /// </summary>
        public string Name { get; set; }

        public string DataPath { get; set; }

        /// <summary>
        /// True: the index is the child's id. False: it is "#n", the child's position.
        /// </summary>
        public bool UseChildId { get; set; }
    }

    /// <summary>
    /// One row per visible child of the node at DataPath.
    /// </summary>
    public class CxvChildCountIndexBasis : CxvIndexBasisBase
    {
        public bool ProxyRow { get; set; }
    }

    /// <summary>
    /// One row per visible child of the first child of the node at DataPath.
    /// </summary>
    public class CxvSecondLevelChildCountIndexBasis : CxvIndexBasisBase
    {
    }

    /// <summary>
    /// A grid: one row view model of ItemType per index of IndexBasis.
    /// </summary>
    public class CxvVectorProperty : CxvPropertyBase
    {
        public Type ItemType { get; set; }

        public CxvIndexBasisBase IndexBasis { get; set; }

        public bool AllowCollectionChange { get; set; }
    }

    /// <summary>
    /// The property of the first choice whose conditions all hold.
    /// </summary>
    public class CxvPropertySelector : CxvPropertyBase
    {
        private readonly Collection<CxvPropertyChoice> _choices = new Collection<CxvPropertyChoice>();

        public Collection<CxvPropertyChoice> Choices
        {
            get { return _choices; }
        }
    }

    public class CxvPropertyChoice
    {
        private readonly Collection<CxvLogicalTest> _conditions = new Collection<CxvLogicalTest>();

        public Collection<CxvLogicalTest> Conditions
        {
            get { return _conditions; }
        }

        public CxvPropertyBase Property { get; set; }
    }
}
