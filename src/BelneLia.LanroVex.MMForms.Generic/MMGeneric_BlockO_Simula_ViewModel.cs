/*
 * View model behind the block simulation options tab. A multi-map property maps three flash-method
 * choices onto FLASH_METHOD, and two boolean properties write RESTART and ENERGY_BAL. On the
 * initial update only, OnUpdateData uses the Balance_ChkBox parameter to show or collapse the
 * energy-balance checkbox, together with grid row 0 and the page's minimum height.
 */
using System.Windows;
using BelneLia.BravilioCxs;
using BelneLia.BravilioCxs.CxsViewModel;
using BelneLia.LanroVex.MMControls;

namespace BelneLia.LanroVex.MMForms.Generic
{
    public class MMGeneric_BlockO_Simula_ViewModel : MMTabPageViewModel
    {
        public static readonly CxvPropertyDeclaration cboFlashMethod_MultiMap_Property =
          CxvPropertyDeclaration.Register("cboFlashMethod_MultiMap",
          typeof(MMGeneric_BlockO_Simula_ViewModel),
          new CxvMultiMapProperty
          {
       Variables =
       {
        new CxvMultiMapVariable()
         {
          Name = "cboFlashMethod_var1",
          DataPath = "@main.Input.FLASH_METHOD",
         },
       },
       Options = 
       {
        new CxvMultiMapOption
         { Value = "cboFlashMethod_MultiMapOption_1",
            Display = "Inside-Out",
            DisplayResourceKey = "MMGeneric_BlockO_Simula_ViewModel__CxvMultiMapOption_Display_Inside_Out",
            Values =
            {
             new CxvMultiMapValue
             { Variable = "cboFlashMethod_var1", Value = "INSIDE-OUT",    },
            },
         },
        new CxvMultiMapOption
         { Value = "cboFlashMethod_MultiMapOption_2",
            Display = "Gibbs",
            DisplayResourceKey = "MMGeneric_BlockO_Simula_ViewModel__CxvMultiMapOption_Display_Gibbs",
            Values =
            {
             new CxvMultiMapValue
             { Variable = "cboFlashMethod_var1", Value = "GIBBS",    },
            },
         },
        new CxvMultiMapOption
         { Value = "cboFlashMethod_MultiMapOption_3",
            Display = "User",
            DisplayResourceKey = "MMSetup_Stratt_Subatt_ViewModel__CxvMultiMapOption_Diaplay_User",
            Values =
            {
             new CxvMultiMapValue
             { Variable = "cboFlashMethod_var1", Value = "USER",    },
            },
         },
       },
          }
        );

        public object cboFlashMethod_MultiMap
        {
            get { return GetValue(cboFlashMethod_MultiMap_Property); }
        }
        public static readonly CxvPropertyDeclaration chkRestart_var1_Property =
          CxvPropertyDeclaration.Register("chkRestart_var1",
          typeof(MMGeneric_BlockO_Simula_ViewModel),
          new CxvBooleanProperty()
          {
              DataPath = "@main.Input.RESTART",
              TrueValue = "NO",
              FalseValue = "YES",
          }
        );

        public object chkRestart_var1
        {
            get { return GetValue(chkRestart_var1_Property); }
        }
        public static readonly CxvPropertyDeclaration chkBalance_var1_Property =
          CxvPropertyDeclaration.Register("chkBalance_var1",
          typeof(MMGeneric_BlockO_Simula_ViewModel),
          new CxvBooleanProperty()
          {
              DataPath = "@main.Input.ENERGY_BAL",
              TrueValue = "YES",
              FalseValue = "NO",
          }
        );

        public object chkBalance_var1
        {
            get { return GetValue(chkBalance_var1_Property); }
        }
        
        public System.Windows.Visibility chkBalanceVisibility
        {
            get { return _chkBalanceVisibility; }
            set
            {
                _chkBalanceVisibility = value;
                OnPropertyChanged("chkBalanceVisibility");
            }
        }
        private System.Windows.Visibility _chkBalanceVisibility;

        /// <summary>
        /// Bound height for grid row 0. OnUpdateData sets it to zero or to one star, in step with
        /// chkBalanceVisibility.
        /// </summary>
        public GridLength Row0Height
        {
            get { return _row0Height; }
            set
            {
                _row0Height = value;
                OnPropertyChanged("Row0Height");
            }
        }
        private GridLength _row0Height;

       
        /// <summary>
        /// The base update runs first, and only the initial update sets the layout.
        /// </summary>
        protected override void OnUpdateData()
        {
            base.OnUpdateData();

            if (IsInitialUpdate)
            {
               // Here only an exact "0" hides the balance checkbox, and any other value shows it.
               // This is the reverse of the report tab's test, where only "1" shows a checkbox.
               if (CxsConverter.ValueToString(ResolveParameter("Balance_ChkBox")) == "0")
                {
                    chkBalanceVisibility = System.Windows.Visibility.Collapsed;
                    Row0Height = new GridLength(0);
                    // In the collapsed layout, row 0 gets zero height and the minimum height is
                    // 66. When the checkbox is shown, the row gets one star and the minimum height
                    // is 96.
                    GPMinHeight = 66;
                }
                else
                {
                    chkBalanceVisibility = System.Windows.Visibility.Visible;
                    Row0Height = new GridLength(1, GridUnitType.Star);
                    GPMinHeight = 96;
                }
                
            }
        }

        /// <summary>
        /// This property hides the base member with new rather than overriding it. The notification
        /// goes out under "GPMinHeight", but code that reads GPMinHeight through an
        /// MMTabPageViewModel reference gets the base member, not this field.
        /// </summary>
        public new double GPMinHeight
        {
            get
            {
                return _gPMinHeight;
            }
            set
            {
                _gPMinHeight = value;
                base.OnPropertyChanged("GPMinHeight");
            }
        }
        private double _gPMinHeight;

    }
}
