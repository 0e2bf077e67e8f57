using System.IO;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Shapes;
using BelneLia.BravilioCxs.CxsViewModel;
using BelneLia.LanroVex.MMControls;
using BelneLia.LanroVex.MMForms.HybridModels;
using System.Runtime.CompilerServices;

namespace BelneLia.LanroVex.MMForms.HybridModels.Equipment
{
    /// <summary>
    /// MMEquipment_Input.xaml の相互作用ロジック
    /// </summary>
    [ProgId("MMEquipment.MMEquipment_Input")]
    public partial class MMEquipment_Input : MMTabTemplate
    {
        /// <summary>
        /// Tab template whose four tabs are declared in markup; the last, Information, has no
        /// status property here.
        /// </summary>
        public MMEquipment_Input()
        {
            InitializeComponent();
            // Set after InitializeComponent, the reverse of the diagnostics page's order.
            ViewModelType = typeof(MMEquipment_Input_ViewModel);
        }

    }
    /// <summary>
    /// Global IDE ViewModel class.
    /// <para>The auto-generated ViewModel class used to implement the
    /// run-time behavior of the UED.</para>
    /// </summary>
    public class MMEquipment_Input_ViewModel : MMTabPageViewModel
    {
        #region CXV Property Declarations
        /// <summary>
        /// CxvProperty representing SPEC
        /// </summary>
        public static readonly CxvPropertyDeclaration SPEC_Property
            = CxvPropertyDeclaration.Register("SPEC", typeof(MMEquipment_Input_ViewModel), new CxvVariableProperty() { DataPath = "@main.CC Nodes.SPEC" });

        /// <summary>
        /// CxvProperty representing FLSP
        /// </summary>
        public static readonly CxvPropertyDeclaration FLSP_Property
            = CxvPropertyDeclaration.Register("FLSP", typeof(MMEquipment_Input_ViewModel), new CxvVariableProperty() { DataPath = "@main.CC Nodes.FLSP" });

        /// <summary>
        /// CxvProperty representing ENTFLSP
        /// </summary>
        public static readonly CxvPropertyDeclaration ENTFLSP_Property
            = CxvPropertyDeclaration.Register("ENTFLSP", typeof(MMEquipment_Input_ViewModel), new CxvVariableProperty() { DataPath = "@main.CC Nodes.ENTFLSP" });

        /// <summary>
        /// CxvProperty representing ENTCALOPT
        /// </summary>
        public static readonly CxvPropertyDeclaration ENTCALOPT_Property
            = CxvPropertyDeclaration.Register("ENTCALOPT", typeof(MMEquipment_Input_ViewModel), new CxvVariableProperty() { DataPath = "@main.CC Nodes.ENTCALOPT" });

        /// <summary>
        /// CxvProperty representing tab1_var
        /// </summary>
        public static readonly CxvPropertyDeclaration tab1_var_Property
            = CxvPropertyDeclaration.Register("tab1_var", typeof(MMEquipment_Input_ViewModel), new CxvTabItemProperty() { CompleteDataPaths = { "@SPEC" } });

        /// <summary>
        /// CxvProperty representing tab2_var
        /// </summary>
        public static readonly CxvPropertyDeclaration tab2_var_Property
            = CxvPropertyDeclaration.Register("tab2_var", typeof(MMEquipment_Input_ViewModel), new CxvTabItemProperty() { EnteredDataPaths = { "@ENTCALOPT" } });

        /// <summary>
        /// CxvProperty representing tab3_var
        /// </summary>
        public static readonly CxvPropertyDeclaration tab3_var_Property
            = CxvPropertyDeclaration.Register("tab3_var", typeof(MMEquipment_Input_ViewModel), new CxvTabItemProperty() { CompleteDataPaths = { "@FLSP" }, EnteredDataPaths = { "@ENTFLSP" } });
        #endregion

        #region Public Properties
        /// <summary>
        /// Value of the SPEC property
        /// </summary>
        /// 
        /// <value>
        /// <para>Source: CxvVariableProperty</para>
        /// <para>Path to the variable whose value is shown/edited</para>
        /// <para>Default Binding Path: @SPEC</para>
        /// </value>
        public object SPEC
        {
            // Read-only here; the value comes from the variable at "@main.CC Nodes.SPEC" and is
            // also what tab1_var checks for completeness.
            get
            {
                return GetValue(SPEC_Property);
            }
        }

        /// <summary>
        /// Value of the FLSP property
        /// </summary>
        /// 
        /// <value>
        /// <para>Source: CxvVariableProperty</para>
        /// <para>Path to the variable whose value is shown/edited</para>
        /// <para>Default Binding Path: @FLSP</para>
        /// </value>
        public object FLSP
        {
            // Read-only; backs the completeness check of tab3_var via "@FLSP".
            get
            {
                return GetValue(FLSP_Property);
            }
        }

        /// <summary>
        /// Value of the ENTFLSP property
        /// </summary>
        /// 
        /// <value>
        /// <para>Source: CxvVariableProperty</para>
        /// <para>Path to the variable whose value is shown/edited</para>
        /// <para>Default Binding Path: @ENTFLSP</para>
        /// </value>
        public object ENTFLSP
        {
            // Read-only; backs the entered check of tab3_var via "@ENTFLSP".
            get
            {
                return GetValue(ENTFLSP_Property);
            }
        }

        /// <summary>
        /// Value of the ENTCALOPT property
        /// </summary>
        /// 
        /// <value>
        /// <para>Source: CxvVariableProperty</para>
        /// <para>Path to the variable whose value is shown/edited</para>
        /// <para>Default Binding Path: @ENTCALOPT</para>
        /// </value>
        public object ENTCALOPT
        {
            // Read-only; the only path tab2_var watches, and only as an entered check, so that tab
            // has no completeness rule.
            get
            {
                return GetValue(ENTCALOPT_Property);
            }
        }

        /// <summary>
        /// Value of the tab1_var property
        /// </summary>
        /// 
        /// <value>
        /// <para>Source: CxvTabItemProperty</para>
        /// <para>Path to the variable whose value is shown/edited</para>
        /// <para>Default Binding Path: tab1_var</para>
        /// </value>
        public object tab1_var
        {
            // Status of the Specifications tab, tracked only through completeness of "@SPEC"; the
            // "@" paths refer to the properties registered above, so renaming one of them breaks
            // this link.
            get
            {
                return GetValue(tab1_var_Property);
            }
        }

        /// <summary>
        /// Value of the tab2_var property
        /// </summary>
        /// 
        /// <value>
        /// <para>Source: CxvTabItemProperty</para>
        /// <para>Path to the variable whose value is shown/edited</para>
        /// <para>Default Binding Path: tab2_var</para>
        /// </value>
        public object tab2_var
        {
            // Status of the Calculation Options tab, driven solely by whether "@ENTCALOPT" has
            // been entered.
            get
            {
                return GetValue(tab2_var_Property);
            }
        }

        /// <summary>
        /// Value of the tab3_var property
        /// </summary>
        /// 
        /// <value>
        /// <para>Source: CxvTabItemProperty</para>
        /// <para>Path to the variable whose value is shown/edited</para>
        /// <para>Default Binding Path: tab3_var</para>
        /// </value>
        public object tab3_var
        {
            // Status of the Flash Options tab, the only tab with both rules: completeness from
            // "@FLSP" and entered state from "@ENTFLSP". Moving a path between the two lists
            // changes which state the tab shows.
            get
            {
                return GetValue(tab3_var_Property);
            }
        }
        #endregion

    }


}
