// Stand-in for the equation library ModelEquations (model types, ports, variables and the solver):
// only the members that ModelLibraryManager calls. The model files are read by ModelFile.cs.
using System.Collections.Generic;
using System.Linq;

namespace ModelEquations
{
    public enum ModelSource { UnknownModelType, ReducedOrderModel, AugmentedModel }

    public enum Basis { Mass, Mole }

    public class Variable
    {
        internal string m_writtenName;
        internal string m_physicalType;
        internal string m_unit;
        internal global::System.Tuple<double, double> m_range;     //null - no range

        public string Name { get; internal set; }

        //Unique written name, e.g. "Feed_T"
        public virtual string Write()
        {
            return m_writtenName;
        }
    }

    public class PortVariable : Variable
    {
        internal MaterialPort m_port;

        //A port variable is valid when its port is
        public bool IsValid
        {
            get { return m_port.IsValid; }
        }
    }

    public class CompositionVariable : PortVariable
    {
        public string OwnerPortName
        {
            get { return m_port.Name; }
        }
    }

    //One linear equation: sum of Coefficients[v] * v = Constant
    public class Equation
    {
        internal Dictionary<Variable, double> Coefficients = new Dictionary<Variable, double>();
        internal double Constant;
    }

    public class Icon
    {
        public string Name { get; internal set; }
    }

    public class SolverException : global::System.Exception
    {
        public SolverException(string message) : base(message) { }
    }

    public class MissingRangeException : global::System.Exception
    {
        public MissingRangeException(string message) : base(message) { }
    }

    public interface IMaterialPort
    {
        string Name { get; }
        bool IsValid { get; }
        Basis CompositionBasis { get; }
        IEnumerable<PortVariable> Variables { get; }
    }

    public class MaterialPort : IMaterialPort
    {
        internal List<PortVariable> m_variables = new List<PortVariable>();

        public string Name { get; internal set; }
        public bool IsValid { get; internal set; }
        public Basis CompositionBasis { get; internal set; }
        public IEnumerable<PortVariable> Variables
        {
            get { return m_variables; }
        }
    }

    public class SystemOfEquations
    {
        public IEnumerable<Variable> Variables { get; internal set; }
        public IEnumerable<Equation> Equations { get; internal set; }
    }

    public interface IDataDrivenModel
    {
    }

    public interface ISystemOfEquationsModel : IDataDrivenModel
    {
        SystemOfEquations System { get; }
        IEnumerable<Variable> InternalVariables { get; }
        IEnumerable<IMaterialPort> InletPorts { get; }
        IEnumerable<IMaterialPort> OutletPorts { get; }
        IDictionary<Variable, double> DefaultValues { get; }
        IDictionary<Variable, double> KnownValues { get; }
        IDictionary<Variable, double> SolvedValues { get; }
        void ClearDefaultValues();
        void ClearKnownValues();
        void AddKnownValue(Variable v, double value);
        void Solve();
        IEnumerable<Icon> Icons { get; }
        ModelSource SourceOfModel { get; }
        (string, string) GetVariableUnitInfo(Variable v);
        global::System.Tuple<double, double> GetVariableRange(Variable v);
        string Description { get; }
        int ModelVersion { get; }
        int ModelVersionFromModelBuilder { get; }
        global::System.DateTime DeployedDate { get; }
        string ModelBuildInformation { get; }
    }

    internal class SystemOfEquationsModel : ISystemOfEquationsModel
    {
        internal List<Variable> m_variables = new List<Variable>();
        internal List<Equation> m_equations = new List<Equation>();
        internal List<Variable> m_internalVariables = new List<Variable>();
        internal List<IMaterialPort> m_inletPorts = new List<IMaterialPort>();
        internal List<IMaterialPort> m_outletPorts = new List<IMaterialPort>();
        internal List<Icon> m_icons = new List<Icon>();
        private Dictionary<Variable, double> m_defaultValues = new Dictionary<Variable, double>();
        private Dictionary<Variable, double> m_knownValues = new Dictionary<Variable, double>();
        private Dictionary<Variable, double> m_solvedValues = new Dictionary<Variable, double>();

        public SystemOfEquationsModel()
        {
            System = new SystemOfEquations { Variables = m_variables, Equations = m_equations };
            Description = string.Empty;
            ModelBuildInformation = string.Empty;
        }

