/*
 * Sways the flashlight against mouse motion by easing its local rotation toward a target built
 * from the raw mouse deltas; with no mouse movement the target is identity, so it settles back to
 * rest.
 */
using UnityEngine;

public class flashlightSway : MonoBehaviour
{
    [SerializeField] private float smooth;
    [SerializeField] private float swayMultiplier;
    // Update is called once per frame
    void Update()
    {
       float mouseX = Input.GetAxisRaw("Mouse X") * swayMultiplier;

        Quaternion rotationX = Quaternion.AngleAxis(-Input.GetAxisRaw("Mouse Y") * swayMultiplier, Vector3.left);
        Quaternion rotationY = Quaternion.AngleAxis(mouseX, Vector3.down);

        Quaternion target = rotationX * rotationY;

        // The blend factor is smooth times deltaTime; for example, smooth 8 at 60 fps closes about
        // 0.13 of the remaining gap each frame.
        transform.localRotation = Quaternion.Slerp(transform.localRotation, target, smooth * Time.deltaTime);
    }
}
