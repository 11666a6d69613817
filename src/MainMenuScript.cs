/*
 * Drives a menu screen. Start restores post-processing effects and the audio pause from
 * PlayerPrefs. Public methods set the quality level, toggle effects, unlock level buttons, and
 * load scenes asynchronously while filling a progress bar. For each effect, a private flag, a
 * PlayerPrefs key (1 on, 0 off), the profile's enabled setting and an indicator object must stay
 * in step, and each toggle rewrites all of them together. The key "sound" stores the audio choice,
 * where 1 means paused.
 */
using DG.Tweening;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class MainMenuScript : MonoBehaviour {
    /// <summary>
    /// updateLevels hides the first LevelsCleared entries, so this array needs at least that many
    /// elements.
    /// </summary>
    public GameObject[] LevelLocks;
    AsyncOperation ao;
    public GameObject LoadingScreen;
    public Slider ProgressBar;
    public bool isFakeLoadingBar;
    public GameObject SoundOfff, SoundOnn;
    private int LevelToBe;
    public UnityEngine.PostProcessing.PostProcessingBehaviour postProcessingCam;
    public UnityEngine.PostProcessing.PostProcessingProfile postProcessingProfile;
    /// <summary>
    /// Each flag mirrors whether its effect is on. The toggle methods invert it before writing the
    /// key, the profile and the indicator.
    /// </summary>
    private bool bloom;
    private bool antialising;
    private bool screenSpaceReflection;
    private bool AmbientOclusion;
    private bool motionBlur;
    private bool vignette;
    /// <summary>
    /// Each effect indicator is active exactly when its effect is on. After a quality choice,
    /// exactly one of low, medium and high is active.
    /// </summary>
    public GameObject bloombutton, antialisingbutton, screenSpaceReflectionbutton, AmbientOclusionbutton, motionBlurbutton, vignettebutton, low, medium, high;
    public GameObject AllGameObjects;
    public GameObject QualityPanel;
    public GameObject MainPanel;
    public GameObject TipsAnim;
	// Use this for initialization
	void Start () {
        print("playerpref" + PlayerPrefs.GetInt("LevelsCleared"));

        // MB and vignette are restored directly: any stored value other than 0 enables the effect.
        // A missing key reads as 0, so these effects start off.
        if (PlayerPrefs.GetInt("MB") == 0)
        {
            postProcessingProfile.motionBlur.enabled = false;
            motionBlur = false;
            motionBlurbutton.SetActive(false);
        }
        else
        {
            postProcessingProfile.motionBlur.enabled = true;
            motionBlur = true;
            motionBlurbutton.SetActive(true);
        }
        if (PlayerPrefs.GetInt("vignette") == 0)
        {
            postProcessingProfile.vignette.enabled = false;
            vignette = false;
            vignettebutton.SetActive(false);
        }
        else
        {
            postProcessingProfile.vignette.enabled = true;
            vignette = true;
            vignettebutton.SetActive(true);
        }
        // Bloom, AA, AO and SSR restore their saved choice: each flag starts opposite it and is
        // flipped once, which sets the profile and the button to match.
        bloom = PlayerPrefs.GetInt("Bloom") == 0;
        // Example: a saved Bloom of 1 makes bloom false, and Bloom() flips it to true and writes 1
        // back. A missing key gives true, which flips to off.
        Bloom();
        antialising = PlayerPrefs.GetInt("AA") == 0;
        AA();
        AmbientOclusion = PlayerPrefs.GetInt("AO") == 0;
        AO();
        screenSpaceReflection = PlayerPrefs.GetInt("SSR") == 0;
        SSR();
        // AudioListener.pause silences all game audio; only the indicator that matches the saved
        // choice stays visible.
        if (PlayerPrefs.GetInt("sound") == 1)
        {
            AudioListener.pause = true;
            SoundOnn.SetActive(false);
            SoundOfff.SetActive(true);
        }
        else
        {
            AudioListener.pause = false;
            SoundOfff.SetActive(false);
            SoundOnn.SetActive(true);
        }
    }
	
	// Update is called once per frame
	void Update () {

    }
    /// <summary>
    /// Only shows the loading screen; no scene load starts here.
    /// </summary>
    public void PlayButton()
    {
        LoadingScreen.SetActive(true);
    }
    /// <summary>
    /// Loads LevelNumber through the coroutine, which also drives the bar.
    /// </summary>
    public void LevelButton(int LevelNumber)
    {
        LoadingScreen.SetActive(true);
        // The bar object is activated here. LoadLevel starts the same coroutine without activating
        // it.
        ProgressBar.gameObject.SetActive(true);
        StartCoroutine(LoadlevelWithProgress(LevelNumber));
    }
    public void LoadLevel(int SceneIndex)
    {

        StartCoroutine(LoadlevelWithProgress(SceneIndex));
    }
    public void Exit()
    {
        Application.Quit();
    }
    IEnumerator LoadlevelWithProgress(int SceneIndex)
    {
        // The local variable shadows the field, which stays unassigned.
        AsyncOperation ao = SceneManager.LoadSceneAsync(SceneIndex);
        LoadingScreen.SetActive(true);
        while (!ao.isDone)
        {
            // Unity reports load progress only up to 0.9 until scene activation. Dividing by 0.9
            // maps that to a full bar: 0.45 gives 0.5. The clamp keeps the value at 1 once
            // progress reaches 1.
            float progress = Mathf.Clamp01(ao.progress / 0.9f);
            ProgressBar.value = progress;

            // Waits one frame per check so the bar redraws while the load continues.
            yield return null;
        }
    }
    public void MoreGamesButton() {
        Application.OpenURL("https://play.google.com/store/apps/developer?id=ExampleStudio");
    }
    public void LikeButton() {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.game");
    }
    public void SoundOff()
    {
        // Persists the choice as 1, which Start and SoundOnOff read back as paused.
        PlayerPrefs.SetInt("sound", 1);
        AudioListener.pause = true;
        SoundOnn.SetActive(false);
        SoundOfff.SetActive(true);
    }
    public void SoundOn()
    {
        PlayerPrefs.SetInt("sound", 0);
        AudioListener.pause = false;
        SoundOfff.SetActive(false);
        SoundOnn.SetActive(true);
    }
    public void PlayAnim() {
        // Enabling the Animator starts the tips animation; nothing here disables it again.
        TipsAnim.GetComponent<Animator>().enabled = true;
    }
    public void updateLevels() {
        // Example: LevelsCleared of 3 hides LevelLocks[0] through [2]. A value beyond the array
        // length throws IndexOutOfRangeException.
        for (int i = 0; i < PlayerPrefs.GetInt("LevelsCleared"); i++)
        {
            LevelLocks[i].SetActive(false);
        }
    }
    /// <summary>
    /// Maps button 0–2 straight to Unity quality levels 0–2 but stores the index plus one (1–3), so
    /// the key's default of 0 differs from any choice made here.
    /// </summary>
    public void SettingsButton(int button) {
        switch (button) 
        {
            case 0://low settings
                low.SetActive(true);
                medium.SetActive(false);
                high.SetActive(false);
                QualitySettings.SetQualityLevel(0);
                PlayerPrefs.SetInt("QualitySettings", 1);
                // Low turns off the whole post-processing behaviour whatever the per-effect flags
                // are; medium and high turn it back on.
                postProcessingCam.enabled = false;
                break;
            case 1://medium settings
                low.SetActive(false);
                medium.SetActive(true);
                high.SetActive(false);
                QualitySettings.SetQualityLevel(1);
                PlayerPrefs.SetInt("QualitySettings", 2);
                postProcessingCam.enabled = true;
                break;
            case 2://high settings
                low.SetActive(false);
                medium.SetActive(false);
                high.SetActive(true);
                QualitySettings.SetQualityLevel(2);
                PlayerPrefs.SetInt("QualitySettings", 3);
                postProcessingCam.enabled = true;
                break;
            // Any other index changes nothing.
            default:
                break;

        }
    }
    public void SettingsPanel()
    {
        // Both sound indicators are hidden now; after 1.1 seconds SoundOnOff shows the one that
        // matches the saved choice.
        SoundOnn.SetActive(false);
        SoundOfff.SetActive(false);
        // Invoke looks up the method by name, so renaming SoundOnOff breaks this call without a
        // compile error.
        Invoke("SoundOnOff", 1.1f);
    }
    void SoundOnOff()
    {
        if (PlayerPrefs.GetInt("sound") == 1)
        {
            AudioListener.pause = true;
            SoundOnn.SetActive(false);
            SoundOfff.SetActive(true);
        }
        else
        {
            AudioListener.pause = false;
            SoundOfff.SetActive(false);
            SoundOnn.SetActive(true);
        }
    }
    /// <summary>
    /// Unlike SettingsButton, this also sets effects and then shows MainPanel.
    /// </summary>
    public void FirstTimeQualityButtons(int button)
    {
        switch (button)
        {
            case 0://low settings
                QualitySettings.SetQualityLevel(0);
                PlayerPrefs.SetInt("QualitySettings", 1);
                postProcessingCam.enabled = false;
                Low();
                break;
            case 1://medium settings
                QualitySettings.SetQualityLevel(1);
                PlayerPrefs.SetInt("QualitySettings", 2);
                postProcessingCam.enabled = true;
                // Bloom, AA and Vignette toggle rather than set, so each ends opposite its state
                // before the call. After a fresh Start, where they are off, medium and high turn
                // them on.
                Bloom();
                AA();
                Vignette();
                Medium();
                break;
            case 2://high settings
                QualitySettings.SetQualityLevel(2);
                PlayerPrefs.SetInt("QualitySettings", 3);
                postProcessingCam.enabled = true;
                Bloom();
                AA();
                Vignette();
                High();
                break;
            default:
                break;
        }
        MainPanel.SetActive(true);
    }
    /// <summary>
    /// Low, Medium and High each leave exactly one indicator active.
    /// </summary>
    public void Low()
    {
        low.SetActive(true);
        medium.SetActive(false);
        high.SetActive(false);
    }
    public void Medium()
    {
        medium.SetActive(true);
        high.SetActive(false);
        low.SetActive(false);
    }
    public void High()
    {
        high.SetActive(true);
        low.SetActive(false);
        medium.SetActive(false);
    }
    /// <summary>
    /// Flips the flag, then writes the key, the profile setting and the indicator from it. AO, SSR,
    /// AA, MotionBlur and Vignette follow the same pattern with their own keys.
    /// </summary>
    public void Bloom()
    {
        bloom = !bloom;
        if (bloom)
        {
            
            PlayerPrefs.SetInt("Bloom", 1);
            postProcessingProfile.bloom.enabled = true;
            bloombutton.SetActive(true);
        }
        else
        {

            PlayerPrefs.SetInt("Bloom", 0);
            postProcessingProfile.bloom.enabled = false;
            bloombutton.SetActive(false);
        }
    }
    public void AO()
    {
        // Start reaches this toggle with the flag already inverted from the saved AO value, so one
        // call restores it.
        AmbientOclusion = !AmbientOclusion;
        if (AmbientOclusion)
        {

            PlayerPrefs.SetInt("AO", 1);
            postProcessingProfile.ambientOcclusion.enabled = true;
            AmbientOclusionbutton.SetActive(true);
        }
        else
        {

            PlayerPrefs.SetInt("AO", 0);
            postProcessingProfile.ambientOcclusion.enabled = false;
            AmbientOclusionbutton.SetActive(false);
        }
    }
    public void SSR()
    {
        screenSpaceReflection = !screenSpaceReflection;
        if (screenSpaceReflection)
        {
            PlayerPrefs.SetInt("SSR", 1);
            postProcessingProfile.screenSpaceReflection.enabled = true;
            screenSpaceReflectionbutton.SetActive(true);
        }
        else
        {
            PlayerPrefs.SetInt("SSR", 0);
            postProcessingProfile.screenSpaceReflection.enabled = false;
            screenSpaceReflectionbutton.SetActive(false);
        }
    }
    public void AA()
    {
        antialising = !antialising;
        if (antialising)
        {
            PlayerPrefs.SetInt("AA", 1);
            postProcessingProfile.antialiasing.enabled = true;
            antialisingbutton.SetActive(true);
        }
        else
        {
            PlayerPrefs.SetInt("AA", 0);
            postProcessingProfile.antialiasing.enabled = false;
            antialisingbutton.SetActive(false);
        }
    }
    public void MotionBlur()
    {
        // MB is also read directly in Start, so this toggle is not needed to restore it.
        motionBlur = !motionBlur;
        if (motionBlur)
        {
            PlayerPrefs.SetInt("MB", 1);
            postProcessingProfile.motionBlur.enabled = true;
            motionBlurbutton.SetActive(true);
        }
        else
        {
            PlayerPrefs.SetInt("MB", 0);
            postProcessingProfile.motionBlur.enabled = false;
            motionBlurbutton.SetActive(false);
        }
    }
    public void Vignette()
    {
        vignette = !vignette;
        if (vignette)
        {
            PlayerPrefs.SetInt("vignette", 1);
            postProcessingProfile.vignette.enabled = true;
            vignettebutton.SetActive(true);
        }
        else
        {
            PlayerPrefs.SetInt("vignette", 0);
            postProcessingProfile.vignette.enabled = false;
            vignettebutton.SetActive(false);
        }
    }
}
