/*
 * Drives the flashlight bob animator from the movement keys: any of W, A, S or D sets running, at
 * a speed chosen by playerMovement.sprinting, otherwise idle is set.
 */
using UnityEngine;

public class flashlightBob : MonoBehaviour
{
    public Animator flashlightbobbing;
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if(Input.GetKey(KeyCode.W) || Input.GetKey(KeyCode.S) || Input.GetKey(KeyCode.A) || Input.GetKey(KeyCode.D))
        {
            if (playerMovement.sprinting)
            {
                flashlightbobbing.speed = 0.5f;
            }
            else
            {
                flashlightbobbing.speed = 0.2f;
            }
            flashlightbobbing.SetTrigger("running");
            // The opposite trigger is reset so only one request is pending at a time.
            flashlightbobbing.ResetTrigger("idle");
        }
        else
        {
            flashlightbobbing.SetTrigger("idle");
            flashlightbobbing.ResetTrigger("running");
        }

        // Runs after the branch above, so while the animator is still in idle the speed is 0.5,
        // even when walking chose 0.2.
        if (flashlightbobbing.GetCurrentAnimatorStateInfo(0).IsName("idle"))
        {
            flashlightbobbing.speed = 0.5f;
        }
    }
}
