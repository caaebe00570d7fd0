using UnityEngine;

public class potionfloat : MonoBehaviour
{
    public float amplitude;
    public float speed;

    private float tempVal;
    private Vector3 tempPos;
    // Start is called before the first frame update
    void Start()
    {
        tempVal = transform.position.y;
        tempPos = transform.position;
    }

    // Update is called once per frame
    void Update()
    {
        // Bobs around the starting height: amplitude 0.2 gives a range of ±0.2, and speed 2 gives
        // a period of π seconds.
        tempPos.y = tempVal + amplitude * Mathf.Sin(speed * Time.time);
        transform.position = tempPos;
    }
}
