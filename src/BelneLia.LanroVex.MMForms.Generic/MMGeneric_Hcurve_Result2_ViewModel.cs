/*
 * Declares a tab-page view model whose bound values are static property declarations, each
 * pointing at a data path under "@main.Output", together with nested view models for the items of
 * its vector properties and a converter for labels. Two grid shapes are declared over the same
 * "@_123PropRes.@id" node: grdResults_GridData with its inner item template, and the
 * GridData_Column and GridData_Row vectors with GridData_Inner cells. Each vector property names
 * its index "x", "y" or "z", and the item types reach that index by the same name, either as a
 * path segment such as "@y" or as a parameter. Every getter only forwards to base.GetValue with
 * its declaration, so registration must come first; static constructors and static field
 * initializers run before the type is first used. The label converter maps fixed label strings to
 * localized resource text and returns anything else unchanged.
 */
namespace BelneLia.LanroVex.MMForms.Generic
{
    using BelneLia.BravilioCxs.CxsViewModel;
    using System;
    using System.Globalization;
    using System.Windows.Data;
    using BelneLia.LanroVex.MMControls;
    using BelneLia.LanroVex.Localization.Properties;

    /// <summary>
    /// Holds no instance state of its own. To add a bound value, add a declaration field, register
    /// it in the static constructor and add a getter that passes it to GetValue.
    /// </summary>
    public class MMGeneric_Hcurve_Result2_ViewModel : BelneLia.LanroVex.MMControls.MMTabPageViewModel
    {
        public static readonly CxvPropertyDeclaration ROWoutp_Property;
        public static readonly CxvPropertyDeclaration PROPoutp_Property;
        /// <summary>
        /// Vector behind the grdResults grid. Each of its items is a
        /// grdResults_GridData_ItemTemplate.
        /// </summary>
        public static readonly CxvPropertyDeclaration grdResults_GridData_Property;
        /// <summary>
        /// Column vector for the GridData layout. Its items are GridData_Column_VM, indexed by the
        /// name "z".
        /// </summary>
        public static CxvPropertyDeclaration GridData_Column_Property;
        /// <summary>
        /// Row vector for the GridData layout. Its items are GridData_Row_VM, indexed by "y", and
        /// each item carries its own GridData_Inner cells.
        /// </summary>
        public static CxvPropertyDeclaration GridData_Row_Property;

        public object ROWoutp
        {
            get
            {
                // Returns whatever the base class resolves for the declaration, typed as object,
                // so bindings and the converter receive the raw value.
                return base.GetValue(ROWoutp_Property);
            }
        }

        public object PROPoutp
        {
            get
            {
                return base.GetValue(PROPoutp_Property);
            }
        }

        /// <summary>
        /// Exposes the vector of grdResults_GridData_ItemTemplate rows, sized by the index basis
        /// registered in the static constructor.
        /// </summary>
        public object grdResults_GridData
        {
            get
            {
                return base.GetValue(grdResults_GridData_Property);
            }
        }

        /// <summary>
        /// Vector of GridData_Column_VM items, one per child counted by the "z" index basis.
        /// </summary>
        public object GridData_Column
        {
            get
            {
                return base.GetValue(GridData_Column_Property);
            }
        }

        /// <summary>
        /// Vector of GridData_Row_VM items, one per position of the "y" index basis.
        /// </summary>
        public object GridData_Row
        {
            get
            {
                return base.GetValue(GridData_Row_Property);
            }
        }
        /// <summary>
        /// Being static, it is reachable through the type without a view model instance. The
        /// converter holds no state, so a fresh instance on each read behaves the same as a shared
        /// one.
        /// </summary>
        public static MMGeneric_Hcurve_Result2_LabelConverter LabelConverter
        {
            get
            {
                // A new object is created on every read; no instance is cached.
                return new MMGeneric_Hcurve_Result2_LabelConverter();
            }
        }

