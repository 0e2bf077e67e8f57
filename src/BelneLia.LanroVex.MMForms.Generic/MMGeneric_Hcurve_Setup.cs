/*
 * Tab page whose constructor sets ViewModelType to MMGeneric_Hcurve_Setup_ViewModel and then calls
 * InitializeComponent.
 */
using System.Runtime.InteropServices;
using BelneLia.LanroVex.MMControls;

namespace BelneLia.LanroVex.MMForms.Generic
{
	[ProgId("MMGeneric.MMGeneric_Hcurve_Setup")]
	public partial class MMGeneric_Hcurve_Setup : MMTabPage
	{
		public MMGeneric_Hcurve_Setup()
		{
			ViewModelType = typeof(MMGeneric_Hcurve_Setup_ViewModel);
			InitializeComponent();
		}
	}
}
