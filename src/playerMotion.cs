/*
 * Moves a Rigidbody2D each physics step from joystick input. Speed is the base value plus 0.5 per
 * GameHandler moveSpdLVL, plus 0.75 per boost bought with MoveUpg.
 */
using UnityEngine;

public class playerMotion : MonoBehaviour
{
    public float moveSpeed;
    Rigidbody2D rb;
    Vector2 moveVelocity;
    static bool playerExists;
   float playerMoveUp;
   public static int playerMoveCost;
    public Joystick mover;
    public GameObject gm;
    // Start is called before the first frame update
    void Start()
    {
        rb = GetComponent<Rigidbody2D>();
        playerMoveUp = 0;
        // Static, so any new instance's Start resets the shared price to 250.
        playerMoveCost = 250;
        // Example: base 5 with moveSpdLVL 2 gives 5 + 0.5 × 2 = 6.
        moveSpeed = moveSpeed + 0.5f * gm.GetComponent<GameHandler>().moveSpdLVL;
    }
    void FixedUpdate()
    {
        Vector2 moveInput = new Vector2 (mover.Horizontal, mover.Vertical);
        moveVelocity = moveInput * (moveSpeed + playerMoveUp );
        // Inside FixedUpdate, Time.deltaTime returns the fixed timestep.
        rb.MovePosition(rb.position + moveVelocity * Time.deltaTime);
    }

    public void MoveUpg()
    {
        // Prices rise 250, 500, 750 and so on. With too few points nothing changes.
        if(moneyPoints.scoreValue >= playerMoveCost){
            playerMoveUp += 0.75f;
            moneyPoints.scoreValue -= playerMoveCost;
            playerMoveCost += 250;
            Debug.Log("speedboost");
        }

    }

}
