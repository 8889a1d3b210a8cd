/*
 * Shows the opening narration as timed captions: Start blanks the text and runs introScene, which
 * displays six lines one at a time, with a blank pause after each, and then loads the Part_1
 * scene.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using TMPro;

public class intro : MonoBehaviour
{
    public TMP_Text Text;

    void Start()
    {
        Text.text = "";
        StartCoroutine(introScene());
    }

    void Update()
    {
        
    }

    /// <summary>
    /// Each line stays 3 to 5 seconds with a 1 s blank after it; adding the 1 s lead-in and the 2 s
    /// final pause, Part_1 loads about 32 s after start.
    /// </summary>
    IEnumerator introScene()
    {
        yield return new WaitForSeconds(1);
        Text.text = "My son James keeps talking about this Clown named Laughing Jack.";
        yield return new WaitForSeconds(4);
        Text.text = "";
        yield return new WaitForSeconds(1);
        Text.text = "I believe it's just an imaginary friend, like any parent would.";
        yield return new WaitForSeconds(4);
        Text.text = "";
        yield return new WaitForSeconds(1);
        Text.text = "But ever since that day when he first talked about him,";
        yield return new WaitForSeconds(4);
        Text.text = "";
        yield return new WaitForSeconds(1);
        Text.text = "strange things started happening.";
        yield return new WaitForSeconds(3);
        Text.text = "";
        yield return new WaitForSeconds(1);
        Text.text = "And I'm having nightmares, which look very realistic.";
        yield return new WaitForSeconds(5);
        Text.text = "";
        yield return new WaitForSeconds(1);
        Text.text = "But everything is black and white.";
        yield return new WaitForSeconds(4);
        Text.text = "";
        yield return new WaitForSeconds(2);
        SceneManager.LoadScene("Part_1");
    }
}
