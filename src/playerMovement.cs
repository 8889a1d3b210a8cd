/*
 * Moves the CharacterController from the Horizontal and Vertical axes, then picks the speed for
 * the next frame from the held keys. It publishes sprinting as a static flag that the head-bob
 * script reads. SprintBlock is static so other scripts can forbid the straight full sprint, and
 * Start resets it.
 */
using UnityEngine;

public class playerMovement : MonoBehaviour
{
    public CharacterController controller;
    public float speed;
    public static bool SprintBlock;
    public static bool sprinting;

    // Start is called before the first frame update
    void Start()
    {
        SprintBlock = false;
    }

    // Update is called once per frame
    void Update()
    {
        //Movement
        float x = Input.GetAxis("Horizontal");
        float y = Input.GetAxis("Vertical");

        // Movement follows the object's facing; holding two axes gives a vector longer than one
        // (about 1.41 for x=1, y=1), and the speed table gives lower speeds for most two-key
        // combinations.
        Vector3 move = transform.right * x + transform.forward * y;

        // Uses the speed chosen on the previous frame, because speed is set after this call.
        controller.Move(move * speed * Time.deltaTime);

        //Movement Speed
        if (Input.GetKey(KeyCode.LeftShift))
        {
            if (Input.GetKey(KeyCode.S))
            {
                if (Input.GetKey(KeyCode.A) || Input.GetKey(KeyCode.D))
                {
                    speed = 2f;
                    sprinting = false;
                }
                else
                {
                    speed = 3f;
                    sprinting = false;
                }
            }
            else if (Input.GetKey(KeyCode.W))
            {
                if (Input.GetKey(KeyCode.A) || Input.GetKey(KeyCode.D))
                {
                    speed = 4f;
                    sprinting = true;
                }
                else
                {
                    if (!SprintBlock)
                    {
                        speed = 5.5f;
                        sprinting = true;
                    }
                    else
                    {
                        speed = 3f;
                        sprinting = false;
                    }
                }
            }
            else
            {
                speed = 3f;
                sprinting = false;
            }
        }
        else
        {
            // Without Shift: strafing together with W or S gives 2, anything else gives 3, and
            // sprinting is always false.
            if (Input.GetKey(KeyCode.A) || Input.GetKey(KeyCode.D))
            {
                if (Input.GetKey(KeyCode.W) || Input.GetKey(KeyCode.S))
                {
                    speed = 2f;
                    sprinting = false;
                }
                else
                {
                    speed = 3f;
                    sprinting = false;
                }
            }
            else
            {
                speed = 3f;
                sprinting = false;
            }
        }
    }
}