        static MMGeneric_Hcurve_Result2_ViewModel()
        {
            // The path ends at the "@id" node, and the item templates extend it with "@y" to read
            // one row's value.
            ROWoutp_Property = CxvPropertyDeclaration.Register("ROWoutp",
                                                               typeof(MMGeneric_Hcurve_Result2_ViewModel),
                 new CxvVariableProperty { DataPath = "@main.Output.@_123ROW.@id" });
            // Root that the inner item template extends with "@x.@y". The full path written here
            // also appears inside the vector declarations below.
            PROPoutp_Property = CxvPropertyDeclaration.Register("PROPoutp",
                                                               typeof(MMGeneric_Hcurve_Result2_ViewModel),
               new CxvVariableProperty { DataPath = "@main.Output.Prop Data.@_123PropRes.@id" });
            // Items are counted from the children of the "#0" child of "@id", not of "@id" itself,
            // and each item's index is named "y". UseChildId is set here, as it is for the row and
            // inner vectors, but not for GridData_Column.
            grdResults_GridData_Property = CxvPropertyDeclaration.Register("grdResults_GridData",
                                                               typeof(MMGeneric_Hcurve_Result2_ViewModel),
                 new CxvVectorProperty { ItemType = typeof(grdResults_GridData_ItemTemplate), IndexBasis = new CxvChildCountIndexBasis { DataPath = "@main.Output.Prop Data.@_123PropRes.@id.#0", UseChildId = true, Name = "y" } });

            // Column count comes from the children directly under "@id", and the index is named
            // "z" to match the local z parameter in GridData_Column_VM. This is the only vector in
            // the type registered with UseChildId false.
            GridData_Column_Property = CxvPropertyDeclaration.Register(
                "GridData_Column",
                typeof(MMGeneric_Hcurve_Result2_ViewModel),
               new CxvVectorProperty { IndexBasis = new CxvChildCountIndexBasis { Name = "z", DataPath = @"@main.Output.Prop Data.@_123PropRes.@id", UseChildId = false }, ItemType = typeof(GridData_Column_VM) }
                );

            // Uses CxvSecondLevelChildCountIndexBasis, while the other vectors on the same "@id"
            // node use CxvChildCountIndexBasis. The index name "y" matches GridData_Row_VM's local
            // y parameter and the "@y" segments in its status path and its cells' path.
            GridData_Row_Property = CxvPropertyDeclaration.Register("GridData_Row", typeof(MMGeneric_Hcurve_Result2_ViewModel), new CxvVectorProperty { IndexBasis = new CxvSecondLevelChildCountIndexBasis { Name = "y", DataPath = @"@main.Output.Prop Data.@_123PropRes.@id", UseChildId = true }, ItemType = typeof(GridData_Row_VM) });

        }

        /// <summary>
        /// The constructor is empty; the type's behaviour comes entirely from its static
        /// declarations.
        /// </summary>
        public MMGeneric_Hcurve_Result2_ViewModel()
        {
        }

        public class grdResults_GridData_ItemTemplate : BelneLia.LanroVex.MMControls.MMViewModel
        {
            public static readonly CxvPropertyDeclaration txtNumber_var1_Property;
            /// <summary>
            /// Option view of the same value, using the fixed four-entry table registered below.
            /// </summary>
            public static readonly CxvPropertyDeclaration cboRowstat_MultiMap_Property;
            /// <summary>
            /// Cells of this row, indexed by "x".
            /// </summary>
            public static readonly CxvPropertyDeclaration inner_Property;
            /// <summary>
            /// Raw text of the row value, unlike cboRowstat_MultiMap, which shows one of the named
            /// options.
            /// </summary>
            public object txtNumber_var1
            {
                get
                {
                    return base.GetValue(txtNumber_var1_Property);
                }
            }

            public object cboRowstat_MultiMap
            {
                get
                {
                    return base.GetValue(cboRowstat_MultiMap_Property);
                }
            }

            /// <summary>
            /// Vector of grdResults_GridData_ItemTemplate_inner_ItemTemplate cells, one per child
            /// counted by the "x" basis.
            /// </summary>
            public object inner
            {
                get
                {
                    return base.GetValue(inner_Property);
                }
            }

