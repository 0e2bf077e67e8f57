/*
 * View model behind the block report tab. Each checkbox is a registered boolean property that
 * reads and writes one value under @main.Input. When checked it stores the option keyword, and
 * when cleared it stores the NO-prefixed form of that keyword. Visibility properties, each raising
 * a change notification, let the view show or hide single checkboxes. On the first data update
 * only, OnUpdateData reads the TBal_ChkBox and CBal_ChkBox parameters to show or hide the two
 * balance checkboxes, then checks the block type to decide on the kinetics checkbox. Later updates
 * change no visibility in this class.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BelneLia.BravilioCxs;
using BelneLia.BravilioCxs.CxsViewModel;
using BelneLia.LanroVex.MMControls;
using System.ComponentModel;
using System.Windows;

namespace BelneLia.LanroVex.MMForms.Generic
{
    public class MMGeneric_BlockO_Report_ViewModel : MMTabPageViewModel
    {
        /// <summary>
        /// These backing fields all start Collapsed. Inside this class only _chkReactionVisibility
        /// is ever changed, and only to Visible, so the other checkboxes stay hidden unless a
        /// caller uses their public setters.
        /// </summary>
        private System.Windows.Visibility _chkProfileVisibility = Visibility.Collapsed;
        private System.Windows.Visibility _chkCompsVisibility = Visibility.Collapsed;
        private System.Windows.Visibility _chkEnthVisibility = Visibility.Collapsed;
        private System.Windows.Visibility _chkStreamsVisibility = Visibility.Collapsed;
        private System.Windows.Visibility _chkTqtablesVisibility = Visibility.Collapsed;
        private System.Windows.Visibility _chkUservecsVisibility = Visibility.Collapsed;
        private System.Windows.Visibility _chkHydraulicVisibility = Visibility.Collapsed;
        private System.Windows.Visibility _chkSplitsVisibility = Visibility.Collapsed;
        private System.Windows.Visibility _chkReactionVisibility = Visibility.Collapsed;
        /// <summary>
        /// Block types, all in lower case, for which the kinetics checkbox is shown. The type read
        /// from the data is lowered before the lookup, so "RBatch" matches "rbatch".
        /// </summary>
        List<string> _reactionBlockTypes = new List<string>() { "batchop", "rbatch", "rcstr", "rplug" };

        public static readonly CxvPropertyDeclaration chkNewPage_var1_Property =
          CxvPropertyDeclaration.Register("chkNewPage_var1",
          typeof(MMGeneric_BlockO_Report_ViewModel),
          new CxvBooleanProperty()
          {
              DataPath = "@main.Input.NEWPAGE",
              TrueValue = "NEWPAGE",
              FalseValue = "NONEWPAGE",
          }
        );
        /// <summary>
        /// There is no setter and no backing field. The value comes from GetValue on the registered
        /// declaration and is returned as object.
        /// </summary>
        public object chkNewPage_var1
        {
            get { return GetValue(chkNewPage_var1_Property); }
        }

        public static readonly CxvPropertyDeclaration chkCompBal_var1_Property =
          CxvPropertyDeclaration.Register("chkCompBal_var1",
          typeof(MMGeneric_BlockO_Report_ViewModel),
          new CxvBooleanProperty()
          {
              DataPath = "@main.Input.COMPBAL",
              TrueValue = "COMPBAL",
              FalseValue = "NOCOMPBAL",
          }
        );
        public object chkCompBal_var1
        {
            get { return GetValue(chkCompBal_var1_Property); }
        }

        public static readonly CxvPropertyDeclaration chkTotBal_var1_Property =
          CxvPropertyDeclaration.Register("chkTotBal_var1",
          typeof(MMGeneric_BlockO_Report_ViewModel),
          new CxvBooleanProperty()
          {
              DataPath = "@main.Input.TOTBAL",
              TrueValue = "TOTBAL",
              FalseValue = "NOTOTBAL",
          }
        );

        public object chkTotBal_var1
        {
            get { return GetValue(chkTotBal_var1_Property); }
        }

        public static readonly CxvPropertyDeclaration chkRepRslts_var1_Property =
          CxvPropertyDeclaration.Register("chkRepRslts_var1",
          typeof(MMGeneric_BlockO_Report_ViewModel),
          new CxvBooleanProperty()
          {
              DataPath = "@main.Input.RESULTS",
              TrueValue = "RESULTS",
              FalseValue = "NORESULTS",
          }
        );

        public object chkRepRslts_var1
        {
            get { return GetValue(chkRepRslts_var1_Property); }
        }

        public static readonly CxvPropertyDeclaration chkUsrInpSpecs_var1_Property =
          CxvPropertyDeclaration.Register("chkUsrInpSpecs_var1",
          typeof(MMGeneric_BlockO_Report_ViewModel),
          new CxvBooleanProperty()
          {
              DataPath = "@main.Input.INPUT",
              TrueValue = "INPUT",
              FalseValue = "NOINPUT",
          }
        );

        public object chkUsrInpSpecs_var1
        {
            get { return GetValue(chkUsrInpSpecs_var1_Property); }
        }

        public static readonly CxvPropertyDeclaration chkGenRep_var1_Property =
          CxvPropertyDeclaration.Register("chkGenRep_var1",
          typeof(MMGeneric_BlockO_Report_ViewModel),
          new CxvBooleanProperty()
          {
              DataPath = "@main.Input.REPORT",
              TrueValue = "REPORT",
              FalseValue = "NOREPORT",
          }
        );

        public object chkGenRep_var1
        {
            get { return GetValue(chkGenRep_var1_Property); }
        }

        public static readonly CxvPropertyDeclaration chkProfile_prof_Property =
          CxvPropertyDeclaration.Register("chkProfile_prof",
          typeof(MMGeneric_BlockO_Report_ViewModel),
          new CxvBooleanProperty()
          {
              DataPath = "@main.Input.XXXPROFILE",
              TrueValue = "PROFILE",
              FalseValue = "NOPROFILE",
          }
        );

        public object chkProfile_prof
        {
            get { return GetValue(chkProfile_prof_Property); }
        }
        public static readonly CxvPropertyDeclaration chkComps_comp_Property =
          CxvPropertyDeclaration.Register("chkComps_comp",
          typeof(MMGeneric_BlockO_Report_ViewModel),
          new CxvBooleanProperty()
          {
              DataPath = "@main.Input.XXXCOMPS",
              TrueValue = "COMPS",
              FalseValue = "NOCOMPS",
          }
        );

        public object chkComps_comp
        {
            get { return GetValue(chkComps_comp_Property); }
        }

        public static readonly CxvPropertyDeclaration chkEnth_enth_Property =
          CxvPropertyDeclaration.Register("chkEnth_enth",
          typeof(MMGeneric_BlockO_Report_ViewModel),
          new CxvBooleanProperty()
          {
              DataPath = "@main.Input.XXXENTH",
              TrueValue = "ENTH",
              FalseValue = "NOENTH",
          }
        );
        public object chkEnth_enth
        {
            get { return GetValue(chkEnth_enth_Property); }
        }

        public static readonly CxvPropertyDeclaration chkStreams_stream_Property =
          CxvPropertyDeclaration.Register("chkStreams_stream",
          typeof(MMGeneric_BlockO_Report_ViewModel),
          new CxvBooleanProperty()
          {
              DataPath = "@main.Input.XXXSTREAMS",
              TrueValue = "STREAMS",
              FalseValue = "NOSTREAMS",
          }
        );

        public object chkStreams_stream
        {
            get { return GetValue(chkStreams_stream_Property); }
        }
        public static readonly CxvPropertyDeclaration chkTqtables_tqtab_Property =
          CxvPropertyDeclaration.Register("chkTqtables_tqtab",
          typeof(MMGeneric_BlockO_Report_ViewModel),
          new CxvBooleanProperty()
          {
              DataPath = "@main.Input.XXXTQTABLES",
              TrueValue = "TQTABLES",
              FalseValue = "NOTQTABLES",
          }
        );

        public object chkTqtables_tqtab
        {
            get { return GetValue(chkTqtables_tqtab_Property); }
        }
        public static readonly CxvPropertyDeclaration chkHydraulic_hydr_Property =
          CxvPropertyDeclaration.Register("chkHydraulic_hydr",
          typeof(MMGeneric_BlockO_Report_ViewModel),
          new CxvBooleanProperty()
          {
              DataPath = "@main.Input.XXXHYDRAULIC",
              TrueValue = "HYDRAULIC",
              FalseValue = "NOHYDRAULIC",
          }
        );

        public object chkHydraulic_hydr
        {
            get { return GetValue(chkHydraulic_hydr_Property); }
        }
        public static readonly CxvPropertyDeclaration chkSplits_split_Property =
          CxvPropertyDeclaration.Register("chkSplits_split",
          typeof(MMGeneric_BlockO_Report_ViewModel),
          new CxvBooleanProperty()
          {
              DataPath = "@main.Input.XXXSPLITS",
              TrueValue = "SPLITS",
              FalseValue = "NOSPLITS",
          }
        );

        public object chkSplits_split
        {
            get { return GetValue(chkSplits_split_Property); }
        }
        public static readonly CxvPropertyDeclaration chkUservecs_user_Property =
          CxvPropertyDeclaration.Register("chkUservecs_user",
          typeof(MMGeneric_BlockO_Report_ViewModel),
          new CxvBooleanProperty()
          {
              DataPath = "@main.Input.XXXUSERVECS",
              TrueValue = "USERVECS",
              FalseValue = "NOUSERVECS",
          }
        );

        public object chkUservecs_user
        {
            get { return GetValue(chkUservecs_user_Property); }
        }
        public static readonly CxvPropertyDeclaration chkReaction_var_Property =
                     CxvPropertyDeclaration.Register("chkReaction_var",
                     typeof(MMGeneric_BlockO_Report_ViewModel),
                     new CxvBooleanProperty()
                     {
                         DataPath = "@main.Input.RPT_KINETICS",
                         TrueValue = "KINETICS",
                         FalseValue = "NOKINETICS",
                         DefaultValue = (bool?)true,
                     }
                   );

        public object chkReaction_var
        {
            get { return GetValue(chkReaction_var_Property); }
        }

        /// <summary>
        /// Each Visibility setter stores the value and raises a change notification under the
        /// property's own name. That string must match the property name exactly, or bound views
        /// will not refresh.
        /// </summary>
        public System.Windows.Visibility chkTotBalVisibility
        {
            get { return _chkTotBalVisibility; }
            set
            {
                _chkTotBalVisibility = value;
                OnPropertyChanged("chkTotBalVisibility");
            }
        }
        /// <summary>
        /// This field has no initializer, so it holds default(Visibility), which is Visible, until
        /// the first data update assigns it. _chkCompBalVisibility behaves the same way.
        /// </summary>
        private System.Windows.Visibility _chkTotBalVisibility;

        public System.Windows.Visibility chkCompBalVisibility
        {
            get { return _chkCompBalVisibility; }
            set
            {
                _chkCompBalVisibility = value;
                OnPropertyChanged("chkCompBalVisibility");
            }
        }
        private System.Windows.Visibility _chkCompBalVisibility;
        /// <summary>
        /// The visibilities from Profile through Reaction use the same store-then-notify pattern
        /// over the fields set to Collapsed at the top of the class.
        /// </summary>
        public System.Windows.Visibility chkProfileVisibility
        {
            get { return _chkProfileVisibility; }
            set
            {
                _chkProfileVisibility = value;
                OnPropertyChanged("chkProfileVisibility");
            }
        }

        public System.Windows.Visibility chkCompsVisibility
        {
            get { return _chkCompsVisibility; }
            set
            {
                _chkCompsVisibility = value;
                OnPropertyChanged("chkCompsVisibility");
            }
        }
        public System.Windows.Visibility chkEnthVisibility
        {
            get { return _chkEnthVisibility; }
            set
            {
                _chkEnthVisibility = value;
                OnPropertyChanged("chkEnthVisibility");
            }
        }
        public System.Windows.Visibility chkStreamsVisibility
        {
            get { return _chkStreamsVisibility; }
            set
            {
                _chkStreamsVisibility = value;
                OnPropertyChanged("chkStreamsVisibility");
            }
        }
        public System.Windows.Visibility chkTqtablesVisibility
        {
            get { return _chkTqtablesVisibility; }
            set
            {
                _chkTqtablesVisibility = value;
                OnPropertyChanged("chkTqtablesVisibility");
            }
        }
        public System.Windows.Visibility chkUservecsVisibility
        {
            get { return _chkUservecsVisibility; }
            set
            {
                _chkUservecsVisibility = value;
                OnPropertyChanged("chkUservecsVisibility");
            }
        }
        public System.Windows.Visibility chkHydraulicVisibility
        {
            get { return _chkHydraulicVisibility; }
            set
            {
                _chkHydraulicVisibility = value;
                OnPropertyChanged("chkHydraulicVisibility");
            }
        }
        public System.Windows.Visibility chkSplitsVisibility
        {
            get { return _chkSplitsVisibility; }
            set
            {
                _chkSplitsVisibility = value;
                OnPropertyChanged("chkSplitsVisibility");
            }
        }
        public System.Windows.Visibility chkReactionVisibility
        {
            get { return _chkReactionVisibility; }
            set
            {
                _chkReactionVisibility = value;
                OnPropertyChanged("chkReactionVisibility");
            }
        }

        /// <summary>
        /// The base update runs first. The visibility logic runs only when IsInitialUpdate is true,
        /// so later updates leave the checkboxes as the first pass set them.
        /// </summary>
        protected override void OnUpdateData()
        {
            base.OnUpdateData();

            if (IsInitialUpdate)
            {
                // The parameter must convert to exactly "1" to show the total-balance checkbox.
                // "0", an empty string or any other result collapses it.
                if (CxsConverter.ValueToString(ResolveParameter("TBal_ChkBox")) == "1")
                {
                    chkTotBalVisibility = Visibility.Visible;
                }
                else
                {
                    chkTotBalVisibility = Visibility.Collapsed;
                }

                // The component-balance checkbox follows the same rule: only "1" shows it.
                if (CxsConverter.ValueToString(ResolveParameter("CBal_ChkBox")) == "1")
                {
                    chkCompBalVisibility = Visibility.Visible;
                }
                else
                {
                    chkCompBalVisibility = Visibility.Collapsed;
                }

                // This runs after the two balance checkboxes are decided, but it does not depend
                // on them.
                SetchkReactionVisibility();
            }
        }
        /// <summary>
        /// Shows the kinetics checkbox when the block type is one of the listed reaction types. It
        /// never sets Collapsed, so for any other type the field keeps its initial Collapsed value.
        /// </summary>
        private void SetchkReactionVisibility()
        {
            // Reads the type attribute at the @main data path and converts it to a string. The
            // result may be null.
            String blockType = CxsConverter.ValueToString(ExpandDataPathAndGet("@main", "type"));
            // The null check guards the ToLower call. Lowering lets a type such as "RCSTR" match
            // "rcstr" in the list.
            if (blockType != null && _reactionBlockTypes.Contains(blockType.ToLower()))
            {
                // Once set to Visible, it is not switched back anywhere in this class.
                chkReactionVisibility = Visibility.Visible;
            }
        }
    }
}
