/*
 * Runs a one-shot scare when the player enters this trigger volume: it shows LJ laughing and
 * starts the end coroutine, which stops all audio, switches to the cutscene camera and loads
 * Part_3. Once OnTriggerEnter sets volumeDown and pitching, Update lowers the ambience volume and
 * both laugh pitches every frame until the scene changes.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class LJtrigger : MonoBehaviour
{
    public GameObject LJ;
    public GameObject player;
    public GameObject cutsceneCam;
    public GameObject blocker;
    public Animator jackAnim;
    public AudioSource amb;
    public AudioSource kidLaugh;
    public AudioSource laugh;
    public float ambVol;
    public float kidPitch;
    public float LJpitch;
    public bool volumeDown;
    public bool triggered;
    public bool pitching;

    void Start()
    {
        ambVol = 0.5f;
        volumeDown = false;
        triggered = false;
        pitching = false;

        kidPitch = 1.1f;
        LJpitch = 1.0f;
    }

    void Update()
    {
        // Values are applied before they are adjusted below, so each change is heard on the next
        // frame.
        kidLaugh.pitch = kidPitch;
        laugh.pitch = LJpitch;

        amb.volume = ambVol;
        if (volumeDown)
        {
            ambVol -= 0.1f * Time.deltaTime;
        }
        if(pitching)
        {
            // Both pitches fall 0.1 per second, so over the 5.5 s before the sounds stop kidPitch
            // drops from 1.1 to about 0.55 and LJpitch from 1.0 to about 0.45.
            kidPitch -= 0.1f * Time.deltaTime;
            LJpitch -= 0.1f * Time.deltaTime;
        }
    }

    private void OnTriggerEnter(Collider other)
    {
        // triggered keeps a second entry from restarting the sequence.
        if (other.CompareTag("Player") && !triggered)
        {
            LJ.SetActive(true);
            jackAnim.SetTrigger("laughing");
            triggered = true;
            volumeDown = true;
            pitching = true;
            StartCoroutine(end());
            blocker.SetActive(true);
        }
    }

    /// <summary>
    /// The child laugh starts at 1 s, audio stops and the camera switches at 5.5 s, and Part_3
    /// loads at 8.5 s.
    /// </summary>
    IEnumerator end()
    {
        yield return new WaitForSeconds(1.0f);
        kidLaugh.Play();
        yield return new WaitForSeconds(4.5f);
        amb.Stop();
        kidLaugh.Stop();
        laugh.Stop();
        player.SetActive(false);
        cutsceneCam.SetActive(true);

        yield return new WaitForSeconds(3.0f);
        SceneManager.LoadScene("Part_3");
    }
}