            /// <summary>
            /// Assigns all three declarations before any getter in this template can run.
            /// </summary>
            static grdResults_GridData_ItemTemplate()
            {
                // Exposed as a string, while the next declaration reads the very same path through
                // a fixed option table.
                txtNumber_var1_Property = CxvPropertyDeclaration.Register("txtNumber_var1", typeof(MMGeneric_Hcurve_Result2_ViewModel.grdResults_GridData_ItemTemplate), new CxvVariableProperty { ExposeAs = CxvVariableTypeCode.String, DataPath = "@ROWoutp.@y" });
                // Compares the value at "@ROWoutp.@y" with "0" to "3" through the variable
                // cboRowstat_var1. For example, a stored "2" selects cboRowstat_MultiMapOption_3,
                // shown as "Dew Pt.". The same table is repeated in GridData_Row_VM.status, so
                // both copies must change together for the two grids to agree.
                cboRowstat_MultiMap_Property = CxvPropertyDeclaration.Register("cboRowstat_MultiMap", typeof(MMGeneric_Hcurve_Result2_ViewModel.grdResults_GridData_ItemTemplate), new CxvMultiMapProperty { Variables = { new CxvMultiMapVariable
                                                                                                                                                                                                      {
                                                                                                                                                                                                          // This name links the Variables entry to each
                                                                                                                                                                                                          // option's Values entries, so all of them must spell
                                                                                                                                                                                                          // it the same way.
                                                                                                                                                                                                          Name = "cboRowstat_var1",
                                                                                                                                                                                                          DataPath = "@ROWoutp.@y"
                                                                                                                                                                                                      }
                                                                                                                                                                                                  }, Options = { new CxvMultiMapOption
                                                                                                                                                                                                                     {
                                                                                                                                                                                                                         // Option 1 pairs with the value "0" and carries both
                                                                                                                                                                                                                         // fallback Display text and a resource key.
                                                                                                                                                                                                                         Display = "OK",
                                                                                                                                                                                                                         DisplayResourceKey = "MMGeneric_Hcurve_Result2_ViewModel__CxvMultiMapOption_Display_OK",
                                                                                                                                                                                                                         Value = "cboRowstat_MultiMapOption_1",
                                                                                                                                                                                                                         Values = { new CxvMultiMapValue
                                                                                                                                                                                                                                    {
                                                                                                                                                                                                                                        // The value is compared as the string "0", not as a
                                                                                                                                                                                                                                        // number.
                                                                                                                                                                                                                                        Variable = "cboRowstat_var1",
                                                                                                                                                                                                                                        Value = "0"
                                                                                                                                                                                                                                    }
                                                                                                                                                                                                                                }
                                                                                                                                                                                                                     }, new CxvMultiMapOption
                                                                                                                                                                                                                        {
                                                                                                                                                                                                                            Display = "Error",
                                                                                                                                                                                                                            DisplayResourceKey = "MMGeneric_Hcurve_Result2_ViewModel__CxvMultiMapOption_Display_Error",
                                                                                                                                                                                                                            Value = "cboRowstat_MultiMapOption_2",
                                                                                                                                                                                                                            Values = { new CxvMultiMapValue
                                                                                                                                                                                                                                       {
                                                                                                                                                                                                                                           // Option 2 pairs with "1".
                                                                                                                                                                                                                                           Variable = "cboRowstat_var1",
                                                                                                                                                                                                                                           Value = "1"
                                                                                                                                                                                                                                       }
                                                                                                                                                                                                                                   }
                                                                                                                                                                                                                        }, new CxvMultiMapOption
                                                                                                                                                                                                                           {
                                                                                                                                                                                                                               Display = "Dew Pt.",
                                                                                                                                                                                                                               DisplayResourceKey = "MMGeneric_Hcurve_Result2_ViewModel__CxvMultiMapOption_Display_Dew_Pt_",
                                                                                                                                                                                                                               Value = "cboRowstat_MultiMapOption_3",
                                                                                                                                                                                                                               Values = { new CxvMultiMapValue
                                                                                                                                                                                                                                          {
                                                                                                                                                                                                                                              // Option 3 pairs with "2".
                                                                                                                                                                                                                                              Variable = "cboRowstat_var1",
                                                                                                                                                                                                                                              Value = "2"
                                                                                                                                                                                                                                          }
                                                                                                                                                                                                                                      }
                                                                                                                                                                                                                           }, new CxvMultiMapOption
                                                                                                                                                                                                                              {
                                                                                                                                                                                                                                  Display = "Bubble Pt.",
                                                                                                                                                                                                                                  DisplayResourceKey = "MMGeneric_Hcurve_Result2_ViewModel__CxvMultiMapOption_Display_Bubble_Pt_",
                                                                                                                                                                                                                                  Value = "cboRowstat_MultiMapOption_4",
                                                                                                                                                                                                                                  Values = { new CxvMultiMapValue
                                                                                                                                                                                                                                             {
                                                                                                                                                                                                                                                 // Option 4 pairs with "3", the last entry. The table
                                                                                                                                                                                                                                                 // lists no other values.
                                                                                                                                                                                                                                                 Variable = "cboRowstat_var1",
                                                                                                                                                                                                                                                 Value = "3"
                                                                                                                                                                                                                                             }
                                                                                                                                                                                                                                         }
                                                                                                                                                                                                                              }
                                                                                                                                                                                                     } });
                // Cells of one grdResults row are counted from the children of "@id" itself, while
                // the rows themselves are counted under "@id.#0". The index name "x" is what the
                // cell template reads as its parameter and in its "@PROPoutp.@x.@y" path.
                inner_Property = CxvPropertyDeclaration.Register("inner", typeof(MMGeneric_Hcurve_Result2_ViewModel.grdResults_GridData_ItemTemplate), new CxvVectorProperty { IndexBasis = new CxvChildCountIndexBasis { DataPath = "@main.Output.Prop Data.@_123PropRes.@id", UseChildId = true, Name = "x" }, ItemType = typeof(MMGeneric_Hcurve_Result2_ViewModel.grdResults_GridData_ItemTemplate_inner_ItemTemplate) });
            }
        }

