/*
 * Lets the player pick up the toy car once. In the trigger, pressing E while unpaused shows a line
 * of dialogue, sets the static grabbed flag and updates the objective. grabbed stops both the
 * prompt and the pickup from happening again, and Awake resets it because statics outlive scene
 * loads.
 */
using System.Collections;
using System.Collections.Generic;
using TMPro;
using UnityEngine;

public class toyCar : MonoBehaviour
{
    public bool interact;
    
    public TMP_Text itemText;
    public TMP_Text dialogue;
    public TMP_Text objective;

    public static bool grabbed;

    void Awake()
    {
        interact = false;
        itemText.text = "";
        dialogue.text = "";
        objective.text = "";
        grabbed = false;
    }
    // Update is called once per frame
    void Update()
    {
        
        if (interact == true && Input.GetKeyDown(KeyCode.E) && pause.isPaused == false && grabbed == false)
        {
            interact = false;
            itemText.text = "";
            // The line shows only when dialogue is empty, so it is never overwritten while on
            // screen; hideInfo clears it after 3 seconds of scaled time.
            if(dialogue.text == "")
            {
                dialogue.text = "Isn't that my son's Toy Car?";
                StartCoroutine(hideInfo());
            }
            grabbed = true;
            objective.text = "Explore the place further.";
	    }
    }

    void OnTriggerEnter(Collider other)
    {
        // After the pickup, entering the trigger again shows no prompt.
        if (other.CompareTag("MainCamera") && grabbed == false)
        {
            interact = true;
            itemText.text = "Toy Car";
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
        dialogue.text = "";
        StopCoroutine(hideInfo());
    }
}
