/*
 * Drives the music box puzzle. Standing in the trigger and pressing E while unpaused does one of
 * two things. Before handleFound is set, it turns the scene to night, swaps every house from its
 * stage-one object to its stage-two object and starts the ambience. Once handleFound is set, it
 * starts the voices and pins the player to the port position. Update also fades the nature track
 * after the first press sets natureOff, and handleFound and handleInteractable are static so any
 * script can read or set them without a reference.
 */
using System.Collections;
using System.Collections.Generic;
using TMPro;
using UnityEngine;

public class musicBoxInteract : MonoBehaviour
{
    /// <summary>
    /// True only while the MainCamera-tagged object is inside the trigger; both E branches and the
    /// pickup depend on it.
    /// </summary>
    public bool interact;
    public bool ambienceplaying;
    public bool natureOff;
    public bool portPlayer;

    public TMP_Text itemText;
    public TMP_Text infoText;
    public TMP_Text objective;

    /// <summary>
    /// Static fields keep their values across scene loads, so Awake resets both to false on every
    /// fresh load.
    /// </summary>
    public static bool handleFound;
    public static bool handleInteractable;
    public GameObject house1stage1;
    public GameObject house2stage1;
    public GameObject house3stage1;
    public GameObject house4stage1;
    public GameObject house5stage1;
    public GameObject house6stage1;
    public GameObject house1stage2;
    public GameObject house2stage2;
    public GameObject house3stage2;
    public GameObject house4stage2;
    public GameObject house5stage2;
    public GameObject house6stage2;
    public GameObject smoke;

    public GameObject player;
    public GameObject port;
    public GameObject windowTrigger;
    public GameObject eyes;
    public GameObject musicbox;
    public GameObject advice;

    public Material night;
    public AudioSource amb1;
    public AudioSource nature;
    public AudioSource voices;

    public float natureVol;

    void Awake()
    {
        handleFound = false;
        handleInteractable = false;
        portPlayer = false;
        interact = false;
        itemText.text = "";
        infoText.text = "";
        objective.text = "";
        // Starting nature level; Update copies natureVol to the source every frame, so code
        // changes the volume through this field rather than the source.
        natureVol = 0.203f;
        natureOff = false;
    }

    // Update is called once per frame
    void Update()
    {
        nature.volume = natureVol;
        if(natureOff == true)
        {
            // Fades at 0.1 per second of scaled time, so from 0.203 the track reaches silence
            // after about 2 seconds.
            natureVol -= .1f * Time.deltaTime;
        }

        if (interact == true && Input.GetKeyDown(KeyCode.E) && pause.isPaused == false)
        {
            // Pressing again before the handle is found repeats the world swap, which only sets
            // fixed states. The missing-handle note shows only when infoText is empty, so presses
            // during its 2.5 second display don't start another timer.
            if(handleFound == false)
            {
                objective.text = "Find the Missing Handle for the Music Box.";
                handleInteractable = true;
                if (infoText.text == "")
                {
                    infoText.text = "Handle is missing.";
                    StartCoroutine(hideInfo());
                }
                // ambienceplaying makes the ambience start, the nature fade and the advice object
                // happen once only.
                if (ambienceplaying == false)
                {
                    amb1.Play();
                    ambienceplaying = true;
                    natureOff = true;
                    advice.SetActive(true);
                }
                windowTrigger.SetActive(true);
                RenderSettings.skybox = night;
                RenderSettings.fogColor = Color.black;
                smoke.SetActive(false);
                house1stage1.SetActive(false);
                house2stage1.SetActive(false);
                house3stage1.SetActive(false);
                house4stage1.SetActive(false);
                house5stage1.SetActive(false);
                house6stage1.SetActive(false);
                house1stage2.SetActive(true);
                house2stage2.SetActive(true);
                house3stage2.SetActive(true);
                house4stage2.SetActive(true);
                house5stage2.SetActive(true);
                house6stage2.SetActive(true);
            }
            if(handleFound == true)
            {
                // portPlayer is never cleared here, so from now on Update moves the player onto
                // port every frame. Clearing interact keeps this branch from replaying the voices
                // until the trigger is entered again.
                portPlayer = true;
                itemText.text = "";
                interact = false;
                objective.text = "Wind up the Music Box.";
                voices.Play();
                StartCoroutine(visible());
            }
        }

        if(portPlayer == true)
        {
            player.transform.position = port.transform.position;
        }
    }

    void OnTriggerEnter(Collider other)
    {
        // Prompts react to the MainCamera-tagged object entering, not to the Player-tagged body.
        if (other.CompareTag("MainCamera"))
        {
            interact = true;
            itemText.text = "Connect";
        }
    }
    void OnTriggerExit(Collider other)
    {
        if (other.CompareTag("MainCamera"))
        {
            interact = false;
            itemText.text = "";
        }
    }

    IEnumerator hideInfo()
    {
        yield return new WaitForSeconds(2.5f);
        infoText.text = "";
        StopCoroutine(hideInfo());
    }

    /// <summary>
    /// Shows eyes at once and the music box 4 seconds later; WaitForSeconds counts scaled time, so
    /// pausing lengthens the gap.
    /// </summary>
    IEnumerator visible()
    {
        eyes.SetActive(true);
        yield return new WaitForSeconds(4f);
        musicbox.SetActive(true);
        StopCoroutine(visible());
    }
}
