using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Markup;
using BelneLia.BravilioCxs.CxsViewModel;
using BelneLia.LanroVex.MMControls;

namespace BelneLia.LanroVex.MMForms.Generic
{
	[ProgId("MMGeneric.MMGeneric_Hcur2D_Setup")]
	public class MMGeneric_Hcur2D_Setup : MMTabPage, IComponentConnector
	{
		internal MMOptionGroup ogrIndepVar;

		internal MMOptionButton ogrIndepVar_opt0;

		internal MMOptionButton ogrIndepVar_opt1;

		internal MMOptionButton ogrIndepVar_opt2;

		internal MMOptionGroup ogrRange;

		internal MMOptionButton ogrRange_opt0;

		internal MMOptionButton ogrRange_opt1;

		internal MMOptionButton ogrRange_opt2;

		internal MMSpinBox spnNpoint;

		internal MMValueEdit txtIncr;

		internal MMHorizontalListEdit grdList;

		internal MMGroupBox fraPressProfile;

		internal MMLabel lblProfile;

		internal MMComboEdit cboProfile;

		internal MMLabel lbtuPdrop_label;

		internal MMVariableEdit lbtuPdrop;

		internal MMLabel lbtuStageNum_label;

		internal MMSpinBox lbtuStageNum;

		internal MMLabel lblInletstream;

		internal MMComboEdit cboInletstream;

		internal MMLabel lbtuColNum1_label;

		internal MMSpinBox lbtuColNum1;

		internal MMLabel lbtuColNum2_label;

		internal MMSpinBox lbtuColNum2;

		internal MMLabel lbtuInterStream_label;

		internal MMSpinBox lbtuInterStream;

		private bool _contentLoaded;

		public MMGeneric_Hcur2D_Setup()
		{
			base.ViewModelType = typeof(MMGeneric_Hcur2D_Setup_ViewModel);
			InitializeComponent();
		}

		[DebuggerNonUserCode]
		[GeneratedCode("PresentationBuildTasks", "4.0.0.0")]
		public void InitializeComponent()
		{
			if (!_contentLoaded)
			{
				_contentLoaded = true;
				Uri resourceLocator = new Uri("/BelneLia.LanroVex.MMForms.Generic;component/mmgeneric_hcur2d_setup.xaml", UriKind.Relative);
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
				ogrIndepVar = (MMOptionGroup)target;
				break;
			case 2:
				ogrIndepVar_opt0 = (MMOptionButton)target;
				break;
			case 3:
				ogrIndepVar_opt1 = (MMOptionButton)target;
				break;
			case 4:
				ogrIndepVar_opt2 = (MMOptionButton)target;
				break;
			case 5:
				ogrRange = (MMOptionGroup)target;
				break;
			case 6:
				ogrRange_opt0 = (MMOptionButton)target;
				break;
			case 7:
				ogrRange_opt1 = (MMOptionButton)target;
				break;
			case 8:
				ogrRange_opt2 = (MMOptionButton)target;
				break;
			case 9:
				spnNpoint = (MMSpinBox)target;
				break;
			case 10:
				txtIncr = (MMValueEdit)target;
				break;
			case 11:
				grdList = (MMHorizontalListEdit)target;
				break;
			case 12:
				fraPressProfile = (MMGroupBox)target;
				break;
			case 13:
				lblProfile = (MMLabel)target;
				break;
			case 14:
				cboProfile = (MMComboEdit)target;
				break;
			case 15:
				lbtuPdrop_label = (MMLabel)target;
				break;
			case 16:
				lbtuPdrop = (MMVariableEdit)target;
				break;
			case 17:
				lbtuStageNum_label = (MMLabel)target;
				break;
			case 18:
				lbtuStageNum = (MMSpinBox)target;
				break;
			case 19:
				lblInletstream = (MMLabel)target;
				break;
			case 20:
				cboInletstream = (MMComboEdit)target;
				break;
			case 21:
				lbtuColNum1_label = (MMLabel)target;
				break;
			case 22:
				lbtuColNum1 = (MMSpinBox)target;
				break;
			case 23:
				lbtuColNum2_label = (MMLabel)target;
				break;
			case 24:
				lbtuColNum2 = (MMSpinBox)target;
				break;
			case 25:
				lbtuInterStream_label = (MMLabel)target;
				break;
			case 26:
				lbtuInterStream = (MMSpinBox)target;
				break;
			default:
				_contentLoaded = true;
				break;
			}
		}
	}
}
