/*
 * Moves a projectile along its local up axis at speed units per second; lifeTime seconds after
 * Start it spawns destroyEffect at its own position and rotation and removes itself.
 */
using UnityEngine;

public class Bullet : MonoBehaviour
{
    public float speed = 20f;
    public float lifeTime;
    public GameObject destroyEffect;

    public void Start()
    {
        Invoke("DestroyProjectile", lifeTime);
    }

    // Update is called once per frame
    void Update()
    {
        transform.Translate(Vector2.up * speed * Time.deltaTime);

    }
    void DestroyProjectile()
    {

        Instantiate(destroyEffect, transform.position, transform.rotation);
        Destroy(gameObject);
    }




}
