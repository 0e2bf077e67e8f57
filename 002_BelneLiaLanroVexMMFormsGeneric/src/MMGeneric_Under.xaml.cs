using BelneLia.LanroVex.MMControls;

namespace BelneLia.LanroVex.MMForms.Generic
{
    /// <summary>
    /// Holds no state of its own beyond what MMTabPageViewModel provides.
    /// </summary>
    public class MMGeneric_Under_ViewModel: MMTabPageViewModel
    {
        public MMGeneric_Under_ViewModel() { }
    }
}
