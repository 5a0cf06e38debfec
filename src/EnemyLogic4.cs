using UnityEngine;

/// <summary>
/// Four-shot variant of EnemyLogic3, reading SpawnGrouping4.diffLvlUp and with lower HP per level.
/// </summary>
public class EnemyLogic4 : MonoBehaviour
{

    //Movement
    public float speed;
    /// <summary>
    /// Enemies advance beyond this range; retreatDistance must be smaller for a hold band.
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
    public GameObject firePoint4;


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
    /// Added to the angle toward the player; 180 turns the sprite around to face it.
    /// </summary>
    [SerializeField]
    private float offset = 180f;

    // Start is called before the first frame update
    void Start()
    {
        // Base kill reward before the difficulty bonus added at death.
        pointsToAdd = 70;
        hitable = GetComponent<CapsuleCollider2D>();
        isDead = false;
        anim = GetComponent<Animator>();
        enemyColor = GetComponent<SpriteRenderer>();
        // Replaces the inspector reference; throws on the next line if no Player1 tagged object
        // exists.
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
        if (SpawnGrouping4.diffLvlUp == 1 && updatedToDiff == false)
        { // UPDATE SPEED TO VALUE FOR DIFFICULTY LEVEL 1 
            // At level 1 HP is 1, so the shield above does not appear.
            HP = 1;
            speed = 8f;
            startTimeBtwShots = 0.85f;
            // Locks in the stats from the first matching level; later level rises are ignored by
            // this enemy.
            updatedToDiff = true;
        }

        if (SpawnGrouping4.diffLvlUp == 2 && updatedToDiff == false)
        { // UPDATE SPEED TO VALUE FOR DIFFICULTY LEVEL 2
            HP = 2;
            speed = 9f;
            startTimeBtwShots = 0.8f;
            updatedToDiff = true;
        }

        if (SpawnGrouping4.diffLvlUp == 3 && updatedToDiff == false)
        { // UPDATE SPEED TO VALUE FOR DIFFICULTY LEVEL 3
            speed = 10f;
            startTimeBtwShots = 0.7f;
            HP = 2;
            updatedToDiff = true;
        }

        if (SpawnGrouping4.diffLvlUp == 4 && updatedToDiff == false)
        { // UPDATE SPEED TO VALUE FOR DIFFICULTY LEVEL 4
            speed = 11f;
            startTimeBtwShots = 0.6f;
            HP = 2;
            updatedToDiff = true;
        }

        if (SpawnGrouping4.diffLvlUp >= 5 && updatedToDiff == false)
        { // UPDATE SPEED TO VALUE FOR DIFFICULTY LEVEL 5+
            speed = 12f;
            startTimeBtwShots = 0.5f;
            // Level 0 or below matches no branch and keeps inspector values.
            HP = 3;
            updatedToDiff = true;
        }

        // Failsafe to not have enemies alive after the end of the game.
        if (GameHandler.gameHasEnded == true)
        {
            // Also removes dying enemies before their delayed destruction.
            Destroy(gameObject);
        }

        // ONLY RUNS IF THIS ENEMY IS ALIVE
        if (isDead == false)
        {
            // Code to make sure the enemy rotates with the player location
            Vector3 difference = player.transform.position - transform.position;
            float rotZ = Mathf.Atan2(difference.y, difference.x) * Mathf.Rad2Deg;
            transform.rotation = Quaternion.Euler(0f, 0f, rotZ + offset);
            //Code to make enemy move in Player's direction


            if (Vector2.Distance(transform.position, player1.position) > stoppingDistance)
            {
                // Only the approach adds GameHandler.difficultyInc; the retreat uses base speed.
                transform.position = Vector2.MoveTowards(transform.position, player1.position, (speed + GameHandler.difficultyInc) * Time.deltaTime);
            }

            else if (Vector2.Distance(transform.position, player1.position) < stoppingDistance && Vector2.Distance(transform.position, player1.position) > retreatDistance)
            {
                // Hold position; exactly at stoppingDistance no branch moves.
                transform.position = transform.position;
            }

            else if (Vector2.Distance(transform.position, player1.position) <= retreatDistance)
            {
                // Negative step moves directly away from the player.
                transform.position = Vector2.MoveTowards(transform.position, player1.position, -speed * Time.deltaTime);
            }

            if (timeBtwShots <= 0 && GameHandler.gameHasEnded == false)
            {
                // Axis-aligned square range test on x and y.
                if (player1.transform.position.x < transform.position.x + playerInRange && player1.transform.position.x > transform.position.x - playerInRange && player1.transform.position.y < transform.position.y + playerInRange && player1.transform.position.y > transform.position.y - playerInRange)
                {
                    Instantiate(projectile, firePoint.transform.position, firePoint.transform.rotation);
                    Instantiate(projectile, firePoint2.transform.position, firePoint2.transform.rotation);
                    Instantiate(projectile, firePoint3.transform.position, firePoint3.transform.rotation);
                    // All four fire points shoot together on each volley.
                    Instantiate(projectile, firePoint4.transform.position, firePoint4.transform.rotation);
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
                // Only exact zero kills; further hits push HP negative without scoring again.
                anim.SetTrigger("Died");
                // TURNS OFF CAPSULE COLLIDER AND STOP MOVEMENT
                hitable.enabled = false;
                isDead = true;
                //SCORE CODE START

                if (SpawnGrouping4.diffLvlUp == 1)
                {
                    // Bonus over 70 base: level 2 gives 80, level 6 or more gives 120.
                    pointsToAdd = 70;
                }
                if (SpawnGrouping4.diffLvlUp == 2)
                {
                    pointsToAdd = pointsToAdd + 10;
                }
                if (SpawnGrouping4.diffLvlUp == 3)
                {
                    pointsToAdd = pointsToAdd + 20;
                }
                if (SpawnGrouping4.diffLvlUp == 4)
                {
                    pointsToAdd = pointsToAdd + 30;
                }
                if (SpawnGrouping4.diffLvlUp == 5)
                {
                    pointsToAdd = pointsToAdd + 40;
                }
                if (SpawnGrouping4.diffLvlUp >= 6)
                {
                    pointsToAdd = pointsToAdd + 50;
                }

                // scoreValue can be spent; actualScore is kept as the final score.
                moneyPoints.scoreValue += pointsToAdd;
                moneyPoints.actualScore += pointsToAdd;
                Instantiate(addPointImage, firePoint.transform.position, Quaternion.identity);
                //SCORE CODE END
                Invoke("Destruction", 0.5f);
            }
        }
    }
    // DESTROY GAMEOBJECT
    void Destruction()
    {
        // Delayed by 0.5 seconds after death for the animation.
        Destroy(gameObject);
    }
}
