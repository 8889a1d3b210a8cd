/*
 * Lets the player take a knife with E, showing a line of dialogue for three seconds and setting
 * the next objective. The static grabbed flag records the pickup. Static fields keep their value
 * across scene loads, so Awake resets it for a freshly loaded scene.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using TMPro;

public class knife : MonoBehaviour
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
        if (interact && Input.GetKeyDown(KeyCode.E) && !pause.isPaused && !grabbed)
        {
            interact = false;
            itemText.text = "";
            // Dialogue is set only when empty, so another line already showing is not overwritten.
            if(dialogue.text == "")
            {
                dialogue.text = "WHOEVER YOU ARE, YOU'RE NOT TAKING MY SON AWAY FROM ME.";
                StartCoroutine(hideInfo());
            }
            grabbed = true;
            objective.text = "Get into your son's room.";
            // The knife is moved far away rather than deactivated, because deactivating this
            // object would stop hideInfo before it clears the dialogue.
            gameObject.transform.position = new Vector3(9999, 9999, 9999);
        }
    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("MainCamera") == true)
        {
            interact = true;
            itemText.text = "Knife";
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

    IEnumerator hideInfo()
    {
        yield return new WaitForSeconds(3.0f);
        dialogue.text = "";
        StopCoroutine(hideInfo());
    }
}
