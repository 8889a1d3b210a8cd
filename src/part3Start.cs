/*
 * Opens this part of the game: it plays the wakingUp animation behind a black screen, sets the
 * knife objective, and hands control to the player once the coroutine finishes.
 */
using System.Collections;
using System.Collections.Generic;
using TMPro;
using UnityEngine;

public class part3Start : MonoBehaviour
{
    public GameObject blackscreen;
    public GameObject player;
    public GameObject cutsceneCam;
    public Animator cutscene;
    public TMP_Text objective;
    public AudioSource flashlight;
    // Start is called before the first frame update
    void Start()
    {
        cutscene.SetTrigger("wakingUp");
        blackscreen.SetActive(true);
        StartCoroutine(end());
        objective.text = "Grab a knife from the kitchen.";
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// Timeline from Start: at 1 second the black screen lifts and the flashlight sound plays; at
    /// 3.5 seconds the cutscene camera turns off and the player object turns on.
    /// </summary>
    IEnumerator end()
    {
        yield return new WaitForSeconds(1f);
        blackscreen.SetActive(false);
        flashlight.Play();
        yield return new WaitForSeconds(2.5f);
        cutsceneCam.SetActive(false);
        player.SetActive(true);
        StopCoroutine(end());
    }
}
