/*
 * Final music box interaction: while the camera is in range, holding E winds the box, which fades
 * the music in, runs the handle animation and adds to timer. Releasing E or stepping away fades
 * the music out and stops the handle. When the wound time reaches timeUntilScare, the box locks,
 * the door opens and the jackBehind cutscene starts. The end coroutine then shows jack, blacks out
 * the screen, shows the final text and loads the credits scene. disable and triggered keep this
 * ending from running twice.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using TMPro;

public class musicBoxEnd : MonoBehaviour
{
    public AudioSource music;
    public AudioSource openSound;
    public float mvolume;
    public float timer;
    public Animator handle;
    public Animator door;
    public Animator cutscene;
    public Animator jackAnim;
    public GameObject player;
    public GameObject cutsceneCam;
    public GameObject jack;
    public GameObject blackscreen;
    public GameObject rainAMB;
    public GameObject fxMove;
    public GameObject pauseBlocker;
    public GameObject finalText;
    public bool interact;
    public bool disable;
    public bool triggered;
    public TMP_Text itemText;
    public int timeUntilScare;

    void Start()
    {
        mvolume = 0.0f;
        interact = false;
        itemText.text = "";
        // Integer Random.Range excludes 16, so 12 to 15 seconds of holding E are needed.
        timeUntilScare = Random.Range(12, 16);
        disable = false;
        triggered = false;
    }

    // Update is called once per frame
    void Update()
    {
        // Applied before the ramps below, so the level computed this frame is heard on the next.
        music.volume = mvolume;

        // While paused, neither the volume nor the timer changes, so winding progress stops with
        // the game.
        if (!pause.isPaused)
        {
            if (interact)
            {
                if (Input.GetKey(KeyCode.E))
                {
                    music.UnPause();
                    // Volume rises 0.75 per second and stops once past 0.5, which it reaches from
                    // zero in about 0.67 s.
                    if (mvolume <= 0.5f)
                    {
                        mvolume += 0.75f * Time.deltaTime;
                    }
                    handle.speed = 1;
                    itemText.text = "";
                    // The timer grows only while E is held in range; releasing halts progress
                    // without resetting it.
                    timer += 1 * Time.deltaTime;
                }
                else
                {
                    if (mvolume >= 0)
                    {
                        // Falls 3 per second, and the music is paused only after the level drops
                        // below zero, so UnPause resumes it where it stopped.
                        mvolume -= 3f * Time.deltaTime;
                    }
                    else
                    {
                        music.Pause();
                    }
                    handle.speed = 0;
                    if (interact)
                    {
                        itemText.text = "Wind";
                    }
                }
            }
            else
            {
                if (mvolume >= 0)
                {
                    mvolume -= 3f * Time.deltaTime;
                }
                else
                {
                    music.Pause();
                }
                handle.speed = 0;
                if (interact)
                {
                    itemText.text = "Wind";
                }
            }
        }
        // Checked outside the pause block; triggered limits the ending to one run.
        if (timer >= timeUntilScare && !triggered)
        {
            interact = false;
            // disable keeps OnTriggerEnter from turning interact back on.
            disable = true;
            itemText.text = "";

            door.SetTrigger("open");
            openSound.Play();
            pauseBlocker.SetActive(true);

            triggered = true;
            player.SetActive(false);
            cutsceneCam.SetActive(true);

            cutscene.SetTrigger("jackBehind");

            StartCoroutine(end());
        }
    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("MainCamera") == true && !disable)
        {
            interact = true;
            itemText.text = "Wind";
        }
    }
    private void OnTriggerExit(Collider other)
    {
        if (other.CompareTag("MainCamera") == true)
        {
            interact = false;
            itemText.text = "";
        }
    }

    /// <summary>
    /// jack appears at 7.35 s, the screen goes black at 16.85 s, the final text shows from 17.85 s
    /// to 21.85 s, and the credits load at 23.85 s.
    /// </summary>
    IEnumerator end()
    {
        yield return new WaitForSeconds(7.35f);
        jack.SetActive(true);
        jackAnim.SetTrigger("idle");
        fxMove.SetActive(true);

        yield return new WaitForSeconds(9.5f);

        blackscreen.SetActive(true);
        rainAMB.SetActive(false);

        yield return new WaitForSeconds(1);

        finalText.SetActive(true);
        yield return new WaitForSeconds(4);

        finalText.SetActive(false);

        yield return new WaitForSeconds(2.0f);
        SceneManager.LoadScene("credits");
    }
}
