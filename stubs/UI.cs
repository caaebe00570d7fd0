// Stand-in for the Unity engine's UnityEngine.UI: Slider, Image and InputField, which keep their
// values; nothing is drawn. Written for this project from the way its scripts call the engine; it
// is not Unity's code.
namespace UnityEngine.UI
{
    public class Slider : MonoBehaviour
    {
        public float minValue = 0f;
        float max = 1f;
        float current;

        public float maxValue
        {
            get { return max; }
            set { max = value; this.value = current; }
        }

        // Kept between minValue and maxValue.
        public float value
        {
            get { return current; }
            set { current = Mathf.Clamp(value, minValue, max); }
        }

        public float normalizedValue
        {
            get { return max == minValue ? 0f : (current - minValue) / (max - minValue); }
        }
    }

    public class Image : MonoBehaviour
    {
        public Color color = Color.white;
    }

    public class InputField : MonoBehaviour
    {
        public string text = "";
    }
}
