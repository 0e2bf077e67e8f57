/*
 * Supplies lookup tables for form code: a fixed set of variable kinds, each with a mixed-case
 * display name and an upper-case key, and a fixed set of prompts that pair localized text and
 * labels with field codes. Both tables are built on first request and held in static fields, so
 * every later caller gets the same list objects. VAVarTypeInit narrows the kind table by a list of
 * keys. VAGetVarIndex narrows a kind list by object category, and VAVarFindUCaseIndex finds a
 * key's position; all of them match on UCase. StrConvMixCase turns an upper-case, hyphen-separated
 * key into capitalized words.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using BelneLia.LanroVex.Localization.Properties;

namespace BelneLia.LanroVex.MMForms.HybridModels
{
    public class MappingHelper
    {
        /// <summary>
        /// Backing cache for VarTypes; null until VAVarTypeInit first runs, and this class never
        /// resets it.
        /// </summary>
        private static List<VarType> varTypes;
        public static List<VarType> VarTypes
        {
            get { return varTypes; }
            private set { varTypes = value; }
        }

        /// <summary>
        /// Backing cache for Prompts; null until VAPromptInit first runs.
        /// </summary>
        private static List<PromptType> prompts;
        public static List<PromptType> Prompts
        {
            get { return prompts; }
            private set { prompts = value; }
        }

        /// <summary>
        /// Builds the variable-kind list on the first call only and caches it whole. Each call
        /// filters it by its own oplist.
        /// </summary>
        public static List<VarType> VAVarTypeInit(IEnumerable<string> oplist)
        {
            // The null check is the only guard, so the table is filled once and reused; the order
            // of entries here is the order every filtered result keeps.
            if (VarTypes == null)
            {
                VarTypes = new List<VarType>();
                
                VarTypes.Add(new VarType { MCase = "Block-Var", UCase = "BLOCK-VAR" });
                VarTypes.Add(new VarType { MCase = "Chem-Var", UCase = "CHEM-VAR" });
                VarTypes.Add(new VarType { MCase = "Compattr-Var", UCase = "COMPATTR-VAR" });
                VarTypes.Add(new VarType { MCase = "Heat-Duty", UCase = "HEAT-DUTY" });
                VarTypes.Add(new VarType { MCase = "Heat-Temp", UCase = "HEAT-TEMP" });
                VarTypes.Add(new VarType { MCase = "Heat-T-End", UCase = "HEAT-TEND" });
                VarTypes.Add(new VarType { MCase = "Mass-Flow", UCase = "MASS-FLOW" });
                VarTypes.Add(new VarType { MCase = "Mass-Frac", UCase = "MASS-FRAC" });
                VarTypes.Add(new VarType { MCase = "Mole-Flow", UCase = "MOLE-FLOW" });
                VarTypes.Add(new VarType { MCase = "Mole-Frac", UCase = "MOLE-FRAC" });
                VarTypes.Add(new VarType { MCase = "Parameter", UCase = "PARAMETER" });
                VarTypes.Add(new VarType { MCase = "React-Var", UCase = "REACT-VAR" });
                VarTypes.Add(new VarType { MCase = "StdVol-Flow", UCase = "STDVOL-FLOW" });
                VarTypes.Add(new VarType { MCase = "StdVol-Frac", UCase = "STDVOL-FRAC" });
                VarTypes.Add(new VarType { MCase = "Stream-Prop", UCase = "STREAM-PROP" });
                VarTypes.Add(new VarType { MCase = "Stream-Var", UCase = "STREAM-VAR" });
                // Display name and key differ here, so a lookup by key must use SUBSATTR-VAR to
                // reach the entry shown as PSD-Var.
                VarTypes.Add(new VarType { MCase = "PSD-Var", UCase = "SUBSATTR-VAR" });
                VarTypes.Add(new VarType { MCase = "Work-Power", UCase = "WORK-POWER" });
            }

            List<VarType> filteredOpTypes = new List<VarType>();

            // A null oplist is treated like an empty one: both skip filtering and fall through to
            // return the whole cached list.
            int iCount = oplist == null? 0:oplist.Count();
            if (oplist != null && iCount > 0)
            {
                // Copying the keys into an array lets the nested loop below index them directly
                // instead of enumerating oplist again for each kind.
                string[] opstrings = new string[iCount];

                for (int j = 0; j < iCount; j++)
                {
                    opstrings[j] = oplist.ElementAt(j); 
                }

                // The cache drives the outer loop, so results follow cache order, not oplist
                // order, and the break keeps a key repeated in oplist from adding a kind twice;
                // oplist {"MOLE-FLOW", "BLOCK-VAR", "MOLE-FLOW"} yields Block-Var then Mole-Flow.
                foreach (VarType vt in VarTypes)
                {

                    for (int j = 0; j < opstrings.Length; j++)
                    {
                        // String equality is exact and case-sensitive, so "mass-flow" matches
                        // nothing.
                        if (opstrings[j] == vt.UCase)
                        {
                            filteredOpTypes.Add(vt);
                            break;
                        }
                    }
                }

                // Returns this caller's own filtered list; the cache keeps every kind. An
                // oplist that matches nothing gives an empty list.
                return filteredOpTypes;
            }

            // This is the shared cache itself, not a copy, so a caller that adds or removes items
            // changes what every later call returns.
            return VarTypes;
        }

        /// <summary>
        /// Builds the sixteen prompts once and returns the shared cached list; Text and Label are
        /// read from the localization resources at that first call and kept, so later calls reuse
        /// those same strings.
        /// </summary>
        public static List<PromptType> VAPromptInit()
        {
            if (Prompts == null)
            {
                Prompts = new List<PromptType>();
                Prompts.Add(new PromptType { Text = Resources.MMCalcul_Input_Define_ViewModel__Block, Label = Resources.MMCalcul_Input_Define_ViewModel__Block1, Variable = "FVN_BLOCK" });
                Prompts.Add(new PromptType { Text = Resources.MMCalcul_Input_Define_ViewModel__Stream, Label = Resources.MMCalcul_Input_Define_ViewModel__Stream1, Variable = "FVN_STREAM" });
                Prompts.Add(new PromptType { Text = Resources.MMCalcul_Input_Define_ViewModel__Substream, Label = Resources.MMCalcul_Input_Define_ViewModel__Substream1, Variable = "FVN_SUBS" });
                Prompts.Add(new PromptType { Text = Resources.MMCalcul_Input_Define_ViewModel__Component, Label = Resources.MMCalcul_Input_Define_ViewModel__Component1, Variable = "FVN_COMPONEN" });
                Prompts.Add(new PromptType { Text = Resources.MMCalcul_Input_Define_ViewModel__ParaNo, Label = Resources.MMCalcul_Input_Define_ViewModel__ParaNo1, Variable = "FVN_PARAMNO" });
                Prompts.Add(new PromptType { Text = Resources.MMCalcul_Input_Define_ViewModel__Attribute, Label = Resources.MMCalcul_Input_Define_ViewModel__Attribute1, Variable = "FVN_ATTRIB" });
                Prompts.Add(new PromptType { Text = Resources.MMCalcul_Input_Define_ViewModel__Variable, Label = Resources.MMCalcul_Input_Define_ViewModel__Variable1, Variable = "FVN_VARIABLE" });
                Prompts.Add(new PromptType { Text = Resources.MMCalcul_Input_Define_ViewModel__Sentence, Label = Resources.MMCalcul_Input_Define_ViewModel__Sentence1, Variable = "FVN_SENTENCE" });

                Prompts.Add(new PromptType { Text = Resources.MMCalcul_Input_Define_ViewModel__ID1, Label = Resources.MMCalcul_Input_Define_ViewModel__ID11, Variable = "FVN_ID1" });
                Prompts.Add(new PromptType { Text = Resources.MMCalcul_Input_Define_ViewModel__ID2, Label = Resources.MMCalcul_Input_Define_ViewModel__ID21, Variable = "FVN_ID2" });
                Prompts.Add(new PromptType { Text = Resources.MMCalcul_Input_Define_ViewModel__ID3, Label = Resources.MMCalcul_Input_Define_ViewModel__ID31, Variable = "FVN_ID3" });
                Prompts.Add(new PromptType { Text = Resources.MMCalcul_Input_Define_ViewModel__Element, Label = Resources.MMCalcul_Input_Define_ViewModel__Element1, Variable = "FVN_ELEM" });
                Prompts.Add(new PromptType { Text = Resources.MMCalcul_Input_Define_ViewModel__PropSet, Label = Resources.MMCalcul_Input_Define_ViewModel__PropSet1, Variable = "FVN_PROPSET" });
                // Only this FVN_PHYS_QTY prompt sets HideWhenLocked and ConvertToMixedCase; every
                // other entry leaves both at their defaults.
                Prompts.Add(new PromptType { Text = Resources.MMCalcul_Input_Define_ViewModel__PhysicalType, Label = Resources.MMCalcul_Input_Define_ViewModel__PhysicalType1, Variable = "FVN_PHYS_QTY", HideWhenLocked = true, ConvertToMixedCase = true });
                Prompts.Add(new PromptType { Text = Resources.MMCalcul_Input_Define_ViewModel__Units, Label = Resources.MMCalcul_Input_Define_ViewModel__Units1, Variable = "FVN_UOM" });
                Prompts.Add(new PromptType { Text = Resources.MMCalcul_Input_Define_ViewModel__InitialValue, Label = Resources.MMCalcul_Input_Define_ViewModel__InitialValue1, Variable = "FVN_INIT_VAL" });
            }

            return Prompts;
        }

        /// <summary>
        /// Reformats a hyphen-separated token so each segment starts upper-case and continues
        /// lower-case, keeping the hyphens; "MASS-FLOW" splits into "MASS" and "FLOW", becomes
        /// "Mass" and "Flow", and rejoins as "Mass-Flow".
        /// </summary>
        public static string StrConvMixCase(string InpVal)
        {
            string ret="";
            // On null input, TryParse fails, Split then throws, and the empty catch makes the
            // method return an empty string.
            try
            {
                int valueInt = 0;
                // Text that parses as an int, such as "42" or "-7", comes back unchanged, so a
                // leading minus is never treated as a separator.
                bool isNumber = int.TryParse(InpVal, out valueInt);
                if (isNumber)
                {
                    ret = InpVal;
                    return ret;
                }

                string[] tmpStrs = InpVal.Split('-');
                for (int i = 0; i < tmpStrs.Length; i++)
                {
                    // Single-character segments are just upper-cased, and empty segments from
                    // doubled or edge hyphens stay empty, so "A--b" becomes "A--B".
                    if (tmpStrs[i].Length > 1)
                        tmpStrs[i] = tmpStrs[i].Substring(0, 1).ToUpper() + tmpStrs[i].Substring(1).ToLower();
                    else if (tmpStrs[i].Length > 0)
                        tmpStrs[i] = tmpStrs[i].ToUpper();
                }

                // Every segment but the last gets a trailing hyphen, so the output has as many
                // hyphens as the input.
                for (int i = 0; i < tmpStrs.Length - 1; i++)
                {
                    ret += tmpStrs[i] + '-';
                }
                ret += tmpStrs[tmpStrs.Length - 1];
            }
            catch { }
            return ret;
        }

        /// <summary>
        /// Picks from the given list the kinds whose UCase is in the key set for oType, keeping
        /// input order. Keys named for a category but absent from the passed list add nothing, and
        /// an oType with no case returns an empty list.
        /// </summary>
        public static List<VarType> VAGetVarIndex(IEnumerable<VarType> varTypes, ObjType oType)
        {
            List<VarType> ret = new List<VarType>();

            switch (oType)
            {
                case ObjType.otAll:
                    // ToList builds a new list, so the caller can change the result without
                    // touching the input.
                    ret = varTypes.ToList();
                    break;
                case ObjType.otBlock:
                    foreach (VarType var in varTypes)
                        if (var.UCase == "BLOCK-VAR")
                            ret.Add(var);
                    break;
                case ObjType.otStream:
                    foreach (VarType var in varTypes)
                    {
                        // Fourteen keys qualify for a stream; matching is exact on UCase, so the
                        // entry shown as PSD-Var is selected through SUBSATTR-VAR.
                        if (var.UCase == "STREAM-VAR" ||
                            var.UCase == "MOLE-FLOW" ||
                            var.UCase == "MOLE-FRAC" ||
                            var.UCase == "MASS-FLOW" ||
                            var.UCase == "MASS-FRAC" ||
                            var.UCase == "STDVOL-FLOW" ||
                            var.UCase == "STDVOL-FRAC" ||
                            var.UCase == "STREAM-PROP" ||
                            var.UCase == "COMPATTR-VAR" ||
                            var.UCase == "SUBSATTR-VAR" ||
                            var.UCase == "HEAT-DUTY" ||
                            var.UCase == "WORK-POWER" ||
                            var.UCase == "HEAT-TEMP" ||
                            var.UCase == "HEAT-TEND")
                            ret.Add(var);
                    }
                    break;
                case ObjType.otUtility:
                    foreach (VarType var in varTypes)
                        if (var.UCase == "PARAMETER")
                            ret.Add(var);
                    break;
                case ObjType.otProperty:
                    foreach (VarType var in varTypes)
                    {
                        if (var.UCase == "UNARY-PARAM" ||
                            var.UCase == "UNARY-COR-EL" ||
                            var.UCase == "UN-COR-VEC" ||
                            var.UCase == "BI-PARAM" ||
                            var.UCase == "BI-COR-EL" ||
                            var.UCase == "BI-COR-VEC" ||
                            var.UCase == "NC-PARAM" ||
                            var.UCase == "NC-COR-EL" ||
                            var.UCase == "NC-COR-VEC" ||
                            var.UCase == "GROUP-PARAM" ||
                            var.UCase == "GROUP-BI-PAR" ||
                            var.UCase == "GR-BI-COR-EL")
                            ret.Add(var);
                    }
                    break;
                case ObjType.otReactions:
                    // Reactions take both the chemistry and the reaction kind, so two entries come
                    // back when both are present.
                    foreach (VarType var in varTypes)
                        if (var.UCase == "CHEM-VAR" || var.UCase == "REACT-VAR")
                            ret.Add(var);
                    break;
                case ObjType.otCosting:
                    foreach (VarType var in varTypes)
                        if (var.UCase == "BYPROD-VAR" ||
                            var.UCase == "CAPITAL-VAR" ||
                            var.UCase == "CBLOCK-VAR" ||
                            var.UCase == "LABOR-VAR" ||
                            var.UCase == "OPER-COST-VA" ||
                            var.UCase == "PRODUCT-VAR" ||
                            var.UCase == "PROFIT-VAR" ||
                            var.UCase == "RAW-MAT-VAR" ||
                            var.UCase == "STARTUP-VAR" ||
                            var.UCase == "UNIT-VAR" ||
                            var.UCase == "UTILITY-VAR" ||
                            var.UCase == "WASTE-VAR" ||
                            var.UCase == "WORK-CAP-VAR")
                            ret.Add(var);
                    break;
                case ObjType.otOther:
                    foreach (VarType var in varTypes)
                        if (var.UCase == "MEAS-VAR" ||
                            var.UCase == "CONT-VAR")
                            ret.Add(var);
                    break;
            }

            return ret;
        }

        /// <summary>
        /// Returns the zero-based position of the first kind whose UCase equals the given key, or
        /// -1 when none does or the list is empty; against the full cached table "CHEM-VAR" gives
        /// 1, because BLOCK-VAR sits at 0.
        /// </summary>
        public static int VAVarFindUCaseIndex(IEnumerable<VarType> varTypes, string UCase)
        {
            int ret = -1;

            int idx = 0;
            foreach(VarType var in varTypes)
            {
                // The break keeps the first match when a key appears more than once.
                if (UCase == var.UCase)
                {
                    ret = idx;
                    break;
                }
                idx++;
            }

            return ret;
        }
    }
}