        /// <summary>
        /// One cell of a grdResults row. Its path uses y, which this class does not declare,
        /// together with its own x.
        /// </summary>
        public class grdResults_GridData_ItemTemplate_inner_ItemTemplate : BelneLia.LanroVex.MMControls.MMViewModel
        {
            /// <summary>
            /// Exposes the current x index itself through Parameter = "x"; it is not a value read
            /// from data.
            /// </summary>
            public static readonly CxvPropertyDeclaration cboUnits_var1_Property = CxvPropertyDeclaration.Register("cboUnits_var1", typeof(MMGeneric_Hcurve_Result2_ViewModel.grdResults_GridData_ItemTemplate_inner_ItemTemplate), new CxvParameterProperty { Parameter = "x" });
            /// <summary>
            /// Reads the cell through the PROPoutp root with x before y. CellValue in
            /// GridData_Inner_VM uses the same order against the full path.
            /// </summary>
            public static readonly CxvPropertyDeclaration MMTextBox2_var1_Property = CxvPropertyDeclaration.Register("MMTextBox2_var1", typeof(MMGeneric_Hcurve_Result2_ViewModel.grdResults_GridData_ItemTemplate_inner_ItemTemplate), new CxvVariableProperty { DataPath = "@PROPoutp.@x.@y" });
            public object cboUnits_var1
            {
                get
                {
                    return base.GetValue(cboUnits_var1_Property);
                }
            }

            public object MMTextBox2_var1
            {
                get
                {
                    return base.GetValue(MMTextBox2_var1_Property);
                }
            }
        }

        public class GridData_Column_VM : BelneLia.LanroVex.MMControls.MMViewModel
        {
            /// <summary>
            /// Local parameter named z, the same name GridData_Column_Property gives its index
            /// basis, so the two names must stay equal.
            /// </summary>
            public static CxvPropertyDeclaration z_Property = CxvPropertyDeclaration.Register("z", typeof(MMGeneric_Hcurve_Result2_ViewModel.GridData_Column_VM), new CxvParameterProperty { IsLocal = true });
            /// <summary>
            /// Exposed as a string and read from the z child itself, so the column label comes from
            /// data.
            /// </summary>
            public static CxvPropertyDeclaration indexLabel_Property = CxvPropertyDeclaration.Register("indexLabel", typeof(MMGeneric_Hcurve_Result2_ViewModel.GridData_Column_VM), new CxvVariableProperty { DataPath = "@main.Output.Prop Data.@_123PropRes.@id.@z", ExposeAs = CxvVariableTypeCode.String });
            /// <summary>
            /// Reads the child named "1" beneath the same z child, so the label and Uom of a column
            /// come from one subtree.
            /// </summary>
            public static CxvPropertyDeclaration Uom_Property = CxvPropertyDeclaration.Register("Uom", typeof(MMGeneric_Hcurve_Result2_ViewModel.GridData_Column_VM), new CxvVariableProperty { DataPath = "@main.Output.Prop Data.@_123PropRes.@id.@z.1" });
            /// <summary>
            /// The column's index, as set by the vector that created this item.
            /// </summary>
            public object z
            {
                get
                {
                    return base.GetValue(z_Property);
                }
            }

