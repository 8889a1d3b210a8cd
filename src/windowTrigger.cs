/*
 * Swaps stage1 for stage2 whenever an object tagged Player enters the trigger; later entries only
 * set the same states again, so the swap never reverses.
 */
using UnityEngine;

public class windowTrigger : MonoBehaviour
{
    public GameObject stage1;
    public GameObject stage2;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("Player"))
        {
            stage1.SetActive(false);
            stage2.SetActive(true);
        }
    }
}
