/*
 * Hides menu at Start and shows it again 2 s later, so the menu appears after a short delay.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class fadein : MonoBehaviour
{   
    public GameObject menu;
    void Start(){
        menu.active = false;
        StartCoroutine(showMenu());
    }

    void Update(){

    }

    IEnumerator showMenu(){
        yield return new WaitForSeconds(2);
        menu.active = true;
    }
}