            public object indexLabel
            {
                get
                {
                    return base.GetValue(indexLabel_Property);
                }
            }

            public object Uom
            {
                get
                {
                    return base.GetValue(Uom_Property);
                }
            }
        }

        public class GridData_Row_VM : BelneLia.LanroVex.MMControls.MMViewModel
        {
            /// <summary>
            /// These four declarations are assigned only in the static constructor below.
            /// </summary>
            public static CxvPropertyDeclaration y_Property;
            public static CxvPropertyDeclaration indexLabel_Property;
            public static CxvPropertyDeclaration status_Property;
            public static CxvPropertyDeclaration GridData_Inner_Property;
            /// <summary>
            /// The row's index, as given by the "y" basis of GridData_Row_Property.
            /// </summary>
            public object y
            {
                get
                {
                    return base.GetValue(y_Property);
                }
            }

            public object indexLabel
            {
                get
                {
                    return base.GetValue(indexLabel_Property);
                }
            }

            /// <summary>
            /// One of the four named options, chosen from the row value through the table below.
            /// </summary>
            public object status
            {
                get
                {
                    return base.GetValue(status_Property);
                }
            }

            /// <summary>
            /// Cells of this row, one per child counted by the "x" basis.
            /// </summary>
            public object GridData_Inner
            {
                get
                {
                    return base.GetValue(GridData_Inner_Property);
                }
            }

