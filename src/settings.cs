/*
 * Backs the settings menu. Awake seeds any missing PlayerPrefs keys with defaults, then applies
 * the stored values to the post-processing effects, the head-bob Animator, the subtitles object
 * and the UI controls. The UI callbacks apply each change at once and write it back under the same
 * keys, so choices survive restarts. Quality is the exception: QualityChange only stores it, and
 * Update applies the stored level every frame. Escape or Back closes the options panel and
 * restores the main menu objects.
 */
using UnityEngine;
using UnityEngine.Rendering.PostProcessing;
using UnityEngine.UI;

public class settings : MonoBehaviour
{
    /// <summary>
    /// Each of the four effects fetched in Awake must exist in this profile; if one is missing,
    /// TryGetSettings leaves its field null.
    /// </summary>
    [SerializeField] private PostProcessVolume postProcessVolume;

    //Toggles
    [SerializeField] private Toggle ambToggle;
    [SerializeField] private Toggle bloomToggle;
    [SerializeField] private Toggle chroabToggle;
    [SerializeField] private Toggle blurToggle;
    [SerializeField] private Toggle bobToggle;
    [SerializeField] private Toggle subToggle;

    //Post-Processing
    private AmbientOcclusion amb;
    private Bloom bloom;
    private ChromaticAberration chroab;
    private MotionBlur blur;

    //Effect Bools
    private bool isAmbOn;
    private bool isBloomOn;
    private bool isChroabOn;
    private bool isBlurOn;
    private bool isSubOn;
    /// <summary>
    /// Static, so other scripts can read the head-bob choice without a reference to this component.
    /// </summary>
    public static bool isBobOn;

    //Bob
    public Animator runBobAnim;
    public Animator moveBobAnim;
    public Animator headBobAnim;

    //GameObjects
    public GameObject opt;
    public GameObject bg;
    public GameObject Btns;
    public GameObject stoppedTxt;
    public GameObject headBob;
    public GameObject runBob;
    public GameObject moveBob;
    public GameObject subtitles;

    //Sliders
    public Slider volumeSlider;
    public Slider qualitySlider;

    void Awake()
    {
        postProcessVolume.profile.TryGetSettings(out amb);
        postProcessVolume.profile.TryGetSettings(out bloom);
        postProcessVolume.profile.TryGetSettings(out chroab);
        postProcessVolume.profile.TryGetSettings(out blur);

        //Stored
        if (!PlayerPrefs.HasKey("amb"))
        {
            PlayerPrefs.SetInt("amb", 1);
        }
        if (!PlayerPrefs.HasKey("bloom"))
        {
            PlayerPrefs.SetInt("bloom", 1);
        }
        if (!PlayerPrefs.HasKey("chroab"))
        {
            PlayerPrefs.SetInt("chroab", 1);
        }
        if (!PlayerPrefs.HasKey("blur"))
        {
            PlayerPrefs.SetInt("blur", 1);
        }
        if (!PlayerPrefs.HasKey("bob"))
        {
            PlayerPrefs.SetInt("bob", 1);
        }
        if (!PlayerPrefs.HasKey("audio"))
        {
            PlayerPrefs.SetFloat("audio", 1);
        }
        if (!PlayerPrefs.HasKey("quality"))
        {
            PlayerPrefs.SetFloat("quality", 3);
        }
        if (!PlayerPrefs.HasKey("sub"))
        {
            PlayerPrefs.SetInt("sub", 1);
        }

        // A stored flag counts as on only when it equals 1. Setting Toggle.isOn raises the
        // toggle's value-changed event when the value differs, so any handler bound to it runs
        // here as well.
        if (PlayerPrefs.GetInt("amb") == 1)
        {
            isAmbOn = true;
            amb.active = true;
            ambToggle.isOn = true;
        }
        else
        {
            isAmbOn = false;
            amb.active = false;
            ambToggle.isOn = false;
        }

        if (PlayerPrefs.GetInt("bloom") == 1)
        {
            isBloomOn = true;
            bloom.active = true;
            bloomToggle.isOn = true;
        }
        else
        {
            isBloomOn = false;
            bloom.active = false;
            bloomToggle.isOn = false;
        }
        if (PlayerPrefs.GetInt("chroab") == 1)
        {
            isChroabOn = true;
            chroab.active = true;
            chroabToggle.isOn = true;
        }
        else
        {
            isChroabOn = false;
            chroab.active = false;
            chroabToggle.isOn = false;
        }
        if (PlayerPrefs.GetInt("blur") == 1)
        {
            isBlurOn = true;
            blur.active = true;
            blurToggle.isOn = true;
        }
        else
        {
            isBlurOn = false;
            blur.active = false;
            blurToggle.isOn = false;
        }
        if (PlayerPrefs.GetInt("bob") == 1)
        {
            isBobOn = true;
            bobToggle.isOn = true;
            // Only runBob's Animator is switched; moveBob and headBob are left untouched here and
            // in ToggleBob.
            runBob.gameObject.GetComponent<Animator>().enabled = true;
        }
        else
        {
            isBobOn = false;
            bobToggle.isOn = false;
            runBob.gameObject.GetComponent<Animator>().enabled = false;
        }

        // Only the sliders are set here; in this code AudioListener.volume changes only through
        // VolumeChange.
        volumeSlider.value = PlayerPrefs.GetFloat("audio");
        qualitySlider.value = PlayerPrefs.GetFloat("quality");

        if (PlayerPrefs.GetInt("sub") == 1)
        {
            isSubOn = true;
            subtitles.active = true;
            subToggle.isOn = true;
        }
        else
        {
            isSubOn = false;
            subtitles.active = false;
            subToggle.isOn = false;
        }
    }

