/*
 * Exposes four level inputs on the "@main" node as variable properties, each paired with a
 * Visibility property. On the initial update, OnUpdateData reads the parameters Simulation_slider,
 * Property_slider, Stream_slider and Screen_slider. A Visibility is set to Collapsed when its
 * parameter is "0" and to Visible otherwise. Later updates never touch these Visibility values
 * again.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using BelneLia.BravilioCxs;
using BelneLia.BravilioCxs.CxsViewModel;
using BelneLia.BravilioCxs.CxsViewModel.ViewData;
using BelneLia.LanroVex.Localization;
using BelneLia.LanroVex.MMControls;
using BelneLia.Engineering.GridControls;
using BelneLia.WpfControls.Engineering;
using Infragistics.Windows.Controls;

namespace BelneLia.LanroVex.MMForms.Generic
{
    public class MMGeneric_BlockO_Diagno_ViewModel : MMTabPageViewModel
    {
        #region Dynamic Property 
        #region Screen_slider Property
        /// <summary>
        /// The screen slider is tied to TERM_LEVEL, not to a path named after the screen. The other
        /// three follow their names: STREAM_LEVEL, SIM_LEVEL and PROP_LEVEL.
        /// </summary>
        public static readonly CxvPropertyDeclaration sldScreen_var1_Property = CxvPropertyDeclaration.Register("sldScreen_var1",
              typeof(MMGeneric_BlockO_Diagno_ViewModel), new CxvVariableProperty
        {
            DataPath = "@main.Input.TERM_LEVEL",
        }
        );

        public object sldScreen_var1
        {
            get
            {
                return (this.GetValue(sldScreen_var1_Property));
            }
        }
        #endregion

        #region Stream_slider Property
        public static readonly CxvPropertyDeclaration sldStream_var1_Property = CxvPropertyDeclaration.Register("sldStream_var1",
            typeof(MMGeneric_BlockO_Diagno_ViewModel), new CxvVariableProperty
            {
                DataPath = "@main.Input.STREAM_LEVEL",
            }
        );

        public object sldStream_var1
        {
            get
            {
                return (this.GetValue(sldStream_var1_Property));
            }
        }
        #endregion

        #region Simulation_slider Property
        public static readonly CxvPropertyDeclaration sldSimulation_var1_Property = CxvPropertyDeclaration.Register("sldSimulation_var1",
            typeof(MMGeneric_BlockO_Diagno_ViewModel), new CxvVariableProperty
            {
                DataPath = "@main.Input.SIM_LEVEL",
            }
        );

        public object sldSimulation_var1
        {
            get
            {
                return (this.GetValue(sldSimulation_var1_Property));
            }
        }
        #endregion


        #region Property_slider Property
        public static readonly CxvPropertyDeclaration sldProperty_var1_Property = CxvPropertyDeclaration.Register("sldProperty_var1",
            typeof(MMGeneric_BlockO_Diagno_ViewModel), new CxvVariableProperty
            {
                DataPath = "@main.Input.PROP_LEVEL",
            }
        );

        public object sldProperty_var1
        {
            get
            {
                return (this.GetValue(sldProperty_var1_Property));
            }
        }
        #endregion

        #region Visibilities
        /// <summary>
        /// All four visibilities start as Visible, so they stay shown until the initial update
        /// assigns them. Each setter raises a change on every assignment, even when the value is
        /// the same.
        /// </summary>
        Visibility _simulationVisibility = Visibility.Visible;
        public Visibility SimulationVisibility
        {
            get { return _simulationVisibility; }

            set
            {
                _simulationVisibility = value;
                OnPropertyChanged("SimulationVisibility");
            }
        }


        Visibility _propertyVisibility = Visibility.Visible;
        public Visibility PropertyVisibility
        {
            get { return _propertyVisibility; }

            set
            {
                _propertyVisibility = value;
                OnPropertyChanged("PropertyVisibility");
            }

        }

        Visibility _streamVisibility = Visibility.Visible;
        public Visibility StreamVisibility
        {
            get { return _streamVisibility; }

            set
            {
                _streamVisibility = value;
                OnPropertyChanged("StreamVisibility");
            }

        }
        Visibility _screenVisibility = Visibility.Visible;
        public Visibility ScreenVisibility
        {
            get { return _screenVisibility; }

            set 
            {
                _screenVisibility = value;
                OnPropertyChanged("ScreenVisibility");
            }

        }
        #endregion

        protected override void OnUpdateData()
        {
            base.OnUpdateData();

            // Visibility is computed only when IsInitialUpdate is true; later calls run the base
            // update and nothing else, so a changed parameter does not alter what is shown.
            if (this.IsInitialUpdate)
            {
                // Parameters are converted to strings before the comparison, so only a value whose
                // string form is exactly "0" collapses its slider.
                String simulationLevel = CxsConverter.ValueToString(this.ResolveParameter("Simulation_slider"));
                String propertyLevel = CxsConverter.ValueToString(this.ResolveParameter("Property_slider"));
                String streamLevel = CxsConverter.ValueToString(this.ResolveParameter("Stream_slider"));
                String screenLevel = CxsConverter.ValueToString(this.ResolveParameter("Screen_slider"));

                // Any other text, such as "1", "00" or " 0", leaves the slider visible; only "0"
                // gives Collapsed.
                SimulationVisibility = simulationLevel == "0" ? Visibility.Collapsed : Visibility.Visible;
                PropertyVisibility = propertyLevel == "0" ? Visibility.Collapsed : Visibility.Visible;
                StreamVisibility = streamLevel == "0" ? Visibility.Collapsed : Visibility.Visible;
                ScreenVisibility = screenLevel == "0" ? Visibility.Collapsed : Visibility.Visible;
            }
        }
        #endregion


    }

}
