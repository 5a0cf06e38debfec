// Stand-in for Joystick, the on-screen stick script of a third-party joystick pack that no registry
// serves: the example sets Horizontal and Vertical from the player's typed input.
using UnityEngine;

public class Joystick : MonoBehaviour
{
    public float Horizontal;
    public float Vertical;
}
