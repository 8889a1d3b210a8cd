/*
 * One-time jump scare: when the player enters, LJ is shown running, the ambience is paused and
 * muted, and this object deactivates itself so it cannot fire again.
 */
using UnityEngine;

public class jumpscareTrigger : MonoBehaviour
{
    public GameObject LJ;
    public Animator jackAnim;
    public AudioSource amb;
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("Player"))
        {
            LJ.SetActive(true);
            jackAnim.SetTrigger("running");
            amb.Pause();
            amb.volume = 0;
            gameObject.SetActive(false);
        }
    }
}
