/*
 * Sets the objective text to investigating the laugh when the scene starts; nothing else runs.
 */
using TMPro;
using UnityEngine;

public class startOfPart2 : MonoBehaviour
{
    public TMP_Text objective;
    // Start is called before the first frame update
    void Start()
    {
        objective.text = "Investigate the laugh.";
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
