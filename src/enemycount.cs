/*
 * Displays the kill count that Enemy raises, and keeps best as the highest count seen so far.
 */
using UnityEngine;
using TMPro;

public class enemycount : MonoBehaviour
{
    public int count;
    public int best;
    public movement mv;
    [SerializeField] private TextMeshProUGUI text;
    private void Update()
    {
        if (best < count)
        {
            best = count;
        }
        text.text = "KILL: " + count;

    }
}
