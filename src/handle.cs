/*
 * Places the music box handle at one of a set of fixed world positions chosen at random on load,
 * and lets the player pick it up with E. Both OnTriggerEnter and Update require
 * musicBoxInteract.handleInteractable, so the Handle prompt appears and the key works only after
 * that flag is set. Picking it up sets musicBoxInteract.handleFound, hides handleOBJ, shows the
 * children object and changes the objective text to the next step.
 */
using UnityEngine;
using TMPro;

public class handle : MonoBehaviour
{
    public bool interact;
    public TMP_Text itemText;
    public TMP_Text objective;
    public GameObject handleOBJ;
    public GameObject children;
    public int handlePos;

    void Awake()
    {
        interact = false;
        itemText.text = "";
        objective.text = "";

        // The integer overload of Random.Range excludes its upper bound, so handlePos is 1 through
        // 16, each equally likely. The matching branch below then moves handleOBJ to that spot.
        handlePos = Random.Range(1, 17);
        if (handlePos == 1)
        {
            handleOBJ.transform.position = new Vector3(0.73035f, 3.6107f, 157.97f);
        }
        if (handlePos == 2)
        {
            handleOBJ.transform.position = new Vector3(-2.708f, 3.613f, 159.265f);
        }
        if (handlePos == 3)
        {
            handleOBJ.transform.position = new Vector3(-1.74f, 3.643f, 155.961f);
        }
        if (handlePos == 4)
        {
            // Each branch writes a fixed world position; for example, handlePos 4 puts the handle
            // at (0.272, 2.712, 142.803).
            handleOBJ.transform.position = new Vector3(0.272f, 2.712f, 142.803f);
        }
        if (handlePos == 5)
        {
            handleOBJ.transform.position = new Vector3(-3.443f, 2.677f, 138.733f);
        }
        if (handlePos == 6)
        {
            handleOBJ.transform.position = new Vector3(-7.393f, 2.705f, 138.847f);
        }
        if (handlePos == 7)
        {
            handleOBJ.transform.position = new Vector3(-27.659f, 3.08f, 129.215f);
        }
        if (handlePos == 8)
        {
            handleOBJ.transform.position = new Vector3(-19.656f, 3.109f, 120.113f);
        }
        if (handlePos == 9)
        {
            handleOBJ.transform.position = new Vector3(2.436f, 3.536f, 126.99f);
        }
        if (handlePos == 10)
        {
            handleOBJ.transform.position = new Vector3(13.48f, 3.612f, 114.863f);
        }
        if (handlePos == 11)
        {
            handleOBJ.transform.position = new Vector3(11.9f, 3.575f, 112.495f);
        }
        if (handlePos == 12)
        {
            handleOBJ.transform.position = new Vector3(16.398f, 3.587f, 118.868f);
        }
        if (handlePos == 13)
        {
            handleOBJ.transform.position = new Vector3(18.165f, 3.576f, 121.58f);
        }
        if (handlePos == 14)
        {
            handleOBJ.transform.position = new Vector3(10.545f, 3.072f, 140.703f);
        }
        if (handlePos == 15)
        {
            handleOBJ.transform.position = new Vector3(7.99f, 3.076f, 141.41f);
        }
        if (handlePos == 16)
        {
            handleOBJ.transform.position = new Vector3(23.172f, 2.375f, 141.724f);
        }
        if (handlePos == 17)
        {
            handleOBJ.transform.position = new Vector3(23.172f, 2.375f, 141.724f);
        }
    }

    // Update is called once per frame
    void Update()
    {
        // All four must hold: the camera is in range, E is pressed this frame, the game is not
        // paused, and the handle is enabled for pickup.
        if(interact && Input.GetKeyDown(KeyCode.E) && !pause.isPaused && musicBoxInteract.handleInteractable)
        {
            objective.text = "Connect the Handle to the Music Box.";
            musicBoxInteract.handleFound = true;
            handleOBJ.SetActive(false);
            // interact and the prompt are cleared so the hidden handle cannot be picked up again.
            interact = false;
            itemText.text = "";

            children.SetActive(true);
        }
    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("MainCamera") == true && musicBoxInteract.handleInteractable)
        {
            interact = true;
            itemText.text = "Handle";
        }
    }
    private void OnTriggerExit(Collider other)
    {
        // Leaving clears the prompt regardless of handleInteractable, so it never lingers once the
        // camera is out of range.
        if (other.CompareTag("MainCamera") == true)
        {
            interact = false;
            itemText.text = "";
        }
    }
}
