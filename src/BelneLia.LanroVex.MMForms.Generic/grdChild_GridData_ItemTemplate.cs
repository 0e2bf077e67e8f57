/*
 * Defines one row of the child grid; its values are read from paths under "@main.@y". GetId
 * supplies the id that GetSelectedIds returns for each selected row. The type column is localized:
 * the raw type attribute is joined with a record-type prefix taken from the @main path, made into
 * a resource key and looked up in ApwnRecTypeResource. When no string is found, it falls back to
 * the raw value. The status and description columns pass their values through unchanged.
 */
using System;
using System.Text.RegularExpressions;
using BelneLia.BravilioCxs;
using BelneLia.BravilioCxs.CxsViewModel;
using BelneLia.BravilioCxs.CxsViewModel.ViewData;
using BelneLia.LanroVex.Localization;
using BelneLia.LanroVex.MMControls;


namespace BelneLia.LanroVex.MMForms.Generic
{
    public partial class MMGeneric_Stvw2D_ViewModel : MMTabPageViewModel
    {
        #region Vector "grdChild_GridData" This is the item template for the vector
        /// <summary>
        /// Represents a row in the grdChild_GridData
        /// </summary>
        public class grdChild_GridData_ItemTemplate : MMViewModel
        {
            /// <summary>
            /// Gets the Id of this item from the data source
            /// </summary>
            public string GetId()
            {
                // Converts the Value of the txtName_var1 view property to a string. The selection,
                // edit, rename and navigation commands use it as the child id.
                return CxsConverter.ValueToString(this.ResolveViewPropertyPath("txtName_var1.Value"));
            }

            /// <summary>
            /// Exposed as a Variable at the row's own path, read-only and not calculated. GetId
            /// reads it through its Value.
            /// </summary>
            public static readonly CxvPropertyDeclaration txtName_var1_Property = CxvPropertyDeclaration.Register(
                "txtName_var1",
                typeof(grdChild_GridData_ItemTemplate),
                new CxvCustomTooltipProperty
                {
                    ExposeAs = CxvVariableTypeCode.Variable,
                    DataPath = "@main.@y",
                    IsReadOnly = true,
                    IsCalculated = false
                }
                );
            public object txtName_var1
            {
                get
                {
                    return this.GetValue(txtName_var1_Property);
                }
            }

            // CR519602: rec type strings are localized, but only strings used in UI
            #region localized rec types
            private string _recType = string.Empty;

            /// <summary> rectype for each Flowsheet Child</summary>
            private string RecType
            {
                get
                {
                    // An empty string means not yet known. Only a "Streams" source caches a value,
                    // so for any other source the path is expanded again on every read and the
                    // result stays empty.
                    if (String.IsNullOrEmpty(_recType))
                    {
                        // Example: an expanded @main of "Top.appModelV8.Streams" becomes "Streams"
                        // and yields "streams". Every other path leaves the prefix empty.
                        string dataSourcePath = (ExpandDataPath("@main")).Replace("Top.appModelV8.", String.Empty);
                        if (dataSourcePath == "Streams")
                        {
                            _recType = "streams";
                        }
                    }

                    return _recType;
                }
            }
            /// <summary>
            /// return localized col of grdChild that represents
            /// </summary>
            private string GetLocalizedCol1(string key, string defaultOptionValue)
            {
                // Stays empty for a null or empty key, which also sends the call to the fallback.
                string returnValue = String.Empty;
                if (!String.IsNullOrEmpty(key))
                {
                    // Each character that is not an ASCII letter or digit becomes an underscore,
                    // then the key is lowercased. For example, "rectype_streams_Feed-1" becomes
                    // "rectype_streams_feed_1".
                    string resourceKey = Regex.Replace(key, @"[^a-zA-Z0-9]", "_").ToLower();
                    // A missing resource gives null, and a non-string resource becomes null
                    // through the as cast. Both lead to the default value.
                    returnValue = ApwnRecTypeResource.ResourceManager.GetObject(resourceKey, ApwnRecTypeResource.Culture) as string;
                }

                if (!string.IsNullOrEmpty(returnValue))
                {
                    return returnValue;
                }

                // in case there's a record type that we do not have in the recource file,
                // resource does not have all record types yet...
                // resource only has ones challanged in user surveys
                return defaultOptionValue;
            }
            
