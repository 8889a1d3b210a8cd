/*
 * First music box interaction: holding E in range winds the box, fading its music in, running the
 * handle animation, adding to timer and raising the ambience pitch and volume. Releasing E or
 * leaving fades the music out. After 12 to 15 seconds of winding the box locks and the door opens.
 * The plush appears, the voices, ambience and children object are switched off, and the jboxscare
 * cutscene plays. nextPart then plays the laugh and loads Part_2.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;
using TMPro;

public class musicBoxPitching : MonoBehaviour
{
    public AudioSource music;
    public AudioSource voices;
    public AudioSource amb;
    public AudioSource laugh;
    public float mvolume;
    public float timer;
    public float ambPitch;
    public float ambVolume;
    public Animator handle;
    public Animator door;
    public Animator cutscene;
    public GameObject jackPlush;
    public GameObject children;
    public GameObject player;
    public GameObject cutsceneCam;
    public GameObject pauseBlocker;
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
        // Integer Random.Range excludes 16, giving a required winding time of 12 to 15 seconds.
        timeUntilScare = Random.Range(12, 16);
        disable = false;
        triggered = false;
        // Starting ambience values; they only rise, and only while winding.
        ambPitch = 0.8f;
        ambVolume = 0.3f;
    }

    // Update is called once per frame
    void Update()
    {
        // Written before the adjustments below, so changes made this frame are heard on the next.
        music.volume = mvolume;
        amb.pitch = ambPitch;
        amb.volume = ambVolume;

        if (!pause.isPaused)
        {
            if (interact)
            {
                if (Input.GetKey(KeyCode.E))
                {
                    music.UnPause();
                    if (mvolume <= 0.5f)
                    {
                        mvolume += 0.75f * Time.deltaTime;
                    }
                    handle.speed = 1;
                    itemText.text = "";
                    // The timer counts only held time and is never reset, so winding can be split
                    // over several holds.
                    timer += 1 * Time.deltaTime;
                    // At 0.1 and 0.05 per second, 12 s of winding takes the pitch from 0.8 to 2.0
                    // and the volume from 0.3 to 0.9.
                    ambPitch += 0.1f * Time.deltaTime;
                    ambVolume += 0.05f * Time.deltaTime;
                }
                else
                {
                    if (mvolume >= 0)
                    {
                        // Falls 3 per second, and the music is paused only once the level is below
                        // zero, so the next hold resumes it with UnPause.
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
        if(timer >= timeUntilScare && !triggered)
        {
            interact = false;
            // disable stops OnTriggerEnter from restoring the prompt, and triggered stops this
            // block from running again.
            disable = true;
            itemText.text = "";

            door.SetTrigger("open");
            triggered = true;
            jackPlush.SetActive(true);
            voices.Stop();
            amb.Stop();
            children.SetActive(false);
            player.SetActive(false);
            cutsceneCam.SetActive(true);
            pauseBlocker.SetActive(true);

            cutscene.SetTrigger("jboxscare");

            StartCoroutine(nextPart());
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
    /// The laugh plays 3 s after the scare starts, and Part_2 loads 10 s after.
    /// </summary>
    IEnumerator nextPart()
    {
        yield return new WaitForSeconds(3.0f);
        laugh.Play();
        yield return new WaitForSeconds(7.0f);
        SceneManager.LoadScene("Part_2");
    }
}
