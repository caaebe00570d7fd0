/*
 * Sets the camShake trigger on the Cam animator; the dash code calls shakeTheCam.
 */
using UnityEngine;

public class camShake : MonoBehaviour
{
    public Animator Cam;
    public void shakeTheCam()
    {
        Cam.SetTrigger("camShake");
    }
}
