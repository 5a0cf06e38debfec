using UnityEngine;

/// <summary>
/// Ranged enemy that closes in, holds position, backs off and fires three projectiles at once; its
/// stats are set from SpawnGrouping3.diffLvlUp.
/// </summary>
public class EnemyLogic3 : MonoBehaviour
{

    //Movement
    public float speed;
    /// <summary>
    /// Beyond this distance the enemy advances; retreatDistance should be smaller so a hold band
    /// exists between them.
    /// </summary>
    public float stoppingDistance;
    public float retreatDistance;

    //Player
    [SerializeField]
    GameObject player;
    private Transform player1;

    //Shooting
    public float startTimeBtwShots;
    private float timeBtwShots;
    public GameObject projectile;
    public GameObject firePoint;
    public GameObject firePoint2;
    public GameObject firePoint3;


    //Public Variables
    public int HP;
    SpriteRenderer enemyColor;
    public float playerInRange;
    Animator anim;
    bool isDead;
    CapsuleCollider2D hitable;
    [HideInInspector]
    public int pointsToAdd;
    public GameObject addPointImage;
    bool updatedToDiff;

    // SHIELD
    public GameObject shield;

    /// <summary>
    /// Added to the angle toward the player, so 180 turns the sprite to face it.
    /// </summary>
    [SerializeField]
    private float offset = 180f;

    // Start is called before the first frame update
    void Start()
    {
        // Base kill reward; the death handler adds a bonus on top of this by difficulty.
        pointsToAdd = 70;
        hitable = GetComponent<CapsuleCollider2D>();
        isDead = false;
        anim = GetComponent<Animator>();
        enemyColor = GetComponent<SpriteRenderer>();
        // Overwrites any inspector value; if no object has the Player1 tag, the next line throws.
        player = GameObject.FindGameObjectWithTag("Player1");
        player1 = player.transform;
        timeBtwShots = startTimeBtwShots;
    }

    void FixedUpdate()
    {
        // SHIELD
        if (HP >= 2)
        {
            // Shown while HP is 2 or more, hidden once it drops below 2.
            shield.SetActive(true);
        }
        else
        {
            shield.SetActive(false);
        }
        // SHIELD END

        // DIFFICULTY FUNCTION START UPDATES ENEMY STATS ACCORDING TO DIFFICULTY LEVEL
        if (SpawnGrouping3.diffLvlUp == 1 && updatedToDiff == false)
        { // UPDATE SPEED TO VALUE FOR DIFFICULTY LEVEL 1 
            // updatedToDiff makes these stats apply once, from the level seen at the first frame
            // it matches; later level changes do not affect this enemy.
            HP = 2;
            speed = 8f;
            startTimeBtwShots = 0.85f;
            updatedToDiff = true;
        }

        if (SpawnGrouping3.diffLvlUp == 2 && updatedToDiff == false)
        { // UPDATE SPEED TO VALUE FOR DIFFICULTY LEVEL 2
            HP = 2;
            speed = 9f;
            startTimeBtwShots = 0.8f;
            updatedToDiff = true;
        }

        if (SpawnGrouping3.diffLvlUp == 3 && updatedToDiff == false)
        { // UPDATE SPEED TO VALUE FOR DIFFICULTY LEVEL 3
            // Level 3 and up raise HP to 3 and 4; level 0 or below leaves the inspector values in
            // place.
            speed = 10f;
            startTimeBtwShots = 0.7f;
            HP = 3;
            updatedToDiff = true;
        }

        if (SpawnGrouping3.diffLvlUp == 4 && updatedToDiff == false)
        { // UPDATE SPEED TO VALUE FOR DIFFICULTY LEVEL 4
            speed = 11f;
            startTimeBtwShots = 0.6f;
            HP = 3;
            updatedToDiff = true;
        }

        if (SpawnGrouping3.diffLvlUp >= 5 && updatedToDiff == false)
        { // UPDATE SPEED TO VALUE FOR DIFFICULTY LEVEL 5+
            speed = 12f;
            startTimeBtwShots = 0.5f;
            HP = 4;
            updatedToDiff = true;
        }

        // Failsafe to not have enemies alive after the end of the game.
        if (GameHandler.gameHasEnded == true)
        {
            // Runs before the alive check so enemies already dying are removed as well.
            Destroy(gameObject);
        }

        // ONLY RUNS IF THIS ENEMY IS ALIVE
        if (isDead == false)
        {
            // Code to make sure the enemy rotates with the player location
            Vector3 difference = player.transform.position - transform.position;
            // Angle to the player in degrees, e.g. a player straight above gives 90, rotated to
            // 270 by the offset.
            float rotZ = Mathf.Atan2(difference.y, difference.x) * Mathf.Rad2Deg;
            transform.rotation = Quaternion.Euler(0f, 0f, rotZ + offset);
            //Code to make enemy move in Player's direction
            if (Vector2.Distance(transform.position, player1.position) > stoppingDistance)
            {
                // Approach speed includes GameHandler.difficultyInc, but retreat below uses speed
                // alone.
                transform.position = Vector2.MoveTowards(transform.position, player1.position, (speed + GameHandler.difficultyInc) * Time.deltaTime);
            }

            else if (Vector2.Distance(transform.position, player1.position) < stoppingDistance && Vector2.Distance(transform.position, player1.position) > retreatDistance)
            {
                // Holding still; at exactly stoppingDistance no branch moves the enemy.
                transform.position = transform.position;
            }

            else if (Vector2.Distance(transform.position, player1.position) <= retreatDistance)
            {
                // A negative step makes MoveTowards move away from the player.
                transform.position = Vector2.MoveTowards(transform.position, player1.position, -speed * Time.deltaTime);
            }

            // The timer only counts down while not ready, so it stays at or below zero until the
            // player is in range.
            if (timeBtwShots <= 0 && GameHandler.gameHasEnded == false)
            {
                // Square range check: the player must be within playerInRange on both x and y, not
                // a circle.
                if (player1.transform.position.x < transform.position.x + playerInRange && player1.transform.position.x > transform.position.x - playerInRange && player1.transform.position.y < transform.position.y + playerInRange && player1.transform.position.y > transform.position.y - playerInRange)
                {
                    Instantiate(projectile, firePoint.transform.position, firePoint.transform.rotation);
                    Instantiate(projectile, firePoint2.transform.position, firePoint2.transform.rotation);
                    Instantiate(projectile, firePoint3.transform.position, firePoint3.transform.rotation);
                    // Reloads from startTimeBtwShots, which the difficulty block may have changed
                    // after Start.
                    timeBtwShots = startTimeBtwShots;
                }
            }
            else
            {
                timeBtwShots -= Time.deltaTime;
            }
        }
        // IF THIS ENEMY IS DEAD STOP ALL MOVEMENT
    }

