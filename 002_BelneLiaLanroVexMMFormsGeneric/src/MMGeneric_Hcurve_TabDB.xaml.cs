using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using BelneLia.LanroVex.MMControls;
using BelneLia.WpfControls.Engineering;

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

		/// <summary>
		/// As on the 2-D page: Tab out of the number format, while the table width is enabled and
		/// has no choice yet, picks 80 columns and moves the focus there.
		/// </summary>
		protected override void OnPreviewKeyDown(KeyEventArgs e)
		{
			if (e.Key == Key.Tab && ogrNumFor.IsKeyboardFocusWithin && ((Keyboard.Modifiers & ModifierKeys.Shift) != ModifierKeys.Shift) && ((AesControlBase)ogrTableWidth).IsMMEnabled && !(ogrTableWidth_opt0.IsChecked == true || ogrTableWidth_opt1.IsChecked == true))
			{
				ogrTableWidth_opt0.IsChecked = true;
				if (ogrTableWidth_opt0.Template.FindName("PART_RadioButton", ogrTableWidth_opt0) is RadioButton element)
				{
					Keyboard.Focus(element);
				}
				e.Handled = true;
			}
			base.OnPreviewKeyDown(e);
		}
	}
}
