/*
 * These tests check what ModelLibraryManager reports for models that they write themselves into a
 * temporary library folder. They cover listing, variable categories, port descriptions and port
 * XML, units and clamped ranges, defaults, solving, model type, icons, metadata, template files
 * and the values returned on failure. xUnit builds a new instance of the class for every test, so
 * the constructor creates a new root folder each time, writes the three model files and then
 * creates the manager. Dispose removes the whole root, which holds both the library and the
 * per-user data folder. Because the Mixer expectations are positional, the order of the var lines
 * in MixerModel controls most of the assertions.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using BelneLia.LanroVex.HybridModelUtilities;
using Xunit;

namespace HybridModels.Tests
{
    //ModelLibraryManager on a library folder that each test writes: Mixer (equipment), MyMixer (a copy)
    //and Probe (sensor). Each test has its own folders, so its models are fresh instances.
    public class ModelLibraryManagerTests : IDisposable
    {
        //Ports S1 and S10 share a prefix; ..._CO and ..._Co differ only in case
        private const string MixerModel = @"description Mixes two feeds
source AugmentedModel
version 3
builderversion 7
deployed 2020-03-07T14:05:09
build trained on 120 points
icon MixerIcon
inlet S1 Mass True
inlet S10 Mole True
outlet P Mole False
var S1_F F port:S1 MassFlow kg/s 0 100
var S10_F F port:S10 MoleFlow kmol/s 0 50
var S1_ComponentFraction_CO CO composition:S1 MassFraction Unitless 0 1
var S1_ComponentFraction_Co Co composition:S1 MassFraction Unitless 0 0.5
var P_F F port:P MassFlow kg/s -1e100 inf
var K K internal Dimensionless Unitless
var Q Q internal Power kW 0 1e40
default K 2
equation P_F = S1_F + S10_F
equation Q = 2*P_F + K
";
        /// <summary>
        /// Has no inlet or outlet lines and uses only plain and internal variables, so the manager
        /// reports it as a sensor: type 0 and "Sensor" in GetTypeOfModel.
        /// </summary>
        private const string ProbeModel = @"description Soft sensor
var T T plain Temperature C 0 200
var Purity Purity internal MassFraction Unitless 0 1
equation Purity = -0.004*T + 1.1
";
        /// <summary>
        /// Mixer's variables in declaration order; later asserts take slices of it with Take and
        /// Skip, so it must match the var lines of MixerModel exactly.
        /// </summary>
        private static readonly string[] AllMixerVariables = { "S1_F", "S10_F", "S1_ComponentFraction_CO",
                                                               "S1_ComponentFraction_Co", "P_F", "K", "Q" };

        /// <summary>
        /// Everything a test creates is placed under this folder, so deleting it in Dispose cleans
        /// up both the library and the per-user data.
        /// </summary>
        private readonly string m_root;
        private readonly string m_lib;
        private readonly ModelLibraryManager m_manager;

        public ModelLibraryManagerTests()
        {
            // The "N" format writes the GUID as 32 hex digits without hyphens, which gives each
            // test instance its own root that no other instance uses.
            m_root = Path.Combine(Path.GetTempPath(), "hybridmodels-" + Guid.NewGuid().ToString("N"));
            m_lib = Path.Combine(m_root, "lib");
            Directory.CreateDirectory(m_lib);
            // MyMixer has the same text as Mixer, so the listing must return both files while a
            // lookup of "Mixer" must still resolve only to Mixer.athm.
            File.WriteAllText(Path.Combine(m_lib, "Mixer.athm"), MixerModel);
            File.WriteAllText(Path.Combine(m_lib, "MyMixer.athm"), MixerModel);
            File.WriteAllText(Path.Combine(m_lib, "Probe.athm"), ProbeModel);
            //The constructor creates its per-user folder under LocalApplicationData, which Mono
            //takes from XDG_DATA_HOME
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", Path.Combine(m_root, "data"));
            // This must come after the environment variable is set, because the constructor
            // creates its per-user folder when it runs.
            m_manager = new ModelLibraryManager();
        }

        public void Dispose()
        {
            // Deletes recursively, so the per-user folder under data goes as well and no test sees
            // models left by another.
            Directory.Delete(m_root, true);
        }

        [Fact]
        public void ListsModelsAndLocatesModelFiles()
        {
            // Models are listed by file name without the .athm extension, in the order shown.
            Assert.Equal(new[] { "Mixer", "MyMixer", "Probe" }, m_manager.GetAllModelsByPath(m_lib));
            Assert.Equal(Path.Combine(m_lib, "Mixer.athm"), m_manager.GetModelFilePath("Mixer", m_lib));

            // The listing without a path reads installationPath, the per-user folder, which starts
            // empty in every test.
            Assert.Empty(m_manager.GetAllModels());
            File.WriteAllText(Path.Combine(m_manager.installationPath, "Own.athm"), ProbeModel);
            Assert.Equal(new[] { "Own" }, m_manager.GetAllModels());
            // With a null path the lookup searches installationPath, and "own" finds Own.athm, so
            // the name is matched ignoring case.
            Assert.Equal(Path.Combine(m_manager.installationPath, "Own.athm"), m_manager.GetModelFilePath("own", null));
        }

        [Fact]
        public void ListsVariablesByCategory()
        {
            Assert.Equal(AllMixerVariables, m_manager.GetModelAllVariables("Mixer", m_lib));
            // Gives the second field of each var line, with duplicates kept: three variables are
            // all named F.
            Assert.Equal(new[] { "F", "F", "CO", "Co", "F", "K", "Q" }, m_manager.GetModelAllVariableNamesNotUnic("Mixer", m_lib));
            // Port variables are the port: and composition: kinds, which are the first five. The
            // first four also belong to inlets, because S1 and S10 are inlets.
            Assert.Equal(AllMixerVariables.Take(5), m_manager.GetModelAllPortVariables("Mixer", m_lib));
            Assert.Equal(AllMixerVariables.Take(4), m_manager.GetModelInletPortVariables("Mixer", m_lib));
            Assert.Equal(new[] { "P_F" }, m_manager.GetModelOutletPortVariables("Mixer", m_lib));
            // Internal variables keep their declaration order, here K then Q.
            Assert.Equal(new[] { "K", "Q" }, m_manager.GetModelAllInternalVariables("Mixer", m_lib));
            // Inputs are the inlet port variables plus K, which has a default value; Q has no
            // default and is therefore an output.
            Assert.Equal(new[] { "S1_F", "S10_F", "S1_ComponentFraction_CO", "S1_ComponentFraction_Co", "K" },
                         m_manager.GetModelAllInputVariables("Mixer", m_lib));
            Assert.Equal(new[] { "K" }, m_manager.GetNonPortInputVariables("Mixer", m_lib));
            // P_F belongs to an outlet port, yet the expected output list holds only Q.
            Assert.Equal(new[] { "Q" }, m_manager.GetModelOutputVariables("Mixer", m_lib));
            Assert.Equal(new[] { "Q" }, m_manager.GetNonPortOutputVariables("Mixer", m_lib));
            Assert.Equal(AllMixerVariables.Skip(2).Take(2), m_manager.GetCompositionVariables("Mixer", m_lib));
            // CO and Co are kept as two components, so components are told apart by case.
            Assert.Equal(new[] { "CO", "Co" }, m_manager.GetModelComponents("Mixer", m_lib));
            // Each entry is the composition variable, then a name built from the port,
            // MassFraction and the component, then Mass.
            Assert.Equal(new[] { "S1_ComponentFraction_CO,S1_MassFraction_CO,Mass", "S1_ComponentFraction_Co,S1_MassFraction_Co,Mass" },
                         m_manager.GetAttributesOfCompositionVariables("Mixer", m_lib));
            //a sensor: inputs are the variables that are not internal, outputs the internal ones
            Assert.Equal(new[] { "T" }, m_manager.GetModelAllInputVariables("Probe", m_lib));
            Assert.Equal(new[] { "Purity" }, m_manager.GetModelOutputVariables("Probe", m_lib));
            // Probe has no port variables, and the result is null rather than an empty array.
            Assert.Null(m_manager.GetPortVariables("Probe", m_lib));
        }

        [Fact]
        public void DescribesPortsAndWritesPortXml()
        {
            // Each entry has the port fields name, MaterialPort, direction, basis and flag, then
            // "|", then "/"-separated triples of variable, short name and flag. S1 collects its
            // flow and both of its composition variables.
            string[] inlets = { "S1,MaterialPort,inlet,Mass,True|S1_F,F,True/S1_ComponentFraction_CO,CO,True/S1_ComponentFraction_Co,Co,True",
                                "S10,MaterialPort,inlet,Mole,True|S10_F,F,True" };
            Assert.Equal(inlets, m_manager.GetModelAllInletPortsInfo("Mixer", m_lib));
            Assert.Equal(new[] { "P,MaterialPort,outlet,Mole,False|P_F,F,False" }, m_manager.GetModelAllOutletPortsInfo("Mixer", m_lib));
            // Three entries: the two inlets and the one outlet.
            Assert.Equal(3, m_manager.GetModelAllPortsInfo("Mixer", m_lib).Length);
            // Each entry is full name|port|part|component. A variable without a component has a
            // single space in the last field, and composition variables have the part
            // ComponentFraction.
            Assert.Equal(new[] { "S1_F|S1|F| ", "S10_F|S10|F| ", "S1_ComponentFraction_CO|S1|ComponentFraction|CO",
                                 "S1_ComponentFraction_Co|S1|ComponentFraction|Co", "P_F|P|F| " },
                         m_manager.GetModelPortsVariablesInfo("Mixer", m_lib));

            string[] full = null, ports = null, parts = null, compositions = null;
            // Returns the same information as four parallel arrays in the same order.
            Assert.True(m_manager.GetAllModelPortsVariablesInfo(ref full, ref ports, ref parts, ref compositions, "Mixer", m_lib));
            Assert.Equal(AllMixerVariables.Take(5), full);
            Assert.Equal(new[] { "S1", "S10", "S1", "S1", "P" }, ports);
            Assert.Equal(new[] { "F", "F", "ComponentFraction", "ComponentFraction", "F" }, parts);
            // Where the pipe form has a space for a missing component, these arrays hold an empty
            // string.
            Assert.Equal(new[] { "", "", "CO", "Co", "" }, compositions);

            string portDef = null;
            // Ports appear in the order they are declared, inlets before outlets, and every port
            // element has the same fixed attributes.
            Assert.True(m_manager.CreateModelPortXml(ref portDef, "Mixer", m_lib));
            string port = "<PORT NAME = \"{0}\" TYPE = \"MATERIAL\" REQUIRED = \"YES\" MULTISTREAM = \"NO\" WATER = \"NO\" ARRAY = \"NO\"><PROMPT>{0}</PROMPT></PORT>";
            Assert.Equal("<?xml version=\"1.0\"?><PORTDEF CONSIST = \"0\"><SUBSTREAMS RESTRICTION = \"1\"><SUBSTREAM NAME = \"MIXED\" /></SUBSTREAMS>" +
                         "<INLETS STRMGEN = \"YES\">" + string.Format(port, "S1") + string.Format(port, "S10") + "</INLETS>" +
                         "<OUTLETS STRMGEN = \"YES\">" + string.Format(port, "P") + "</OUTLETS></PORTDEF>", portDef);
            //a model without ports fills nothing
            Assert.False(m_manager.CreateModelPortXml(ref portDef, "Probe", m_lib));
            // The call returns false but still replaces the old XML with an empty string.
            Assert.Equal("", portDef);
        }

        [Fact]
        public void GivesPhysicalTypesUnitsAndClampedRanges()
        {
            // The variable name is matched ignoring case.
            Assert.Equal(new[] { "MoleFlow", "kmol/s" }, m_manager.GetVariablePhysTypeAndUnit("s10_f", "Mixer", m_lib));
            Assert.Equal("kW", m_manager.GetVariableUnit("Q", "Mixer", m_lib));
            //the variable that matches exactly, before one that matches ignoring case
            Assert.Equal(new[] { "0", "0.5" }, m_manager.GetVariableRange("S1_ComponentFraction_Co", "Mixer", m_lib));
            // P_F is declared from -1e100 to inf, and both bounds are clamped to ±1E+35.
            Assert.Equal(new[] { "-1E+35", "1E+35" }, m_manager.GetVariableRange("P_F", "Mixer", m_lib));
            // The four fields are type, unit, low and high.
            Assert.Equal(new[] { "MassFlow", "kg/s", "0", "100" }, m_manager.GetVariablePhysTypeUOMRangesAttributes("S1_F", "Mixer", m_lib));

            string[] names = { "S1_F", "Q", "K", "Nope" };
            string[] types = null, units = null, lows = null, highs = null;
            // The results are parallel to names. Nope is unknown and gets "DIMENSIONLES", Unitless
            // and the full clamped range. K has no bounds in the file and gets ±1E+35. Q's
            // declared high of 1e40 is clamped to 1E+35.
            m_manager.GetModelVarsPhysTypeUnitsRanges(ref names, ref types, ref units, ref lows, ref highs, "Mixer", m_lib);
            Assert.Equal(new[] { "MassFlow", "Power", "Dimensionless", "DIMENSIONLES" }, types);
            Assert.Equal(new[] { "kg/s", "kW", "Unitless", "Unitless" }, units);
            Assert.Equal(new[] { "0", "0", "-1E+35", "-1E+35" }, lows);
            Assert.Equal(new[] { "100", "1E+35", "1E+35", "1E+35" }, highs);
            // Fills only the range arrays, with the same values as the combined call.
            m_manager.GetModelVarariablesRanges(ref names, ref lows, ref highs, "Mixer", m_lib);
            Assert.Equal(new[] { "100", "1E+35", "1E+35", "1E+35" }, highs);
            m_manager.GetModelVariablesPhysTypeUnits(ref names, ref types, ref units, "Mixer", m_lib);
            Assert.Equal(new[] { "kg/s", "kW", "Unitless", "Unitless" }, units);
        }

        [Fact]
        public void ReadsSplitsAndClearsDefaultValues()
        {
            double value = 0;
            Assert.Equal(new[] { "K" }, m_manager.GetModelAllDefaultVariables("Mixer", m_lib));
            // Returns true and writes K's default of 2 from the "default K 2" line.
            Assert.True(m_manager.GetModelDefaultVariableValue("K", ref value, "Mixer", m_lib));
            Assert.Equal(2.0, value);

            string[] names = { "Q", "K" };
            string[] withDefault = null, withoutDefault = null;
            double[] values = null;
            // Splits names into those that have defaults, with their values in a parallel array,
            // and those that do not.
            m_manager.GetModelVarsWithDefaultAndWithoutDefaultValues(ref names, ref withDefault, ref values, ref withoutDefault, "Mixer", m_lib);
            Assert.Equal(new[] { "K" }, withDefault);
            Assert.Equal(new[] { 2.0 }, values);
            Assert.Equal(new[] { "Q" }, withoutDefault);
            // Fills only the half with defaults.
            m_manager.GetModelDefaultVariablesValues(ref names, ref withDefault, ref values, "Mixer", m_lib);
            Assert.Equal(new[] { "K" }, withDefault);
            Assert.Equal(new[] { 2.0 }, values);

            //the model instance keeps the change: without its default, K is an output
            Assert.True(m_manager.ClearDefaultValues("Mixer", m_lib));
            // Once all defaults are cleared, the list is null rather than empty.
            Assert.Null(m_manager.GetModelAllDefaultVariables("Mixer", m_lib));
            Assert.Equal(new[] { "K", "Q" }, m_manager.GetNonPortOutputVariables("Mixer", m_lib));
        }

        [Fact]
        public void SolvesFromKnownValuesAndReadsThemBack()
        {
            //unmatched names are skipped; the default K = 2 counts as an input
            string[] names = { "S1_F", "S10_F", "S1_ComponentFraction_CO", "S1_ComponentFraction_Co", "Nope" };
            // The 9 belongs to Nope and is ignored.
            double[] values = { 3, 4, 0.2, 0.1, 9 };
            string[] solvedNames = null;
            double[] solvedValues = null;
            Assert.True(m_manager.SolveModel(ref names, ref values, ref solvedNames, ref solvedValues, "Mixer", m_lib));
            Assert.Equal(AllMixerVariables, solvedNames);
            // Traced: P_F = 3 + 4 = 7, K takes its default of 2, and Q = 2*7 + 2 = 16. The
            // composition values pass through unchanged, and the result is in declaration order.
            Assert.Equal(new[] { 3, 4, 0.2, 0.1, 7, 2, 16 }, solvedValues);

            double value = 0;
            // Only the four matched names supplied by the caller are known variables; the default
            // K is not among them.
            Assert.Equal(names.Take(4), m_manager.GetModelAllKnownVariables("Mixer", m_lib));
            Assert.True(m_manager.GetModelKnownVariableValue("S10_F", ref value, "Mixer", m_lib));
            Assert.Equal(4.0, value);
            Assert.Equal(AllMixerVariables, m_manager.GetModelAllSolvedVariables("Mixer", m_lib));
            Assert.True(m_manager.GetModelSolvedVariableValue("Q", ref value, "Mixer", m_lib));
            Assert.Equal(16.0, value);
            // After the known values are cleared, the list of known variables is null.
            Assert.True(m_manager.ClearKnownValues("Mixer", m_lib));
            Assert.Null(m_manager.GetModelAllKnownVariables("Mixer", m_lib));
        }

        [Fact]
        public void GivesModelTypeAndDegreeOfFreedom()
        {
            string typeName = null;
            // Mixer, which has ports, is type 5 with the name "Equipment".
            Assert.Equal(5, m_manager.GetTypeOfModel(ref typeName, "Mixer", m_lib));
            Assert.Equal("Equipment", typeName);
            Assert.Equal(0, m_manager.GetTypeOfModel(ref typeName, "Probe", m_lib));
            Assert.Equal("Sensor", typeName);

            int dof = 0, variables = 0, equations = 0;
            Assert.True(m_manager.GetDegreeOfFreedomForModel(ref dof, ref variables, ref equations, "Mixer", m_lib));
            // Degrees of freedom are 7 variables minus 2 equations, which gives 5.
            Assert.Equal(new[] { 5, 7, 2 }, new[] { dof, variables, equations });
        }

        [Fact]
        public void GivesIcons()
        {
            string[] iconNames = null;
            // Counts and names the icon lines of the model file, and Mixer has one.
            Assert.Equal(1, m_manager.GetNumberOfIconsAndItNames(ref iconNames, "Mixer", m_lib));
            Assert.Equal(new[] { "MixerIcon" }, iconNames);

            //default icons: blank PNG images, 32x32 for equipment and 32x16 for sensors
            string typeName = null;
            byte[] icon = null;
            Assert.Equal(5, m_manager.GetDefaultIconForModelB(ref typeName, ref icon, "Mixer", m_lib));
            // The blank default icon starts with the PNG signature.
            Assert.Equal(new byte[] { 0x89, (byte)'P', (byte)'N', (byte)'G' }, icon.Take(4));
            // In the PNG layout the IHDR height is stored big-endian in bytes 20 to 23, so byte 23
            // is the low byte of the height: 32 for equipment.
            Assert.Equal(32, icon[23]);
            Assert.Equal(0, m_manager.GetDefaultIconForModelB(ref typeName, ref icon, "Probe", m_lib));
            // Probe is a sensor, so its default icon has a height of 16.
            Assert.Equal(16, icon[23]);

            string iconText = null;
            // The text form returns the icon as text, and these checks compare only its opening
            // characters, which differ between sensor and equipment.
            Assert.Equal(0, m_manager.GetDefaultIconForModelS(ref typeName, ref iconText, "Probe", m_lib));
            Assert.StartsWith("iVBORw0KGgo", iconText);
            Assert.Equal(5, m_manager.GetDefaultIconForModelS(ref typeName, ref iconText, "Mixer", m_lib));
            Assert.StartsWith("GwAAAB50RVh0", iconText);

            string[] icons = null;
            Assert.Equal(1, m_manager.GetAllIconsForModelS(ref typeName, ref icons, ref iconNames, "Mixer", m_lib));
            Assert.Equal(new[] { "Not implemented" }, icons);
            Assert.Equal(new[] { "MixerIcon" }, iconNames);
            Assert.Equal(0, m_manager.GetAllIconsForModelS(ref typeName, ref icons, ref iconNames, "Probe", m_lib));
            // A model with no icon lines gets a single icon named "Default icon", and its text is
            // the same as the sensor default.
            Assert.Equal(new[] { "Default icon" }, iconNames);
            Assert.StartsWith("iVBORw0KGgo", icons[0]);
        }

        [Fact]
        public void GivesMetadata()
        {
            string source = null;
            Assert.Equal("Mixes two feeds", m_manager.GetModelDescription("Mixer", m_lib));
            // Gives the build line with its "build" keyword removed.
            Assert.Equal("trained on 120 points", m_manager.GetModelBuildInformation("Mixer", m_lib));
            // Gives the source as text and returns the code 2 for AugmentedModel.
            Assert.Equal(2, m_manager.GetModelSource(ref source, "Mixer", m_lib));
            Assert.Equal("AugmentedModel", source);
            Assert.Equal("3", m_manager.GetModelVersion("Mixer", m_lib));
            Assert.Equal("7", m_manager.GetModelVersionFromModelBuilder("Mixer", m_lib));
            // The deployed timestamp is returned formatted with the current culture's
            // DateTime.ToString.
            Assert.Equal(new DateTime(2020, 3, 7, 14, 5, 9).ToString(), m_manager.GetModelDateTime("Mixer", m_lib));

            //file date: in the given library, and with "" in the library of the last lookup
            DateTime written = new DateTime(2021, 5, 6, 7, 8, 9);
            File.SetLastWriteTime(Path.Combine(m_lib, "Mixer.athm"), written);
            // The date comes from the file's last-write time, not from its deployed line.
            Assert.Equal(written.ToString(), m_manager.GetModelFileDateTime("Mixer", m_lib));
            Assert.Equal(written.ToString(), m_manager.GetModelFileDateTime("Mixer", ""));
            //no library at all: the "no file" date
            m_manager.designPath = null;
            // The expected value is DateTime.FromFileTime(0), the file-time epoch in local time.
            Assert.Equal(DateTime.FromFileTime(0).ToString(), m_manager.GetModelFileDateTime("Mixer", null));
        }

        [Fact]
        public void WritesModelTemplates()
        {
            // The template is written to the root folder, outside the library.
            string file = Path.Combine(m_root, "Pump.dat");
            CultureInfo culture = Thread.CurrentThread.CurrentCulture;
            // A French culture checks that the output does not follow culture settings; the date
            // is parsed back with the invariant culture, and "38.0" keeps its period.
            Thread.CurrentThread.CurrentCulture = new CultureInfo("fr-FR");
            try
            {
                // The previous culture is restored in finally, even if this call throws.
                Assert.True(m_manager.CreateModelTemplateDatFile("Pump", file));
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = culture;
            }
            byte[] bytes = File.ReadAllBytes(file);
            // The first four bytes are an Int32 that equals the number of bytes after it. It is
            // read with BitConverter, so the machine's byte order is used.
            Assert.Equal(bytes.Length - 4, BitConverter.ToInt32(bytes, 0));
            // The rest is ASCII text split on CRLF.
            string[] lines = Encoding.ASCII.GetString(bytes, 4, bytes.Length - 4).Split(new[] { "\r\n" }, StringSplitOptions.None);
            //MM "38.0" DATETIME "<English date>"
            DateTime.ParseExact(lines[0].Substring(20, 24), "ddd MMM dd HH:mm:ss yyyy", CultureInfo.InvariantCulture);
            // With the date removed, the remaining lines are fixed text, and the last line is a
            // single NUL character.
            Assert.Equal(new[] { "MM \"38.0\" DATETIME \"\"", " MACHINE \"WIN32\"",
                                 " ? BLOCK HYBMODEL ######## ? ; ENG ; \\ PARAMETERS MODEL-NAME = \"Pump\" \\", "\0" },
                         new[] { lines[0].Remove(20, 24), lines[1], lines[2], lines[3] });

            //type 0 is a sensor
            byte[] template = null;
            // The byte form uses the same length prefix; type 0 writes a SENSOR HYBSENSOR block.
            Assert.True(m_manager.CreateModelTemplateB("Pump", 0, ref template));
            Assert.Equal(template.Length - 4, BitConverter.ToInt32(template, 0));
            Assert.Contains(" ? SENSOR HYBSENSOR ######## ? ; ENG ; \\ PARAMETERS MODEL-NAME = \"Pump\" \\\r\n\0", Encoding.ASCII.GetString(template));
            // Type 5 writes a BLOCK HYBMODEL block, the same as the dat file.
            Assert.True(m_manager.CreateModelTemplateB("Pump", 5, ref template));
            Assert.Contains(" ? BLOCK HYBMODEL ######## ? ;", Encoding.ASCII.GetString(template));
        }

        [Fact]
        public void BlankPathAndUnknownModelGiveFailureValues()
        {
            // A path of only whitespace gives null, and so does a folder that does not exist.
            Assert.Null(m_manager.GetAllModelsByPath(" "));
            Assert.Null(m_manager.GetAllModelsByPath(Path.Combine(m_root, "missing")));
            Assert.Null(m_manager.GetModelFilePath("Nope", m_lib));
            // A model name of only whitespace gives null.
            Assert.Null(m_manager.GetModelAllVariables(" ", m_lib));
            //null path: the per-user folder, which has no Mixer
            Assert.Null(m_manager.GetModelAllVariables("Mixer", null));

            string typeName = "x";
            int dof = 0, variables = 0, equations = 0;
            Assert.Equal(-1, m_manager.GetTypeOfModel(ref typeName, "Nope", m_lib));
            // Even on failure, typeName is overwritten with an empty string.
            Assert.Equal("", typeName);
            Assert.False(m_manager.GetDegreeOfFreedomForModel(ref dof, ref variables, ref equations, "Nope", m_lib));
            // All three out values are set to -1 when the model is not found.
            Assert.Equal(new[] { -1, -1, -1 }, new[] { dof, variables, equations });
            // The version is returned as the string "-1" on failure, and the build information as
            // an empty string.
            Assert.Equal("-1", m_manager.GetModelVersion("Nope", m_lib));
            Assert.Equal("", m_manager.GetModelBuildInformation("Nope", m_lib));
            // An unknown model gives two empty strings, while an unknown variable in a known model
            // gives four, as shown further below.
            Assert.Equal(new[] { "", "" }, m_manager.GetVariablePhysTypeUOMRangesAttributes("S1_F", "Nope", m_lib));

            string portDef = null;
            Assert.False(m_manager.CreateModelPortXml(ref portDef, "Nope", m_lib));
            string[] names = { "S1_F" };
            double[] values = { 1 };
            string[] solvedNames = { "x" };
            double[] solvedValues = { 1 };
            // The arrays passed in are not null, and failure resets both of them to null.
            Assert.False(m_manager.SolveModel(ref names, ref values, ref solvedNames, ref solvedValues, "Nope", m_lib));
            Assert.Null(solvedNames);
            Assert.Null(solvedValues);
        }

        [Fact]
        public void UnknownVariableGivesEmptyOrFalse()
        {
            double value = 5;
            // For an unknown variable, the range is two empty strings while the type-and-unit and
            // unit lookups give null.
            Assert.Equal(new[] { "", "" }, m_manager.GetVariableRange("Nope", "Mixer", m_lib));
            Assert.Null(m_manager.GetVariablePhysTypeAndUnit("Nope", "Mixer", m_lib));
            Assert.Null(m_manager.GetVariableUnit("Nope", "Mixer", m_lib));
            Assert.Equal(new[] { "", "", "", "" }, m_manager.GetVariablePhysTypeUOMRangesAttributes("Nope", "Mixer", m_lib));
            // Q has no default, so the call returns false and resets value from 5 to 0.
            Assert.False(m_manager.GetModelDefaultVariableValue("Q", ref value, "Mixer", m_lib));
            Assert.Equal(0.0, value);
        }

        [Fact]
        public void EmptyInputArraysOfBatchCallsGiveNulls()
        {
            string[] empty = new string[0];
            string[] none = null;
            string[] a = { "x" }, b = { "x" }, c = { "x" }, d = { "x" };
            double[] values = { 1 };
            // An empty names array makes the batch call set all four output arrays to null.
            m_manager.GetModelVarsPhysTypeUnitsRanges(ref empty, ref a, ref b, ref c, ref d, "Mixer", m_lib);
            Assert.True(a == null && b == null && c == null && d == null);
            a = b = c = new[] { "x" };
            // A null names array gives the same result as an empty one.
            m_manager.GetModelVarariablesRanges(ref none, ref a, ref b, "Mixer", m_lib);
            m_manager.GetModelVariablesPhysTypeUnits(ref empty, ref c, ref d, "Mixer", m_lib);
            Assert.True(a == null && b == null && c == null);
            a = b = new[] { "x" };
            // The values array is cleared as well as the name arrays.
            m_manager.GetModelVarsWithDefaultAndWithoutDefaultValues(ref empty, ref a, ref values, ref b, "Mixer", m_lib);
            Assert.True(a == null && b == null && values == null);
            a = new[] { "x" };
            values = new[] { 1.0 };
            // The defaults-only call also sets both of its outputs to null.
            m_manager.GetModelDefaultVariablesValues(ref empty, ref a, ref values, "Mixer", m_lib);
            Assert.True(a == null && values == null);
        }
    }
}
