using UnityEngine;

public class trapspike : MonoBehaviour
{
    public GameObject spiking;
    public float timing;
    private float nextSwitch;
    public bool tang = false;

    public AudioSource spikeSound;
    // Start is called before the first frame update
    void Start()
    {
        nextSwitch = timing;
    }

    // Update is called once per frame
    void Update()
    {
        // Spiking is shown with sound when one period expires and hidden when the next one does.
        // The first branch pushes nextSwitch ahead, so both cannot fire in one frame.
        if ((nextSwitch - Time.time) <= 0 && tang == false)
        {
            spiking.SetActive(true);
            nextSwitch = Time.time + timing;
            tang = true;
            spikeSound.Play();
        }
        if ((nextSwitch - Time.time) <= 0 && tang == true)
        {
            spiking.SetActive(false);
            nextSwitch = Time.time + timing;
            tang = false;
        }
    }
}
