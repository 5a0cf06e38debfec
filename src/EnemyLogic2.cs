/*
 * Runs one enemy that chases the Player1-tagged object and fires two projectiles per volley. On
 * its first physics step it takes HP, speed and shot interval from SpawnGrouping2.diffLvlUp. Then,
 * each step while alive, it faces the player, approaches, holds or backs off by distance, and
 * counts down to the next volley. Bullets-tagged hits cost one HP each. At zero it stops, pays
 * score into moneyPoints and removes itself after half a second. Once GameHandler.gameHasEnded is
 * true, it destroys itself.
 */
using UnityEngine;

public class EnemyLogic2 : MonoBehaviour
{

    public float speed = 0f;

    public float stoppingDistance;
    public float retreatDistance;

    [SerializeField]
    GameObject player;

    Transform player1; 
    public float startTimeBtwShots;
    float timeBtwShots;
    /// <summary>
    /// Degrees added to the angle toward the player; with 180, a player straight to the right
    /// (angle 0) gives a Z rotation of 180.
    /// </summary>
    [SerializeField]
    float offset = 180f;
    public GameObject projectile;
    public GameObject firePoint;
    public GameObject firePoint2;
    public int HP = 0;
    SpriteRenderer enemyColor;

    /// <summary>
    /// Half-width of the square around this enemy that the player must be strictly inside for a
    /// volley to fire.
    /// </summary>
    public float playerInRange;
    
    private Animator anim;
    private bool isDead;
    private CapsuleCollider2D hitable;
    /// <summary>
    /// Score paid on death; Start sets 50 and the death handler adjusts it by level.
    /// </summary>
    [HideInInspector]
    public int pointsToAdd;
    public GameObject addPointImage;
    /// <summary>
    /// Lets the level block below run once; while diffLvlUp is 0 or below, no case matches and the
    /// flag stays false.
    /// </summary>
    bool updatedToDiff = false;
    public GameObject shield;
    void Start()
    {
        pointsToAdd = 50;
        hitable = GetComponent<CapsuleCollider2D>();
        isDead = false;
        anim = GetComponent<Animator>();
        enemyColor = GetComponent<SpriteRenderer>();
        player = GameObject.FindGameObjectWithTag("Player1");
        player1 = player.transform;
        timeBtwShots = startTimeBtwShots;

    }

