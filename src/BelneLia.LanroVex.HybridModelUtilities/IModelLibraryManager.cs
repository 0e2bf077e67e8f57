using System;
using System.Runtime.InteropServices; // for COM visible interface
using System.Windows.Forms;
using ModelEquations;


namespace BelneLia.LanroVex.HybridModelUtilities
{
    /// <summary>
    /// This GUID is the interface's COM identity. Registered clients bind to it, so it must stay
    /// fixed while the member list is unchanged. Any change to members or signatures needs a new
    /// GUID; otherwise existing clients call through a mismatched layout.
    /// </summary>
    [Guid("2AD308E6-75D5-4FCA-9193-1B61FCEF0380")]
    [ComVisible(true)]
    public interface IModelLibraryManager
    {
        /// <summary>
        /// COM clients reach members by their position in declaration order, not by name. Insert
        /// new members only at the end and never reorder or remove existing ones, this property
        /// included. The names stay as spelled because late-bound callers look them up by string.
        /// </summary>
        string CompatableWith
        {
            get; set;
        }

        /// <summary>
        /// Pairs with CompatableWith. Both are settable so a COM client can assign them, which
        /// means neither can be treated as fixed after construction.
        /// </summary>
        string CompatableWithMinor
        {
            get; set;
        }

        /// <summary>
        /// Exposed with get and set, so callers may change this path at any time between calls.
        /// </summary>
        string designPath
        {
            get; set;
        }

        string installationPath
        {
            get; set;
        }

        // get all models available
        string[] GetAllModelsByPath(string pathToLibrary);

        /// <summary>
        /// Takes no library path, unlike GetAllModelsByPath, so which library it reads can only
        /// come from state held by the implementing object.
        /// </summary>
        string[] GetAllModels();

        /// <summary>
        /// Nearly every member below takes the same modelName and pathToLibrary pair. Each call
        /// names its model and library itself instead of relying on a selected model.
        /// </summary>
        string GetModelFilePath(string modelName, string pathToLibrary);

        // get all model variables (names only)
        string[] GetModelAllVariables(string modelName, string pathToLibrary);

        string[] GetModelAllInputVariables(string modelName, string pathToLibrary);

        string[] GetModelAllVariableNamesNotUnic(string modelName, string pathToLibrary);

        // all port variables
        string[] GetModelAllPortVariables(string modelName, string pathToLibrary);

        string[] GetModelInletPortVariables(string modelName, string pathToLibrary);

        string[] GetModelOutletPortVariables(string modelName, string pathToLibrary);

        string[] GetModelAllInternalVariables(string modelName, string pathToLibrary);

        string[] GetModelAllInletPortsInfo(string modelName, string pathToLibrary);

        string[] GetModelAllOutletPortsInfo(string modelName, string pathToLibrary);

        string[] GetModelAllPortsInfo(string modelName, string pathToLibrary);

        // get all model default variables
        string[] GetModelAllDefaultVariables(string modelName, string pathToLibrary);

        /// <summary>
        /// The value comes back through the ref double. The bool reports whether a value was
        /// produced, so callers should not read dDefaultVariableValue when it is false.
        /// </summary>
        bool GetModelDefaultVariableValue(string nameOfDefaultVariable,
            ref double dDefaultVariableValue, string modelName, string pathToLibrary);

        bool ClearDefaultValues(string modelName, string pathToLibrary);

        // get model known variables (i.e. known variables)
        string[] GetModelAllKnownVariables(string modelName, string pathToLibrary);

        // get model known variable values
        bool GetModelKnownVariableValue(string nameOfKnownVariable,
            ref double dKnownVariableValue, string modelName, string pathToLibrary);

        bool ClearKnownValues(string modelName, string pathToLibrary);

        // get model solved variables
        string[] GetModelAllSolvedVariables(string modelName, string pathToLibrary);

        /// <summary>
        /// Same pattern as the default and known lookups: bool result, value through ref.
        /// </summary>
        bool GetModelSolvedVariableValue(string nameOfSolvedVariable,
            ref double dSolvedVariableValue, string modelName, string pathToLibrary);

        // solve a model
        bool SolveModel(ref string[] VarUnicNamesIn, ref double[] VarValuesIn,
           ref string[] SolvedVarUnicNamesOut,
           ref double[] SolvedVarValuesOut, string modelName, string pathToLibrary);

        // returns the number of icons found in the model library file
        int GetNumberOfIconsAndItNames(ref string[] iconsNames, string modelName, string pathToLibrary);

        // model type
        int GetTypeOfModel(ref string modelTypeName, string modelName, string pathToLibrary);

        // Default icon to ref byteDefIcon (must be converted to bitmap in
        // calling function )
        int GetDefaultIconForModelB(ref string modelTypeName, ref byte[] byteDefIcon,
            string modelName, string pathToLibrary);

        // Default icon to ref stringDefIcon (must be converted to bitmap in
        // calling function)
        int GetDefaultIconForModelS(ref string modelTypeName, ref string stringDefIcon,
            string modelName, string pathToLibrary);

