/*
 * Opens a model library folder through ModelLibraryManager and prints what it holds for one model:
 * the library's model names, then the model's type, description, input, output and default
 * variables, ports and degree of freedom. Given only the folder and the model name, it stops there
 * and exits 0. Any further name=value arguments are parsed as known values. The number of model
 * variables that are either given or defaulted must equal the degree of freedom before SolveModel
 * runs, and the solved values are then printed with their units. Each failure the code checks
 * prints a line and exits 1.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using BelneLia.LanroVex.HybridModelUtilities;

namespace LibraryExample
{
    //The simulator creates ModelLibraryManager through COM; this program does that part on a
    //library folder:
    //   LibraryExample.exe <library folder> <model name> [name=value ...]
    class Program
    {
        static int Main(string[] args)
        {
            if (args.Length < 2)
            {
                Console.WriteLine("Usage: LibraryExample.exe <library folder> <model name> [name=value ...]");
                return 1;
            }
            string pathToLibrary = args[0];
            string modelName = args[1];

            ModelLibraryManager modelLibManager = new ModelLibraryManager();

            string[] allModels = modelLibManager.GetAllModelsByPath(pathToLibrary);
            // A null list counts as a library that cannot be opened; an empty list passes and
            // prints nothing after the colon.
            if (allModels == null)
            {
                Console.WriteLine("Cannot open the library " + pathToLibrary);
                return 1;
            }
            Console.WriteLine("Models in " + pathToLibrary + ": " + string.Join(", ", allModels));

            string modelTypeName = "";
            // The type name comes back through the ref argument; a negative type number is taken
            // to mean the model is not in the library.
            int modelType = modelLibManager.GetTypeOfModel(ref modelTypeName, modelName, pathToLibrary);
            if (modelType < 0)
            {
                Console.WriteLine("Model " + modelName + " not found");
                return 1;
            }
            Console.WriteLine("Model " + modelName + ": " + modelTypeName + " (type " + modelType + ")");
            Console.WriteLine("  " + modelLibManager.GetModelDescription(modelName, pathToLibrary));
            Console.WriteLine("Input variables:  " + JoinNames(modelLibManager.GetModelAllInputVariables(modelName, pathToLibrary)));
            Console.WriteLine("Output variables: " + JoinNames(modelLibManager.GetModelOutputVariables(modelName, pathToLibrary)));
            Console.WriteLine("Default values:   " + JoinNames(modelLibManager.GetModelAllDefaultVariables(modelName, pathToLibrary)));
            Console.WriteLine("Ports:");
            string[] portsInfo = modelLibManager.GetModelAllPortsInfo(modelName, pathToLibrary);
            if (portsInfo != null)
            {
                foreach (var port in portsInfo)
                {
                    Console.WriteLine("  " + port);
                }
            }

            int degreeOfFreedom = 0;
            int numberOfVariables = 0;
            int numberOfEquations = 0;
            // The three counts are filled through ref arguments and are reused below as the target
            // for the known-value check.
            modelLibManager.GetDegreeOfFreedomForModel(ref degreeOfFreedom, ref numberOfVariables,
                                                       ref numberOfEquations, modelName, pathToLibrary);
            Console.WriteLine("Degree of freedom: " + degreeOfFreedom + " (" + numberOfVariables +
                              " variables, " + numberOfEquations + " equations)");
            // With no name=value arguments the run is a listing only.
            if (args.Length == 2)
            {
                return 0;
            }

            //name=value inputs
            List<string> varNamesIn = new List<string>();
            List<double> varValuesIn = new List<double>();
            for (int j = 2; j < args.Length; j++)
            {
                // An eq of -1 (no '=') or 0 (empty name) is rejected, as is a value that does not
                // parse. The invariant culture makes "FEED_F=3.5" give 3.5 on any machine locale,
                // while "=3", "FEED_F" and "FEED_F=" all fail.
                int eq = args[j].IndexOf('=');
                double value;
                if (eq <= 0 || !double.TryParse(args[j].Substring(eq + 1), NumberStyles.Float,
                                                CultureInfo.InvariantCulture, out value))
                {
                    Console.WriteLine("Bad input " + args[j] + ", expected name=value");
                    return 1;
                }
                varNamesIn.Add(args[j].Substring(0, eq));
                varValuesIn.Add(value);
            }

            //The solver needs as many known values as the degree of freedom (default values count);
            //SolveModel shows a message box when it fails, so the count is checked here first
            string[] allVariables = modelLibManager.GetModelAllVariables(modelName, pathToLibrary);
            // A null default list becomes empty so that Contains below can run.
            string[] defaultVariables = modelLibManager.GetModelAllDefaultVariables(modelName, pathToLibrary) ?? new string[0];
            // Each model variable counts once, so a repeated or unknown input name adds nothing.
            // With variables A, B and C, B defaulted and the argument A=1, the count is 2, which
            // passes only when the degree of freedom is 2.
            int numberKnown = allVariables.Count(v => varNamesIn.Contains(v) || defaultVariables.Contains(v));
            if (numberKnown != degreeOfFreedom)
            {
                Console.WriteLine("The model needs " + degreeOfFreedom + " known values (default values count), got " + numberKnown);
                return 1;
            }

            string[] varUnicNamesIn = varNamesIn.ToArray();
            double[] varValues = varValuesIn.ToArray();
            string[] solvedVarNames = null;
            double[] solvedVarValues = null;
            // The solved name and value arrays start as null and are read below only when solved
            // is true. The loop there assumes the two arrays have the same length.
            bool solved = modelLibManager.SolveModel(ref varUnicNamesIn, ref varValues,
                                                     ref solvedVarNames, ref solvedVarValues,
                                                     modelName, pathToLibrary);
            Console.WriteLine("SolveModel: " + solved);
            if (solved)
            {
                for (int i = 0; i < solvedVarNames.Length; i++)
                {
                    // Values are printed in the invariant culture, and the unit is looked up for
                    // each variable.
                    Console.WriteLine("  " + solvedVarNames[i] + " = " +
                                      solvedVarValues[i].ToString(CultureInfo.InvariantCulture) + " " +
                                      modelLibManager.GetVariableUnit(solvedVarNames[i], modelName, pathToLibrary));
                }
            }
            return solved ? 0 : 1;
        }

        /// <summary>
        /// A null list prints as "(none)"; an empty one prints as an empty string.
        /// </summary>
        static string JoinNames(string[] names)
        {
            return (names == null) ? "(none)" : string.Join(", ", names);
        }
    }
}
