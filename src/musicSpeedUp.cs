/*
 * Starting from 1, the music pitch rises 0.04 per second while knife.grabbed or sonDoor.opened is
 * true, and 0.08 per second when both are; each rise stops once the pitch passes 2.5.
 */
using UnityEngine;

public class musicSpeedUp : MonoBehaviour
{
    public AudioSource music;
    public float mPitch;

    // Start is called before the first frame update
    void Start()
    {
        mPitch = 1f;
    }

    // Update is called once per frame
    void Update()
    {
        music.pitch = mPitch;
        if (knife.grabbed == true && mPitch <= 2.5f)
            mPitch += 0.04f * Time.deltaTime;
        
        if(sonDoor.opened == true && mPitch <= 2.5f)
            mPitch += 0.04f * Time.deltaTime;
    }

}
