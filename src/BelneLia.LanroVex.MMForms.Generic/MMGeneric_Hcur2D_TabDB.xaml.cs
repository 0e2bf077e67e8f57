using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Markup;
using BelneLia.BravilioCxs.CxsViewModel;
using BelneLia.LanroVex.MMControls;

namespace BelneLia.LanroVex.MMForms.Generic
{
	public class MMGeneric_Hcur2D_TabDB_ViewModel : MMTabPageViewModel
	{
		public static readonly CxvPropertyDeclaration MMSpinBox1_lines_Property;

		public static readonly CxvPropertyDeclaration ogrNumFor_MultiMap_Property;

		public static readonly CxvPropertyDeclaration ogrTableWidth_MultiMap_Property;

		public static readonly CxvPropertyDeclaration lbtuHeading_var1_Property;

		private ICommand _cmdClose_Command;

		public ICommand cmdClose_Command
		{
			get
			{
				if (_cmdClose_Command == null)
				{
					_cmdClose_Command = new CxvDelegateCommand<object>(cmdClose_CommandExecute);
				}
				return _cmdClose_Command;
			}
		}

		public object MMSpinBox1_lines => GetValue(MMSpinBox1_lines_Property);

		public object ogrNumFor_MultiMap => GetValue(ogrNumFor_MultiMap_Property);

		public object ogrTableWidth_MultiMap => GetValue(ogrTableWidth_MultiMap_Property);

		public object lbtuHeading_var1 => GetValue(lbtuHeading_var1_Property);

		private void cmdClose_CommandExecute(object parameter)
		{
			CloseForm();
		}

		static MMGeneric_Hcur2D_TabDB_ViewModel()
		{
			MMSpinBox1_lines_Property = CxvPropertyDeclaration.Register("MMSpinBox1_lines", typeof(MMGeneric_Hcur2D_TabDB_ViewModel), new CxvVariableProperty
			{
				DataPath = "@main.Input.@_123LINES.@id.@id2"
			});
			CxvMultiMapProperty numberFormatMap = new CxvMultiMapProperty();
			numberFormatMap.Variables.Add(new CxvMultiMapVariable
			{
				Name = "ogrNumFor_display",
				DataPath = "@main.Input.@_123HIGHPREC.@id.@id2"
			});
			numberFormatMap.Options.Add(new CxvMultiMapOption
			{
				Display = "5 significant figures",
				DisplayResourceKey = "MMGeneric_Hcur2D_TabDB_ViewModel__CxvMultiMapOption_Display_5_significant_figures",
				Value = "ogrNumFor_MultiMapOption_1",
				Values = 
				{
					new CxvMultiMapValue
					{
						Variable = "ogrNumFor_display",
						Value = "STD"
					}
				}
			});
			numberFormatMap.Options.Add(new CxvMultiMapOption
			{
				Display = "7 significant figures",
				DisplayResourceKey = "MMGeneric_Hcur2D_TabDB_ViewModel__CxvMultiMapOption_Display_7_significant_figures",
				Value = "ogrNumFor_MultiMapOption_2",
				Values = 
				{
					new CxvMultiMapValue
					{
						Variable = "ogrNumFor_display",
						Value = "HIGH"
					}
				}
			});
			ogrNumFor_MultiMap_Property = CxvPropertyDeclaration.Register("ogrNumFor_MultiMap", typeof(MMGeneric_Hcur2D_TabDB_ViewModel), numberFormatMap);
			CxvMultiMapProperty tableWidthMap = new CxvMultiMapProperty();
			tableWidthMap.Variables.Add(new CxvMultiMapVariable
			{
				Name = "ogrTableWidth_display",
				DataPath = "@main.Input.@_123WIDE.@id.@id2"
			});
			tableWidthMap.Options.Add(new CxvMultiMapOption
			{
				Display = "80 characters",
				DisplayResourceKey = "MMGeneric_Hcur2D_TabDB_ViewModel__CxvMultiMapOption_Display_80_columns",
				PromptResourceKey = "MMGeneric_Hcur2D_TabDB_ViewModel__CxvMultiMapOption_Display_80_columns_Prompt",
				Value = "ogrTableWidth_MultiMapOption_1",
				Values = 
				{
					new CxvMultiMapValue
					{
						Variable = "ogrTableWidth_display",
						Value = "NO"
					}
				}
			});
			tableWidthMap.Options.Add(new CxvMultiMapOption
			{
				Display = "132 characters",
				DisplayResourceKey = "MMGeneric_Hcur2D_TabDB_ViewModel__CxvMultiMapOption_Display_132_columns",
				PromptResourceKey = "MMGeneric_Hcur2D_TabDB_ViewModel__CxvMultiMapOption_Display_132_columns_Prompt",
				Value = "ogrTableWidth_MultiMapOption_2",
				Values = 
				{
					new CxvMultiMapValue
					{
						Variable = "ogrTableWidth_display",
						Value = "YES"
					}
				}
			});
			ogrTableWidth_MultiMap_Property = CxvPropertyDeclaration.Register("ogrTableWidth_MultiMap", typeof(MMGeneric_Hcur2D_TabDB_ViewModel), tableWidthMap);
			lbtuHeading_var1_Property = CxvPropertyDeclaration.Register("lbtuHeading_var1", typeof(MMGeneric_Hcur2D_TabDB_ViewModel), new CxvVariableProperty
			{
				ExposeAs = CxvVariableTypeCode.String,
				DataPath = "@main.Input.@_123HEADING.@id.@id2",
				DisplayedCase = CxsDisplayedCase.Mixed
			});
		}
	}
	[ProgId("MMGeneric.MMGeneric_Hcur2D_TabDB")]
	public class MMGeneric_Hcur2D_TabDB : MMTabPage, IComponentConnector
	{
		internal MMLabel lbtuHeading_label;

