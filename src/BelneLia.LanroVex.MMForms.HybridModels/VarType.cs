/*
 * Settable data holder pairing two case strings with prompt indexes.
 */
namespace BelneLia.LanroVex.MMForms.HybridModels
{
    public class VarType
    {
        public string UCase { get; set; }
        public string MCase { get; set; }
        public int[] PromptIndex { get; set; }
    }
}
