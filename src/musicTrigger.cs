/*
 * Plays the music the first time an object tagged Player enters the trigger; triggered stops later
 * entries from restarting it.
 */
using UnityEngine;

public class musicTrigger : MonoBehaviour
{
    public AudioSource music;
    public bool triggered;
    // Start is called before the first frame update
    void Start()
    {
        triggered = false;
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    void OnTriggerEnter(Collider other)
    {
        if(other.CompareTag("Player") && triggered == false)
        {
            music.Play();
            triggered = true;
        }
    }
}