    //Toggle Effects
    public void ToggleAmb(bool value)
    {
        // Every toggle handler follows the same pattern: record the flag, switch the effect's
        // active state, and store 1 or 0 so that Awake restores it on the next load.
        isAmbOn = value;
        amb.active = value;
        PlayerPrefs.SetInt("amb", value ? 1 : 0);
    }

    public void ToggleBloom(bool value)
    {
        isBloomOn = value;
        bloom.active = value;
        PlayerPrefs.SetInt("bloom", value ? 1 : 0);
    }

    public void ToggleChroab(bool value)
    {
        isChroabOn = value;
        chroab.active = value;
        PlayerPrefs.SetInt("chroab", value ? 1 : 0);
    }

    public void ToggleBlur(bool value)
    {
        isBlurOn = value;
        blur.active = value;
        PlayerPrefs.SetInt("blur", value ? 1 : 0);
    }

    public void ToggleBob(bool value)
    {
        isBobOn = value;
        runBob.gameObject.GetComponent<Animator>().enabled = value;
        PlayerPrefs.SetInt("bob", value ? 1 : 0);
    }

    public void VolumeChange(float value)
    {
        // Writing the value back to volumeSlider raises no second event when the call came from
        // that slider, because the value already matches.
        AudioListener.volume = value;
        PlayerPrefs.SetFloat("audio", value);
        volumeSlider.value = value;
    }

    public void QualityChange(float value)
    {
        // Only stores the level; Update applies it on the next frame.
        PlayerPrefs.SetFloat("quality", value);
        qualitySlider.value = value;
    }

    public void ToggleSub(bool value)
    {
        isSubOn = value;
        subtitles.active = value;
        PlayerPrefs.SetInt("sub", value ? 1 : 0);
    }

    // Update is called once per frame
    void Update()
    {
        // Escape has the same effect as Back, swapping the options panel for the menu objects.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            opt.SetActive(false);
            bg.SetActive(true);
            Btns.SetActive(true);
            stoppedTxt.SetActive(true);
        }

        // Re-reads PlayerPrefs every frame and applies a level only when the stored value is
        // exactly 0, 1, 2 or 3. For example, a stored 2 calls SetQualityLevel(2, true), and true
        // also applies the costly changes.
        if(PlayerPrefs.GetFloat("quality") == 0)
        {
            QualitySettings.SetQualityLevel(0, true);
        }

        if (PlayerPrefs.GetFloat("quality") == 1)
        {
            QualitySettings.SetQualityLevel(1, true);
        }

        if (PlayerPrefs.GetFloat("quality") == 2)
        {
            QualitySettings.SetQualityLevel(2, true);
        }
        if (PlayerPrefs.GetFloat("quality") == 3)
        {
            QualitySettings.SetQualityLevel(3, true);
        }
    }

    //Change Screens
    public void Options()
    {
        opt.SetActive(true);
        bg.SetActive(false);
        Btns.SetActive(false);
        stoppedTxt.SetActive(false);
    }

    public void Back()
    {
        opt.SetActive(false);
        bg.SetActive(true);
        Btns.SetActive(true);
        stoppedTxt.SetActive(true);
    }
}
