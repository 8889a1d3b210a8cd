/*
 * Fades the walking and running footstep sounds in and out by volume. Each frame the stored levels
 * are applied and then raised or lowered by deltaTime, depending on the movement keys and
 * playerMovement.sprinting.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class footsteps : MonoBehaviour
{
    public AudioSource footstep;
    public AudioSource footstepRun;
    public float ftvolume;
    public float ftvolumeRun;

    void Start()
    {
        ftvolume = 0.0f;
        ftvolumeRun = 0.0f;
    }

    // Update is called once per frame
    void Update()
    {
        // Applied before the adjustments below, so each frame plays the level computed on the
        // previous frame.
        footstep.volume = ftvolume;
        footstepRun.volume = ftvolumeRun;


        if (Input.GetKey(KeyCode.W) || Input.GetKey(KeyCode.A) || Input.GetKey(KeyCode.D) || Input.GetKey(KeyCode.S))
        {
            if (playerMovement.sprinting)
            {
                // The bound is checked before adding, so a level can pass 0.35 by one frame's
                // step. From zero, the run volume reaches it in about 1.75 s.
                if(ftvolumeRun <= 0.35f)
                {
                    ftvolumeRun += 0.2f * Time.deltaTime;
                }
                if(ftvolume >= 0)
                {
                    ftvolume -= 0.5f * Time.deltaTime;
                }
            }
            else
            {
                // From zero the walk volume reaches 0.2 in about one second; sprinting or
                // releasing the keys fades it at 0.5 per second.
                if(ftvolume <= 0.2f)
                {
                    ftvolume += 0.2f * Time.deltaTime;
                }
                if(ftvolumeRun >= 0)
                {
                    ftvolumeRun -= 0.5f * Time.deltaTime;
                }
            }
        }
        else
        {
            if(ftvolume >= 0)
            {
                ftvolume -= 0.5f * Time.deltaTime;
            }
            if(ftvolumeRun >= 0)
            {
                ftvolumeRun -= 0.5f * Time.deltaTime;
            }
        }
    }


}
