/*
 * Runs a tougher enemy that fires five projectiles per volley, one from each fire point. It is
 * scaled by SpawnGrouping5.diffLvlUp. On its first physics step it takes HP, speed and shot
 * interval from that level. Then, each step while alive, it turns toward the Player1-tagged
 * object, chases, holds or retreats by distance, and fires when its timer is spent and the player
 * is close. Each Bullets-tagged hit costs one HP. Reaching zero disables the collider, pays score
 * into moneyPoints and removes the enemy half a second later. Once GameHandler.gameHasEnded is
 * true, the enemy destroys itself.
 */
using UnityEngine;

public class EnemyLogic5 : MonoBehaviour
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
    /// Degrees added to the angle toward the player; with 180, a player straight above (angle 90)
    /// gives a Z rotation of 270.
    /// </summary>
    [SerializeField]
    float offset = 180f;
    public GameObject projectile;
    public GameObject firePoint;
    public GameObject firePoint2;
    public GameObject firePoint3;
    public GameObject firePoint4;
    public GameObject firePoint5;
    public int HP = 0;
    private SpriteRenderer enemyColor;
    /// <summary>
    /// Half-width of the axis-aligned square the player must be strictly inside for a volley.
    /// </summary>
    public float playerInRange;
    private Animator anim;
    private bool isDead;
    private CapsuleCollider2D hitable;
    /// <summary>
    /// Score paid on death; Start sets 90 and the death handler adjusts it by level.
    /// </summary>
    [HideInInspector]
    public int pointsToAdd;
    public GameObject addPointImage;
    /// <summary>
    /// Makes the level block run a single time per enemy. If diffLvlUp is 0 or below, nothing
    /// matches and the Inspector values stay.
    /// </summary>
    bool updatedToDiff = false;
    public GameObject shield;


    // Start is called before the first frame update
    void Start()
    {
        pointsToAdd = 90;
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

        // The shield shows while HP is 2 or more and hides again when HP drops below 2.
        if (HP >= 2)
        {
            shield.SetActive(true);
        }
        else
        {
            shield.SetActive(false);
        }
        // Applied on the first physics step after Start, replacing the Inspector values. HP runs
        // 2, 2, 3, 3 and then 4 from level 5 on, while the shot interval falls from 0.7 to 0.4 s.
        // The shield check above sees the old HP on this first step.
        if (SpawnGrouping5.diffLvlUp == 1 && updatedToDiff == false)
        {
            HP = 2;
            speed = 8f;
            startTimeBtwShots = 0.7f;
            updatedToDiff = true;
        }
        if (SpawnGrouping5.diffLvlUp == 2 && updatedToDiff == false)
        {
            HP = 2;
            speed = 9f;
            startTimeBtwShots = 0.6f;
            updatedToDiff = true;
        }
        if (SpawnGrouping5.diffLvlUp == 3 && updatedToDiff == false)
        {
            speed = 10f;
            startTimeBtwShots = 0.55f;
            HP = 3;
            updatedToDiff = true;
        }
        if (SpawnGrouping5.diffLvlUp == 4 && updatedToDiff == false)
        {
            speed = 11f;
            startTimeBtwShots = 0.50f;
            HP = 3;
            updatedToDiff = true;
        }
        if (SpawnGrouping5.diffLvlUp >= 5 && updatedToDiff == false)
        {
            speed = 13f;
            startTimeBtwShots = 0.40f;
            HP = 4;
            updatedToDiff = true;
        }
        // Destroy is deferred to the end of the frame, so movement and shooting below still run
        // this step.
        if (GameHandler.gameHasEnded == true)
        {
            Destroy(gameObject);

        }
        if (!isDead)
        {
            Vector3 difference = player.transform.position - transform.position;
            // Atan2 yields the angle from this enemy to the player in degrees; offset is added
            // before it becomes the Z rotation.
            float rotZ = Mathf.Atan2(difference.y, difference.x) * Mathf.Rad2Deg;
            transform.rotation = Quaternion.Euler(0.0f, 0.0f, rotZ + offset);

            // Beyond stoppingDistance the step is (speed + GameHandler.difficultyInc) × fixed
            // step. Within retreatDistance a negative step moves the enemy straight away, using
            // speed alone.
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

            // A spent timer stays at or below zero until the player is in range, so the volley
            // fires as soon as they are. After the game ends the timer keeps counting instead.
            if (timeBtwShots <= 0 && GameHandler.gameHasEnded == false)
            {

                if (player1.transform.position.x < transform.position.x + playerInRange & player1.transform.position.x > transform.position.x - playerInRange && player1.transform.position.y < transform.position.y + playerInRange & player1.transform.position.y > transform.position.y - playerInRange)
                {
                    // All five projectiles spawn in the same step at their fire points' positions
                    // and rotations.
                    Instantiate(projectile, firePoint.transform.position, firePoint.transform.rotation);
                    Instantiate(projectile, firePoint2.transform.position, firePoint2.transform.rotation);
                    Instantiate(projectile, firePoint3.transform.position, firePoint3.transform.rotation);
                    Instantiate(projectile, firePoint4.transform.position, firePoint4.transform.rotation);
                    Instantiate(projectile, firePoint5.transform.position, firePoint5.transform.rotation);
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
        if (collision.gameObject.tag.Equals("Bullets"))
        {
            HP -= 1;
            Destroy(collision.gameObject);
            // Death needs HP to land exactly on 0. Disabling the collider ends further hits, and
            // isDead freezes the enemy in FixedUpdate.
            if (HP == 0)
            {
                anim.SetTrigger("Died");
                hitable.enabled = false;
                isDead = true;
                // Worked payouts: level 1 gives 90. Each higher level adds 10 to the starting 90,
                // so every level from 2 upward gives 100.
                if(SpawnGrouping5.diffLvlUp == 1)
                {
                    pointsToAdd = 90;
                }
                if(SpawnGrouping5.diffLvlUp == 2)
                {
                    pointsToAdd +=10;
                }
                if(SpawnGrouping5.diffLvlUp == 3)
                {
                    pointsToAdd +=10;
                }
                if(SpawnGrouping5.diffLvlUp == 4)
                {
                    pointsToAdd += 10;
                }
                if(SpawnGrouping5.diffLvlUp == 5)
                {
                    pointsToAdd += 10;
                }
                if(SpawnGrouping5.diffLvlUp >= 6)
                {
                    pointsToAdd += 10;
                }
                moneyPoints.scoreValue += pointsToAdd;
                moneyPoints.actualScore += pointsToAdd;
                Instantiate(addPointImage, firePoint.transform.position, Quaternion.identity);
                // The object stays for 0.5 s after Died is set, then Destruction removes it.
                Invoke("Destruction", 0.5f);
            }
        }

    }
    void Destruction()
    {
        Destroy(gameObject);
    }
}
