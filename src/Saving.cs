/*
 * Persists the five-entry scoreboard through PlayerPrefs. Start loads names and times into the
 * ScoreBoard statics once per run, guarded by the static save flag, so revisiting the scene does
 * not overwrite entries changed since then. saveScore writes the statics back. Missing time keys
 * default to 9999, the value ScoreBoard uses for an empty slot.
 */
using UnityEngine;

public class Saving : MonoBehaviour
{
    public static int save = 0;
    // Use this for initialization
    void Start()
    {
        if (save == 0)
        {
            ScoreBoard.name1 = PlayerPrefs.GetString("saveName1");
            ScoreBoard.name2 = PlayerPrefs.GetString("saveName2");
            ScoreBoard.name3 = PlayerPrefs.GetString("saveName3");
            ScoreBoard.name4 = PlayerPrefs.GetString("saveName4");
            ScoreBoard.name5 = PlayerPrefs.GetString("saveName5");

            ScoreBoard.oldscore1 = PlayerPrefs.GetFloat("saveOldscore1", 9999f);
            ScoreBoard.oldscore2 = PlayerPrefs.GetFloat("saveOldscore2", 9999f);
            ScoreBoard.oldscore3 = PlayerPrefs.GetFloat("saveOldscore3", 9999f);
            ScoreBoard.oldscore4 = PlayerPrefs.GetFloat("saveOldscore4", 9999f);
            ScoreBoard.oldscore5 = PlayerPrefs.GetFloat("saveOldscore5", 9999f);

            save = 1;
        }
    }

    // Update is called once per frame
    void Update()
    {

    }
    public void saveScore()
    {
        PlayerPrefs.SetFloat("saveOldscore1", ScoreBoard.oldscore1);
        PlayerPrefs.SetFloat("saveOldscore2", ScoreBoard.oldscore2);
        PlayerPrefs.SetFloat("saveOldscore3", ScoreBoard.oldscore3);
        PlayerPrefs.SetFloat("saveOldscore4", ScoreBoard.oldscore4);
        PlayerPrefs.SetFloat("saveOldscore5", ScoreBoard.oldscore5);

        // A null name is stored as an empty string, so an unfilled slot loads back as empty.
        PlayerPrefs.SetString("saveName1", ScoreBoard.name1 ?? "");
        PlayerPrefs.SetString("saveName2", ScoreBoard.name2 ?? "");
        PlayerPrefs.SetString("saveName3", ScoreBoard.name3 ?? "");
        PlayerPrefs.SetString("saveName4", ScoreBoard.name4 ?? "");
        PlayerPrefs.SetString("saveName5", ScoreBoard.name5 ?? "");

    }
}
