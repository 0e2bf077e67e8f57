using System;
using BelneLia.LanroVex.MMControls;

namespace BelneLia.LanroVex.MMForms.Generic
{
    [System.Runtime.InteropServices.ProgId("MMGeneric.MMGeneric_Empty")]
    public class MMGeneric_Empty : MMTabPage, System.Windows.Markup.IComponentConnector
    {
        private bool _contentLoaded;

        public MMGeneric_Empty()
        {
            InitializeComponent();
        }

        [System.Diagnostics.DebuggerNonUserCode]
        [System.CodeDom.Compiler.GeneratedCode("PresentationBuildTasks", "4.0.0.0")]
        public void InitializeComponent()
        {
            if (_contentLoaded)
            {
                return;
            }
            _contentLoaded = true;
            System.Uri resourceLocator = new System.Uri("/BelneLia.LanroVex.MMForms.Generic;component/mmgeneric_empty.xaml", System.UriKind.Relative);
            System.Windows.Application.LoadComponent(this, resourceLocator);
        }

        [System.Diagnostics.DebuggerNonUserCode]
        [System.CodeDom.Compiler.GeneratedCode("PresentationBuildTasks", "4.0.0.0")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        void System.Windows.Markup.IComponentConnector.Connect(int connectionId, object target)
        {
            _contentLoaded = true;
        }
    }
}