		internal MMVariableEdit lbtuHeading;

		internal MMLabel MMSpinBox1_label;

		internal MMSpinBox MMSpinBox1;

		internal MMOptionGroup ogrNumFor;

		internal MMOptionButton ogrNumFor_opt0;

		internal MMOptionButton ogrNumFor_opt1;

		internal MMOptionGroup ogrTableWidth;

		internal MMOptionButton ogrTableWidth_opt0;

		internal MMOptionButton ogrTableWidth_opt1;

		internal MMCmdButton cmdClose;

		private bool _contentLoaded;

		public MMGeneric_Hcur2D_TabDB()
		{
			base.ViewModelType = typeof(MMGeneric_Hcur2D_TabDB_ViewModel);
			InitializeComponent();
		}

		protected override void OnPreviewKeyDown(KeyEventArgs e)
		{
			if (e.Key == Key.Tab && ogrNumFor.IsKeyboardFocusWithin && ((Keyboard.Modifiers & ModifierKeys.Shift) != ModifierKeys.Shift) && ogrTableWidth.IsMMEnabled && !(ogrTableWidth_opt0.IsChecked == true || ogrTableWidth_opt1.IsChecked == true))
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

		[DebuggerNonUserCode]
		[GeneratedCode("PresentationBuildTasks", "4.0.0.0")]
		public void InitializeComponent()
		{
			if (!_contentLoaded)
			{
				_contentLoaded = true;
				Uri resourceLocator = new Uri("/BelneLia.LanroVex.MMForms.Generic;component/mmgeneric_hcur2d_tabdb.xaml", UriKind.Relative);
				Application.LoadComponent(this, resourceLocator);
			}
		}

		[DebuggerNonUserCode]
		[GeneratedCode("PresentationBuildTasks", "4.0.0.0")]
		[EditorBrowsable(EditorBrowsableState.Never)]
		void IComponentConnector.Connect(int connectionId, object target)
		{
			switch (connectionId)
			{
			case 1:
				lbtuHeading_label = (MMLabel)target;
				break;
			case 2:
				lbtuHeading = (MMVariableEdit)target;
				break;
			case 3:
				MMSpinBox1_label = (MMLabel)target;
				break;
			case 4:
				MMSpinBox1 = (MMSpinBox)target;
				break;
			case 5:
				ogrNumFor = (MMOptionGroup)target;
				break;
			case 6:
				ogrNumFor_opt0 = (MMOptionButton)target;
				break;
			case 7:
				ogrNumFor_opt1 = (MMOptionButton)target;
				break;
			case 8:
				ogrTableWidth = (MMOptionGroup)target;
				break;
			case 9:
				ogrTableWidth_opt0 = (MMOptionButton)target;
				break;
			case 10:
				ogrTableWidth_opt1 = (MMOptionButton)target;
				break;
			case 11:
				cmdClose = (MMCmdButton)target;
				break;
			default:
				_contentLoaded = true;
				break;
			}
		}
	}
}
