/*
 * Spawns the enemy prefab every spawnRate seconds at a world x drawn from [-20, 20] and at this
 * object's y. Because nextspawn starts at 0, the first spawn happens on the first frame where
 * Time.time exceeds 0.
 */
using UnityEngine;


public class enemyspawn : MonoBehaviour {
    public GameObject enemy;
    private float randX;
    Vector2 whereToSpawn;
    public float spawnRate = 10f;
    float nextspawn = 0.0f;

    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
        if (Time.time > nextspawn)
        {
            nextspawn = Time.time + spawnRate;

            randX = UnityEngine.Random.Range(-20f, 20f);
            whereToSpawn = new Vector2(randX,transform.position.y);
            Instantiate(enemy, whereToSpawn, Quaternion.identity);
        }
    }
}
