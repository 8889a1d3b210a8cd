/*
 * Lets the player remove obj from the scene. When the MainCamera-tagged object enters the trigger,
 * the Object prompt appears and E is enabled; pressing E while unpaused deactivates obj and clears
 * the prompt.
 */
using TMPro;
using UnityEngine;

public class objectInteraction : MonoBehaviour
{
    public bool interact;

    public TMP_Text itemText;

    public GameObject obj;

    void Awake()
    {
        interact = false;
        itemText.text = "";
    }
    // Update is called once per frame
    void Update()
    {
        
        if (interact == true && Input.GetKeyDown(KeyCode.E) && pause.isPaused == false)
        {
            obj.SetActive(false);
            // Clearing interact means further presses do nothing until the trigger is entered
            // again.
            interact = false;
            itemText.text = "";
	    }
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("MainCamera"))
        {
            interact = true;
            itemText.text = "Object";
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
}
