using UnityEngine;
using TMPro;

public class Times : MonoBehaviour
{
    TextMeshProUGUI textDisPlay;
    void Start()
    {
        textDisPlay = GetComponent<TextMeshProUGUI>();
    }

    // Update is called once per frame
    void Update()
    {
        // Rewritten every frame, so a TimeCount of 12 shows as "Time:12s".
        textDisPlay.text = "Time:" + movement.TimeCount.ToString() + "s";
    }
}
