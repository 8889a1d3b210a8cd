/*
 * Every frame, copies playerMovement.sprinting onto the runbob Animator by setting one trigger and
 * resetting the other, so a stale trigger can't fire after the state flips.
 */
using UnityEngine;

public class running : MonoBehaviour
{
    public Animator runbob;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if (playerMovement.sprinting == true)
        {
            runbob.SetTrigger("running");
            runbob.ResetTrigger("walking");
        }
        else
        {
            runbob.SetTrigger("walking");
            runbob.ResetTrigger("running");
        }
    }
}
