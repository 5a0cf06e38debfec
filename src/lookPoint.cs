using UnityEngine;

/// <summary>
/// Puts this object at the player's position offset by the look joystick, giving an aim point at
/// most one unit away on each axis.
/// </summary>
public class lookPoint : MonoBehaviour
{
    public Joystick looking;
    Transform mine;
    public GameObject playerLook;
    float playerLookx;
    Transform playerLookSpot;
    

    void Start()
    {
        playerLookSpot = playerLook.GetComponent<Transform>();
        mine = GetComponent<Transform>();
    }

    void FixedUpdate()
    {
        playerLookx = playerLookSpot.position.x;

        // Any push moves the point; with the stick released it stays where it last was.
        if (looking.Vertical != 0 || looking.Horizontal != 0)
        {
            mine.position = new Vector3(playerLookSpot.position.x + looking.Horizontal, playerLookSpot.position.y + looking.Vertical, 0);
        }



    }
}
