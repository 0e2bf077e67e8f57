// Stand-in for the equation library ModelEquations (opening a model library folder and reading its
// *.athm model files): only the members that ModelLibraryManager calls.
//
// Model file format (plain text, one entry per line; blank lines and lines starting with '#' are
// skipped; fields are separated by blanks; numbers in the invariant culture, "inf" and "-inf" allowed):
//   description <text>                      build <text>                   icon <name>
//   source <UnknownModelType|ReducedOrderModel|AugmentedModel>
//   version <int>                           builderversion <int>           deployed <yyyy-MM-ddTHH:mm:ss>
//   inlet <port> <Mass|Mole> <True|False>   outlet <port> <Mass|Mole> <True|False>     (port, basis, valid)
//   var <written name> <short name> <kind> <physical type> <unit> [<low> <high>]
//       kind: plain | internal | port:<port> | composition:<port>; no range means MissingRangeException
//   default <written name> <value>
//   equation <terms> = <terms>
//       linear; terms separated by blanks: [-][<number>*]<written name> or <number>, joined by + and -
// Example:
//   inlet Feed Mass True
//   var Feed_F F port:Feed MassFlow kg/s 0 100
//   var Q Q internal Power kW
//   equation Q = 2*Feed_F + 1
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace ModelEquations
{
    /// <summary>
    /// Opens a folder of .athm model files as a library: OpenModelLibrary returns null for a blank,
    /// missing or unlistable folder, and otherwise returns a ModelLibrary over the folder's full
    /// path. AccessModel looks up the given file name among the folder's .athm files, ignoring
    /// case, and returns null when none matches. A matching file is parsed once by ReadModel, and
    /// the model is kept in a static, locked dictionary keyed by file path, so later calls from any
    /// library instance share that object. ReadModel turns each entry line into ports, variables,
    /// defaults or linear equations, and wraps any failure on a line in a FormatException naming
    /// the file and line.
    /// </summary>
    public class AvailableModel
    {
        public string FilePath { get; internal set; }
    }

    public interface IModelLibrary
    {
        IEnumerable<AvailableModel> AvailableModels { get; }
        IDataDrivenModel AccessModel(string fileName);
    }

    public static class EquationFactory
    {
        //libraryNumber is fixed by the callers and not needed here; null when the folder can't be read
        public static IModelLibrary OpenModelLibrary(int libraryNumber, string path)
        {
            if (string.IsNullOrWhiteSpace(path) || !Directory.Exists(path))
            {
                return null;
            }
            try
            {
                Directory.GetFiles(path);
            }
            catch (IOException)
            {
                return null;
            }
            catch (UnauthorizedAccessException)
            {
                return null;
            }
            return new ModelLibrary(path);
        }
    }

    internal class ModelLibrary : IModelLibrary
    {
        //One model instance per file for the process, so known and solved values stay
        private static readonly Dictionary<string, SystemOfEquationsModel> s_models =
            new Dictionary<string, SystemOfEquationsModel>();
        private readonly string m_folder;

        public ModelLibrary(string folder)
        {
            m_folder = Path.GetFullPath(folder);
        }

        public IEnumerable<AvailableModel> AvailableModels
        {
            get
            {
                return Directory.GetFiles(m_folder)
                    .Where(f => f.EndsWith(".athm", StringComparison.OrdinalIgnoreCase))
                    .OrderBy(f => f, StringComparer.Ordinal)
                    .Select(f => new AvailableModel { FilePath = f })
                    .ToList();
            }
        }

        public IDataDrivenModel AccessModel(string fileName)
        {
            AvailableModel file = AvailableModels.FirstOrDefault(a =>
                string.Equals(Path.GetFileName(a.FilePath), fileName, StringComparison.OrdinalIgnoreCase));
            if (file == null)
            {
                return null;
            }
            lock (s_models)
            {
                SystemOfEquationsModel model;
                if (!s_models.TryGetValue(file.FilePath, out model))
                {
                    model = ReadModel(file.FilePath);
                    s_models.Add(file.FilePath, model);
                }
                return model;
            }
        }

        private static SystemOfEquationsModel ReadModel(string filePath)
        {
            SystemOfEquationsModel model = new SystemOfEquationsModel();
            Dictionary<string, Variable> variables = new Dictionary<string, Variable>();
            Dictionary<string, MaterialPort> ports = new Dictionary<string, MaterialPort>();
            string[] lines = File.ReadAllLines(filePath);
            for (int ln = 0; ln < lines.Length; ln++)
            {
                string line = lines[ln].Trim();
                if (line.Length == 0 || line.StartsWith("#"))
                {
                    continue;
                }
                string[] f = line.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
                string key = f[0].ToLowerInvariant();
                string rest = line.Substring(f[0].Length).Trim();
                try
                {
                    switch (key)
                    {
                        case "description": model.Description = rest; break;
                        case "build": model.ModelBuildInformation = rest; break;
                        case "icon": model.m_icons.Add(new Icon { Name = rest }); break;
                        case "source": model.SourceOfModel = (ModelSource)Enum.Parse(typeof(ModelSource), f[1], true); break;
                        case "version": model.ModelVersion = int.Parse(f[1], CultureInfo.InvariantCulture); break;
                        case "builderversion": model.ModelVersionFromModelBuilder = int.Parse(f[1], CultureInfo.InvariantCulture); break;
                        case "deployed":
                            model.DeployedDate = DateTime.ParseExact(f[1], "yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture);
                            break;
                        case "inlet":
                        case "outlet":
                            MaterialPort port = new MaterialPort
                            {
                                Name = f[1],
                                CompositionBasis = (Basis)Enum.Parse(typeof(Basis), f[2], true),
                                IsValid = bool.Parse(f[3])
                            };
                            ports.Add(port.Name, port);
                            (key == "inlet" ? model.m_inletPorts : model.m_outletPorts).Add(port);
                            break;
                        case "var":
                            Variable v;
                            string[] kind = f[3].Split(':');
                            if (kind[0] == "port" || kind[0] == "composition")
                            {
                                PortVariable pv = (kind[0] == "port") ? new PortVariable() : new CompositionVariable();
                                pv.m_port = ports[kind[1]];
                                pv.m_port.m_variables.Add(pv);
                                v = pv;
                            }
                            else if (kind[0] == "plain" || kind[0] == "internal")
                            {
                                v = new Variable();
                            }
                            else
                            {
                                throw new FormatException("unknown kind " + f[3]);
                            }
                            v.m_writtenName = f[1];
                            v.Name = f[2];
                            v.m_physicalType = f[4];
                            v.m_unit = f[5];
                            if (f.Length > 6)
                            {
                                v.m_range = Tuple.Create(ReadNumber(f[6]), ReadNumber(f[7]));
                            }
                            variables.Add(v.Write(), v);
                            model.m_variables.Add(v);
                            if (kind[0] == "internal")
                            {
                                model.m_internalVariables.Add(v);
                            }
                            break;
                        case "default":
                            model.DefaultValues[variables[f[1]]] = ReadNumber(f[2]);
                            break;
                        case "equation":
                            model.m_equations.Add(ReadEquation(f, variables));
                            break;
                        default:
                            throw new FormatException("unknown entry " + f[0]);
                    }
                }
                catch (Exception e)
                {
                    throw new FormatException(filePath + " line " + (ln + 1) + ": " + e.Message, e);
                }
            }
            return model;
        }

        private static double ReadNumber(string text)
        {
            if (text == "inf")
            {
                return double.PositiveInfinity;
            }
            if (text == "-inf")
            {
                return double.NegativeInfinity;
            }
            return double.Parse(text, CultureInfo.InvariantCulture);
        }

        //Terms of the left side add to the coefficients, those of the right side subtract;
        //numbers alone move to the constant on the other side
        private static Equation ReadEquation(string[] f, Dictionary<string, Variable> variables)
        {
            Equation equation = new Equation();
            double side = 1.0;
            double sign = 1.0;
            for (int i = 1; i < f.Length; i++)
            {
                string term = f[i];
                if (term == "=" || term == "+" || term == "-")
                {
                    if (term == "=")
                    {
                        side = -1.0;
                    }
                    sign = (term == "-") ? -1.0 : 1.0;
                    continue;
                }
                double number;
                double coefficient = 1.0;
                if (double.TryParse(term, NumberStyles.Float, CultureInfo.InvariantCulture, out number))
                {
                    equation.Constant -= side * sign * number;
                    sign = 1.0;
                    continue;
                }
                int star = term.IndexOf('*');
                if (star > 0)
                {
                    coefficient = double.Parse(term.Substring(0, star), CultureInfo.InvariantCulture);
                    term = term.Substring(star + 1);
                }
                else if (term.StartsWith("-"))
                {
                    coefficient = -1.0;
                    term = term.Substring(1);
                }
                Variable v = variables[term];
                double old;
                equation.Coefficients.TryGetValue(v, out old);
                equation.Coefficients[v] = old + side * sign * coefficient;
                sign = 1.0;
            }
            return equation;
        }
    }
}