    void FixedUpdate()
    {
        // The shield shows while HP is 2 or more and hides below that. At level 1, HP is 1, so the
        // shield stays off there.
        if (HP >= 2)
        {
            shield.SetActive(true);
        }
        else
        {
            shield.SetActive(false);
        }

        // Runs on the first physics step after Start and overwrites the Inspector HP, speed and
        // shot interval; level 5 and above share one row. The shield check above runs first, so
        // the shield reflects the new HP only from the next step.
        if (SpawnGrouping2.diffLvlUp == 1 && updatedToDiff == false)
        {
            HP = 1;
            speed = 8f;
            startTimeBtwShots = 0.85f;
            updatedToDiff = true;
        }
        if (SpawnGrouping2.diffLvlUp == 2 && updatedToDiff == false)
        {
            HP = 2;
            speed = 9f;
            startTimeBtwShots = 0.80f;
            updatedToDiff = true;
        }
        if (SpawnGrouping2.diffLvlUp == 3 && updatedToDiff == false)
        {
            speed = 10f;
            startTimeBtwShots = 0.70f;
            HP = 2;
            updatedToDiff = true;
        }
        if (SpawnGrouping2.diffLvlUp == 4 && updatedToDiff == false)
        {
            speed = 11f;
            startTimeBtwShots = 0.60f;
            HP = 2;
            updatedToDiff = true;
        }
        if (SpawnGrouping2.diffLvlUp >= 5 && updatedToDiff == false)
        {
            speed = 12f;
            startTimeBtwShots = 0.50f;
            HP = 3;
            updatedToDiff = true;
        }
        // Destroy takes effect at the end of the frame, so the rest of this step still runs.
        if (GameHandler.gameHasEnded == true)
        {
            Destroy(gameObject);

        }
        if (!isDead)
        {
            Vector3 difference = player.transform.position - transform.position;
            float rotZ = Mathf.Atan2(difference.y, difference.x) * Mathf.Rad2Deg;
            transform.rotation = Quaternion.Euler(0.0f, 0.0f, rotZ + offset);

            // Outside stoppingDistance the enemy approaches at speed plus
            // GameHandler.difficultyInc. Inside retreatDistance, MoveTowards with a negative step
            // moves it straight away at speed alone. In FixedUpdate, Time.deltaTime is the fixed
            // step.
            if (Vector2.Distance(transform.position, player1.position) > stoppingDistance)
            {
                transform.position = Vector2.MoveTowards(transform.position, player1.position, (speed + GameHandler.difficultyInc) * Time.deltaTime);
            }
            else if (Vector2.Distance(transform.position, player1.position) < stoppingDistance && Vector2.Distance(transform.position, player1.position) > retreatDistance)
            {
                transform.position = transform.position;
            }
            else if (Vector2.Distance(transform.position, player1.position) <= retreatDistance)
            {
                transform.position = Vector2.MoveTowards(transform.position, player1.position, -speed * Time.deltaTime);
            }

            // At zero the timer stops counting and waits, so a volley fires on the first step the
            // player is in range; the timer then restarts from startTimeBtwShots.
            if (timeBtwShots <= 0 && GameHandler.gameHasEnded == false)
            {

                if (player1.transform.position.x < transform.position.x + playerInRange & player1.transform.position.x > transform.position.x - playerInRange && player1.transform.position.y < transform.position.y + playerInRange & player1.transform.position.y > transform.position.y - playerInRange)
                {
                    Instantiate(projectile, firePoint.transform.position, firePoint.transform.rotation);
                    Instantiate(projectile, firePoint2.transform.position, firePoint2.transform.rotation);
                    timeBtwShots = startTimeBtwShots;
                }
            }
            else
            {
                timeBtwShots -= Time.deltaTime;
            }

        }
    }
    void OnTriggerEnter2D(Collider2D collision)
    {
        // Any trigger contact while HP is at least 1 clears a pending Died trigger, before the tag
        // is checked.
        if(HP >= 1)
        {
            anim.ResetTrigger("Died");
        }
        if (collision.gameObject.tag.Equals("Bullets"))
        {
            HP -= 1;
            Destroy(collision.gameObject);
            // Death needs HP to reach exactly 0. Disabling the collider stops further hits, and
            // isDead halts movement and shooting.
            if (HP == 0)
            {
                hitable.enabled = false;
                isDead = true;
                anim.SetTrigger("Died");

                // Worked payouts are 60 at level 1, then 50 + 10 = 60 at level 2, 70 at level 3,
                // 80 at level 4, 90 at level 5 and 100 from level 6.
                if (SpawnGrouping2.diffLvlUp == 1)
                {
                    pointsToAdd = 60;
                }
                if (SpawnGrouping2.diffLvlUp == 2)
                {
                    pointsToAdd += 10;
                }
                if (SpawnGrouping2.diffLvlUp == 3)
                {
                    pointsToAdd += 20;
                }
                if (SpawnGrouping2.diffLvlUp == 4)
                {
                    pointsToAdd += 30;
                }
                if (SpawnGrouping2.diffLvlUp == 5)
                {
                    pointsToAdd += 40;
                }
                if (SpawnGrouping2.diffLvlUp >= 6)
                {
                    pointsToAdd += 50;
                }
                moneyPoints.scoreValue += pointsToAdd;
                moneyPoints.actualScore += pointsToAdd;
                Instantiate(addPointImage, firePoint.transform.position, Quaternion.identity);
                // The object stays 0.5 s after Died is set, then Destruction removes it.
                Invoke("Destruction", 0.5f);
            }
        }

    }
    void Destruction()
    {
        Destroy(gameObject);
    }
}
