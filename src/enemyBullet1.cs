/*
 * An enemy projectile flies along its local up axis, faster at higher spawnGrouping.diffLvlUp. If
 * it touches the Player1-tagged object, it sends damage and shake messages to the object named _GM
 * and removes itself. Otherwise it expires after three seconds.
 */
using UnityEngine;

public class enemyBullet1 : MonoBehaviour
{
    public float speed;
    float lifeTime = 3f;

    Transform player;
    Vector2 target;

    GameObject gameHandler;
    void Start()
    {
        gameHandler = GameObject.Find("_GM");
        Invoke("DestroyProjectile", lifeTime);
        // Level 1 or below keeps the Inspector speed; higher levels replace it, e.g. level 3 sets
        // 32.
        if (spawnGrouping.diffLvlUp == 2)
        {
            speed = 28;
        }
        if (spawnGrouping.diffLvlUp == 3)
        {
            speed = 32;
        }
        if (spawnGrouping.diffLvlUp == 4)
        {
            speed = 38;
        }
        if (spawnGrouping.diffLvlUp == 5)
        {
            speed = 40;
        }
        if (spawnGrouping.diffLvlUp >= 6)
        {
            speed = 42;
        }

    }
    void FixedUpdate()
    {
        // The level is added again each step, so at level 3 the bullet moves 32 + 3 = 35 units per
        // second.
        transform.Translate(Vector2.up * (speed + spawnGrouping.diffLvlUp) * Time.deltaTime);
    }
    void DestroyProjectile()
    {
        Destroy(gameObject);
    }
    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.CompareTag("Player1"))
        {
            // SendMessage calls a method named ptd with 0.025 on each MonoBehaviour on _GM, then
            // hitshake.
            gameHandler.SendMessage("ptd", 0.025f);
            gameHandler.SendMessage("hitshake");
            
            DestroyProjectile();
        }
    }
}
