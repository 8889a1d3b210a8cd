/*
 * Toggles the pause menu with Escape and exposes isPaused as a static flag that the interaction
 * scripts check before reacting to E. Pausing zeroes timeScale, unlocks and shows the cursor,
 * hides the HUD and pauses all audio; Resume reverses each step.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class pause : MonoBehaviour
{
    public GameObject pausemenu;
    public GameObject hud;
    public GameObject pauseBlocker;
    public static bool isPaused;

    // Start is called before the first frame update
    void Start()
    {
        pausemenu.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {
        // Escape is ignored entirely while pauseBlocker is active.
        if (pauseBlocker.active == false && Input.GetKeyDown("escape"))
        {
            if(isPaused == true)
            {
                Resume();
            }
            else
            {
                Pause();
            }
        }
    }

    public void Pause()
    {
        pausemenu.SetActive(true);
        // A zero timeScale also stalls every WaitForSeconds coroutine, so timed scares and text
        // timers continue where they stopped after Resume.
        Time.timeScale = 0f;
        isPaused = true;
        Cursor.lockState = CursorLockMode.None;
        Cursor.visible = true;
        hud.SetActive(false);
        AudioListener.pause = true;
    }

    public void Resume()
    {
        pausemenu.SetActive(false);
        Time.timeScale = 1f;
        isPaused = false;
        Cursor.lockState = CursorLockMode.Locked;
        Cursor.visible = false;
        hud.SetActive(true);
        AudioListener.pause = false;
    }

    /// <summary>
    /// timeScale, the static isPaused and the listener pause all outlive the scene, so they are
    /// reset before the menu scene loads.
    /// </summary>
    public void Quit()
    {
        Time.timeScale = 1f;
        isPaused = false;
        AudioListener.pause = false;
        SceneManager.LoadScene("menu");
    }


}
