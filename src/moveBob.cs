/*
 * Tilts the view with a camera-bob animator driven by the strafe keys: A alone requests left, D
 * alone right, and both or neither center. When settings.isBobOn is false it always requests
 * center.
 */
using UnityEngine;

public class moveBob : MonoBehaviour
{
    public Animator movementBob;

    // Start is called before the first frame update
    void Start()
    {
        // Starts centered with no side trigger pending.
        movementBob.SetTrigger("center");
        movementBob.ResetTrigger("left");
        movementBob.ResetTrigger("right");
    }

    // Update is called once per frame
    void Update()
    {
        // Every branch sets exactly one of the three triggers and resets the other two, so a
        // trigger left from an earlier frame cannot fire a wrong transition.
        if (settings.isBobOn == true)
        {
            if (Input.GetKey(KeyCode.A))
            {
                // Holding A and D together cancels out to center.
                if (Input.GetKey(KeyCode.D))
                {
                    movementBob.SetTrigger("center");
                    movementBob.ResetTrigger("left");
                    movementBob.ResetTrigger("right");
                }
                else
                {
                    movementBob.ResetTrigger("center");
                    movementBob.SetTrigger("left");
                    movementBob.ResetTrigger("right");
                }
            }
            else if (Input.GetKey(KeyCode.D))
            {
                movementBob.ResetTrigger("center");
                movementBob.ResetTrigger("left");
                movementBob.SetTrigger("right");
            }
            else
            {
                movementBob.SetTrigger("center");
                movementBob.ResetTrigger("left");
                movementBob.ResetTrigger("right");
            }
        }
        else
        {
            movementBob.SetTrigger("center");
            movementBob.ResetTrigger("left");
            movementBob.ResetTrigger("right");
        }
    }
}
