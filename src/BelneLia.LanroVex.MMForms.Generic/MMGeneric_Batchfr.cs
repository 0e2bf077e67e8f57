/*
 * Pairs a COM-registered tab page with MMGeneric_Batchfr_ViewModel, which adds nothing to
 * MMTabPageViewModel. The page names that type as its view model before loading its markup.
 */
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
using System.Runtime.InteropServices;

namespace BelneLia.LanroVex.MMForms.Generic
{
    public class MMGeneric_Batchfr_ViewModel : MMTabPageViewModel
    {
        /// <summary>
        /// The constructor is empty, so all behaviour comes from the base view model.
        /// </summary>
        public MMGeneric_Batchfr_ViewModel()
        {
        }
    }
    [ProgId("MMGeneric.MMGeneric_Batchfr")]
	public partial class MMGeneric_Batchfr : MMTabPage
	{
		public MMGeneric_Batchfr()
		{
            this.ViewModelType = typeof(MMGeneric_Batchfr_ViewModel);
			InitializeComponent();

        }
	}
}
