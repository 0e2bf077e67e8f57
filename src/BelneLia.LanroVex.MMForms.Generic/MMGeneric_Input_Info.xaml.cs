using System.Runtime.InteropServices;


namespace BelneLia.LanroVex.MMForms.Generic
{
    // User interface class for LanroVex Dialog Box 'Input_Info'

    [ProgId("MMGeneric.MMGeneric_Input_Info")]
    public partial class MMGeneric_Input_Info
    {

        /// <summary>
        /// ViewModelType is set before InitializeComponent so the base page knows which view model
        /// to build before the XAML bindings are created.
        /// </summary>
        public MMGeneric_Input_Info()
        {

            this.ViewModelType = typeof(MMGeneric_Input_Info_ViewModel);
            InitializeComponent();
        }
    }
}