        // All icons to ref stringIconsR (must be converted to bitmaps in
        // calling function
        int GetAllIconsForModelS(ref string modelTypeName, ref string[] stringIconsR,
            ref string[] iconNames, string modelName, string pathToLibrary);

        // Get degree of freedom for model
        bool GetDegreeOfFreedomForModel(ref int degreeOfFreedom, ref int numberOfVariables,
            ref int numberOfEquations, string modelName, string pathToLibrary);

        // Create model template
        bool CreateModelTemplateDatFile(string modelName, string pathToFile);
        /// <summary>
        /// Unlike its neighbours, this takes no library path, only a model name and a numeric model
        /// type. The template arrives through the ref byte array, which COM marshals back to the
        /// caller.
        /// </summary>
        bool CreateModelTemplateB(string modelName, int modelType, ref byte[] byteModelTemplate);
        /// <summary>
        /// The port definition is returned through strPortDef. The bool signals whether it was
        /// filled.
        /// </summary>
        bool CreateModelPortXml(ref string strPortDef, string modelName, string pathToLibrary);


        // Variable physical type and dimension - if exists
        string[] GetVariablePhysTypeAndUnit(string variableName, string modelName, string pathToLibrary);

        // Variable dimension - if exists
        string GetVariableUnit(string variableName, string modelName, string pathToLibrary);

        // Model description only (no more)
        string GetModelDescription(string modelName, string pathToLibrary);

        // Variables belonging to one component - if exists
        string[] GetCompositionVariables(string modelName, string pathToLibrary);

        // All Port variables
        string[] GetPortVariables(string modelName, string pathToLibrary);

        // All Output variables (internal and port)
        string[] GetModelOutputVariables(string modelName, string pathToLibrary);

        // Available components description for model
        string[] GetModelComponents(string modelName, string pathToLibrary);

        // Model port variables and port names
        string[] GetModelPortsVariablesInfo(string modelName, string pathToLibrary);

        // Port variables
        bool GetAllModelPortsVariablesInfo(ref string[] sFulPortVariables, ref string[] sPortnames,
            ref string[] sPortVariables, ref string[] sPortCompositions, string modelName, string pathToLibrary);

        // Variable range
        string[] GetVariableRange(string variableName, string modelName, string pathToLibrary);

        // Variable physical type, UOM (if it exists) and Range
        string[] GetVariablePhysTypeUOMRangesAttributes(string variableName, string modelName, string pathToLibrary);

        // All output variables except port output variables
        string[] GetNonPortOutputVariables(string modelName, string pathToLibrary);

        // Attributes of the composition variables
        string[] GetAttributesOfCompositionVariables(string modelName, string pathToLibrary);

        // All input variables except port input variables
        string[] GetNonPortInputVariables(string modelName, string pathToLibrary);

        /// <summary>
        /// These version and date members return strings, so callers receive text rather than typed
        /// values.
        /// </summary>
        string GetModelBuildInformation(string modelName, string pathToLibrary);
        /// <summary>
        /// This one returns its text through modelSource and uses the int result as a separate
        /// status or count.
        /// </summary>
        int GetModelSource(ref string modelSource, string modelName, string pathToLibrary);
        string GetModelVersion(string modelName, string pathToLibrary);
        string GetModelVersionFromModelBuilder(string modelName, string pathToLibrary);
        string GetModelDateTime(string modelName, string pathToLibrary);
        string GetModelFileDateTime(string modelName, string pathToLibrary);

        // GetVars SECTION -------------
        void
        GetModelVarsWithDefaultAndWithoutDefaultValues(ref string[] sVarsIn, ref string[] sVarsNameWithDefaultValus, ref double[] dValOfVarsWithDefaultValus,
           ref string[] sVarsNameWithoutDefaultValus, string modelName, string pathToLibrary);

        /// <summary>
        /// The void members in this section report only through ref arrays. Callers get no success
        /// flag and must check the returned arrays.
        /// </summary>
        void
        GetModelDefaultVariablesValues(ref string[] sVarsIn, ref string[] sVarsNameWithDefaultValus, ref double[] dValOfVarsWithDefaultValus,
            string modelName, string pathToLibrary);

        // Get all variables and their physical type, units and ranges
        void
        GetModelVarsPhysTypeUnitsRanges(ref string[] sVarsIn, ref string[] sVarsPhysTypes,
           ref string[] sVarsUnits, ref string[] sVarsLowLimit, ref string[] sVarsHighLimit,
           string modelName, string pathToLibrary);

        // Get variables ranges
        void
        GetModelVarariablesRanges(ref string[] sVarsIn, ref string[] sVarsLowLimit, ref string[] sVarsHighLimit,
           string modelName, string pathToLibrary);

        /// <summary>
        /// This is the last member. New members go after it to keep the COM layout for existing
        /// clients.
        /// </summary>
        void
        GetModelVariablesPhysTypeUnits(ref string[] sVarsIn, ref string[] sVarsPhysTypes,
           ref string[] sVarsUnits, string modelName, string pathToLibrary);
    }
}