    // HAS HAPPENED TO BE HIT BY ANOTHER GAME OBJECT 
    void OnTriggerEnter2D(Collider2D collision)
    {
        // IF THIS ENEMY GOT HIT BY A BULLET
        if (collision.gameObject.tag.Equals("Bullets"))
        {
            // DECREASE THIS ENEMIES HEALTH
            HP = HP - 1;
            // DESTROY THE BULLET
            Destroy(collision.gameObject);
            // IF HP == 0 OF THIS ENEMY IT IS DEAD
            if (HP == 0)
            {
                // Only exactly zero triggers death; hits after that drive HP negative and never
                // repeat the kill.
                anim.SetTrigger("Died");
                // TURNS OFF CAPSULE COLLIDER AND STOP MOVEMENT
                hitable.enabled = false;
                // Stops movement and shooting in FixedUpdate while the death animation plays.
                isDead = true;
                //SCORE CODE START

                if (SpawnGrouping3.diffLvlUp == 1)
                {
                    // Bonus adds to the 70 base, e.g. level 3 gives 90 and level 6 or more gives
                    // 120.
                    pointsToAdd = 70;
                }
                if (SpawnGrouping3.diffLvlUp == 2)
                {
                    pointsToAdd = pointsToAdd + 10;
                }
                if (SpawnGrouping3.diffLvlUp == 3)
                {
                    pointsToAdd = pointsToAdd + 20;
                }
                if (SpawnGrouping3.diffLvlUp == 4)
                {
                    pointsToAdd = pointsToAdd + 30;
                }
                if (SpawnGrouping3.diffLvlUp == 5)
                {
                    pointsToAdd = pointsToAdd + 40;
                }
                if (SpawnGrouping3.diffLvlUp >= 6)
                {
                    pointsToAdd = pointsToAdd + 50;
                }

                // scoreValue is spendable in RegenIncrease; actualScore is the final score and
                // becomes store credit.
                moneyPoints.scoreValue += pointsToAdd;
                moneyPoints.actualScore += pointsToAdd;
                // The score popup appears at the first fire point.
                Instantiate(addPointImage, firePoint.transform.position, Quaternion.identity);
                //SCORE CODE END
                Invoke("Destruction", 0.5f);
            }
        }
    }
    // DESTROY GAMEOBJECT
    void Destruction()
    {
        // Called 0.5 seconds after death so the Died animation can be seen.
        Destroy(gameObject);
    }
}
