/*
 * Once game time passes two seconds, spawns one enemyGreenArmor1 every spawnRate seconds.
 */
using UnityEngine;

public class enemySpawnin : MonoBehaviour
{
    public GameObject enemyGreenArmor1;
    float randX;
    Vector2 whereToSpawn;

    public float spawnRate;
    float nextSpawn = 2.0f;
    float randY;

    void Start()
    {

    }

    void Update()
    {
        if (Time.time > nextSpawn)
        {
            // Each spawn lands at a random point with x in -16 to 58 and y in -13 to 27.
            nextSpawn = Time.time + spawnRate;
            randX = Random.Range(-16f, 58);
            randY = Random.Range(-13, 27f);
            whereToSpawn = new Vector2(randX, randY);
            Instantiate(enemyGreenArmor1, whereToSpawn, Quaternion.identity);

        }

    }
}
