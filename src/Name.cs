/*
 * Copies the typed username into a static so that other scripts, such as ScoreBoard, can read it
 * later.
 */
using UnityEngine;

using TMPro;
using UnityEngine.UI;

public class Name : MonoBehaviour
{

    public InputField username;
    public static string name;

    public void Login()
    {
        name= username.text;
    }

    public void ClearForm()
    {
        username.text = "";
    }
}