        public SystemOfEquations System { get; private set; }
        public IEnumerable<Variable> InternalVariables { get { return m_internalVariables; } }
        public IEnumerable<IMaterialPort> InletPorts { get { return m_inletPorts; } }
        public IEnumerable<IMaterialPort> OutletPorts { get { return m_outletPorts; } }
        public IDictionary<Variable, double> DefaultValues { get { return m_defaultValues; } }
        public IDictionary<Variable, double> KnownValues { get { return m_knownValues; } }
        public IDictionary<Variable, double> SolvedValues { get { return m_solvedValues; } }
        public IEnumerable<Icon> Icons { get { return m_icons; } }
        public ModelSource SourceOfModel { get; internal set; }
        public string Description { get; internal set; }
        public int ModelVersion { get; internal set; }
        public int ModelVersionFromModelBuilder { get; internal set; }
        public global::System.DateTime DeployedDate { get; internal set; }
        public string ModelBuildInformation { get; internal set; }

        public void ClearDefaultValues()
        {
            m_defaultValues.Clear();
        }

        public void ClearKnownValues()
        {
            m_knownValues.Clear();
        }

        public void AddKnownValue(Variable v, double value)
        {
            m_knownValues[v] = value;
        }

        public (string, string) GetVariableUnitInfo(Variable v)
        {
            return (v.m_physicalType, v.m_unit);
        }

        public global::System.Tuple<double, double> GetVariableRange(Variable v)
        {
            if (v.m_range == null)
            {
                throw new MissingRangeException("Variable " + v.Write() + " has no range");
            }
            return v.m_range;
        }

        //Default values and known values are the inputs (a known value wins over a default);
        //the unknowns are found from the linear equations by Gaussian elimination with partial pivoting.
        //SolvedValues gets every variable, inputs included.
        public void Solve()
        {
            m_solvedValues.Clear();
            Dictionary<Variable, double> inputs = new Dictionary<Variable, double>(m_defaultValues);
            foreach (var pair in m_knownValues)
            {
                inputs[pair.Key] = pair.Value;
            }
            List<Variable> unknowns = m_variables.Where(v => !inputs.ContainsKey(v)).ToList();
            int n = unknowns.Count;
            int m = m_equations.Count;

            //augmented matrix [A | b]
            double[,] a = new double[m, n + 1];
            double scale = 1.0;
            double size = 1.0;
            for (int i = 0; i < m; i++)
            {
                a[i, n] = m_equations[i].Constant;
                size = global::System.Math.Max(size, global::System.Math.Abs(a[i, n]));
                foreach (var term in m_equations[i].Coefficients)
                {
                    int j = unknowns.IndexOf(term.Key);
                    if (j >= 0)
                    {
                        a[i, j] += term.Value;
                    }
                    else
                    {
                        a[i, n] -= term.Value * inputs[term.Key];
                        size = global::System.Math.Max(size, global::System.Math.Abs(term.Value * inputs[term.Key]));
                    }
                    scale = global::System.Math.Max(scale, global::System.Math.Abs(term.Value));
                }
            }
            double eps = 1e-10 * scale;
            size = global::System.Math.Max(size, scale);

            for (int col = 0; col < n; col++)
            {
                int pivot = col;
                for (int i = col + 1; i < m; i++)
                {
                    if (global::System.Math.Abs(a[i, col]) > global::System.Math.Abs(a[pivot, col]))
                    {
                        pivot = i;
                    }
                }
                if (pivot >= m || global::System.Math.Abs(a[pivot, col]) <= eps)
                {
                    throw new SolverException("No single solution: " + unknowns[col].Write() +
                                              " is not determined by the equations (" + m +
                                              " equations, " + n + " unknowns)");
                }
                for (int j = 0; j <= n; j++)
                {
                    double tmp = a[col, j];
                    a[col, j] = a[pivot, j];
                    a[pivot, j] = tmp;
                }
                for (int i = 0; i < m; i++)
                {
                    if (i != col && a[i, col] != 0.0)
                    {
                        double factor = a[i, col] / a[col, col];
                        for (int j = col; j <= n; j++)
                        {
                            a[i, j] -= factor * a[col, j];
                        }
                    }
                }
            }
            //rows left over must hold 0 = 0, otherwise the equations contradict the inputs
            for (int i = n; i < m; i++)
            {
                if (global::System.Math.Abs(a[i, n]) > 1e-9 * size)
                {
                    throw new SolverException("No solution: the equations contradict the known values");
                }
            }
            foreach (var v in m_variables)
            {
                int j = unknowns.IndexOf(v);
                m_solvedValues[v] = (j < 0) ? inputs[v] : a[j, n] / a[j, j];
            }
        }
    }
}