            /// <summary>
            /// Reads the "type" attribute of the row's child as a plain read-only value.
            /// </summary>
            public static readonly CxvPropertyDeclaration txtType_VarCol1_Property = CxvPropertyDeclaration.Register(
              "txtType_VarCol1",
              typeof (grdChild_GridData_ItemTemplate),
              new CxvVariableProperty
              {
                  ExposeAs = CxvVariableTypeCode.Value,
                  DataPath = "@main.@y",
                  DataAttribute = "type",
                  IsReadOnly = true,
                  IsCalculated = false
              }
            );
            public object txtType_VarCol1
            {
                get
                {
                    // Returns the stored data as is when it is not CxvVariableData, or when its
                    // value is null or empty text. Only non-empty types are localized.
                    CxvVariableData theRecTypeData = GetValue(txtType_VarCol1_Property) as CxvVariableData;
                    if (theRecTypeData != null)
                    {
                        if (theRecTypeData.Value != null && !string.IsNullOrEmpty(theRecTypeData.Value.ToString()))
                        {
                            // The key has the form rectype_<RecType>_<type>. With an empty RecType
                            // the underscores sit together, as in "rectype__Feed-1".
                            string key = "rectype" + "_" + RecType + "_" + theRecTypeData.Value;
                            string localizedString = GetLocalizedCol1(key, theRecTypeData.Value.ToString());

                            // A new read-only data object carries the localized text, so the
                            // column shows the translation without touching the underlying
                            // attribute.
                            return new CxvManualVariableData
                            {
                                Value = localizedString,
                                IsReadOnly=true,
                                IsCalculated = false
                            };
                        }
                    }

                    // default code path....
                    return theRecTypeData;
                }
            }
            #endregion

            /// <summary>
            /// Reads the "status" attribute of the row's child, read-only, and returns it
            /// unchanged.
            /// </summary>
            public static readonly CxvPropertyDeclaration cboStatus_Status_Property = CxvPropertyDeclaration.Register(
                "cboStatus_Status",
                typeof(grdChild_GridData_ItemTemplate),
                new CxvVariableProperty
                {
                    ExposeAs = CxvVariableTypeCode.Value,
                    DataPath = "@main.@y",
                    DataAttribute = "status",
                    IsReadOnly = true,
                    IsCalculated = false
                }
                );
            public object cboStatus_Status
            {
                get
                {
                    return this.GetValue(cboStatus_Status_Property);
                }
            }

            /// <summary>
            /// Sets only a DataPath, pointing below the child at Input.DESCRIPTION. Every other
            /// option keeps the CxvVariableProperty default.
            /// </summary>
            public static readonly CxvPropertyDeclaration txtDescription_var1_Property = CxvPropertyDeclaration.Register(
                "txtDescription_var1",
                typeof(grdChild_GridData_ItemTemplate),
                new CxvVariableProperty
                {
                    DataPath = "@main.@y.Input.DESCRIPTION"
                }
                );
            public object txtDescription_var1
            {
                get
                {
                    return this.GetValue(txtDescription_var1_Property);
                }
            }

        }

        /// <summary>
        /// Not initialized here. The outer class's static constructor registers it as the vector of
        /// these item templates.
        /// </summary>
        public static readonly CxvPropertyDeclaration grdChild_GridData_Property;
        /// <summary>The vector for the grdChild grid</summary>
        public object grdChild_GridData
        {
            get
            {
                // GetSelectedIds casts this value to IList and indexes it with the selected row
                // indexes.
                return this.GetValue(grdChild_GridData_Property);
            }
        }
        #endregion
    }
}
