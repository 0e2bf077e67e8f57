/*
 * COM-visible tab control whose constructor sets its view model type before loading its
 * XAML-defined content.
 */
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Controls;
using BelneLia.LanroVex.MMControls;

namespace BelneLia.LanroVex.MMForms.HybridModels.Equipment
{
	[ProgId("MMEquipment.MMEquipment_Blocko")]
	public partial class MMEquipment_Blocko : MMTabTemplate
	{
		public MMEquipment_Blocko()
		{
			ViewModelType = typeof(MMEquipment_Blocko_ViewModel);
			this.InitializeComponent();
		}
	}
}
