// Stand-in for the simulator's resource strings (BelneLia.LanroVex.Localization and .Properties):
// each string the pages read answers with its own name; the texts live in the simulator's
// resources, so none is held here.
using System.Globalization;
using System.Resources;
using System.Runtime.CompilerServices;

namespace BelneLia.LanroVex.Localization
{
    /// <summary>
    /// A resource manager that answers every name with the name itself.
    /// </summary>
    internal class NameResourceManager : ResourceManager
    {
        /// <summary>
        /// Unlike the library's ResourceManager, which looks the name up in the resources for the
        /// given culture, this override gives back the name it is asked for, whatever the name and
        /// whatever the culture; only GetObject is overridden here.
        /// </summary>
        public override object GetObject(string name, CultureInfo culture)
        {
            return name;
        }
    }

    public static class ApwnResources
    {
        /// <summary>
        /// With CallerMemberName the compiler passes the calling property's own name, so the
        /// BrowserInput getter receives "BrowserInput" (not "get_BrowserInput") and returns that
        /// string.
        /// </summary>
        private static string Name([CallerMemberName] string name = null)
        {
            return name;
        }

        public static string BrowserCustomForms
        {
            get { return Name(); }
        }

        public static string BrowserDataFit
        {
            get { return Name(); }
        }

        public static string BrowserDataSet
        {
            get { return Name(); }
        }

        public static string BrowserDesignSpec
        {
            get { return Name(); }
        }

        public static string BrowserDynamicResults
        {
            get { return Name(); }
        }

        public static string BrowserGeneration
        {
            get { return Name(); }
        }

        public static string BrowserInput
        {
            get { return Name(); }
        }

        public static string BrowserModelAnalysisTools
        {
            get { return Name(); }
        }

        public static string BrowserPetroCharacterization
        {
            get { return Name(); }
        }

        public static string BrowserResults
        {
            get { return Name(); }
        }

        public static string BrowserSensitivity
        {
            get { return Name(); }
        }

        public static string BrowserSizingAndRating
        {
            get { return Name(); }
        }

        public static string BrowserSteadyStateResults
        {
            get { return Name(); }
        }

        public static string BrowserTraySizing
        {
            get { return Name(); }
        }

        public static string StatusTabHeader
        {
            get { return Name(); }
        }
    }

    /// <summary>
    /// The record-type names, looked up at run time by key.
    /// </summary>
    public static class ApwnRecTypeResource
    {
        private static readonly ResourceManager _resourceManager = new NameResourceManager();

        public static ResourceManager ResourceManager
        {
            get { return _resourceManager; }
        }

        /// <summary>
        /// Setting Culture changes nothing in this stub, because NameResourceManager.GetObject
        /// ignores the culture it is passed.
        /// </summary>
        public static CultureInfo Culture { get; set; }
    }

    /// <summary>
    /// The generic strings; a page only names the class.
    /// </summary>
    public static class ApwnGenericResource
    {
    }

    public static class HybridModelsResources
    {
        private static string Name([CallerMemberName] string name = null)
        {
            return name;
        }

        public static string HybridVariablesDialog_PhysicalType
        {
            get { return Name(); }
        }

        public static string HybridVariablesDialog_Specification
        {
            get { return Name(); }
        }

        public static string HybridVariablesDialog_Units
        {
            get { return Name(); }
        }

        public static string HybridVariablesDialog_Value
        {
            get { return Name(); }
        }

        public static string HybridVariablesDialog_Variable
        {
            get { return Name(); }
        }
    }
}

namespace BelneLia.LanroVex.Localization.Properties
{
    public static class Resources
    {
        /// <summary>
        /// This works like the Name helper in ApwnResources: each getter below returns its own
        /// property name, for example "TOTAL_MASSFLOW".
        /// </summary>
        private static string Name([CallerMemberName] string name = null)
        {
            return name;
        }

        public static string MMGeneric_Hcur2D_Setup_ViewModel__CxvMultiMapOption_Display_Heat_duty
        {
            get { return Name(); }
        }

        public static string MMGeneric_Hcur2D_Setup_ViewModel__CxvMultiMapOption_Display_RangeHeatDuty
        {
            get { return Name(); }
        }

        public static string MMGeneric_Hcur2D_Setup_ViewModel__CxvMultiMapOption_Display_RangeTemperature
        {
            get { return Name(); }
        }

        public static string MMGeneric_Hcur2D_Setup_ViewModel__CxvMultiMapOption_Display_RangeVaporFraction
        {
            get { return Name(); }
        }

        public static string MMGeneric_Hcur2D_Setup_ViewModel__CxvMultiMapOption_Display_Temperature
        {
            get { return Name(); }
        }

        public static string MMGeneric_Hcur2D_Setup_ViewModel__CxvMultiMapOption_Display_Vapor_fraction
        {
            get { return Name(); }
        }

        public static string MMGeneric_Hcurve_Setup_ViewModel__CxvMultiMapOption_Display_Heat_duty
        {
            get { return Name(); }
        }

        public static string MMGeneric_Hcurve_Setup_ViewModel__CxvMultiMapOption_Display_RangeHeatDuty
        {
            get { return Name(); }
        }

        public static string MMGeneric_Hcurve_Setup_ViewModel__CxvMultiMapOption_Display_RangeTemperature
        {
            get { return Name(); }
        }

        public static string MMGeneric_Hcurve_Setup_ViewModel__CxvMultiMapOption_Display_RangeVaporFraction
        {
            get { return Name(); }
        }

        public static string MMGeneric_Hcurve_Setup_ViewModel__CxvMultiMapOption_Display_Temperature
        {
            get { return Name(); }
        }

        public static string MMGeneric_Hcurve_Setup_ViewModel__CxvMultiMapOption_Display_Vapor_fraction
        {
            get { return Name(); }
        }