            /// <summary>
            /// Registers y first, then the three declarations whose parameter and paths name it.
            /// </summary>
            static GridData_Row_VM()
            {
                // Local y parameter, whose name is shared with GridData_Row_Property's index
                // basis, the "@y" in the status path and CellValue's path.
                y_Property = CxvPropertyDeclaration.Register("y", typeof(MMGeneric_Hcurve_Result2_ViewModel.GridData_Row_VM), new CxvParameterProperty { IsLocal = true });

                // The label is the index y itself and is read-only, unlike GridData_Column_VM,
                // whose label is read from data.
                indexLabel_Property = CxvPropertyDeclaration.Register("indexLabel", typeof(MMGeneric_Hcurve_Result2_ViewModel.GridData_Row_VM), new CxvParameterProperty { Parameter = "y", IsReadOnly = true });

                // Uses the same four options as cboRowstat_MultiMap, but the variable path is
                // written out in full from "@main.Output.@_123ROW.@id", which equals ROWoutp's
                // declared path followed by ".@y". For example, a stored "3" maps to
                // cboRowstat_MultiMapOption_4, "Bubble Pt.".
                status_Property = CxvPropertyDeclaration.Register("status", typeof(MMGeneric_Hcurve_Result2_ViewModel.GridData_Row_VM), new CxvMultiMapProperty { Variables = { new CxvMultiMapVariable
                                                                                                                                                                                               {
                                                                                                                                                                                                   // Reuses the variable name from the item template's
                                                                                                                                                                                                   // table. Only its pairing with the Values entries
                                                                                                                                                                                                   // below matters.
                                                                                                                                                                                                   Name = "cboRowstat_var1",
                                                                                                                                                                                                   DataPath = @"@main.Output.@_123ROW.@id.@y"
                                                                                                                                                                                               }
                                                                                                                                                                                           }, Options = { new CxvMultiMapOption
                                                                                                                                                                                                              {
                                                                                                                                                                                                                  // Option values and resource keys match the other
                                                                                                                                                                                                                  // table entry for entry, so both grids show the same
                                                                                                                                                                                                                  // texts.
                                                                                                                                                                                                                  Display = "OK",
                                                                                                                                                                                                                  DisplayResourceKey = "MMGeneric_Hcurve_Result2_ViewModel__CxvMultiMapOption_Display_OK",
                                                                                                                                                                                                                  Value = "cboRowstat_MultiMapOption_1",
                                                                                                                                                                                                                  Values = { new CxvMultiMapValue
                                                                                                                                                                                                                             {
                                                                                                                                                                                                                                 // Compared as the string "0", exactly as in the item
                                                                                                                                                                                                                                 // template.
                                                                                                                                                                                                                                 Variable = "cboRowstat_var1",
                                                                                                                                                                                                                                 Value = "0"
                                                                                                                                                                                                                             }
                                                                                                                                                                                                                         }
                                                                                                                                                                                                              }, new CxvMultiMapOption
                                                                                                                                                                                                                 {
                                                                                                                                                                                                                     Display = "Error",
                                                                                                                                                                                                                     DisplayResourceKey = "MMGeneric_Hcurve_Result2_ViewModel__CxvMultiMapOption_Display_Error",
                                                                                                                                                                                                                     Value = "cboRowstat_MultiMapOption_2",
                                                                                                                                                                                                                     Values = { new CxvMultiMapValue
                                                                                                                                                                                                                                { Variable = "cboRowstat_var1", Value = "1" } }
                                                                                                                                                                                                                 }, new CxvMultiMapOption
                                                                                                                                                                                                                    {
                                                                                                                                                                                                                        Display = "Dew Pt.",
                                                                                                                                                                                                                        DisplayResourceKey = "MMGeneric_Hcurve_Result2_ViewModel__CxvMultiMapOption_Display_Dew_Pt_",
                                                                                                                                                                                                                        Value = "cboRowstat_MultiMapOption_3",
                                                                                                                                                                                                                        Values = { new CxvMultiMapValue
                                                                                                                                                                                                                                   { Variable = "cboRowstat_var1", Value = "2" } }
                                                                                                                                                                                                                    }, new CxvMultiMapOption
                                                                                                                                                                                                                       {
                                                                                                                                                                                                                           Display = "Bubble Pt.",
                                                                                                                                                                                                                           DisplayResourceKey = "MMGeneric_Hcurve_Result2_ViewModel__CxvMultiMapOption_Display_Bubble_Pt_",
                                                                                                                                                                                                                           Value = "cboRowstat_MultiMapOption_4",
                                                                                                                                                                                                                           Values = { new CxvMultiMapValue
                                                                                                                                                                                                                                      { Variable = "cboRowstat_var1", Value = "3" } }
                                                                                                                                                                                                                       } } });
                // Each row's cells are counted from the children of "@id" with index "x", the same
                // basis as the inner vector of grdResults rows. The item type is the
                // GridData_Inner_VM nested below.
                GridData_Inner_Property = CxvPropertyDeclaration.Register("GridData_Inner", typeof(MMGeneric_Hcurve_Result2_ViewModel.GridData_Row_VM), new CxvVectorProperty { IndexBasis = new CxvChildCountIndexBasis { Name = "x", DataPath = @"@main.Output.Prop Data.@_123PropRes.@id", UseChildId = true }, ItemType = typeof(GridData_Inner_VM) });
            }


            /// <summary>
            /// One cell of a GridData row. It declares x locally, uses y from its path and combines
            /// them in CellValue.
            /// </summary>
            public class GridData_Inner_VM : BelneLia.LanroVex.MMControls.MMViewModel
            {
                /// <summary>
                /// The field name x_Propertx stands as written. The registered name "x" is what
                /// must match GridData_Inner_Property's index basis.
                /// </summary>
                public static CxvPropertyDeclaration x_Propertx = CxvPropertyDeclaration.Register("x", typeof(MMGeneric_Hcurve_Result2_ViewModel.GridData_Row_VM.GridData_Inner_VM), new CxvParameterProperty { IsLocal = true });
                public static CxvPropertyDeclaration CellValue_Property = CxvPropertyDeclaration.Register("CellValue", typeof(MMGeneric_Hcurve_Result2_ViewModel.GridData_Row_VM.GridData_Inner_VM), new CxvVariableProperty { DataPath = "@main.Output.Prop Data.@_123PropRes.@id.\"@x\".\"@y\"" });
                public object x
                {
                    get
                    {
                        return base.GetValue(x_Propertx);
                    }
                }

