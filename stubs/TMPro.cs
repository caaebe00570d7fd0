// Stand-in for TextMesh Pro's text components, alignment options and input validator base class.
// The text is kept, not drawn. Written for this project from the way its scripts call the package;
// it is not TextMesh Pro's code.
using UnityEngine;

namespace TMPro
{
    public enum TextAlignmentOptions
    {
        Center
    }

    public class TextMeshProUGUI : MonoBehaviour
    {
        public string text = "";
    }

    public class TextMeshPro : MonoBehaviour
    {
        public string text = "";
        public float fontSize;
        public TextAlignmentOptions alignment;
        public Color color;
    }

    // An input field hands each typed character to Validate, which returns the character to take
    // or (char)0 to refuse it.
    public abstract class TMP_InputValidator : ScriptableObject
    {
        public abstract char Validate(ref string text, ref int pos, char ch);
    }
}
