/*
 * A tab page, found by its ProgId, that sets its view model type and then loads its XAML layout.
 */
using System.Runtime.InteropServices;
using BelneLia.LanroVex.MMControls;

namespace BelneLia.LanroVex.MMForms.Generic
{
	[ProgId("MMGeneric.MMGeneric_Hcurve_TabDB")]
	public partial class MMGeneric_Hcurve_TabDB : MMTabPage
	{
		public MMGeneric_Hcurve_TabDB()
		{
			base.ViewModelType = typeof(MMGeneric_Hcurve_TabDB_ViewModel);
			InitializeComponent();
		}
	}
}
