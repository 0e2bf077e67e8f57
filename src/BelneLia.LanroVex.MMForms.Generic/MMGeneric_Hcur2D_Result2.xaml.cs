using BelneLia.BravilioCxs.CxsViewModel;
using BelneLia.LanroVex.MMControls;
using System;

namespace BelneLia.LanroVex.MMForms.Generic
{
    [System.Runtime.InteropServices.ProgId("MMGeneric.MMGeneric_Hcur2D_Result2")]
    public class MMGeneric_Hcur2D_Result2 : MMTabPage, System.Windows.Markup.IComponentConnector
        {
        internal MMScrollAreaMS grdResults;
        private bool _contentLoaded;

        public MMGeneric_Hcur2D_Result2():base() { ViewModelType = typeof(MMGeneric_Hcur2D_Result2_ViewModel); InitializeComponent(); }
        [System.Diagnostics.DebuggerNonUserCode]
        [System.CodeDom.Compiler.GeneratedCode("PresentationBuildTasks", "4.0.0.0")]
        public void InitializeComponent() {
            if (_contentLoaded) {
                return;
            }
            _contentLoaded = true;
            System.Uri resourceLocator = new System.Uri("/BelneLia.LanroVex.MMForms.Generic;component/mmgeneric_hcur2d_result2.xaml", System.UriKind.Relative);
            System.Windows.Application.LoadComponent(this, resourceLocator);
        }

        [System.Diagnostics.DebuggerNonUserCode]
        [System.CodeDom.Compiler.GeneratedCode("PresentationBuildTasks", "4.0.0.0")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        void System.Windows.Markup.IComponentConnector.Connect(int connectionId, object target) {
            switch (connectionId)
            {
            case 1:
                this.grdResults = ((MMControls.MMScrollAreaMS)(target));
                return;
            }
            this._contentLoaded = true;
        }
    }
}