                /// <summary>
                /// The cell's raw value, typed as object.
                /// </summary>
                public object CellValue
                {
                    get
                    {
                        return base.GetValue(CellValue_Property);
                    }
                }
            }

        }

        /// <summary>
        /// WPF value converter that turns fixed label keys into localized text from Resources. It
        /// works in one direction only.
        /// </summary>
        public class MMGeneric_Hcurve_Result2_LabelConverter : IValueConverter
        {

            /// <summary>
            /// Tries exact keys first, then prefixes in the order written. The first match wins,
            /// and unmatched input is returned as the original object.
            /// </summary>
            public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
            {
                // Returning null here ensures ToString below is never called on null.
                if (value == null)
                {
                    return null;
                }

                // Any type is accepted because matching uses its ToString text, so a non-string
                // value whose text matches a key is converted as well.
                string str = value.ToString();

                // Exact, case-sensitive matches. "TOTAL TEMP 2" matches neither whole key nor any
                // prefix below, so it comes back unchanged.
                switch (str)
                {
                    // Each exact key returns only the resource text, with nothing appended.
                    case "DUTY":
                        return Resources.MMMHeatx_Hcurve_Result_ViewModel_Heat_duty;
                    case "TEMP":
                        return Resources.MMMHeatx_Hcurve_Result_ViewModel_Temperature;
                    case "PRES":
                        return Resources.MMMHeatx_Hcurve_Result_ViewModel_Pressure;
                    case "VFRAC":
                        return Resources.MMMHeatx_Hcurve_Result_ViewModel_Vapor_fraction;
                    case "TOTAL TEMP":
                        return Resources.MMMHeatx_Hcurve_Result_ViewModel_TOTAL_TEMP;
                   case "TOTAL PRES":
                        return Resources.MMMHeatx_Hcurve_Result_ViewModel_TOTAL_PRES;
                }

                // The text after the 14-character prefix is appended. For example, "VAPOR MOLEFLOW
                // B" gives the resource text followed by " B", leading space included, and the
                // bare key gives an empty suffix.
                if (str.StartsWith("VAPOR MOLEFLOW"))
                {
                    return Resources.MMMHeatx_Hcurve_Result_ViewModel_VAPOR_MOLEFLOW + str.Substring(14);
                }
                
                // This prefix is 15 characters long, hence Substring(15); the literal and the
                // index must change together.
                if (str.StartsWith("LIQUID MOLEFLOW"))
                {
                    return Resources.MMMHeatx_Hcurve_Result_ViewModel_LIQUID_MOLEFLOW + str.Substring(15);
                }

                // Cannot collide with the MOLEFLOW checks above, because the two prefixes differ
                // after "MOLEF".
                if (str.StartsWith("VAPOR MOLEFRAC"))
                {
                    return Resources.MMMHeatx_Hcurve_Result_ViewModel_VAPOR_MOLEFRAC + str.Substring(14);
                }
                
                // Also 15 characters, the same length as the LIQUID MOLEFLOW prefix.
                if (str.StartsWith("LIQUID MOLEFRAC"))
                {
                    return Resources.MMMHeatx_Hcurve_Result_ViewModel_LIQUID_MOLEFRAC + str.Substring(15);
                }

                // Uses Resources.TOTAL_MASSFLOW rather than a MMMHeatx_ key. "TOTAL MASSFLOW" is
                // 14 characters long, so Substring(14) keeps only what follows it.
                if (str.StartsWith("TOTAL MASSFLOW") && str.Length >= 14)
                {
                    return Resources.TOTAL_MASSFLOW + str.Substring(14);
                }

                // Unmatched input comes back as the original object, not its string form, so an
                // int stays an int.
                return value;
            }

            /// <summary>
            /// Always throws NotSupportedException, so any binding that uses this converter must
            /// not write back to its source.
            /// </summary>
            public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
            {
                throw new System.NotSupportedException();
            }
        }
    }
}
