// Stand-in for UnityEngine.UI.InputField: holds its text; the last field activated has the focus.
namespace UnityEngine.UI
{
    public class InputField : Selectable
    {
        static InputField focused;

        public string text { get; set; } = "";

        public bool isFocused => focused == this;

        public void ActivateInputField()
        {
            focused = this;
        }
    }
}
