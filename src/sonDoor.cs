/*
 * Handles the door that needs the knife. Pressing E in the trigger while unpaused shows a warning
 * until knife.grabbed is true. After that it hides the player, plays the break-in cutscene and
 * door animation, and sets the static opened flag, which other scripts read and which stops the
 * door from reacting again. The breakingIn coroutine times the sounds to the cutscene and then
 * returns control to the player.
 */
using System.Collections;
using System.Collections.Generic;
using TMPro;
using UnityEngine;

public class sonDoor : MonoBehaviour
{
    public bool interact;

    public TMP_Text itemText;
    public TMP_Text infoText;

    public AudioSource doorOpen;
    public AudioSource locked;
    public AudioSource banging;
    public AudioSource music;

    public Animator door;
    public Animator cutscene;

    public GameObject player;
    public GameObject cutsceneCam;
    public GameObject barrier;
    public GameObject fallingStuff;

    public static bool opened;

    void Awake()
    {
        // opened is static, so Awake resets it on a fresh scene load.
        opened = false;
        interact = false;
        itemText.text = "";
        infoText.text = "";
    }
    // Update is called once per frame
    void Update()
    {

        if (interact == true && Input.GetKeyDown(KeyCode.E) && pause.isPaused == false && opened == false)
        {
            if(knife.grabbed == false)
            {
                // The warning appears only when infoText is empty, so repeated presses during its
                // 3 seconds don't stack timers.
                if (infoText.text == "")
                {
                    infoText.text = "I NEED TO GRAB A KNIFE.";
                    StartCoroutine(hideInfo());
                }
            }
            else
            {
                interact = false;
                itemText.text = "";
                // The player stays inactive until breakingIn re-enables it 11 seconds later.
                player.SetActive(false);
                cutsceneCam.SetActive(true);
                cutscene.SetTrigger("breakingIn");
                door.SetTrigger("open");
                StartCoroutine(breakingIn());
                barrier.SetActive(true);
                opened = true;
            }
        }
    }

    void OnTriggerEnter(Collider other)
    {
        // No prompt is offered once the door is opened, but leaving the trigger still clears the
        // prompt.
        if (other.CompareTag("MainCamera") && opened == false)
        {
            interact = true;
            itemText.text = "Open";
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
        yield return new WaitForSeconds(3f);
        infoText.text = "";
        StopCoroutine(hideInfo());
    }

    /// <summary>
    /// Timeline from the press: locked sound at 0.1 s; banging at 2.37 s and 3.32 s; at 6.02 s the
    /// door sound plays, the music stops, the falling objects hide and the player is placed;
    /// control returns at 11 s.
    /// </summary>
    IEnumerator breakingIn()
    {
        yield return new WaitForSeconds(.1f);
        locked.Play();
        yield return new WaitForSeconds(2.27f);
        banging.Play();
        yield return new WaitForSeconds(.95f);
        banging.Play();
        yield return new WaitForSeconds(2.7f);
        doorOpen.Play();
        music.Stop();
        fallingStuff.SetActive(false);
        // The player is moved while still inactive, so it appears at this fixed position and
        // facing when re-enabled.
        player.transform.position = new Vector3(12.66f, 5.127f, 177.69f);
        player.transform.rotation = Quaternion.Euler(0f, 64.33394f, 0f);
        yield return new WaitForSeconds(4.98f);
        player.SetActive(true);
        cutsceneCam.SetActive(false);
        StopCoroutine(breakingIn());
    }
}
