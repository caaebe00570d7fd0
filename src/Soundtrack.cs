/*
 * Plays music from this object's AudioSource through a static source and a flag shared across
 * scenes. Awake keeps the object alive across loads when the flag is 0, 2 or 4, and resets it to
 * 0. Update destroys the object when the flag is 1 or 3.
 */
using UnityEngine;

public class Soundtrack : MonoBehaviour
{
    /// <summary>
    /// Static, so each new Soundtrack's Awake replaces it.
    /// </summary>
    public static AudioSource source;
    public static int isPlayingSound;

    void Awake()
    {
        source = GetComponent<AudioSource>();

        if (isPlayingSound == 0 || isPlayingSound == 4 || isPlayingSound == 2)
        {
            isPlayingSound = 0;
            DontDestroyOnLoad(source.gameObject);
        }
    }

    // Start is called before the first frame update
    void Start()
    {
        source.Play();
    }

    // Update is called once per frame
    void Update()
    {
        if (isPlayingSound == 1)
        {
            Destroy(source.gameObject);
            source.Stop();
            isPlayingSound = 0;
        }
        if (isPlayingSound == 3)
        {
            Destroy(source.gameObject);
            source.Stop();
        }
    }

}
