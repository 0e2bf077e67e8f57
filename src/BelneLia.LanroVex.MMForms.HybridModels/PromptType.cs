/*
 * Settable data holder for a prompt: its text, label, variable and two display flags.
 */
namespace BelneLia.LanroVex.MMForms.HybridModels
{
    public class PromptType
    {
        public string Text { get; set; }
        public string Label { get; set; }
        public string Variable { get; set; }
        public bool HideWhenLocked { get; set; }
        public bool ConvertToMixedCase { get; set; }
    }
}
