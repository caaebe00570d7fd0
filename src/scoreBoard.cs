/*
 * Keeps a five-slot table of best times in statics, lowest first, with 9999 marking an empty slot.
 * Start places the latest time from oldscore, under the name from Name.name, once per run, guarded
 * by CheckingScore. Update copies the times and names into ten text fields every frame. Saving
 * loads and stores the same statics.
 */
using UnityEngine;

using TMPro;

public class ScoreBoard : MonoBehaviour
{
    public TextMeshProUGUI scoreboard1;
    public TextMeshProUGUI scoreboard2;
    public TextMeshProUGUI scoreboard3;
    public TextMeshProUGUI scoreboard4;
    public TextMeshProUGUI scoreboard5;
    public TextMeshProUGUI scoreboard6;
    public TextMeshProUGUI scoreboard7;
    public TextMeshProUGUI scoreboard8;
    public TextMeshProUGUI scoreboard9;
    public TextMeshProUGUI scoreboard10;

    public static float oldscore1 = 9999;
    public static float oldscore2 = 9999;
    public static float oldscore3 = 9999;
    public static float oldscore4 = 9999;
    public static float oldscore5 = 9999;

    /// <summary>
    /// Each slot test needs the slot to be strictly greater than this time, so a time of 9999 never
    /// displaces an empty slot holding 9999.
    /// </summary>
    public static float oldscore = 9999;

    public static bool CheckingScore = true;

    public static string name1;
    public static string name2;
    public static string name3;
    public static string name4;
    public static string name5;
    void Start()
    {
        // A new time is inserted once per run. Its slot is the one whose time is larger while the
        // slot above is smaller or equal, so an equal time goes just after the one already there,
        // and every lower entry shifts down by one.
        if (CheckingScore == true)
        {
            // Example: the slots hold 10, 20, 30, 9999, 9999 and the new time is 25. Slots 5 and 4
            // fail because the slot above each is larger than 25. Slot 3 passes since 30 > 25 and
            // 20 <= 25, giving 10, 20, 25, 30, 9999.
            if (oldscore5 > oldscore && oldscore5 > 0 && oldscore4 <= oldscore)
            {
                name5 = Name.name; 
                oldscore5 = oldscore;
                Debug.Log("ISCHANG5");
            }
            else if (oldscore4 > oldscore && oldscore4 > 0 && oldscore3 <= oldscore)
            {
                name5 = name4;
                oldscore5 = oldscore4;
                name4 = Name.name;
                oldscore4 = oldscore;
                Debug.Log("ISCHANG4");
            }
            else if (oldscore3 > oldscore && oldscore3 > 0 && oldscore2 <= oldscore)
            {
                name5 = name4;
                oldscore5 = oldscore4;
                name4 = name3;
                oldscore4 = oldscore3;
                name3 = Name.name;
                oldscore3 = oldscore;
                Debug.Log("ISCHANG3");
            }
            else if (oldscore2 > oldscore && oldscore2 > 0 && oldscore1 <= oldscore)
            {
                name5 = name4;
                oldscore5 = oldscore4;
                name4 = name3;
                oldscore4 = oldscore3;
                name3 = name2;
                oldscore3 = oldscore2;
                name2 = Name.name;
                oldscore2 = oldscore;
                Debug.Log("ISCHANG2");
            }
            else if (oldscore1 > oldscore && oldscore1 > 0)
            {
                name5 = name4;
                oldscore5 = oldscore4;
                name4 = name3;
                oldscore4 = oldscore3;
                name3 = name2;
                oldscore3 = oldscore2;
                name2 = name1;
                oldscore2 = oldscore1;
                name1 = Name.name;
                oldscore1 = oldscore;
                Debug.Log("ISCHANG1");
            }
            // The flag is cleared even when no slot matched, so a time worse than all five is
            // discarded and later visits add nothing this run.
            CheckingScore = false;
        }
        
    }
    void Update()
    {
        scoreboard1.text = oldscore1.ToString();
        scoreboard2.text = oldscore2.ToString();
        scoreboard3.text = oldscore3.ToString();
        scoreboard4.text = oldscore4.ToString();
        scoreboard5.text = oldscore5.ToString();

        scoreboard6.text = name1;
        scoreboard7.text = name2;
        scoreboard8.text = name3;
        scoreboard9.text = name4;
        scoreboard10.text = name5;
    }
}
