/*
 * Serves a library of equation-based models to COM callers. Most public methods go through
 * GetISystemOfEquationsModel, which picks a library folder (the given path, else the per-user
 * design folder), lists bare model names, finds the requested one ignoring case and opens it as an
 * ISystemOfEquationsModel, reopening the library on every call. Each library open overwrites
 * m_designPath, which GetModelFileDateTime reads when no path is given. Variables are mostly
 * identified by their written names (Write()) and sorted into ports, inputs and outputs by set
 * differences, with ranges clamped to ±1e35. Failures come back as null, false or -1, sometimes
 * with a message box.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Runtime.InteropServices;
using System.IO;
using System.Windows.Forms;
using ModelEquations;
using System.Reflection;
using System.Globalization;

namespace BelneLia.LanroVex.HybridModelUtilities
{

    /// <summary>
    /// Registered for COM with a fixed ProgId and GUID. ClassInterfaceType.AutoDispatch gives
    /// clients a dispatch-only class interface, so they bind to members by name at run time rather
    /// than through a fixed vtable layout. Because of this, COM callers see the ref parameters used
    /// throughout the class as in/out arguments, and they receive the arrays these methods build.
    /// </summary>
    [ComVisible(true)]
    [ProgId("BelneLia.LanroVex.HybridModelLibManager.38.0")]
    [Guid("B8DBF3BD-6B24-4C49-BBC4-31186D260380")]
    [ClassInterface(ClassInterfaceType.AutoDispatch)]

    public class ModelLibraryManager:IModelLibraryManager
    {
        //Upper limit and lower limit for Low/HugLimits the variables.
        //In the model builder now the range are coming with values - :-1e+100 and 1e+100.
        //This values comes from the trainer - if the client request the variable does not have the range -2e+308 and 2e+308 are coming.
        //All simulators does not work with variables with this limits.
        //By this reason we will set limits as ±1e+35;
        private double mdUpperLimit = 1.0e35;
        /// <summary>
        /// Both limits are used by GetVariableRange, GetModelVarariablesRanges and
        /// GetModelVarsPhysTypeUnitsRanges. They serve as the clamp for bounds that are infinite or
        /// beyond ±1e35, as the fallback when the model throws MissingRangeException, and as the
        /// value reported for a requested variable that is not in the model.
        /// </summary>
        private double mdLowLimit = -1.0e35;

        //This number is fixed
        private int miLibNum = 43175;

        //Properties
        public string CompatableWith
        {
            get;
            set;
        }
        public string CompatableWithMinor
        {
            get;
            set;
        }
        /// <summary>
        /// Starts empty, and the constructor sets it to the per-user design folder. After that,
        /// only the installationPath property reads or changes it. None of the library lookups in
        /// this class read it.
        /// </summary>
        private string m_installationPath = string.Empty;
        /// <summary>
        /// Reads and writes m_designPath. Every library open in this class overwrites that field,
        /// so a value set through this property lasts only until the next model or library call.
        /// GetModelFileDateTime reads the same field when it gets no explicit path.
        /// </summary>
        public string designPath                     //This is the design manager and users
        {                                            //model debug path
            get
            {
                return m_designPath;
            }
            set
            {
                m_designPath = value;
            }
        }
        /// <summary>
        /// Returns whatever the constructor or a caller stored. The constructor sets it to the
        /// per-user design folder, and no other method here changes it.
        /// </summary>
        public string installationPath                //This system path
        {
            get
            {
                return m_installationPath;
            }
            set
            {
                m_installationPath = value;
            }
        }

        //Instances attributes
        private string m_workingPath = string.Empty;
        /// <summary>
        /// Records the last library folder chosen. GetAllModelsByPath, GetModellibAndAllModels,
        /// GetModelFilePath and GetAllModels write it. When the null-path branch is taken, it holds
        /// the fixed ProgramData folder literal rather than anything passed to the library.
        /// </summary>
        private string m_designPath = string.Empty;
        /// <summary>
        /// Set once in the constructor by combining the local application data folder with a
        /// non-empty relative part, and never reassigned afterwards. Because of that, it is never
        /// empty or whitespace after construction, so the library chosen when no path is given is
        /// this per-user folder.
        /// </summary>
        private string m_userDesignPath = string.Empty;


        //Constructors
        public ModelLibraryManager()
        {
            CompatableWith = InterfaceVersion.VersionString;
            CompatableWithMinor = "1";
            // The relative part uses backslashes, so the combined value is a Windows-style path
            // under the user's local application data folder.
            m_userDesignPath = Path.Combine( Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData),
                                             "BelneLia\\AES\\HybridModels");
            // The folder is created only when it does not already exist and the combined path
            // contains neither "\.." nor "..\". Otherwise construction goes on without creating
            // it, and later library opens are handed the path as it is.
            if( !Directory.Exists(m_userDesignPath) && m_userDesignPath.IndexOf("\\..") < 0 && 
                                m_userDesignPath.IndexOf("..\\") < 0)
            {
                Directory.CreateDirectory(m_userDesignPath);
            }
            // Opens the per-user library once during construction. The returned names are not
            // stored, but the call leaves m_designPath pointing at the per-user folder before
            // installationPath is set.
            GetAllModels();
            // installationPath gets the same per-user folder. It is kept separately from
            // m_designPath, which later calls overwrite.
            m_installationPath = m_userDesignPath;
        }

        //****************************************************************************************************
        //This function receives full path to the library and returns the names of the models in the library
        //null - no path or failed to open the library
        //****************************************************************************************************
        //LM_GetAllModelsByPath
        public string[] GetAllModelsByPath(string pathToLibrary)
        {
            string[] AllModelNames = null;
            // Null, empty or whitespace-only paths return null right away and leave m_designPath
            // unchanged. Every other path is recorded in m_designPath, whether or not the library
            // opens.
            if (string.IsNullOrWhiteSpace(pathToLibrary))
            {
                return null;
            }
            // Opens the library with the fixed library number. When the open yields null, the
            // method returns null, but m_designPath is still set to this path below. A failed open
            // therefore still changes the folder that GetModelFileDateTime falls back to.
            ModelEquations.IModelLibrary lib = EquationFactory.OpenModelLibrary(this.miLibNum, pathToLibrary);
            if (lib != null)
            {
                AllModelNames = GetAllModelNames(ref lib);
            }
            m_designPath = pathToLibrary;
            return AllModelNames;
        }

        //****************************************************************************************************
        //This funcion is making preparitions for all operation
        //1) The model can be part file path
        //2) The model can be part of the design path
        //3) The model are part of the default path
        //4) The files names are only with .athm extension
        //****************************************************************************************************
        //LM_OpenModelLibrary
        private bool GetModellibAndAllModels(string modelName, string pathToLibrary,
            ref ModelEquations.IModelLibrary library,
            ref string[] AllModels)
        {
            // Cleared first so that a caller never sees names left over from an earlier call.
            // Every branch below also assigns library, so both ref outputs reflect this call only.
            AllModels = null;
            //Instance file path
            if (!string.IsNullOrEmpty(pathToLibrary))
            {
                // An explicit path takes priority. The test here is IsNullOrEmpty, so a
                // whitespace-only path is still passed to OpenModelLibrary, whereas
                // GetAllModelsByPath returns null for it. In this branch m_designPath is set after
                // the open, even if the library is null.
                library = ModelEquations.EquationFactory.
                    OpenModelLibrary(this.miLibNum, pathToLibrary);
                if (library != null)
                {
                    AllModels = GetAllModelNames(ref library);
                }
                m_designPath = pathToLibrary;
            }
            //Design path
            else if (!string.IsNullOrWhiteSpace(m_userDesignPath))
            {
                // With no explicit path, the per-user folder is used. Here m_designPath is
                // assigned before the open rather than after it.
                m_designPath = m_userDesignPath;
                library = EquationFactory.OpenModelLibrary(this.miLibNum, m_designPath);
                if (library != null)
                {
                    AllModels = GetAllModelNames(ref library);
                }
            }
            //Deffault program data file path
            else
            {
                // Opens with a null library path and records the fixed ProgramData folder literal
                // as m_designPath.
                library = EquationFactory.OpenModelLibrary(this.miLibNum, null);
                if (library != null)
                {
                    AllModels = GetAllModelNames(ref library);
                }
                m_designPath = @"C:\ProgramData\BelneLia\HybridModels";
            }
            // A missing library and a library with no models both return false. modelName is not
            // consulted here; the caller matches it afterwards through FindModel.
            if (AllModels == null || AllModels.Length == 0)
            {
                return false;
            }
            return true;
        }

        //LM_FindModel
        private int FindModel(string modelName, ref string[] AllModels)
        {
            // -1 means not found. This covers a blank name, a null or empty list, or no match.
            int modelNumber = -1;

            if (string.IsNullOrWhiteSpace(modelName))
            {
                return -1;
            }
            if (AllModels == null || AllModels.Length == 0)
            {
                return -1;
            }
            // Linear search using string.Compare with ignoreCase true, which is culture-sensitive.
            // The first match breaks the loop, so when two names differ only in case, the earlier
            // index is returned. Example: names {"Pump", "Valve"} and the request "VALVE" give 1.
            // A request of "Pump.athm" does not match "Pump", so callers must pass the bare name.
            for (int n = 0; n < AllModels.Length; n++)
            {
                if (string.Compare(AllModels[n], modelName, true) == 0)
                {
                    modelNumber = n;
                    break;
                }
            }
            return modelNumber;
        }

        //LM_GetISystemOfEquationsModel
        private bool GetISystemOfEquationsModel(string modelName, string pathToLibrary, 
                                                ref ModelEquations.ISystemOfEquationsModel equationModel)
        {
            bool returnResult = false;
            ModelEquations.IModelLibrary icLib = null;
            string[] AllModels = null;
            ModelEquations.IDataDrivenModel model = null;

            // Cleared before any lookup, so every false return leaves the ref model null. Callers
            // only dereference it after a true result.
            equationModel = null;
            // Chooses and opens the library and lists its bare names. This is also where
            // m_designPath is updated, so every method that goes through here changes the shared
            // path as a side effect.
            returnResult = GetModellibAndAllModels(modelName, pathToLibrary, ref icLib, ref AllModels);
            if (!returnResult)
            {
                return (false);
            }
            //find model
            int iPosNum = FindModel(modelName, ref AllModels);
            if (iPosNum >= 0)
            {
                // Uses the library's own spelling of the name, not the caller's, so a request for
                // "pump" opens "Pump.athm". The extension is appended because GetAllModelNames
                // strips it from every listed name.
                string fModelName = AllModels[iPosNum];
                if (fModelName.LastIndexOf(".athm", StringComparison.OrdinalIgnoreCase) < 0)
                {
                    fModelName = fModelName + ".athm";
                }
                // AccessModel may return null, or a model that is not an ISystemOfEquationsModel.
                // Both cases return false with equationModel null, so callers cannot tell them
                // apart.
                model = icLib.AccessModel(fModelName);
                if (model == null)
                {
                    return false;
                }
                equationModel = model as ModelEquations.ISystemOfEquationsModel;
                if (equationModel == null)
                {
                    return false;
                }
            }
            else
            {
                return false;
            }
            return returnResult; 
        }

        //LM_GetAllModelNames
        private string[] GetAllModelNames(ref ModelEquations.IModelLibrary library)
        {
            // Returns bare model names, meaning the file name after the last directory separator
            // with the ".athm" part removed. For example, "C:\lib\Pump.athm" gives "Pump".
            string[] pAllModelNames = null;
            if (library != null)
            {
                IEnumerable<AvailableModel> models = library.AvailableModels;
                List<string> allNames = new List<string>();
                foreach (var eqn in models)
                {
                    string ct = eqn.FilePath;
                    string filenameWithExt;
                    string fileName;
                    string ext;
                    // Trace: "C:\lib\Pump.athm" has its last separator at index 6, which leaves
                    // "Pump.athm". ".athm" is found at index 4, so ext becomes ".athm", and
                    // removing it gives "Pump". If there is no separator, LastIndexOf returns -1
                    // and Substring(0) keeps the whole path.
                    int indx = ct.LastIndexOf(Path.DirectorySeparatorChar);
                    filenameWithExt = ct.Substring(indx + 1);
                    indx = filenameWithExt.LastIndexOf(".athm", StringComparison.OrdinalIgnoreCase);
                    ext = filenameWithExt.Substring(indx);
                    fileName = filenameWithExt.Replace(ext, "");
                    allNames.Add(fileName);
                }
                pAllModelNames = allNames.ToArray();
            }
            return pAllModelNames;
        }
        //LM_GetAllModelNamesWithExt
        private string[] GetAllModelNamesWithExt(ref ModelEquations.IModelLibrary library)
        {
            // Walks the same AvailableModels as GetAllModelNames but keeps the extension:
            // "C:\lib\Pump.athm" gives "Pump.athm". It splits on a literal backslash rather than
            // Path.DirectorySeparatorChar, so a path without one is returned whole. Returns null
            // only when library is null.
            string[] pAllModelNames = null;
            if (library != null)
            {
                IEnumerable<AvailableModel> models = library.AvailableModels;
                List<string> allNames = new List<string>();
                string FileName;
                foreach (var eqn in models)
                {
                    string ct = eqn.FilePath;
                    int indx = ct.LastIndexOf('\\');
                    FileName = ct.Substring(indx + 1);
                    allNames.Add(FileName);
                }
                pAllModelNames = allNames.ToArray();
            }
            return pAllModelNames;
        }

        //LM_GetModelFilePath
        public string GetModelFilePath(string modelName,string pathToLibrary)
        {
            // Stays null unless the model is listed and a file path with a matching name is found.
            // A null result covers a missing library, an unknown model and a blank name alike.
            string modelFilePath = null;
            string finalName = modelName;
            string[] AllModels = null;

            // Existence is checked against the library chosen by pathToLibrary (the per-user
            // design folder when it is null or empty). The paths are then searched in that library.
            AllModels = string.IsNullOrEmpty(pathToLibrary) ? GetAllModels() : GetAllModelsByPath(pathToLibrary);
            // An empty or missing list skips the search entirely and returns null. This also
            // covers a library that failed to open.
            if (AllModels != null && AllModels.Count() > 0)
            {
                // The existence check uses FindModel's case-insensitive comparison. The caller's
                // own spelling is kept in finalName for the file-name match below.
                if (FindModel(modelName, ref AllModels) >= 0)
                {
                    // Example: "pump" becomes "pump.athm". It still matches the file
                    // "C:\lib\Pump.athm" below, because that comparison ignores case. A name that
                    // already ends in ".athm" fails FindModel above, so it never reaches this
                    // point.
                    if (finalName.LastIndexOf(".athm", StringComparison.OrdinalIgnoreCase) < 0)
                    {
                        finalName = finalName + ".athm";
                    }
                    string[] AllModelsFilePath = null;
                    ModelEquations.IModelLibrary icLib = null;

                    // The library is opened a second time with the same three-way choice as
                    // GetModellibAndAllModels. This time it collects full file paths rather than
                    // bare names. m_designPath is updated exactly as in that method, including the
                    // fixed ProgramData literal for the null-path branch.
                    if (!string.IsNullOrEmpty(pathToLibrary))
                    {
                        icLib = ModelEquations.EquationFactory.
                            OpenModelLibrary(this.miLibNum, pathToLibrary);
                        if (icLib != null)
                        {
                            AllModelsFilePath = GetAllModelFilePath(ref icLib);
                        }
                        m_designPath = pathToLibrary;
                    }
                    else if (!string.IsNullOrWhiteSpace(m_userDesignPath))
                    {
                        m_designPath = m_userDesignPath;
                        icLib = EquationFactory.OpenModelLibrary(this.miLibNum, m_designPath);
                        if (icLib != null)
                        {
                            AllModelsFilePath = GetAllModelFilePath(ref icLib);
                        }
                    }
                    else
                    {
                        icLib = EquationFactory.OpenModelLibrary(this.miLibNum, null);
                        if (icLib != null)
                        {
                            AllModelsFilePath = GetAllModelFilePath(ref icLib);
                        }
                        m_designPath = @"C:\ProgramData\BelneLia\HybridModels";
                    }
                    // The loop has no break. If several listed paths share the same file name, the
                    // last one in the library's enumeration order is returned.
                    if (AllModelsFilePath != null && AllModelsFilePath.Count() > 0)
                    {
                        foreach (var file in AllModelsFilePath)
                        {
                            // Matches when the file name is the ".athm" name, ignoring case, so
                            // "Pump.athm" does not match "MyPump.athm".
                            if (string.Equals(Path.GetFileName(file), finalName, StringComparison.OrdinalIgnoreCase))
                            {
                                modelFilePath = file;
                            }
                        }//foreach
                    }
                }
            }
            return modelFilePath;
        }

        //LM_GetAllModelFilePath
        private string[] GetAllModelFilePath(ref ModelEquations.IModelLibrary library)
        {
            // Returns each FilePath as the library reports it, unaltered and in enumeration order.
            // Returns null only when library is null; an empty library gives an empty array.
            string[] pAllModelFilesPath = null;
            if (library != null)
            {
                IEnumerable<AvailableModel> models = library.AvailableModels;
                List<string> allModelsFilesPath = new List<string>();
                string FileName;
                foreach (var eqn in models)
                {
                    FileName = eqn.FilePath;
                    allModelsFilesPath.Add(FileName);
                }
                pAllModelFilesPath = allModelsFilesPath.ToArray();
            }
            return pAllModelFilesPath;
        }

        //For specific operations
        //LM_GetAllModelNames
        public string[] GetAllModels()
        {
            // Makes the same choice as the fallback branches of GetModellibAndAllModels: the
            // per-user folder when it is set, otherwise a null path with the fixed ProgramData
            // folder recorded. The constructor and GetModelFilePath both call this method, and
            // both therefore update m_designPath.
            string[] pAllModelNames = null;
            if (!string.IsNullOrWhiteSpace(m_userDesignPath))
            {
                m_designPath = m_userDesignPath;
                ModelEquations.IModelLibrary library = EquationFactory.
                    OpenModelLibrary(this.miLibNum, m_designPath);
                if (library != null)
                {
                    pAllModelNames = GetAllModelNames(ref library);
                }
            }
            else
            {
                ModelEquations.IModelLibrary library = EquationFactory.
                    OpenModelLibrary(this.miLibNum, null);
                if (library != null)
                {
                    pAllModelNames = GetAllModelNames(ref library);
                }
                m_designPath = @"C:\ProgramData\BelneLia\HybridModels";
            }
            return pAllModelNames;
        }

        //LM_GetModelVariables
        public string[] GetModelAllVariables(string modelName, string pathToLibrary)
        {
            string[] allVariablesNames = null;
            ModelEquations.ISystemOfEquationsModel equationModel = null;
            if (GetISystemOfEquationsModel(modelName, pathToLibrary, ref equationModel) == true)
            {
                // Write() produces the written form of each variable, in System.Variables order.
                // These strings are the names that most other methods here compare against,
                // including SolveModel, the default, known and solved value lookups, and the port
                // and input/output filters.
                allVariablesNames = equationModel.System.Variables.
                                                Select(v => v.Write()).
                                                ToArray();
            }
            return allVariablesNames;
        }

        //LM_GetModelOutputVariables
        //So:
        //If type of model = Sensor all sensor variables are output variables
        //If type of model = Equipment all variables without port variables = output variables
        public string[] GetModelOutputVariables(string modelName, string pathToLibrary)
        {
            string[] allVariableNames = null;
            string[] allVariableValues = null;
            string[] allInputVariables = null;
            string[] portOutputsVariables = null;

            ModelEquations.ISystemOfEquationsModel equationModel = null;
            if (GetISystemOfEquationsModel(modelName, pathToLibrary, ref equationModel))
            {
                string modelTypeName = "";
                // GetTypeOfModel returns 0 when the model has no port variables. For such a
                // sensor, the internal variables are the outputs, and an empty list is returned as
                // null rather than as an empty array.
                if (GetTypeOfModel(ref equationModel, ref modelTypeName) == 0)//sensor
                {
                    allVariableValues = GetModelAllInternalVariables(modelName, pathToLibrary);
                    if (allVariableValues != null && allVariableValues.Count() > 0)
                    {
                        return (allVariableValues);
                    }
                    else
                    {
                        return (null);
                    }
                }
                else
                {
                    // Otherwise the outputs are computed by set difference: all variables, minus
                    // the inputs, minus the outlet-port variables. Example: variables {In_T,
                    // Out_T, K, Y}, inputs {In_T, K} and outlet {Out_T} leave {Y}.
                    allVariableNames = GetModelAllVariables(modelName, pathToLibrary);

                    if (allVariableNames != null && allVariableNames.Count() > 0)
                    {
                        // GetModelAllInputVariables opens the library and model again and itself
                        // calls GetModelOutletPortVariables and GetNonPortOutputVariables. A
                        // single call to this method therefore opens the library several times.
                        allInputVariables = GetModelAllInputVariables(modelName, pathToLibrary);
                        if (allInputVariables != null && allInputVariables.Count() > 0)
                        {
                            List<string> allModelInputs = allInputVariables.ToList();
                            List<string> variablesAndInputs = new List<string>();

                            foreach (var variable in allVariableNames)
                            {
                                // Membership uses exact, case-sensitive string equality. Only
                                // identical Write() spellings count as the same variable.
                                if (!allModelInputs.Exists(element => element == variable))
                                {
                                    variablesAndInputs.Add(variable);
                                }
                            }

                            if (variablesAndInputs != null &&
                                variablesAndInputs.Count() > 0)
                            {
                                // Outlet-port variables are fetched through a separate model open
                                // and then subtracted from what remains after removing the inputs.
                                portOutputsVariables = GetModelOutletPortVariables(modelName, pathToLibrary);
                                if (portOutputsVariables != null &&
                                    portOutputsVariables.Count() > 0)
                                {
                                    //2 delete from variablesAndInputs variabels from portOutputsVariables
                                    List<string> modelPortOutputs = portOutputsVariables.ToList();
                                    List<string> modelOutputVariables = new List<string>();
                                    foreach (var variable in variablesAndInputs)
                                    {
                                        if (!modelPortOutputs.Exists(element => element == variable))
                                        {
                                            modelOutputVariables.Add(variable);
                                        }
                                    }
                                    // If removing the outlet variables leaves nothing,
                                    // allVariableValues is still null at this point, so null is
                                    // returned.
                                    if (modelOutputVariables != null &&
                                        modelOutputVariables.Count() > 0)
                                    {
                                        allVariableValues = modelOutputVariables.ToArray();
                                    }
                                    else
                                    {
                                        return (allVariableValues);
                                    }
                                }
                                else
                                {
                                    allVariableValues = variablesAndInputs.ToArray();
                                }
                            }
                            else
                            {
                                // Every variable was an input, so nothing is left, and the
                                // still-null result is returned.
                                return (allVariableValues);
                            }
                        }
                        else
                        {
                            //2 delete from variablesAndInputs variabels from outputPortVariables
                            portOutputsVariables = GetModelOutletPortVariables(modelName, pathToLibrary);
                            if (portOutputsVariables != null &&
                                portOutputsVariables.Count() > 0)
                            {
                               List<string> modelPortOutputs = portOutputsVariables.ToList();
                               List<string> modelOutputVariables = new List<string>();
                               foreach (var variable in allVariableNames)
                               {
                                   if (!modelPortOutputs.Exists(element => element == variable))
                                   {
                                       modelOutputVariables.Add(variable);
                                   }
                               }
                               if (modelOutputVariables != null &&
                                    modelOutputVariables.Count() > 0)
                               {
                                   allVariableValues = modelOutputVariables.ToArray();
                               }
                            }
                            else
                            {
                                // There are neither inputs nor outlet-port variables, so the full
                                // variable list itself is the output list.
                                allVariableValues = allVariableNames.ToArray();
                            }
                        }
                    }
                }
            }
            return (allVariableValues);
        }

        //LM_GetModelSource
        public int GetModelSource(ref string modelSource, string modelName, string pathToLibrary)
        {
            // The return code maps from the enum's name: UnknownModelType gives 0,
            // ReducedOrderModel 1 and AugmentedModel 2. Any other name also leaves 0 while
            // modelSource carries that name. When the model cannot be opened, modelSource stays
            // "UnknownModelType" and 0 is returned.
            int iret = 0;
            modelSource = "UnknownModelType";
            ModelEquations.ISystemOfEquationsModel equationModel = null;
            if (GetISystemOfEquationsModel(modelName, pathToLibrary, ref equationModel) == true)
            {
                ModelEquations.ModelSource modelSourceEur = equationModel.SourceOfModel;
                modelSource = modelSourceEur.ToString();
                if (modelSource == "UnknownModelType")
                {
                    iret = 0;
                }
                if (modelSource == "ReducedOrderModel")
                {
                    iret = 1;
                }
                if (modelSource == "AugmentedModel")
                {
                    iret = 2;
                }
            }
            return iret;
        }

        //LM_GetModelInputs
        //Non Port variables +  Inlet Ports variables eg = Flow_C1H2S, flow_C2, flow_C2H6, flow_Water; 
        //composition_WATER_Comp1,
        public string[] GetModelAllInputVariables(string modelName, string pathToLibrary)
        {
            string[] nonPortInputVariables = null;
            string[] modelAllVariables = null;

            ModelEquations.ISystemOfEquationsModel equationModel = null;
            if (GetISystemOfEquationsModel(modelName, pathToLibrary, ref equationModel))
            {
                string modelTypeName = "";
                // The type code decides the rule. 0 (no port variables) uses the sensor rule
                // below; any other value, including -1, uses the equipment rule.
                int modelType = GetTypeOfModel(ref equationModel, ref modelTypeName);

                modelAllVariables = GetModelAllVariables(modelName, pathToLibrary);

                // Sensor rule: inputs are all variables minus the internal ones. Example:
                // variables {A, B, C} and internal {C} give {A, B}.
                if (modelType == 0)
                {
                    IEnumerable<ModelEquations.Variable> allInputs = equationModel.InternalVariables;
                    if (allInputs != null && allInputs.Count() > 0)
                    {
                        List<string> modelInputs = allInputs.Select(v => v.Write()).ToList();
                        if (modelAllVariables != null && modelAllVariables.Count() > 0)
                        {
                            List<string> modelAllInputs = new List<string>();
                            foreach (var variable in modelAllVariables)
                            {
                                if (!modelInputs.Exists(element => element == variable))
                                {
                                    modelAllInputs.Add(variable);
                                }
                            }
                            nonPortInputVariables = modelAllInputs.ToArray();
                            return (nonPortInputVariables);//indicator 0 = sensor - that mean Sensor inputs
                        }
                        // Internal variables exist, but the full variable list was null or empty.
                        // nonPortInputVariables is still null here.
                        return (nonPortInputVariables);
                    }
                    // The sensor has no internal variables, so every variable is returned as an
                    // input. This is null if the full list was null.
                    return (modelAllVariables);//we have not any inputs variables for a sensor model
                }
                else
                {
                    // Equipment rule: outputs are the outlet-port variables plus the non-port
                    // outputs (internal, not defaulted, not port). Inputs are all variables minus
                    // that union. A variable present in both lists appears twice in the union,
                    // which does not change the Exists test.
                    string[] outletPPVariables = GetModelOutletPortVariables(modelName,
                                                                                 pathToLibrary);
                    //Non-port output variables
                    string[] nonPortOutputVariables = GetNonPortOutputVariables(modelName,
                                                                       pathToLibrary);

                    //All output variables = outlets + non-port outputs
                    List<string> pAllOutputVariables = new List<string>();
                    if (outletPPVariables != null && outletPPVariables.Count() > 0)
                    {
                        foreach (var variable in outletPPVariables)
                        {
                            pAllOutputVariables.Add(variable);
                        }
                    }
                    if (nonPortOutputVariables != null && nonPortOutputVariables.Count() > 0)
                    {
                        foreach (var variable in nonPortOutputVariables)
                        {
                            pAllOutputVariables.Add(variable);
                        }
                    }

                    // If either the output union or the full list is empty, the result stays null.
                    // In particular, an equipment model whose outputs cannot be found reports no
                    // inputs rather than all variables.
                    if (pAllOutputVariables != null &&
                        pAllOutputVariables.Count() > 0 &&
                        modelAllVariables != null &&
                        modelAllVariables.Count() > 0)
                    {
                        List<string> modelVarWithoutAllMVar = new List<string>();
                        //Input variables = all variables without the output variables
                        foreach (var variable in modelAllVariables)
                        {
                            if (!pAllOutputVariables.Exists(element => 
                                    element == variable))
                            {
                                modelVarWithoutAllMVar.Add(variable);
                            }
                        }
                        nonPortInputVariables = modelVarWithoutAllMVar.ToArray();
                    }
                }
            }
            return (nonPortInputVariables);
        }

        //LM_GetModelAllVariableNamesNotUnic
        public string[] GetModelAllVariableNamesNotUnic(string modelName, string pathToLibrary)
        {
            // Returns Name rather than Write(), so variables that share a short name appear more
            // than once. The list is not de-duplicated.
            string[] allVariableNames = null;
            ModelEquations.ISystemOfEquationsModel equationModel = null;
            if (GetISystemOfEquationsModel(modelName, pathToLibrary, ref equationModel) == true)
            {
                var allVariables = equationModel.System.Variables.ToList();
                List<string> variableNames = new List<string>();
                foreach (var variable in allVariables)
                {
                    variableNames.Add(variable.Name);
                }
                allVariableNames = variableNames.ToArray();
            }
            return allVariableNames;
        }

        //LM_GetModelAllPortVariables
        public string[] GetModelAllPortVariables(string modelName, string pathToLibrary)
        {
            string[] portVariablesNames = null;
            ModelEquations.ISystemOfEquationsModel equationModel = null;
            if (GetISystemOfEquationsModel(modelName, pathToLibrary, ref equationModel) == true)
            {
                // Filters System.Variables by the runtime type PortVariable. Unlike
                // GetPortVariables, it returns an empty array rather than null when the model has
                // none.
                var		vars = equationModel.System.Variables.OfType<PortVariable>().
                    Select(v => v.Write());
                portVariablesNames = vars.ToArray();
            }
            return portVariablesNames;
        }

        //LM_GetModelInletPortVariables
        public string[] GetModelInletPortVariables(string modelName, string pathToLibrary)
        {
            string[] portInletVariablesNames = null;
            ModelEquations.ISystemOfEquationsModel equationModel = null;
            if (GetISystemOfEquationsModel(modelName, pathToLibrary,
                ref equationModel) == true)
            {
                //we need the names from the ports
                List<string> inletPortInps = new List<string>();
                //Here we get the Port
                IEnumerable<ModelEquations.IMaterialPort> inlp = equationModel.InletPorts;
                // A port variable belongs to an inlet when its written name starts with the port
                // name and '_'. A variable whose name starts with two port names, for example "In"
                // and "In_A", is added once for each.
                if( inlp != null)
                {
                    foreach( var port in inlp )
                    {
                        inletPortInps.Add( port.Name);
                    }
                    // The port variables come from GetModelAllPortVariables, which opens the
                    // library and model again. The inlet port names collected above come from this
                    // call's model.
                    string[]  allPortVariables = GetModelAllPortVariables( modelName, 
                                                                                pathToLibrary);
                    //In this function we check if the variable belongs to an inlet port
                    if (allPortVariables != null && allPortVariables.Length > 0)
                    {
                        List<string> pInletPortVariables = new List<string>();
                        foreach (var variable in allPortVariables)
                        {
                            foreach (var nameOfPort in inletPortInps)
                            {
                                // A variable is kept when it starts with a port name followed by
                                // '_'. IndexOf(...) == 0 already implies Contains. Example: for
                                // port "In", "In_Temp" is kept and "Inlet_Temp" is not, because
                                // "Inlet_Temp" does not start with "In_".
                                if (variable.Contains(nameOfPort) &&
                                    variable.IndexOf(nameOfPort + "_") == 0)
                                {
                                    pInletPortVariables.Add(variable);
                                }
                            }//foreach
                        }//foreach
                        // Returns null, not an empty array, when no variable matched. Callers such
                        // as GetNonPortInputVariables test for both null and zero length.
                        if (pInletPortVariables.Count > 0)
                        {
                            portInletVariablesNames = pInletPortVariables.ToArray();
                        }
                    }
                }
            }
            return portInletVariablesNames;
        }

        //LM_GetModelOutletPortVariables
        public string[] GetModelOutletPortVariables(string modelName, string pathToLibrary)
        {
            string[] portOutletVariablesNames = null;
            ModelEquations.ISystemOfEquationsModel equationModel = null;
            if (GetISystemOfEquationsModel(modelName, pathToLibrary,
                ref equationModel) == true)
            {
                //we need the names from the ports
                List<string> outletPortInps = new List<string>();
                //Here we get the Port
                IEnumerable<ModelEquations.IMaterialPort> outlp = equationModel.OutletPorts;
                // A null OutletPorts collection leaves the result null without looking at any
                // variables.
                if (outlp != null)
                {
                    foreach (var port in outlp)
                    {
                        outletPortInps.Add(port.Name);
                    }
                    string[] allPortVariables = GetModelAllPortVariables(modelName,
                                                                   pathToLibrary);
                    //In this function we check if the variable belongs to an outlet port
                    if (allPortVariables != null && allPortVariables.Length > 0)
                    {
                        List<string> pOutletPortVariables = new List<string>();
                        foreach (var variable in allPortVariables)
                        {
                            foreach (var nameOfPort in outletPortInps)
                            {
                                // Uses the same prefix rule as the inlet version: "Out_P" belongs
                                // to port "Out". A variable that starts with two outlet port names
                                // plus '_' is added once for each of them.
                                if (variable.Contains(nameOfPort) &&
                                    variable.IndexOf(nameOfPort + "_") == 0)
                                {
                                    pOutletPortVariables.Add(variable);
                                }
                            }
                        }
                        // Like the inlet version, this returns null rather than an empty array
                        // when nothing matched.
                        if (pOutletPortVariables.Count > 0)
                        {
                            portOutletVariablesNames = pOutletPortVariables.ToArray();
                        }
                    }
                }
            }
            return (portOutletVariablesNames);
        }


        //LM_GetModelAllInternalVariables 
        public string[] GetModelAllInternalVariables(string modelName, string pathToLibrary)
        {
            string[] InternalVariables = null;
            ModelEquations.ISystemOfEquationsModel equationModel = null;
            if (GetISystemOfEquationsModel(modelName, pathToLibrary, ref equationModel) == true)
            {
                //Oter all variables we need internals variables 
                var vars = equationModel.InternalVariables.Select(v => v.Write());
                InternalVariables = vars.ToArray();
            }
            return InternalVariables;
        }

        //LM_GetModelAllInletPorts
        //>>===================================================<<
        //Inlet(1)
        //PortName(AAAA)
        //PortType(PhysicalProperties.MaterialPorts)
        //Position(InletPort)
        //Material or not
        //IsValid? - True/False
        //CompositionBasis - Mass or Mole
        //>>===================================================<<
        //Outlet(0)
        //PortName(XXXX)
        //PortType(PhysicalProperties.MaterialPorts)
        //Position(OutletPort)
        //Material or not
        //IsValid? - True/False
        //CompositionBasis - Mass or Mole
        //>>===================================================<<
        public string[] GetModelAllInletPortsInfo(string modelName, string pathToLibrary)
        {

            string[] portsINletVariablesNames = null;
            ModelEquations.ISystemOfEquationsModel equationModel = null;
            if (GetISystemOfEquationsModel(modelName, pathToLibrary,
                ref equationModel) == true)
            {

                // Each inlet port becomes one record: "Name,Type,inlet,Basis,IsValid|", followed
                // by "written,name,IsValid" for each port variable, joined by '/'. Example: port
                // In with two variables gives "In,<type>,inlet,Mass,True|In_T,T,True/In_P,P,True".
                // Type is the port object's runtime class name.
                List<string> listCollections = new List<string>();

                foreach (var inputPort in equationModel.InletPorts)
                {

                    string stringVector = null;

                    Type selectedType = inputPort.GetType();
                    string typeName = selectedType.Name;
                    var isValid = inputPort.IsValid;
                    string isValidBool = isValid.ToString();
                    var portCompositionBasis = inputPort.CompositionBasis;
                    string strCompositionBasis = portCompositionBasis.ToString();

                    stringVector = inputPort.Name + "," + typeName + "," + "inlet" + "," + strCompositionBasis + "," + isValidBool + "|";

                    //Variables can be different for a diferent models
                    IEnumerable<ModelEquations.PortVariable> portVars = inputPort.Variables;
                    string finalVariables = null;
                    foreach (var portVar in portVars)
                    {

                        string variableVector = null;

                        var instanceNameVar = portVar.Name;
                        var aString = portVar.Write();

                        variableVector = aString + "," + instanceNameVar + "," + portVar.IsValid.ToString() + "/";

                        // finalVariables starts as null. In C#, concatenating null with a string
                        // yields the string, so the first piece needs no special case. A port
                        // without variables leaves only the header that ends in '|'.
                        finalVariables = finalVariables + variableVector;
                    }

                    stringVector = stringVector + finalVariables;
                    // Trims trailing '/' characters, which drops the separator after the last
                    // variable. The '|' after the header is kept.
                    stringVector = stringVector.TrimEnd(new Char[] { '/' });

                    listCollections.Add(stringVector);

                    // The array is rebuilt after each port. If there are no inlet ports it is
                    // never assigned, and null is returned. CreateModelPortXml reads the port name
                    // as the text before the first comma.
                    portsINletVariablesNames = listCollections.ToArray();
                }
            }
            return portsINletVariablesNames;
        }

        //LM_GetModelAllOutletPort
        public string[] GetModelAllOutletPortsInfo(string modelName, string pathToLibrary)
        {

            string[] portsOutletVariablesNames = null;
            ModelEquations.ISystemOfEquationsModel equationModel = null;
            if (GetISystemOfEquationsModel(modelName, pathToLibrary,
                ref equationModel) == true)
            {

                List<string> listCollections = new List<string>();

                foreach (var outputPort in equationModel.OutletPorts)
                {

                    string stringVector = null;

                    Type selectedType = outputPort.GetType();
                    string typeName = selectedType.Name;
                    var isValid = outputPort.IsValid;
                    string isValidBool = isValid.ToString();
                    var portCompositionBasis = outputPort.CompositionBasis;
                    string strCompositionBasis = portCompositionBasis.ToString();

                    // Same record layout as the inlet version, with "outlet" as the third field.
                    stringVector = outputPort.Name + "," + typeName + "," + "outlet" + "," + strCompositionBasis + "," + isValidBool + "|";

                    //Variables can be different for a diferent models
                    IEnumerable<ModelEquations.PortVariable> portVars = outputPort.Variables;
                    string finalVariables = null;
                    foreach (var portVar in portVars)
                    {

                        string variableVector = null;

                        var instanceNameVar = portVar.Name;
                        var aString = portVar.Write();

                        variableVector = aString + "," + instanceNameVar + "," + portVar.IsValid.ToString() + "/";

                        finalVariables = finalVariables + variableVector;
                    }

                    // Appends the variable list and trims the trailing '/', as for inlets. A port
                    // with no variables keeps only its header.
                    stringVector = stringVector + finalVariables;
                    stringVector = stringVector.TrimEnd(new Char[] { '/' });

                    listCollections.Add(stringVector);

                    // Stays null when the model has no outlet ports.
                    portsOutletVariablesNames = listCollections.ToArray();
                }
            }
            return portsOutletVariablesNames;
        }

        //LM_GetModelAllPorts
        public string[] GetModelAllPortsInfo(string modelName, string pathToLibrary)
        {

            string[] portsVariablesNames = null;

            string[] InletPortsVariablesNames = null;
            string[] OutputPortsVariablesNames = null;
            List<string> InletPortsVariables = null;
            List<string> OutputPortsVariables = null;

            // Each helper opens the model separately. The combined list puts all inlet records
            // first, then all outlet records.
            InletPortsVariablesNames = GetModelAllInletPortsInfo(modelName, pathToLibrary);
            OutputPortsVariablesNames = GetModelAllOutletPortsInfo(modelName, pathToLibrary);

            if (InletPortsVariablesNames != null)
            {
                InletPortsVariables = InletPortsVariablesNames.ToList();
            }
            if (OutputPortsVariablesNames != null)
            {
                OutputPortsVariables = OutputPortsVariablesNames.ToList();
            }
            List<string> AllInletOutletPortsVariables = new List<string>();
            if (InletPortsVariables != null)
            {
                AllInletOutletPortsVariables.AddRange(InletPortsVariables);
            }
            if (OutputPortsVariables != null)
            {
                AllInletOutletPortsVariables.AddRange(OutputPortsVariables);
            }
            // Returns null only when both the inlet and the outlet lists are null. An empty
            // combined list is never returned.
            if (AllInletOutletPortsVariables.Count > 0)
            {
                portsVariablesNames = AllInletOutletPortsVariables.ToArray();
            }
            return portsVariablesNames;
        }

        //LM_GetModelAllDefaultVariables
        public string[] GetModelAllDefaultVariables(string modelName, string pathToLibrary)
        {
            string[] defaultVariables = null;
            ModelEquations.ISystemOfEquationsModel equationModel = null;
            if (GetISystemOfEquationsModel(modelName, pathToLibrary,
                ref equationModel) == true)
            {
                // Keys are the written names. ToDictionary throws ArgumentException if two
                // default-value variables write the same name. Only the names are returned, in the
                // order the dictionary enumerates them; the values are dropped.
                Dictionary<string, double> mvarDefaultValues = equationModel.DefaultValues.Select(pair => new
                {
                    VariableName = (pair.Key.Write()),
                    VariableValue = pair.Value
                }).
                ToDictionary(pair => pair.VariableName, pair => pair.VariableValue);

                List<string> dftVar = new List<string>();

                // An empty DefaultValues collection gives null rather than an empty array.
                if (mvarDefaultValues != null && mvarDefaultValues.Count > 0)
                {
                    foreach (var variable in mvarDefaultValues)
                    {
                        dftVar.Add(variable.Key);
                    }
                    defaultVariables = dftVar.ToArray();
                }
            }
            return defaultVariables;
        }
        //LM_GetModelVariabelDefault
        public bool GetModelDefaultVariableValue(string nameOfDefaultVariable, ref double dDefaultVariableValue, string modelName, string pathToLibrary)
        {
            bool iRet = false;

            // Preset to 0, so a false return (model missing, or name not among the defaults) still
            // leaves a defined value. The lookup is exact and case-sensitive on the written name,
            // unlike the OrdinalIgnoreCase unit and range lookups further down.
            dDefaultVariableValue = 0;
            ModelEquations.ISystemOfEquationsModel equationModel = null;
            if (GetISystemOfEquationsModel(modelName, pathToLibrary,
                ref equationModel) == true)
            {
                Dictionary<string, double> mvarDefaultValues = equationModel.DefaultValues.Select(pair => new
                {
                    VariableName = (pair.Key.Write()),
                    VariableValue = pair.Value
                }).ToDictionary(pair => pair.VariableName, pair => pair.VariableValue);

                if (mvarDefaultValues != null && 
                    mvarDefaultValues.Count > 0)
                {
                    if (mvarDefaultValues.ContainsKey(nameOfDefaultVariable))
                    {
                        dDefaultVariableValue = mvarDefaultValues[nameOfDefaultVariable];
                        iRet = true;
                    }
                }
            }
            return iRet;
        }

        public bool ClearDefaultValues(string modelName, string pathToLibrary)
        {
            bool iRet = false;

            ModelEquations.ISystemOfEquationsModel equationModel = null;
            if (GetISystemOfEquationsModel(modelName, pathToLibrary,
                ref equationModel))
            {
                // Acts on the model object opened by this call. This class keeps no reference to
                // the model after returning, and later calls open it again.
                equationModel.ClearDefaultValues();
                iRet = true;
            }
            return iRet;
        }

        //LM_GetModelKNownVariables
        public string[] GetModelAllKnownVariables(string modelName, string pathToLibrary)
        {
            string[] knownVariables = null;
            ModelEquations.ISystemOfEquationsModel equationModel = null;
            if (GetISystemOfEquationsModel(modelName, pathToLibrary,
                ref equationModel) == true)
            {
                // Builds the same written-name dictionary as for defaults, but from KnownValues.
                // SolveModel adds entries through AddKnownValue on the model object it opens
                // itself.
                Dictionary<string, double> mvarKnownValues = equationModel.KnownValues.Select(pair => new
                {
                    VariableName = (pair.Key.Write()),
                    VariableValue = pair.Value
                }).ToDictionary(pair => pair.VariableName, pair => pair.VariableValue);

                List<string> dftVar = new List<string>();
                if (mvarKnownValues != null && mvarKnownValues.Count > 0)
                {
                    foreach (var variable in mvarKnownValues)
                    {
                        dftVar.Add(variable.Key);
                    }
                    knownVariables = dftVar.ToArray();
                }
            }
            return knownVariables;
        }

        //LM_GetModelKnowVariableValue
        public bool GetModelKnownVariableValue(string nameOfKnownVariable, ref double dKnownVariableValue, string modelName, string pathToLibrary)
        {
            bool iRet = false;
            // Preset to 0 for the false return. The lookup is exact and case-sensitive, as in
            // GetModelDefaultVariableValue.
            dKnownVariableValue = 0;
            ModelEquations.ISystemOfEquationsModel equationModel = null;
            if (GetISystemOfEquationsModel(modelName, pathToLibrary,
                ref equationModel) == true)
            {
                Dictionary<string, double> mvarKnownValues = equationModel.KnownValues.Select(pair => new {
                    VariableName = (pair.Key.Write()),
                    VariableValue = pair.Value
                }).ToDictionary(pair => pair.VariableName, pair => pair.VariableValue);

                if (mvarKnownValues != null && mvarKnownValues.Count > 0)
                {
                    if (mvarKnownValues.ContainsKey(nameOfKnownVariable))
                    {
                        dKnownVariableValue = mvarKnownValues[nameOfKnownVariable];
                        iRet = true;
                    }
                }
            }
            return iRet;
        }
        //LM_ClearAllKnownValues
        public bool ClearKnownValues(string modelName, string pathToLibrary)
        {
            bool iRet = false;
            ModelEquations.ISystemOfEquationsModel equationModel = null;
            if (GetISystemOfEquationsModel(modelName, pathToLibrary,
                ref equationModel))
            {
                // Clears known values on this call's model object and returns true whenever the
                // model was found.
                equationModel.ClearKnownValues();
                iRet = true;
            }
            return iRet;
        }

        //LM_GetModelAllSolvedVariables
        public string[] GetModelAllSolvedVariables(string modelName, string pathToLibrary)
        {
            string[] solvedVariables = null;
            ModelEquations.ISystemOfEquationsModel equationModel = null;
            if (GetISystemOfEquationsModel(modelName, pathToLibrary,
                ref equationModel))
            {
                // Lists the written names of SolvedValues on the model object opened for this
                // call. Returns null when the model is missing or there are no solved values.
                Dictionary<string, double> mvarSolvedValues = equationModel.SolvedValues.Select(pair => new
                {
                    VariableName = (pair.Key.Write()),
                    VariableValue = pair.Value
                }).ToDictionary(pair => pair.VariableName, pair => pair.VariableValue);

                List<string> solVar = new List<string>();
                if (mvarSolvedValues != null && mvarSolvedValues.Count > 0)
                {

                    foreach (var variable in mvarSolvedValues)
                    {
                        solVar.Add(variable.Key);
                    }
                    solvedVariables = solVar.ToArray();
                }
            }
            return solvedVariables;
        }

        //LM_GetSolvedVariableValue
        public bool GetModelSolvedVariableValue(string nameOfSolvedVariable, ref double dSolvedVariableValue, string modelName, string pathToLibrary)
        {
            bool iRet = false;
            // Preset to 0 for the false return. The name must match a written name exactly,
            // including case.
            dSolvedVariableValue = 0;
            ModelEquations.ISystemOfEquationsModel equationModel = null;
            if (GetISystemOfEquationsModel(modelName, pathToLibrary,
                ref equationModel))
            {
                Dictionary<string, double> mvarSolvedValues = equationModel.SolvedValues.Select(pair => new
                {
                    VariableName = (pair.Key.Write()),
                    VariableValue = pair.Value
                }).ToDictionary(pair => pair.VariableName, pair => pair.VariableValue);

                if (mvarSolvedValues != null && mvarSolvedValues.Count > 0)
                {
                    if (mvarSolvedValues.ContainsKey(nameOfSolvedVariable))
                    {
                        dSolvedVariableValue = mvarSolvedValues[nameOfSolvedVariable];
                        iRet = true;
                    }
                }
            }
            return iRet;
        }

        //LM_SolveModel
        //INPUT PARAMETERS:
        //     VarUnicNamesIn = array with non unic names of variables 
        //     VarValuesIn = array of values corresponding of VarUnicIn
        //     modelName = the name of the model
        //     pathToLibrary  = the full path to the model file
        //OUTPUT PARAMETERS:
        //     SolvedVarUnicNamesOut = array of variables after model solving
        //     SolvedVarValuesOut = array of values after model solving corresponding to SolvedVarUnicNamesOut
        public bool SolveModel(ref string[] VarUnicNamesIn,
                               ref double[]  VarValuesIn,
                               ref string[] SolvedVarUnicNamesOut,
                               ref double[] SolvedVarValuesOut,
                               string modelName, string pathToLibrary)
        {

            // Any input name that does not match a model variable exactly (case-sensitive) is
            // silently skipped.
            bool bRet = false;
            ModelEquations.ISystemOfEquationsModel equationModel = null;

            string[] modelVarNames = null;
            ModelEquations.Variable[] modelVariables = null;

            // Outputs are cleared first, so every failure path leaves both of them null.
            SolvedVarUnicNamesOut = null;
            SolvedVarValuesOut = null;

            //Check input data
            if (VarUnicNamesIn == null
                || VarUnicNamesIn.Length == 0
                || VarValuesIn == null
                || VarValuesIn.Length == 0
                || VarUnicNamesIn.Length != VarValuesIn.Length
                )
            {
                // Null, empty or unequal-length arrays show a message box and return false without
                // opening the model. Example: two names with three values is rejected here.
                string sMessage = "SolvedModel: " + modelName;
                MessageBox.Show("Bad input data", sMessage);
                return bRet;
            }

            bool returnResult = GetISystemOfEquationsModel(modelName, pathToLibrary, ref equationModel);
            if (returnResult)
            {
                // Known values are cleared before the inputs are loaded, so only this call's
                // inputs are set on the model object before Solve.
                equationModel.ClearKnownValues();
                IEnumerable<ModelEquations.Variable> iEnvar = equationModel.System.Variables;
                if (iEnvar != null)
                {
                    IEnumerable<string> iEsVarWithUnicNames = iEnvar.Select(v => v.Write());

                    if (iEsVarWithUnicNames != null)
                    {
                        modelVarNames = iEsVarWithUnicNames.ToArray();
                        // modelVarNames and modelVariables are built from the same enumeration in
                        // the same order. Index i in the names therefore refers to the Variable
                        // object at i, which is what AddKnownValue needs.
                        modelVariables = iEnvar.ToArray();
                        if (modelVarNames != null && modelVarNames.Length > 0)
                        {
                            int numberInputVars = VarUnicNamesIn.Length;
                            int numberModelVar = modelVarNames.Length;

                            // Nested scan with exact, case-sensitive comparison; the first match
                            // ends the inner loop. Example: inputs {"T", "p"} against variables
                            // {"T", "P"} set a known value only for T, and "p" is skipped. A name
                            // listed twice in the input adds its value twice.
                            for (int j = 0; j < numberInputVars; j++)
                            {
                                for (int i = 0; i < numberModelVar; i++)
                                {
                                    if (VarUnicNamesIn[j] == modelVarNames[i])
                                    {
                                        equationModel.AddKnownValue(modelVariables[i], VarValuesIn[j]);
                                        break;
                                    }
                                }
                            }
                        }
                        try
                        {
                            // Solve runs even if no input matched, so the result depends only on
                            // what the model already holds.
                            equationModel.Solve();
                            List<string> namesOfVariables = new List<string>();
                            List<double> valuesOfVariables = new List<double>();

                            // Solved values are keyed by written name. A duplicate written name
                            // would make ToDictionary throw; the general handler below catches it,
                            // reports it as a message and returns false.
                            Dictionary<string, double> mvarSolvedValues = equationModel.SolvedValues.
                                                        Select(pair => new
                                            {
                                            VariableName = (pair.Key.Write()),
                                            VariableValue = pair.Value
                                                }).ToDictionary(pair => pair.VariableName, pair => pair.VariableValue);
                            if (mvarSolvedValues != null)
                            {

                                foreach (var variable in mvarSolvedValues)
                                {
                                    namesOfVariables.Add(variable.Key);
                                    valuesOfVariables.Add(variable.Value);
                                }
                                // Names and values are parallel arrays built from the same
                                // dictionary pass. Index k in one matches index k in the other.
                                SolvedVarUnicNamesOut = namesOfVariables.ToArray();
                                SolvedVarValuesOut = valuesOfVariables.ToArray();
                                bRet = true;
                            }
                        }
                        catch (ModelEquations.SolverException e)
                        {
                            // Solver failures show the exception message, plus the inner
                            // exception's message when there is one, in a box titled with the
                            // model name. The method then returns false.
                            string ms = e.Message;
                            Exception inner = e.InnerException;

                            if (inner != null)
                            {
                                ms = ms + "\n\n" + inner.Message;
                            }

                            string sMessage = "SolverException for model " + modelName;
                            MessageBox.Show(ms, sMessage);
                        }
                        catch (Exception e)
                        {
                            // Any other exception thrown while solving or reading results is also
                            // shown in a box and not rethrown. The method returns false.
                            string ms = e.Message;
                            string sMessage = "GeneraException for model " + modelName;
                            MessageBox.Show(ms, sMessage);
                        }
                    }
                }
            }
            return bRet;
        }

        //LM_GetNumberOfIconsAndItNames
        public int GetNumberOfIconsAndItNames(ref string[] iconsNames, 
                                                string modelName, string pathToLibrary)
        {
            int numberOfIcons = 0;
            iconsNames = null;
            ModelEquations.ISystemOfEquationsModel equationModel = null;
            if (GetISystemOfEquationsModel(modelName, pathToLibrary,
                ref equationModel))
            {
                IEnumerable <ModelEquations.Icon> iEicons = equationModel.Icons;
                // Icons is enumerated again for Count() and ToList(). Names follow the enumeration
                // order. The method returns 0 with null names when the model is missing or has no
                // icons.
                if( iEicons != null && iEicons.Count() > 0)
                {
                    numberOfIcons = iEicons.Count();
                    List<ModelEquations.Icon> icons = iEicons.ToList();
                    List<string> iconsStrNames = new List<string>();
                    foreach (var icon in icons)
                    {
                        iconsStrNames.Add(icon.Name);
                    }
                    iconsNames = iconsStrNames.ToArray();
                }
            }
            return numberOfIcons;
        }

        //Type of model: 0 = "Sensor" (no port variables), > 0 = "Equipment" (number of port variables), -1 = unknown
        private int GetTypeOfModel(ref ModelEquations.ISystemOfEquationsModel equationModel,
                                   ref string modelTypeName)
        {
            // -1 with an empty name means unknown. This happens for a null model or a null
            // variable collection.
            int result = -1;
            modelTypeName = string.Empty;
            if (equationModel != null)
            {
                IEnumerable<ModelEquations.Variable> Variables = equationModel.System.Variables;
                if (Variables == null)
                {
                    result = -1;
                    modelTypeName = string.Empty;
                    return result;
                }
                // OfType filters by runtime type. The number of port variables becomes the result.
                // Example: a model with 6 port variables gives 6 and "Equipment", and one with
                // none gives 0 and "Sensor".
                IEnumerable<ModelEquations.PortVariable> portVariables = Variables.OfType<PortVariable>();
                if (portVariables == null || portVariables.Count() <= 0)
                {
                    result = 0;
                    modelTypeName = "Sensor";
                }
                if (portVariables != null)
                {
                    if (portVariables.Count() <= 0)
                    {
                        result = 0;
                        modelTypeName = "Sensor";
                    }
                    else
                    {
                        result = portVariables.Count();
                        modelTypeName = "Equipment";
                    }
                }
            }
            return result;
        }

        //LM_GetTypeOfModel
        public int GetTypeOfModel(ref string modelTypeName,
                                    string modelName, string pathToLibrary)
        {
            // Returns -1 with an empty name when the model cannot be opened. Otherwise it passes
            // on the private overload's code and name.
            int result = -1;
            
            ModelEquations.ISystemOfEquationsModel equationModel = null;

            modelTypeName = string.Empty;
            if (GetISystemOfEquationsModel(modelName, pathToLibrary,
                ref equationModel))
            {
                result = GetTypeOfModel(ref equationModel, ref modelTypeName);
            }
            return (result);
        }
        //LM_GetDefaultIconNameForIModel 
        //   modelTypeName = "Sensor"/"Equipment"
        //   short format
        //   modelName short name of the model
        // byteDefIcon - default icon of the model
        public int GetDefaultIconForModelB(ref string modelTypeName, ref byte[] byteDefIcon,
                                         string modelName, string pathToLibrary)
        {
            int portNum = -1;
            modelTypeName = string.Empty;


            ModelEquations.ISystemOfEquationsModel equationModel = null;

            byteDefIcon = null;

            if (GetISystemOfEquationsModel(modelName, pathToLibrary,
                ref equationModel))
            {
                // Manifest resource names are the assembly's simple name followed by the resource
                // path. For a sensor, this looks up "<assembly name>.Icons.SensorH.dat".
                Assembly myResources = Assembly.GetExecutingAssembly();
                string myAn = myResources.GetName().Name;
                string reference = string.Empty;
                portNum = GetTypeOfModel(ref equationModel, ref modelTypeName);
                // reference stays empty when neither branch fits, for example when GetTypeOfModel
                // returned -1. The lookup then uses the bare assembly name.
                if (portNum == 0 && modelTypeName == "Sensor")
                {
                    reference = ".Icons.SensorH.dat";
                }
                if (portNum > 0 && modelTypeName == "Equipment")
                {
                    reference = ".Icons.EquipmentH.dat";
                }
                Stream iconStream = myResources.GetManifestResourceStream(myAn + reference);
                // A missing resource shows an error box and returns -1, leaving byteDefIcon null.
                if (iconStream == null)
                {
                    string sMessage = "Icon resource file: " + reference + " not found";
                    string caption = "Error: HybridModeling - ModelLibraryManager.cs";
                    MessageBox.Show(sMessage, caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    portNum = -1;
                    return (portNum);
                }
                long iconLenth = iconStream.Length;
                byteDefIcon = new byte[iconLenth];
                // A single Stream.Read may return fewer bytes than requested. A short read shows
                // an error and sets the return to -1, but byteDefIcon keeps the array as far as it
                // was filled.
                if (iconLenth > iconStream.Read(byteDefIcon, 0, (int)iconLenth))
                {
                    string sMessage = "Failed to read Icon resource file: " + reference;
                    string caption = "Error: HybridModeling - ModelLibraryManager.cs";
                    MessageBox.Show(sMessage, caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    portNum = -1;
                }
                // On success the return value is the type code: 0 for a sensor, or the
                // port-variable count for equipment.
                iconStream.Close();
            }
            return (portNum);
        }

        //LM_GetDefaultIconNameForIModelS
        public int GetDefaultIconForModelS( ref string modelTypeName, ref string stringDefIcon,
                                    string modelName, string pathToLibrary)
        {
            int portNum = -1;
            modelTypeName = string.Empty;
            ModelEquations.ISystemOfEquationsModel equationModel = null;

            stringDefIcon = string.Empty;

            if (GetISystemOfEquationsModel(modelName, pathToLibrary,
                ref equationModel))
            {
                // Returns the embedded constant strings rather than reading resources. The type
                // code is the return value, so a sensor gives 0 and equipment gives its
                // port-variable count. -1 leaves stringDefIcon empty.
                portNum = GetTypeOfModel(ref equationModel, ref modelTypeName);
                if (portNum == 0 && modelTypeName == "Sensor")
                {
                    stringDefIcon = deaultSenserIcon64String;
                }
                if (portNum > 0 && modelTypeName == "Equipment")
                {
                    stringDefIcon = deaultEquipmentIcon64String;
                }
            }
            return portNum;
        }

        //LM_GetAllIconsForIModelS
        public int GetAllIconsForModelS(ref string modelTypeName,
                                        ref string[] stringIconsR,
                                        ref string[] iconNames,
                                        string modelName, string pathToLibrary)
        {
            int  numberOfIcons     = -1;
            int  iModelTypeNum     = -1;
            modelTypeName         = string.Empty;

            ModelEquations.ISystemOfEquationsModel equationModel = null;
            stringIconsR           = null;
            iconNames              = null;

            if (GetISystemOfEquationsModel(modelName, pathToLibrary,
                ref equationModel))
            {
                iModelTypeNum = GetTypeOfModel(ref equationModel, ref modelTypeName);
                // When the model has icons, their names are returned with the placeholder text
                // "Not implemented" in the matching slot of stringIconsR. The two arrays are
                // parallel, and the return value is the icon count.
                if (iModelTypeNum == 0 && modelTypeName == "Sensor")
                {
                    IEnumerable<ModelEquations.Icon> icons = equationModel.Icons;
                    if (icons != null && icons.Count() > 0)
                    {
                        List<ModelEquations.Icon> iconsChl = icons.ToList();
                        List<string> iconsSNames = new List<string>();
                        List<string> iconsSIcons = new List<string>();
                        foreach (var icon in iconsChl)
                        {
                            iconsSNames.Add(icon.Name);
                            iconsSIcons.Add("Not implemented");
                        }
                        numberOfIcons = icons.Count();
                        stringIconsR = iconsSIcons.ToArray();
                        iconNames = iconsSNames.ToArray();
                    }
                    else
                        {
                        // No icons: a single "Default icon" entry is returned with the sensor
                        // string. The return value 0 tells this case apart from a model that has
                        // real icons.
                        List<string> iconsSNames = new List<string>();
                        List<string> iconsSIcons = new List<string>();

                        iconsSNames.Add("Default icon");
                        iconsSIcons.Add(deaultSenserIcon64String);
                        numberOfIcons = 0;
                        stringIconsR = iconsSIcons.ToArray();
                        iconNames = iconsSNames.ToArray();
                    }
                }
                // The equipment branch works the same way as the sensor branch, but uses the
                // equipment string for the default entry.
                if (iModelTypeNum > 0 && modelTypeName == "Equipment")
                {
                    IEnumerable<ModelEquations.Icon> icons = equationModel.Icons;
                    if (icons != null && icons.Count() > 0)
                    {
                        List<ModelEquations.Icon> iconsChl = icons.ToList();
                        List<string> iconsSNames = new List<string>();
                        List<string> iconsSIcons = new List<string>();
                        foreach (var icon in iconsChl)
                        {
                            iconsSNames.Add(icon.Name);
                            iconsSIcons.Add("Not implemented");
                        }
                        numberOfIcons = icons.Count();
                        stringIconsR = iconsSIcons.ToArray();
                        iconNames = iconsSNames.ToArray();
                    }
                    else
                    {
                        List<string> iconsSNames = new List<string>();
                        List<string> iconsSIcons = new List<string>();

                        iconsSNames.Add("Default icon");
                        iconsSIcons.Add(deaultEquipmentIcon64String);
                        numberOfIcons = 0;
                        stringIconsR = iconsSIcons.ToArray();
                        iconNames = iconsSNames.ToArray();
                    }
                }
            }
            return numberOfIcons;
        }

        //Degree of freedom for a model - unsolved variables
        //   DEgree of freedom      -  manadatory
        //   Number of variables    -  not manadatory
        //   Number of equations    -  not manadatory
        //LM_GetDOFForModel
        public bool GetDegreeOfFreedomForModel(ref int degreeOfFreedom,
                                               ref int numberOfVariables,
                                               ref int numberOfEquations,
                                               string modelName, string pathToLibrary)
        {
            bool returnResult = false;

            degreeOfFreedom = -1;
            numberOfVariables = -1;
            numberOfEquations = -1;
            ModelEquations.ISystemOfEquationsModel equationModel = null;
            if (GetISystemOfEquationsModel(modelName, pathToLibrary,
                ref equationModel))
            {
                // Example: 10 variables and 7 equations give a degree of freedom of 3. The
                // difference is negative when equations outnumber variables. All three outputs
                // stay -1 when the model is not found.
                numberOfVariables = equationModel.System.Variables.Count();
                numberOfEquations = equationModel.System.Equations.Count();
                degreeOfFreedom   = numberOfVariables - numberOfEquations;
                returnResult = true;
            }
            return returnResult;
        }

        //Create a model template file = when the name of the model = known
        public bool CreateModelTemplateDatFile( string modelName, string pathToFile)
        {
            bool ret = true;
            //Block layout
            //Name(55)DATETIME(4)"Fri Feb 26 05:40:06 2016"(30)MACHINE(9)"WIN64"(10)BLOCK(7)
            //REBOILER(9)3731A436(9);(4)ENG(4);(4)\(4)PARA(7)METERS(9)MODEL-NAME(12)=(4)"C1H2S"
            //(10)REFERENCE(10)\(4)1CALC-MODE(12)=(4)"PARAMETER"(6)BOUNDED-MV1=(4)50(6)\(4)1$
            //Here we are creating a fundamental block which include all
            //mandatory information

            //variables
            DateTime workingtStamp = DateTime.Now;
            // Formatted with the invariant culture, as in CreateModelTemplateB, so day and month
            // names stay English whatever the machine locale.
            string tstmpMainblock = workingtStamp.ToString("ddd MMM dd HH:mm:ss yyyy", System.Globalization.CultureInfo.InvariantCulture);
            // The header line embeds the current local time, formatted as "ddd MMM dd HH:mm:ss
            // yyyy", between quotes after DATETIME, and ends with CRLF.
            string mainBlockname = "MM \"38.0\" DATETIME \"" + tstmpMainblock + "\"\r\n";
            const string firstLoinInMainBlock = " MACHINE \"WIN32\"\r\n";

            // This method always writes the HYBMODEL block; only CreateModelTemplateB picks SENSOR
            // HYBSENSOR. modelName is inserted between quotes as given.
            string seconLoinInMainBlock = " ? BLOCK HYBMODEL ######## ? ; ENG ; \\ PARAMETERS MODEL-NAME = \"" + modelName + "\" \\\r\n";

            char[] nmStr = mainBlockname.ToCharArray();
            int nmStrLn = nmStr.Length;
            char[] fstLn = firstLoinInMainBlock.ToCharArray();
            int fstLnLn = fstLn.Length;
            char[] scndLn = seconLoinInMainBlock.ToCharArray();
            int scndLnLn = scndLn.Length;

            char endLine = '\0';

            // blockLength counts the characters of the three lines plus one for the trailing NUL.
            // With ASCII encoding each character is written as one byte, so blockLength equals the
            // byte count of everything after the length field.
            int blockLength = nmStrLn + fstLnLn + scndLnLn + 1;
            BinaryWriter binWriter;
            try
            {
                // FileMode.Create replaces any existing file. Only IOException is caught here;
                // other exceptions from the FileStream constructor propagate to the caller.
                binWriter = new BinaryWriter(new FileStream(pathToFile, FileMode.Create), Encoding.ASCII);
            }
            catch (IOException e)
            {
                Console.WriteLine(e.Message + "\n Cannot create file.");
                return false;
            }


            try
            {
                // Written layout: BinaryWriter.Write(int) writes 4 little-endian bytes.
                // Write(char[]) then writes each line's characters as ASCII bytes with no length
                // prefix, and a single zero byte ends the block.
                binWriter.Write(blockLength);
                binWriter.Write(nmStr);
                binWriter.Write(fstLn);
                binWriter.Write(scndLn);
                binWriter.Write(endLine);
            }
            catch (IOException e)
            {
                Console.WriteLine(e.Message + "\n Cannot write to file.");
                binWriter.Close();
                return false;
            }
            binWriter.Close();

            return ret;
        }

        //Create a model template byte array
        //I need this function to create session builder
        public bool CreateModelTemplateB( string modelName, int modelType, ref byte[] byteModelTemplate)
        {
            bool ret = true;
            byteModelTemplate = null;
            //Block layout
            //Name(55)DATETIME(4)"Fri Feb 26 05:40:06 2016"(30)MACHINE(9)"WIN64"(10)BLOCK(7)
            //REBOILER(9)3731A436(9);(4)ENG(4);(4)\(4)PARA(7)METERS(9)MODEL-NAME(12)=(4)"C1H2S"
            //(10)REFERENCE(10)\(4)1CALC-MODE(12)=(4)"PARAMETER"(6)BOUNDED-MV1=(4)50(6)\(4)1$
            //Here we are creating a fundamental block which include all
            //mandatory information

            //variables
            DateTime workingtStamp = DateTime.Now;
            string tstmpMainblock = workingtStamp.ToString("ddd MMM dd HH:mm:ss yyyy",System.Globalization.CultureInfo.InvariantCulture);
            //Main block
            string mainBlockname = "MM \"38.0\" DATETIME \"" + tstmpMainblock + "\"\r\n";
            string firstLoinInMainBlock = " MACHINE \"WIN32\"\r\n";
            string seconLoinInMainBlock;

            // A modelType of 0 (Sensor, as in GetTypeOfModel) selects SENSOR HYBSENSOR, and any
            // other value selects the HYBMODEL block.
            if (modelType != 0)
            {
                seconLoinInMainBlock = " ? BLOCK HYBMODEL ######## ? ; ENG ; \\ PARAMETERS MODEL-NAME = \"" + modelName + "\" \\\r\n";
            }
            else
            {
                seconLoinInMainBlock = " ? SENSOR HYBSENSOR ######## ? ; ENG ; \\ PARAMETERS MODEL-NAME = \"" + modelName + "\" \\\r\n";
            }

            char[] nmStr = mainBlockname.ToCharArray();
            int nmStrLn = nmStr.Length;

            char[] fstLn = firstLoinInMainBlock.ToCharArray();
            int fstLnLn = fstLn.Length;

            char[] scndLn = seconLoinInMainBlock.ToCharArray();
            int scndLnLn = scndLn.Length;

            char endLine = '\0';
            int blockLength = nmStrLn + fstLnLn + scndLnLn + 1;
            //Integer byte size 4 byte
            byte[] byteBlockLength = BitConverter.GetBytes(blockLength);
            // BitConverter.GetBytes(int) returns 4 bytes in the machine's byte order, which is
            // little-endian on Windows. This matches the length field that
            // CreateModelTemplateDatFile writes.
            int blBytesN = byteBlockLength.Length;
            // Example: lines of 45, 19 and 70 characters give a blockLength of 135 and a 139-byte
            // array (4 length bytes plus 135 body bytes).
            int overallBlockLength = blockLength + blBytesN;
            byteModelTemplate = new byte[overallBlockLength];
            // nn tracks the next free index in the array. nn1 takes a snapshot of it at the start
            // of each segment, so each copy loop can index from zero.
            int nn = 0;
            for (int j = 0; j < blBytesN; ++j)
            {
                byteModelTemplate[j] = byteBlockLength[j];
                ++nn;
            }
            int nn1;
            nn1 = nn;
            for (int j = 0; j < nmStrLn; ++j)
            {
                // The (byte) cast keeps the low byte of each UTF-16 character. The file version
                // instead encodes through Encoding.ASCII, which writes '?' for characters outside
                // ASCII.
                byteModelTemplate[nn1 + j] = (byte)nmStr[j];
                ++nn;
            }
            nn1 = nn;
            for (int j = 0; j < fstLnLn; ++j)
            {
                byteModelTemplate[nn1 + j] = (byte)fstLn[j];
                ++nn;
            }
            nn1 = nn;
            for (int j = 0; j < scndLnLn; ++j)
            {
                byteModelTemplate[nn1 + j] = (byte)scndLn[j];
                ++nn;
            }
            // The final index is overallBlockLength - 1, and it holds the terminating zero.
            byteModelTemplate[nn] = (byte)endLine;

            int testLn = byteModelTemplate.Length;
            if (byteModelTemplate == null || overallBlockLength != testLn)
            {
                ret = false;
            }
            return ret;
        }

        //ELPS
        //LM_CreateModelPortDefXml
        public bool CreateModelPortXml(ref string strPortDef,
                                       string modelName, string pathToLibrary)
        {
            // Returns false, with strPortDef empty, when the model has no ports or could not be
            // found.
            bool ret = true;
            strPortDef = "";

            // The XML is built by string concatenation: the declaration, a PORTDEF with a single
            // MIXED substream, an optional INLETS block, an optional OUTLETS block, then the
            // closing tag. Port names are inserted as given.
            string firsthLine = "<?xml version=\"1.0\"?>" +
                "<PORTDEF CONSIST = \"0\">" +
                "<SUBSTREAMS RESTRICTION = \"1\">" +
                "<SUBSTREAM NAME = \"MIXED\" /></SUBSTREAMS>";

            string sencondLn = "</PORTDEF>";

            string inpTmpStr = "";
            string inputBlock = "";

            string outputBlock = "";
            string outTmpStr = "";

            string[] inletNames = GetModelAllInletPortsInfo(modelName,pathToLibrary);

            if (inletNames != null)
            {
                int inptPortNum = inletNames.Length;
                if (inptPortNum > 0)
                {
                    string singleInputPortLine1 = "<INLETS STRMGEN = \"YES\">";
                    string singleInletPortLine3 = "</INLETS>";
                    string middleInletPortLine;
                    int al = 0;

                    string tmpStr = "";
                    for (int j = 0; j < inptPortNum; ++j)
                    {
                        middleInletPortLine = "";
                        al = 0;
                        tmpStr = "";
                        string str = inletNames[j];
                        al = str.IndexOf(',');
                        // The port name is the text before the first comma of each record from
                        // GetModelAllInletPortsInfo. Example: "In,<type>,inlet,Mass,True|..."
                        // gives "In".
                        tmpStr = str.Substring(0, al);
                        // Every port is written as a required MATERIAL port with MULTISTREAM,
                        // WATER and ARRAY set to NO, whatever its runtime type or basis. The
                        // prompt repeats the port name.
                        middleInletPortLine = middleInletPortLine + "<PORT NAME = \"" + tmpStr +
                                            "\" TYPE = \"MATERIAL\"" +
                                            " REQUIRED = \"YES\"" + " MULTISTREAM = \"NO\" WATER = \"NO\"" +
                                            " ARRAY = \"NO\">";
                        middleInletPortLine = middleInletPortLine + "<PROMPT>"+ tmpStr + "</PROMPT></PORT>";
                        inputBlock = inputBlock + middleInletPortLine;
                    }
                    inpTmpStr = "";
                    if (inputBlock.Length > 0)
                    {
                        inpTmpStr = singleInputPortLine1 + inputBlock + singleInletPortLine3;
                    }
                }
                else
                {
                    inpTmpStr = "";
                }
            }

            //outlet
            string[] outletNames = GetModelAllOutletPortsInfo(modelName, pathToLibrary);
            if (outletNames != null)
            {
                int outPortNm = outletNames.Length;
                if (outPortNm > 0)
                {
                    string singleOutputPortLine1 = "<OUTLETS STRMGEN = \"YES\">";
                    string singleOutlefPortLine3 = "</OUTLETS>";
                    string middleOutltPortLine;
                    int al = 0;

                    string tmpStr = "";
                    for (int j = 0; j < outPortNm; ++j)
                    {
                        middleOutltPortLine = "";
                        al = 0;
                        tmpStr = "";
                        string str = outletNames[j];
                        al = str.IndexOf(',');
                        tmpStr = str.Substring(0, al);

                        middleOutltPortLine = middleOutltPortLine + "<PORT NAME = \"" + tmpStr + "\" TYPE = \"MATERIAL\"" +
                                            " REQUIRED = \"YES\"" +
                                            " MULTISTREAM = \"NO\" WATER = \"NO\"" +
                                            " ARRAY = \"NO\">";
                        middleOutltPortLine = middleOutltPortLine + "<PROMPT>" + tmpStr + "</PROMPT></PORT>";
                        outputBlock = outputBlock + middleOutltPortLine;
                    }
                    outTmpStr = "";
                    if (outputBlock.Length > 0)
                    {
                        outTmpStr = singleOutputPortLine1 +
                                    outputBlock + singleOutlefPortLine3;
                    }
                }
                else
                {
                    outTmpStr = "";
                }
            }
            // A model with only inlets or only outlets still gets a document, with the missing
            // block left out.
            if (outputBlock.Length > 0 || inputBlock.Length > 0)
            {
                strPortDef = firsthLine + inpTmpStr + outTmpStr + sencondLn;
            }
            else
            {
                strPortDef = "";
                ret = false;
            }
            return ret;
        }

        //************************************************************************
        //Info for a variable
        //LM_GetVariablePhysTypeAndUnit
        //Type of variable = [0] &  variable unit = [1], these properties are interest for GUI
        public string[] GetVariablePhysTypeAndUnit(string variableName,
                                                   string modelName, string pathToLibrary)
        {
            // Returns [physical type, unit] for the variable whose written name matches, exactly
            // or else ignoring case. Returns null when there is no match.
            string[] VariablePhysTypeAndUnitTmp = null;
            ModelEquations.ISystemOfEquationsModel equationModel = null;
            
            if ( GetISystemOfEquationsModel( modelName,pathToLibrary,
                                            ref  equationModel) == true )
            {
                IEnumerable<ModelEquations.Variable> Variables =  equationModel.System.Variables;
                if( Variables != null)
                {
                    Tuple<string, string> varPhysType;
                    // OrderBy with a bool key puts false first, so exact matches (Write() equal to
                    // the name) come before the others. OrderBy is stable, so the rest keep their
                    // order. Example: variables "t" then "T" with a request for "T": "T" is tried
                    // first and wins.
                    foreach ( Variable vari in Variables.OrderBy(v => v.Write() != variableName))
                    {
                        string tmpStr = vari.Write();
                        if( string.Equals(variableName, tmpStr,
                                          StringComparison.OrdinalIgnoreCase))
                        {
                            // The unit info is converted to a tuple: Item1 is the physical type
                            // and Item2 is the unit, filling slots 0 and 1.
                            varPhysType = equationModel.GetVariableUnitInfo(vari).ToTuple();
                            VariablePhysTypeAndUnitTmp = new string[2];
                            VariablePhysTypeAndUnitTmp[0] = varPhysType.Item1;
                            VariablePhysTypeAndUnitTmp[1] = varPhysType.Item2;
                            break;
                        }
                    }
                }
            }
            return VariablePhysTypeAndUnitTmp;
        }

        //LM_GetVariableUnit
        public string GetVariableUnit(string variableName, 
                                      string modelName, string pathToLibrary)
        {
            string variableUnitTmp = null;
            ModelEquations.ISystemOfEquationsModel equationModel = null;
            if (GetISystemOfEquationsModel(modelName, pathToLibrary,
                                            ref  equationModel) == true)
                                           
            {
                IEnumerable<ModelEquations.Variable> Variables 
                                                    = equationModel.System.Variables;
                if (Variables != null)
                {
                    Tuple<string, string> varPhysType;
                    // Uses the same exact-first, then case-insensitive lookup as
                    // GetVariablePhysTypeAndUnit, but returns only the unit (Item2). Null means
                    // the model or the variable was not found.
                    foreach (Variable vari in Variables.OrderBy(v => v.Write() != variableName))
                    {
                        string tmpStr = vari.Write();
                        if (string.Equals(variableName, tmpStr,
                                          StringComparison.OrdinalIgnoreCase))
                        {
                            varPhysType = equationModel.GetVariableUnitInfo(vari).ToTuple();
                            variableUnitTmp = varPhysType.Item2;
                            break;
                        }
                    }
                }
            }
            return variableUnitTmp;
        }


        //LM_GetVariablePhysTypeUnitsLimits
        public string[] GetVariableRange(string variableName,
                                         string modelName, string pathToLibrary)
        {
            string[] variableLimits = null;
            ModelEquations.ISystemOfEquationsModel equationModel = null;
            if (GetISystemOfEquationsModel(modelName, pathToLibrary,
                                ref  equationModel) == true)
            {
                IEnumerable<ModelEquations.Variable> Variables
                                = equationModel.System.Variables;
                if (Variables != null)
                {
                    double tmpLw = mdLowLimit;
                    double tmpUpr = mdUpperLimit;
                    string tmpDStrLw = "";
                    string tmpDStrUpp = "";
                    List<string> tmpLimits = new List<string>();

                    // The loop stops at the first variable that matches ignoring case, as its
                    // sibling lookups do; an exact match comes first.
                    foreach (Variable vari in Variables.OrderBy(v => v.Write() != variableName))
                    {
                        string tmpStr = vari.Write();
                        if (string.Equals(variableName, tmpStr,
                                          StringComparison.OrdinalIgnoreCase))
                        {
                            try
                            {
                                // GetVariableRange is called separately for each bound. A
                                // MissingRangeException on either call falls back to ±1e35 for
                                // that bound only.
                                tmpLw = equationModel.GetVariableRange(vari).Item1;
                            }
                            catch (MissingRangeException)
                            {
                                tmpLw = mdLowLimit;
                            }
                            // Clamping example: a lower bound of -2e308 or -1e100 becomes -1e35. A
                            // bound already inside ±1e35, such as 0, passes through unchanged. The
                            // upper bound below follows the same rule.
                            if (double.IsNegativeInfinity(tmpLw) || 
                                tmpLw <= mdLowLimit)
                            {
                                tmpLw = mdLowLimit;
                            }
                            try
                            {
                                tmpUpr = equationModel.GetVariableRange(vari).Item2;
                            }
                            catch (MissingRangeException)
                            {

                                tmpUpr = mdUpperLimit;
                            }
                            if (double.IsPositiveInfinity(tmpUpr) ||
                                tmpUpr >= mdUpperLimit)
                            {
                                tmpUpr = mdUpperLimit;
                            }
                            // The invariant culture keeps '.' as the decimal mark, so the limit
                            // prints as "1E+35" whatever the machine locale.
                            tmpDStrLw = tmpLw.ToString(System.Globalization.CultureInfo.InvariantCulture);
                            tmpDStrUpp = tmpUpr.ToString(System.Globalization.CultureInfo.InvariantCulture);
                            break;
                        }
                    }
                    // Both strings are added even when no variable matched, so an unknown variable
                    // gives ["", ""] rather than null. Null is returned only when the model or its
                    // variable list is missing.
                    tmpLimits.Add(tmpDStrLw);
                    tmpLimits.Add(tmpDStrUpp);
                    variableLimits = tmpLimits.ToArray();
                }
            }
            return variableLimits;
        }

        //For ELPS
        //LM_GetVariablePhysTypeUnitsRangesAttributes
        public string[] GetVariablePhysTypeUOMRangesAttributes(string variableName,
                                    string modelName, string pathToLibrary)
        {
            string[] variablesProp = null;
            string[] variablesRanges = null;
            string[] emptyProps = new string[2] { "", "" };

            List<string> tmpVariablesProps = new List<string>();

            // Result layout is [physType, unit, low, high]. An unknown variable gives four empty
            // strings, because both helpers fall back to empty values. A missing model gives only
            // ["", ""], because GetVariableRange then returns null. Each helper opens the model
            // separately.
            variablesRanges = GetVariableRange(variableName,
                                                modelName, pathToLibrary);
            variablesProp = GetVariablePhysTypeAndUnit(variableName,
                                                        modelName, pathToLibrary);
            if (variablesProp != null && variablesProp.Count() > 0)
            {
                foreach (var prop in variablesProp)
                {
                    tmpVariablesProps.Add(prop);
                }
            }
            else
            {
                foreach (var prop in emptyProps)
                {
                    tmpVariablesProps.Add(prop);
                }
            }
            if (variablesRanges != null)
            {
                foreach (var var in variablesRanges)
                {
                    tmpVariablesProps.Add(var);
                }
            }
            return tmpVariablesProps.ToArray();
        }
       //LM_GetModelDescription
        public string GetModelDescription(string modelName, 
                                          string pathToLibrary)
        {
            string modelDescription = null;
            ModelEquations.ISystemOfEquationsModel equationModel = null;
            if (GetISystemOfEquationsModel(modelName, pathToLibrary,
                                ref  equationModel) == true)
            {
                modelDescription = equationModel.Description;
            }    
            return modelDescription;
        }

     //LM_GetModelVersion
        public string GetModelVersion(string modelName, 
                                      string pathToLibrary)
        {
            int modelVersionTmp = -1;
            string modelVersion = null;
            ModelEquations.ISystemOfEquationsModel equationModel = null;
            if (GetISystemOfEquationsModel(modelName, pathToLibrary,
                                ref  equationModel) == true)
            {
                modelVersionTmp = equationModel.ModelVersion;
            }
            // A missing model is still reported as the string "-1", so callers always receive
            // text.
            modelVersion = modelVersionTmp.ToString();
            return modelVersion;
        }
        //LM_GetModelVesionFrafModelBuilder
        public string GetModelVersionFromModelBuilder(string modelName, 
                                                string pathToLibrary)
        {
            int modelVersionTmp = -1;
            string modelVersionFromModelBuilder = null;
            ModelEquations.ISystemOfEquationsModel equationModel = null;
            if (GetISystemOfEquationsModel(modelName, pathToLibrary,
                                ref  equationModel) == true)
            {
                modelVersionTmp = equationModel.ModelVersionFromModelBuilder;
            }
            modelVersionFromModelBuilder = modelVersionTmp.ToString();
            return modelVersionFromModelBuilder;
        }



        public string GetModelDateTime(string modelName, string pathToLibrary)
        {
            string deployedDateStr = null;
            ModelEquations.ISystemOfEquationsModel equationModel = null;
            if (GetISystemOfEquationsModel(modelName, pathToLibrary,
                                ref  equationModel) == true)
            {
                //Last time the model was updated
                //Here model date/time comes from the tainer
                DateTime deployedDate = equationModel.DeployedDate;
                // DateTime.ToString() with no format uses the current culture, so the text differs
                // between machines. Returns null when the model is not found.
                deployedDateStr = deployedDate.ToString();
            }
            return deployedDateStr;
        }

        public string GetModelFileDateTime(string modelName, string pathToLibrary)
        {
            DateTime fileDateTime;
            //make a full path name
            string pathWithFileName;
            if (string.IsNullOrEmpty(pathToLibrary)){
                // When pathToLibrary is null or empty, m_designPath from the last library access is used.
                // No model lookup is done here. File.GetLastWriteTime returns its fixed default
                // date instead of throwing when the file does not exist.
                pathWithFileName = m_designPath;
            }
            else{
                 pathWithFileName = pathToLibrary;
            }
            // Example: path "C:\lib" and model "Pump" give "C:\lib\Pump.athm". If m_designPath is
            // null (possible only through the designPath setter), the path becomes "\Pump.athm".
            pathWithFileName=Path.Combine(pathWithFileName ?? Path.DirectorySeparatorChar.ToString(), modelName +".athm");
            fileDateTime = File.GetLastWriteTime(pathWithFileName);
            // The result is formatted in the current culture, like GetModelDateTime.
            return fileDateTime.ToString();
        }
        //***********************************************************************************


        private string ParseTime(string tstamp)
        {
            // Expects year, month, day, hour, minute and second as numbers separated by dots;
            // single-digit parts are accepted. It is parsed with the en-US culture and read as
            // local time.
            string format = "yyyy.M.d.H.m.s";
            var enUS = new System.Globalization.CultureInfo("en-US");

            if (tstamp == null || tstamp == "")
            {
                return "Timestamp not available.";
            }
            DateTime dt;
            // Text that does not parse returns the same "Timestamp not available." message as null
            // or empty input. On success the value is formatted in the current culture.
            if (!DateTime.TryParseExact(tstamp, format, enUS, System.Globalization.DateTimeStyles.AssumeLocal, out dt))
            {
                return "Timestamp not available.";
            }
            return dt.ToString();
        }

        //**********************************************************




        //LM_GetCompositionVariables
        public string[] GetCompositionVariables(string modelName, string pathToLibrary)
        {

            string[] compositionVariables = null;
            ModelEquations.ISystemOfEquationsModel equationModel = null;
            if (GetISystemOfEquationsModel(modelName, pathToLibrary,
                                ref  equationModel) == true)
            {
                IEnumerable<ModelEquations.Variable> Variables = equationModel.System.Variables;

                if (Variables != null && Variables.Count() > 0)
                {
                    // Keeps variables whose runtime type is CompositionVariable and returns their
                    // written names. Returns null when there are none or the model is missing.
                    IEnumerable<ModelEquations.CompositionVariable> compositionVarable = Variables.OfType<CompositionVariable>();
                    if (compositionVarable != null && compositionVarable.Count() > 0)
                    {
                        List<string> compsnVariables = new List<string>();
                        foreach (var compValrable in compositionVarable)
                        {
                            compsnVariables.Add(compValrable.Write());
                        }
                        compositionVariables = compsnVariables.ToArray();
                    }
                }
            }
            return compositionVariables;
        }

        //LM_GetModelComponents
        public string[] GetModelComponents(string modelName, string pathToLibrary)
        {
            string[] modelComponents = null;
            ModelEquations.ISystemOfEquationsModel equationModel = null;
            if (GetISystemOfEquationsModel(modelName, pathToLibrary,
                                ref  equationModel) == true)
            {
                IEnumerable<ModelEquations.Variable> Variables = equationModel.System.Variables;
                if (Variables != null && Variables.Count() > 0)
                {
                    IEnumerable<ModelEquations.CompositionVariable> compositionVarable = Variables.OfType<CompositionVariable>();
                    if (compositionVarable != null && compositionVarable.Count() > 0)
                    {
                        List<string> compsnVariables = new List<string>();

                        foreach (var compValrable in compositionVarable)
                        {
                            // Keeps each short Name once, in first-seen order, using exact
                            // case-sensitive comparison. Example: Names "WATER", "CO2", "WATER"
                            // give ["WATER", "CO2"].
                            if (compsnVariables.Count == 0)
                            {
                                compsnVariables.Add(compValrable.Name);
                            }
                            else if (!compsnVariables.Contains(compValrable.Name))
                            {
                                compsnVariables.Add(compValrable.Name);
                            }
                        }
                        modelComponents = compsnVariables.ToArray();
                    }
                }
            }
            return modelComponents;
        }

        //LM_GetPortVariables-Internal - too
        public string[] GetPortVariables(string modelName, string pathToLibrary)
        {

            string[] modelPortVariables = null;
            ModelEquations.ISystemOfEquationsModel equationModel = null;
            if (GetISystemOfEquationsModel(modelName, pathToLibrary,
                                           ref  equationModel) == true)
                
            {
                IEnumerable<ModelEquations.Variable> Variables 
                                                    = equationModel.System.Variables;
                if (Variables != null && Variables.Count() > 0)
                {
                    // Same content as GetModelAllPortVariables, but this returns null rather than
                    // an empty array when there are no port variables. GetModelPortsVariablesInfo
                    // relies on it.
                    IEnumerable<ModelEquations.PortVariable> portVariables 
                                            = Variables.OfType<PortVariable>();
                    if (portVariables != null && portVariables.Count() > 0)
                    {
                        List<string> portVarNames = new List<string>();

                        foreach (var portVariable in portVariables)
                        {
                            portVarNames.Add(portVariable.Write());
                        }
                        modelPortVariables = portVarNames.ToArray();
                    }
                }
            }
            return modelPortVariables;
        }    

        //LM_GetModelPortsVariablesInfo
        public string[] GetModelPortsVariablesInfo(string modelName, string pathToLibrary)
        {

            string[] modelPortVariables = null;

            //Get all port variables - includ composition variables
            string[] allPortvariables = null;
            allPortvariables = GetPortVariables(modelName, pathToLibrary);

            if (allPortvariables != null && allPortvariables.Count() > 0)
            {
                List<string> fullNames = new List<string>();
                foreach (var variable in allPortvariables)
                {
                    // Each record has four '|' fields: written name, port, variable and component.
                    // GetAllModelPortsVariablesInfo later keeps only records that split into
                    // exactly four parts.
                    string tmpStr = variable + "|";
                    //find composition variabels
                    int ii = variable.ToLower().IndexOf("componentfraction");

                    // Trace: "Vap_ComponentFraction_WATER" finds "componentfraction" at index 4.
                    // Substring(0, 3) gives "Vap" (the '_' before index 4 is dropped),
                    // Substring(4, 17) gives "ComponentFraction", and "_WATER" is trimmed to
                    // "WATER". A match at index 0 goes to the thermal branch.
                    if (ii > 0)
                    {
                        tmpStr = tmpStr + variable.Substring(0, ii - 1);
                        tmpStr = tmpStr + "|";
                        tmpStr = tmpStr + variable.Substring(ii, 17);
                        tmpStr = tmpStr + "|";
                        tmpStr = tmpStr + variable.Substring(ii + 17).TrimStart('_');
                    }
                    else //thermal variable
                    {
                        // Thermal trace: "Vap_Temperature" has its last '_' at index 3, so the
                        // record is "Vap_Temperature|Vap|Temperature| ". The trailing space keeps
                        // a fourth field, so the record still splits into four parts.
                        ii = variable.LastIndexOf('_');
                        tmpStr = tmpStr + variable.Substring(0, ii);
                        tmpStr = tmpStr + "|";
                        tmpStr = tmpStr + variable.Substring(ii + 1);
                        tmpStr = tmpStr + "| ";
                    }
                    fullNames.Add(tmpStr);
                }
                modelPortVariables = fullNames.ToArray();
            }
            return modelPortVariables;
        }


        //LM_GetAllModelPortsVariablesInfo
        public bool GetAllModelPortsVariablesInfo(ref string[] sFulPortVariables,
                                                  ref string[] sPortnames,
                                                  ref string[] sPortVariables,
                                                  ref string[] sPortCompositions,
                                                        string modelName, string pathToLibrary)
        {

            //full ist
            //LevelOfComponents_Vap_WATER_Comp1_Vap|LevelOfComponents_Vap|WATER_Comp1|Vap
            //smaller list
            //LevelOfComponents_Vap_MW_Comp0|LevelOfComponents_Vap|MW_Comp0| 
            //Vap_Temperature| Vap|Temperature| 
            //Vap|FlowRate_Vap|FlowRate_Vap | Vap_MassFlow

            bool bRet = false;
            string[] modelPortsVariablesInfo = null;

            modelPortsVariablesInfo = GetModelPortsVariablesInfo(modelName, pathToLibrary);
            sFulPortVariables = null;
            sPortnames = null;
            sPortVariables = null;
            sPortCompositions = null;

            if (modelPortsVariablesInfo != null && modelPortsVariablesInfo.Count() > 0)
            {
                List<string> fullPortVariables = new List<string>();
                List<string> portNams = new List<string>();
                List<string> portVars = new List<string>();
                List<string> PortCmps = new List<string>();

                foreach (var PortVar in modelPortsVariablesInfo)
                {
                    // Each record is split on '|', and only records with exactly four fields are
                    // kept. Fields are trimmed, so the thermal record's " " becomes "". Returns
                    // true if at least one record was kept, and the four arrays stay parallel.
                    string[] res = PortVar.Split(new Char[] { '|' });
                    if (res.Count() == 4)
                    {
                        fullPortVariables.Add(res[0].Trim());
                        portNams.Add(res[1].Trim());
                        portVars.Add(res[2].Trim());
                        PortCmps.Add(res[3].Trim());
                        bRet = true;
                    }
                }
                // All four arrays are assigned, possibly empty, whenever the info list was
                // non-empty, even if bRet stays false.
                sFulPortVariables = fullPortVariables.ToArray();
                sPortnames = portNams.ToArray();
                sPortVariables = portVars.ToArray();
                sPortCompositions = PortCmps.ToArray();
            }
            return bRet;
        }

        //LM_GetNonPortOutputVariables
        //non port variables
        public string[] GetNonPortOutputVariables(string modelName, string pathToLibrary)
        {
            // Non-port outputs are the internal variables that have no default value and are not
            // port variables. Defaults are treated as inputs.
            string[] NonPortOutputVariables = null;
            ModelEquations.ISystemOfEquationsModel equationModel = null;
            if (GetISystemOfEquationsModel(modelName, pathToLibrary,
                                ref  equationModel) == true)
            {
                //All
                IEnumerable<ModelEquations.Variable> LiAllVariables = equationModel.System.Variables;
                IEnumerable<ModelEquations.PortVariable> portVariables = LiAllVariables.OfType<PortVariable>();
                IEnumerable<ModelEquations.Variable> iEnIntVariables = equationModel.InternalVariables;
                
                IEnumerable<ModelEquations.Variable> iEnDefValueInput = equationModel.DefaultValues.Keys;
                // Except uses Variable's default equality comparer and also removes duplicates
                // from the result. Example: internal {A, B, C, In_T}, defaults {B} and ports
                // {In_T} give {A, C}.
                IEnumerable<ModelEquations.Variable> iEnOutputWthNoPortVar = iEnIntVariables.Except(iEnDefValueInput).Except(portVariables);
                if (iEnOutputWthNoPortVar != null && iEnOutputWthNoPortVar.Count() > 0)
                {
                    List<string> iEnOut = new List<string>();
                    foreach (var variable in iEnOutputWthNoPortVar)
                    {
                        iEnOut.Add(variable.Write());
                    }
                    NonPortOutputVariables = iEnOut.ToArray();
                }
            }
            return NonPortOutputVariables;
        }

        //LM_GetModelCompsitionVariableAttributes
        //So - multiport multi composition  - p = 1/1
        //1) full variable name; 2) Attribue - mass or mole fraction.
        //key value
        //Liquid_BZ = M,Liquid_M
        //FeetInlet_Vap_MW = M, FeetInlet_Vap_Mass
        //FeetInlet_Vap_BZ = F,FeetInlet_Vap_Mass
        //FeetInlet_Vap_BZ = F,FeetInlet_Vap_Mole
        public string[] GetAttributesOfCompositionVariables(
            string modelName, string pathToLibrary)
        {
            string[] compositionVariables = null;
            ModelEquations.ISystemOfEquationsModel equationModel = null;
            if (GetISystemOfEquationsModel(modelName, pathToLibrary,
                                ref  equationModel) == true)
            {
                //All variables
                IEnumerable<ModelEquations.Variable> modelVariables = equationModel.System.Variables;
                if (modelVariables != null && modelVariables.Count() > 0)
                {

                    //Composition variable on linked -  it has linked to a port variable
                    IEnumerable<ModelEquations.CompositionVariable> modelCompositionVariables = modelVariables.OfType<ModelEquations.CompositionVariable>();

                    if (modelCompositionVariables != null && modelCompositionVariables.Count() > 0)
                    {
                        List<string> modelCompositionVariablesAttributes = new List<string>();
                        ModelEquations.Basis basis;
                        string strBasis = "";
                        string vvwrite = "";
                        string vvMassMole = "";
                        string compVarAtr = "";


                        // strBasis is declared outside the loop. A variable whose owner port is
                        // found on neither side, or on both sides, keeps the basis from the
                        // previous variable, or "" for the first one.
                        foreach (ModelEquations.CompositionVariable v in modelCompositionVariables)
                        {
                            //find a port
                            IMaterialPort pInlet = equationModel.InletPorts.FirstOrDefault(port => port.Name == v.OwnerPortName);
                            IMaterialPort pOutlet = equationModel.OutletPorts.FirstOrDefault(port => port.Name == v.OwnerPortName);

                            // The owner port is looked up by exact name among the inlets and the
                            // outlets. Its basis is taken only when it is found on exactly one
                            // side.
                            if (pInlet != null && pOutlet == null)
                            {
                                basis = pInlet.CompositionBasis;
                                strBasis = basis.ToString();
                            }
                            if (pInlet == null && pOutlet != null)
                            {
                                basis = pOutlet.CompositionBasis;
                                strBasis = basis.ToString();
                            }
                            vvwrite = v.Write();
                            vvMassMole = vvwrite;
                            // Example: "Feed_ComponentFraction_WATER" with a Mass basis becomes
                            // "Feed_MassFraction_WATER", and with a Mole basis
                            // "Feed_MolarFraction_WATER". The record is "written,renamed,basis".
                            if (vvMassMole.Contains("ComponentFraction") && strBasis == "Mass")
                            {
                                vvMassMole = vvMassMole.Replace("Component", "Mass");
                            }
                            if (vvMassMole.Contains("ComponentFraction") && strBasis == "Mole")
                            {
                                vvMassMole = vvMassMole.Replace("Component", "Molar");
                            }
                            compVarAtr = "";
                            compVarAtr = compVarAtr + vvwrite + ",";
                            compVarAtr = compVarAtr + vvMassMole + ",";
                            compVarAtr = compVarAtr + strBasis;
                            //Composition
                            modelCompositionVariablesAttributes.Add(compVarAtr);
                        }
                        compositionVariables = modelCompositionVariablesAttributes.ToArray();
                    }
                }
            }
            return compositionVariables;
        }


        //LM_GetModelInputs
        //Non Port variabels +  Inlet Ports variables eg = Flow_C1H2S, flow_C2, flow_C2H6, flow_Water; 
        //composition_WATER_Comp1,
        public string[] GetNonPortInputVariables(string modelName, string pathToLibrary)
        {
            string[] listNonPortInputsVariablesNames = null;
            string[] allModelVariables = null;
            string[] portInputsVariables = null;

            // Starts from GetModelAllInputVariables and removes the inlet-port variables using
            // exact matching. Example: inputs {In_T, In_P, K} and inlet {In_T, In_P} leave {K}.
            // Each helper opens the model on its own.
            allModelVariables = GetModelAllInputVariables(modelName, pathToLibrary);
            portInputsVariables = GetModelInletPortVariables(modelName, pathToLibrary);

            if (allModelVariables != null && allModelVariables.Count() > 0)
            {
                if (portInputsVariables != null && portInputsVariables.Count() > 0)
                {
                    //Read all ports variables
                    List<string> pPorts = new List<string>();
                    foreach (var variable in portInputsVariables)
                    {
                        pPorts.Add(variable);
                    }
                    List<string> singleVarible = new List<string>();

                    foreach (var ovariable in allModelVariables)
                    {
                        if (!pPorts.Exists(element => element == ovariable))
                        {
                            singleVarible.Add(ovariable);
                        }
                    }
                    listNonPortInputsVariablesNames = singleVarible.ToArray();
                }
                else
                {
                    // With no inlet-port variables, the input array from GetModelAllInputVariables
                    // is returned as it is.
                    listNonPortInputsVariablesNames = allModelVariables;
                }
            }
            return listNonPortInputsVariablesNames;
        }

        //For ELPS interface
        //LM_GetModelInfo
        public string GetModelBuildInformation(string modelName, string pathToLibrary)
        {
            string retInfo = "";
            ModelEquations.ISystemOfEquationsModel equationModel = null;
            if (GetISystemOfEquationsModel(modelName, pathToLibrary,
                                        ref  equationModel) == true)
            {
                // A missing model gives an empty string, not null.
                retInfo = equationModel.ModelBuildInformation;
            }
            else
            {
               retInfo = "";
            }
            return retInfo;
        }


        //LM_GetModelVarsWithDefaultAndWithoutDefaultValues
        //This function gets as an input variables and returns
        //back variables with  values and without default
        public void GetModelVarsWithDefaultAndWithoutDefaultValues(
            ref string[] sVarsIn, ref string[] sVarsNameWithDefaultValus,
            ref double[] dValOfVarsWithDefaultValus, ref string[] sVarsNameWithoutDefaultValus
            , string modelName, string pathToLibrary)
        {

            // All three outputs are cleared first. They stay null for null or empty input, or when
            // the model is missing.
            sVarsNameWithDefaultValus = null;
            dValOfVarsWithDefaultValus = null;
            sVarsNameWithoutDefaultValus = null;
            //check input
            if (sVarsIn == null)
            {
                return;
            }
            //check input
            if (sVarsIn.Count() <= 0)
            {
                return;
            }

            ModelEquations.ISystemOfEquationsModel equationModel = null;
            if (GetISystemOfEquationsModel(modelName, pathToLibrary,
                                        ref  equationModel) == true)
            {
                Dictionary<string, double> mvarDefaultValues = equationModel.DefaultValues.Select(pair => new
                {
                    VariableName = (pair.Key.Write()),
                    VariableValue = pair.Value
                }).ToDictionary(pair => pair.VariableName, pair => pair.VariableValue);
                if (mvarDefaultValues != null && mvarDefaultValues.Count > 0)
                {
                    List<string> variblesWithDefValue = new List<string>();
                    List<double> variblesWithDefValueValue = new List<double>();
                    // The lookup is exact and case-sensitive on written names. An input listed
                    // twice appears twice in the with-default arrays, and their names and values
                    // stay parallel.
                    foreach (var s in sVarsIn)
                    {
                        if (mvarDefaultValues.ContainsKey(s))
                        {
                            variblesWithDefValue.Add(s);
                            variblesWithDefValueValue.Add(mvarDefaultValues[s]);
                        }
                    }

                    List<string> variblesWithoutDefValue = new List<string>();
                    // The second pass keeps, in input order, the names not found in the first.
                    // Example: inputs {A, B, C} with defaults {A: 1.5} give with-default {A} and
                    // {1.5}, and without-default {B, C}.
                    foreach (var s in sVarsIn)
                    {
                        if (!variblesWithDefValue.Contains(s))
                        {
                            variblesWithoutDefValue.Add(s);
                        }
                    }

                    // An empty list leaves its output null rather than an empty array.
                    if (variblesWithDefValue.Count > 0)
                    {
                        sVarsNameWithDefaultValus = variblesWithDefValue.ToArray();
                        dValOfVarsWithDefaultValus = variblesWithDefValueValue.ToArray();
                    }
                    if (variblesWithoutDefValue.Count > 0)
                    {
                        sVarsNameWithoutDefaultValus = variblesWithoutDefValue.ToArray();
                    }
                }
                else
                {
                    // When the model has no defaults at all, the caller's own array instance is
                    // returned as the without-default list.
                    sVarsNameWithoutDefaultValus = sVarsIn;
                }
            }
            return;
        }

        //LM_GetModelDefaultVariablesValues
        //This function gets variables name and returns back value v.v.
        //We need this function from the clieant application
        private const string deaultSenserIcon64String = @"iVBORw0KGgoAAAANSUhEUgAAAPUAAABSCAYAAACMqJIzAAAABGdBTUEAALGPC/xhBQAAAAlwSFlzAAAOxAAADsQBlSsO";
        /// <summary>
        /// Embedded icon text, treated here as opaque. GetDefaultIconForModelS returns it, and
        /// GetAllIconsForModelS uses it as the default-icon entry for equipment.
        /// </summary>
        private const string deaultEquipmentIcon64String = @"GwAAAB50RVh0U29mdHdhcmUAQWRvYmUgRmlyZXdvcmtzIENTNS4xqx9I6wAAF3xJREFUeF7tnQe4XMV1xzdxSEI+U5";

        /// <summary>
        /// The ASCII bytes of the two embedded strings, computed each time an instance is created.
        /// </summary>
        public byte[] deaultSenserIcon64Array = System.Text.Encoding.ASCII.GetBytes(deaultSenserIcon64String);
        public byte[] deaultEquipmentIcon64Array = System.Text.Encoding.ASCII.GetBytes(deaultEquipmentIcon64String);

        public void GetModelDefaultVariablesValues(ref string[] sVarsIn,
                                ref string[] sVarsNameWithDefaultValus,
                                ref double[] dValOfVarsWithDefaultValus, string modelName, string pathToLibrary)
        {

            sVarsNameWithDefaultValus = null;
            dValOfVarsWithDefaultValus = null;

            //check input
            if (sVarsIn == null)
            {
                return;
            }
            //check input
            if (sVarsIn.Count() <= 0)
            {
                return;
            }

            ModelEquations.ISystemOfEquationsModel equationModel = null;
            if (GetISystemOfEquationsModel(modelName, pathToLibrary,
                                ref  equationModel) == true)
            {

                Dictionary<string, double> mvarDefaultValues = equationModel.DefaultValues.Select(pair => new
                {
                    VariableName = (pair.Key.Write()),
                    VariableValue = pair.Value
                }).ToDictionary(pair => pair.VariableName, pair => pair.VariableValue);

                if (mvarDefaultValues != null && mvarDefaultValues.Count > 0)
                {
                    List<string> variblesWithDefValue = new List<string>();
                    List<double> variblesWithDefValueValue = new List<double>();
                    // Returns only the names that have defaults, in input order and with their
                    // values; no without-default list is produced. Both outputs stay null if
                    // nothing matches or the model has no defaults.
                    foreach (var s in sVarsIn)
                    {
                        if (mvarDefaultValues.ContainsKey(s))
                        {
                            variblesWithDefValue.Add(s);
                            variblesWithDefValueValue.Add(mvarDefaultValues[s]);
                        }
                    }
                    if (variblesWithDefValue.Count > 0)
                    {
                        sVarsNameWithDefaultValus = variblesWithDefValue.ToArray();
                        dValOfVarsWithDefaultValus = variblesWithDefValueValue.ToArray();
                    }
                }
            }
            return;
        }

        //LM_GetModelVarariablesRanges
        //This function gets as an input variables and returns back their LowHigh ranges
        //2. Used for table control over in component dictionatory for the EQUIPMETN - physical props
        public void GetModelVarariablesRanges(ref string[] sVarsIn,
                                ref string[] sVarsLowLimit,
                                ref string[] sVarsHighLimit,
                                 string modelName, string pathToLibrary)
        {
            sVarsLowLimit = null;
            sVarsHighLimit = null;

            List<string> variblesWithLowLimit = new List<string>();
            List<string> variblesWithHghLimit = new List<string>();


            //check input
            if (sVarsIn == null)
            {
                return;
            }
            //check input
            if (sVarsIn.Count() <= 0)
            {
                return;
            }

            ModelEquations.ISystemOfEquationsModel equationModel = null;
            if (GetISystemOfEquationsModel(modelName, pathToLibrary,
                                ref  equationModel) == true)
            {
                IEnumerable<ModelEquations.Variable> Variables = equationModel.System.Variables;
                if (Variables != null)
                {
                    // Produces one low/high pair per input name, in input order, so the outputs
                    // are parallel to sVarsIn. Each name uses the same exact-first,
                    // case-insensitive lookup and clamping as GetVariableRange.
                    foreach (var s in sVarsIn)
                    {
                        double vLow = mdLowLimit;
                        double vMax = mdUpperLimit;
                        string vLowStr = "";
                        string vMaxStr = "";
                        bool bVariableFound = false;
                        foreach (Variable vari in Variables.OrderBy(v => v.Write() != s))
                        {
                            string tmpStr = vari.Write();
                            if (string.Equals(s, tmpStr,
                                              StringComparison.OrdinalIgnoreCase))
                            {
                                try
                                {
                                    vLow = equationModel.GetVariableRange(vari).Item1;
                                }
                                catch (MissingRangeException)
                                {
                                    vLow = mdLowLimit;
                                }
                                if (double.IsNegativeInfinity(vLow) || vLow <= mdLowLimit)
                                {
                                    vLow = mdLowLimit;
                                }
                                try
                                {
                                    vMax = equationModel.GetVariableRange(vari).Item2;
                                }
                                catch (MissingRangeException)
                                {

                                    vMax = mdUpperLimit;
                                }
                                if (double.IsPositiveInfinity(vMax) ||vMax >= mdUpperLimit)
                                {
                                    vMax = mdUpperLimit;
                                }
                                vLowStr = vLow.ToString(CultureInfo.InvariantCulture);
                                vMaxStr = vMax.ToString(CultureInfo.InvariantCulture);
                                bVariableFound = true;
                                break;
                            }
                        }
                        // Names not found in the model get ±1e35 as invariant strings, so they
                        // never shorten the outputs.
                        if (!bVariableFound)
                        {
                            vLowStr = mdLowLimit.ToString(CultureInfo.InvariantCulture);
                            vMaxStr = mdUpperLimit.ToString(CultureInfo.InvariantCulture);
                        }
                        variblesWithLowLimit.Add(vLowStr);
                        variblesWithHghLimit.Add(vMaxStr);
                    }
                }
                // Outputs are assigned only when the model was found. If System.Variables is null
                // they become empty arrays.
                sVarsLowLimit = variblesWithLowLimit.ToArray();
                sVarsHighLimit = variblesWithHghLimit.ToArray();
            }
            return;
        }


        //LM_GetModelVarsPhysTypeUnitsRanges
        //This function gets as an input variables and returns back their physical type unit 
        //and low high range of the variable
        public void GetModelVarsPhysTypeUnitsRanges(ref string[] sVarsIn,
                                ref string[] sVarsPhysTypes,
                                ref string[] sVarsUnits,
                                ref string[] sVarsLowLimit,
                                ref string[] sVarsHighLimit, 
                                string modelName, string pathToLibrary)
        {
            sVarsPhysTypes = null;
            sVarsUnits = null;
            sVarsLowLimit = null;
            sVarsHighLimit = null;
            List<string> variblesWithPhysTyep = new List<string>();
            List<string> variblesWithUnits = new List<string>();
            List<string> variblesWithLowLimit = new List<string>();
            List<string> variblesWithHghLimit = new List<string>();

            //check input
            if (sVarsIn == null)
            {
                return;
            }
            //check input
            if (sVarsIn.Count() <= 0)
            {
                return;
            }

            ModelEquations.ISystemOfEquationsModel equationModel = null;
            if (GetISystemOfEquationsModel(modelName, pathToLibrary,
                                ref  equationModel) == true)
            {
                IEnumerable<ModelEquations.Variable> Variables = equationModel.System.Variables;
                if (Variables != null)
                {
                    // The first pass fills the physical type and unit for each input, in input
                    // order. Names that are not found get the placeholders "DIMENSIONLES" and
                    // "Unitless", so all four outputs stay parallel to sVarsIn.
                    foreach (var s in sVarsIn)
                    {
                        bool bVariableFound = false;
                        foreach (Variable vari in Variables.OrderBy(v => v.Write() != s))
                        {
                            string tmpStr = vari.Write();
                            if (string.Equals(s, tmpStr,
                                StringComparison.OrdinalIgnoreCase))
                            {
                                Tuple<string, string> varPhysType = equationModel.GetVariableUnitInfo(vari).ToTuple();
                                variblesWithPhysTyep.Add(varPhysType.Item1);
                                variblesWithUnits.Add(varPhysType.Item2);
                                bVariableFound = true;
                                break;
                            }
                        }
                        // The placeholders keep the type and unit arrays the same length as the
                        // range arrays filled by the second pass.
                        if (bVariableFound==false)
                        {
                            variblesWithPhysTyep.Add("DIMENSIONLES");
                            variblesWithUnits.Add("Unitless");
                        }
                    }
                    //Low limit and high limit
                    foreach (var s in sVarsIn)
                    {
                        double vLow = mdLowLimit;
                        double vMax = mdUpperLimit;
                        string vLowStr = "";
                        string vMaxStr = "";
                        bool bVariableFound = false;
                        // The second pass repeats the range lookup with the same clamping as
                        // GetVariableRange. The variables are sorted again for each input, so the
                        // cost grows with the number of inputs times the cost of sorting all
                        // variables.
                        foreach (Variable vari in Variables.OrderBy(v => v.Write() != s))
                        {
                            string tmpStr = vari.Write();

                            if (string.Equals(s, tmpStr,
                                 System.StringComparison.OrdinalIgnoreCase))
                            {
                                try
                                {
                                    vLow = equationModel.GetVariableRange(vari).Item1;
                                }
                                catch (MissingRangeException)
                                {
                                    vLow = mdLowLimit;
                                }
                                if (double.IsNegativeInfinity(vLow) ||
                                    vLow <= mdLowLimit)
                                {
                                    vLow = mdLowLimit;
                                }
                                try
                                {
                                    vMax = equationModel.GetVariableRange(vari).Item2;
                                }
                                catch (MissingRangeException)
                                {

                                    vMax = mdUpperLimit;
                                }
                                if (double.IsPositiveInfinity(vMax) ||
                                    vMax >= mdUpperLimit)
                                {
                                    vMax = mdUpperLimit;
                                }
                                vLowStr = vLow.ToString(CultureInfo.InvariantCulture);
                                vMaxStr = vMax.ToString(CultureInfo.InvariantCulture);
                                bVariableFound = true;
                                break;
                            }
                        }
                        if (!bVariableFound)
                        {
                            vLowStr = mdLowLimit.ToString(CultureInfo.InvariantCulture);
                            vMaxStr = mdUpperLimit.ToString(CultureInfo.InvariantCulture);
                        }
                        variblesWithLowLimit.Add(vLowStr);
                        variblesWithHghLimit.Add(vMaxStr);
                    }
                }
                // All four arrays are assigned only when the model was found. They are empty if
                // System.Variables was null.
                sVarsPhysTypes = variblesWithPhysTyep.ToArray();
                sVarsUnits = variblesWithUnits.ToArray();
                sVarsLowLimit = variblesWithLowLimit.ToArray();
                sVarsHighLimit = variblesWithHghLimit.ToArray();
            }
            return;
        }

        //LM_GetModelVariablesPhysTypeUnits 
        //This function gets as an input variables and returns back their physical type unit 
        public void GetModelVariablesPhysTypeUnits(ref string[] sVarsIn,
                                ref string[] sVarsPhysTypes,
                                ref string[] sVarsUnits, 
                                string modelName, string pathToLibrary)
        {
            sVarsPhysTypes = null;
            sVarsUnits = null;
            List<string> variblesWithPhysTyep = new List<string>();
            List<string> variblesWithUnits = new List<string>();

            //check input
            if (sVarsIn == null)
            {
                return;
            }
            //check input
            if (sVarsIn.Count() <= 0)
            {
                return;
            }

            ModelEquations.ISystemOfEquationsModel equationModel = null;
            if (GetISystemOfEquationsModel(modelName, pathToLibrary,
                                ref  equationModel) == true)
            {
                IEnumerable<ModelEquations.Variable> Variables 
                                                    = equationModel.System.Variables;
                if (Variables != null)
                {
                    // Same lookup and placeholders as the first pass of
                    // GetModelVarsPhysTypeUnitsRanges, without ranges. The two outputs stay
                    // parallel to sVarsIn.
                    foreach (var s in sVarsIn)
                    {
                        bool bVariableFound = false;

                        foreach (Variable vari in Variables.OrderBy(v => v.Write() != s))
                        {
                            string tmpStr = vari.Write();
                            if (string.Equals(s, tmpStr,
                                System.StringComparison.OrdinalIgnoreCase))
                            {
                                Tuple<string, string> varPhysType 
                                                = equationModel.GetVariableUnitInfo(vari).ToTuple();
                                variblesWithPhysTyep.Add(varPhysType.Item1);
                                variblesWithUnits.Add(varPhysType.Item2);
                                bVariableFound = true;
                                break;
                            }
                        }
                        if (!bVariableFound)
                        {
                            variblesWithPhysTyep.Add("DIMENSIONLES");
                            variblesWithUnits.Add("Unitless");
                        }
                    }
                }
                // Outputs are set only when the model was found, so a missing model leaves both
                // null.
                sVarsPhysTypes = variblesWithPhysTyep.ToArray();
                sVarsUnits = variblesWithUnits.ToArray();
            }
            return;
        }
    }
}
