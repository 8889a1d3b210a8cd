/*
 * Same mouse look as mouseLook, but Start does not lock the cursor. Both read and write the same
 * "sens" PlayerPrefs key, so a sensitivity saved by either is used by both.
 */
using UnityEngine;
using UnityEngine.UI;

public class mouseLook1 : MonoBehaviour
{
    float mouseX;
    float mouseY;

    public float mouseSensitivity;

    public Transform player;

    float xRotation;

    public Slider sensSlider;

    // Start is called before the first frame update
    void Start()
    {

    }

    private void Awake()
    {
        if (!PlayerPrefs.HasKey("sens"))
        {
            PlayerPrefs.SetFloat("sens", 500f);
        }
        // Awake sets only the slider; mouseSensitivity changes through SensChange or keeps its
        // serialized value.
        sensSlider.value = PlayerPrefs.GetFloat("sens");
    }

    // Update is called once per frame
    void Update()
    {
        mouseY = Input.GetAxis("Mouse Y") * mouseSensitivity * Time.deltaTime;
        mouseX = Input.GetAxis("Mouse X") * mouseSensitivity * Time.deltaTime;

        xRotation -= mouseY;
        // Pitch accumulates in xRotation and is clamped to plus or minus 90 degrees, while yaw
        // goes straight to the player transform and is not stored.
        xRotation = Mathf.Clamp(xRotation, -90f, 90f);

        transform.localRotation = Quaternion.Euler(xRotation, 0f, 0f);
        player.Rotate(Vector3.up * mouseX);
    }

    public void SensChange(float value)
    {
        mouseSensitivity = value;
        PlayerPrefs.SetFloat("sens", value);
        sensSlider.value = value;
    }
}
