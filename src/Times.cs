using UnityEngine;
using TMPro;

public class Times : MonoBehaviour
{
    TextMeshProUGUI textDisplay;
    void Start()
    {
        textDisplay = GetComponent<TextMeshProUGUI>();
    }

    // Update is called once per frame
    void Update()
    {
        // Rewritten every frame, so a TimeCount of 12 shows as "Time:12s".
        textDisplay.text = "Time:" + movement.TimeCount.ToString() + "s";
    }
}
