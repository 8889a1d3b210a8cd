/*
 * Runs a one-shot jump scare when an object tagged Player enters. It hides LJ, flashes the
 * jumpscare object, raises the wall and plays the scare sound; the coroutine then silences the
 * ambience and slowly brings it back. Update writes ambVol to amb every frame, so volume changes
 * go through ambVol.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class scareTrigger : MonoBehaviour
{
    public GameObject LJ;
    public GameObject jumpscare;
    public GameObject wall;

    public bool triggered;
    public bool volumeUp;

    public AudioSource amb;
    public AudioSource laugh;
    public AudioSource scareSound;
    public AudioSource kidLaugh;

    public float ambVol;


    // Start is called before the first frame update
    void Start()
    {
        volumeUp = false;
        triggered = false;
        ambVol = .5f;
    }

    // Update is called once per frame
    void Update()
    {
        amb.volume = ambVol;
        // Fades in at 0.1 per second: from 0, the level passes 0.5 after about 5 seconds and then
        // stops rising.
        if(volumeUp == true && ambVol <= .5f)
        {
            ambVol += .1f * Time.deltaTime;
        }
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("Player") && triggered == false)
        {
            LJ.SetActive(false);
            jumpscare.SetActive(true);
            wall.SetActive(true);
            triggered = true;
            StartCoroutine(scareEnd());
            scareSound.Play();
        }
    }

    /// <summary>
    /// Timeline after entry: at 0.5 s the jumpscare hides, amb is muted and the laugh plays; at 1.5
    /// s amb resumes at pitch 0.85 and the fade starts; at 6.5 s the kid laugh plays.
    /// </summary>
    IEnumerator scareEnd()
    {
        yield return new WaitForSeconds(.5f);
        jumpscare.SetActive(false);
        ambVol = 0f;
        laugh.Play();
        yield return new WaitForSeconds(1f);
        amb.UnPause();
        amb.pitch = 0.85f;
        volumeUp = true;
        yield return new WaitForSeconds(5f);
        kidLaugh.Play();
        StopCoroutine(scareEnd());
    }
}