        public static string MMGeneric_Results_Status_ViewModel__Header_BravilioPropertiesMessages
        {
            get { return Name(); }
        }

        public static string MMGeneric_Results_Status_ViewModel__Header_LanroVexMessages
        {
            get { return Name(); }
        }

        public static string MMGeneric_Subobj_ViewModel__MSGBox_Message1
        {
            get { return Name(); }
        }

        public static string MMGeneric_Subobj_ViewModel__MSGBox_Message2
        {
            get { return Name(); }
        }

        public static string MMGeneric_Subobj_ViewModel__MSGBox_Message3
        {
            get { return Name(); }
        }

        public static string MMGeneric_Subobj_ViewModel__MSGBox_Title_LanroVex
        {
            get { return Name(); }
        }

        public static string MMMHeatx_Hcurve_Result_ViewModel_Heat_duty
        {
            get { return Name(); }
        }

        public static string MMMHeatx_Hcurve_Result_ViewModel_LIQUID_MOLEFLOW
        {
            get { return Name(); }
        }

        public static string MMMHeatx_Hcurve_Result_ViewModel_LIQUID_MOLEFRAC
        {
            get { return Name(); }
        }

        public static string MMMHeatx_Hcurve_Result_ViewModel_Pressure
        {
            get { return Name(); }
        }

        public static string MMMHeatx_Hcurve_Result_ViewModel_TOTAL_PRES
        {
            get { return Name(); }
        }

        public static string MMMHeatx_Hcurve_Result_ViewModel_TOTAL_TEMP
        {
            get { return Name(); }
        }

        public static string MMMHeatx_Hcurve_Result_ViewModel_Temperature
        {
            get { return Name(); }
        }

        public static string MMMHeatx_Hcurve_Result_ViewModel_VAPOR_MOLEFLOW
        {
            get { return Name(); }
        }

        public static string MMMHeatx_Hcurve_Result_ViewModel_VAPOR_MOLEFRAC
        {
            get { return Name(); }
        }

        public static string MMMHeatx_Hcurve_Result_ViewModel_Vapor_fraction
        {
            get { return Name(); }
        }

        public static string TOTAL_MASSFLOW
        {
            get { return Name(); }
        }

        public static string MMCalcul_Input_Define_ViewModel__Block
        {
            get { return Name(); }
        }

        public static string MMCalcul_Input_Define_ViewModel__Block1
        {
            get { return Name(); }
        }

        public static string MMCalcul_Input_Define_ViewModel__Stream
        {
            get { return Name(); }
        }

        public static string MMCalcul_Input_Define_ViewModel__Stream1
        {
            get { return Name(); }
        }

        public static string MMCalcul_Input_Define_ViewModel__Substream
        {
            get { return Name(); }
        }

        public static string MMCalcul_Input_Define_ViewModel__Substream1
        {
            get { return Name(); }
        }

        public static string MMCalcul_Input_Define_ViewModel__Component
        {
            get { return Name(); }
        }

        public static string MMCalcul_Input_Define_ViewModel__Component1
        {
            get { return Name(); }
        }

        public static string MMCalcul_Input_Define_ViewModel__ParaNo
        {
            get { return Name(); }
        }

        public static string MMCalcul_Input_Define_ViewModel__ParaNo1
        {
            get { return Name(); }
        }

        public static string MMCalcul_Input_Define_ViewModel__Attribute
        {
            get { return Name(); }
        }

        public static string MMCalcul_Input_Define_ViewModel__Attribute1
        {
            get { return Name(); }
        }

        public static string MMCalcul_Input_Define_ViewModel__Variable
        {
            get { return Name(); }
        }

        public static string MMCalcul_Input_Define_ViewModel__Variable1
        {
            get { return Name(); }
        }

        public static string MMCalcul_Input_Define_ViewModel__Sentence
        {
            get { return Name(); }
        }

        public static string MMCalcul_Input_Define_ViewModel__Sentence1
        {
            get { return Name(); }
        }

        public static string MMCalcul_Input_Define_ViewModel__ID1
        {
            get { return Name(); }
        }

        public static string MMCalcul_Input_Define_ViewModel__ID11
        {
            get { return Name(); }
        }

        public static string MMCalcul_Input_Define_ViewModel__ID2
        {
            get { return Name(); }
        }

        public static string MMCalcul_Input_Define_ViewModel__ID21
        {
            get { return Name(); }
        }

        public static string MMCalcul_Input_Define_ViewModel__ID3
        {
            get { return Name(); }
        }

        public static string MMCalcul_Input_Define_ViewModel__ID31
        {
            get { return Name(); }
        }

        public static string MMCalcul_Input_Define_ViewModel__Element
        {
            get { return Name(); }
        }

        public static string MMCalcul_Input_Define_ViewModel__Element1
        {
            get { return Name(); }
        }

        public static string MMCalcul_Input_Define_ViewModel__PropSet
        {
            get { return Name(); }
        }

        public static string MMCalcul_Input_Define_ViewModel__PropSet1
        {
            get { return Name(); }
        }

        public static string MMCalcul_Input_Define_ViewModel__PhysicalType
        {
            get { return Name(); }
        }

        public static string MMCalcul_Input_Define_ViewModel__PhysicalType1
        {
            get { return Name(); }
        }

        public static string MMCalcul_Input_Define_ViewModel__Units
        {
            get { return Name(); }
        }

        public static string MMCalcul_Input_Define_ViewModel__Units1
        {
            get { return Name(); }
        }

        public static string MMCalcul_Input_Define_ViewModel__InitialValue
        {
            get { return Name(); }
        }

        public static string MMCalcul_Input_Define_ViewModel__InitialValue1
        {
            get { return Name(); }
        }
    }
}
