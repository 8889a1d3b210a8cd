/*
 * Lets the player open a door with E while the camera is inside this trigger, then plays a short
 * cutscene and returns control with the player at a fixed spot. OnTriggerEnter and OnTriggerExit
 * set interact and the prompt. Update reads them, swaps the player for the cutscene camera and
 * starts doorOpening, which restores the player about 2.1 s later.
 */
using System.Collections;
using UnityEngine;
using TMPro;
public class door1 : MonoBehaviour
{
    public bool interact;
    public TMP_Text itemText;
    public AudioSource doorOpen;
    public AudioSource doorSlam;
    public Animator door;
    public Animator cutscene;
    public GameObject player;
    public GameObject cutsceneCam;
    public GameObject light;

    void Awake()
    {
        interact = false;
        itemText.text = "";
    }

    // Update is called once per frame
    void Update()
    {
        if(interact && Input.GetKeyDown(KeyCode.E) && !pause.isPaused)
        {
            // Cleared first so another press cannot start a second cutscene while this one runs.
            interact = false;
            itemText.text = "";
            player.SetActive(false);
            cutsceneCam.SetActive(true);

            cutscene.SetTrigger("doorOpen");
            door.SetTrigger("open");

            StartCoroutine(doorOpening());
        }
    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("MainCamera") == true)
        {
            interact = true;
            itemText.text = "Open";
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

    IEnumerator doorOpening()
    {
        yield return new WaitForSeconds(0.1f);
        doorOpen.Play();
        // Set while the player is inactive and again just before reactivation, so the player
        // reappears at this point facing world forward.
        player.transform.position = new Vector3(-57.23f, 5.127f, 129.35f);
        player.transform.rotation = Quaternion.Euler(0f,0f,0f);
        yield return new WaitForSeconds(1.5f);
        doorSlam.Play();
        yield return new WaitForSeconds(0.5f);
        cutsceneCam.SetActive(false);
        player.transform.position = new Vector3(-57.23f, 5.127f, 129.35f);
        player.transform.rotation = Quaternion.Euler(0f, 0f, 0f);
        player.SetActive(true);
        light.SetActive(true);
        StopCoroutine(doorOpening());
    }
}
