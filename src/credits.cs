/*
 * Plays the credits scene as a timed text sequence: Start blanks the text and launches creds,
 * which swaps in one credit line every few seconds and then loads the menu scene.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using TMPro;

public class credits : MonoBehaviour
{
    public TMP_Text creditsText;

    void Start()
    {
        // Cleared first so any text left in the component stays hidden during the opening
        // one-second wait.
        creditsText.text = "";
        StartCoroutine(creds());
    }

    void Update()
    {
        
    }

    /// <summary>
    /// After a 1 s lead-in, ten credit lines show for 3 s each, then 1.5 s of blank, the closing
    /// line for 3.4 s and 2 s of blank, so the menu loads about 37.9 s after start.
    /// </summary>
    IEnumerator creds()
    {
        yield return new WaitForSeconds(1);
        creditsText.text = "Jack in the Box";
        yield return new WaitForSeconds(3);
        creditsText.text = "made using Unity 3D";
        yield return new WaitForSeconds(3);
        creditsText.text = "laughing jack model + map design - Alex Example";
        yield return new WaitForSeconds(3);
        creditsText.text = "other models - Unity Asset Store";
        yield return new WaitForSeconds(3);
        creditsText.text = "ambiance + menu music - sam (@sam_example)";
        yield return new WaitForSeconds(3);
        creditsText.text = "credits music - Myuu";
        yield return new WaitForSeconds(3);
        creditsText.text = "textures/images - Freepik";
        yield return new WaitForSeconds(3);
        creditsText.text = "sound effects - Pixabay";
        yield return new WaitForSeconds(3);
        creditsText.text = "beta test - @tester_example";
        yield return new WaitForSeconds(3);
        creditsText.text = "developed by Alex Example";
        yield return new WaitForSeconds(3);
        creditsText.text = "";
        yield return new WaitForSeconds(1.5f);
        creditsText.text = "thanks for playing!";
        yield return new WaitForSeconds(3.4f);
        creditsText.text = "";
        yield return new WaitForSeconds(2f);
        SceneManager.LoadScene("menu");
    }
}
