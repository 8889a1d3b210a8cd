/*
 * Turns objlocation each frame to face target horizontally only; the target's height is replaced
 * with the object's own, so it never tilts.
 */
using Unity;
using UnityEngine;

public class LookAtPlayer : MonoBehaviour
{

    public GameObject player;
    public Transform objlocation;
    public Transform target;


    void Start()
    {
        
    }

    void Update()
    {
        Vector3 levelTarget = target.position;
        levelTarget.y = objlocation.position.y;
        objlocation.LookAt(levelTarget);
    }
}
