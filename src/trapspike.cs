using UnityEngine;

public class trapspike : MonoBehaviour
{
    public GameObject spiking;
    public float timing;
    private float timee;
    public bool tang = false;

    public AudioSource spikeSound;
    // Start is called before the first frame update
    void Start()
    {
        timee = timing;
    }

    // Update is called once per frame
    void Update()
    {
        // Spiking is shown with sound when one period expires and hidden when the next one does.
        // The first branch pushes timee ahead, so both cannot fire in one frame.
        if ((timee - Time.time) <= 0 && tang == false)
        {
            spiking.SetActive(true);
            timee = Time.time + timing;
            tang = true;
            spikeSound.Play();
        }
        if ((timee - Time.time) <= 0 && tang == true)
        {
            spiking.SetActive(false);
            timee = Time.time + timing;
            tang = false;
        }
    }
}
