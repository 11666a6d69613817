/*
 * Tests MainMenuScript: restoring saved effects and sound, the sound buttons, level loading with a
 * progress bar, level locks, quality buttons, effect toggles, and the store links, tips animation
 * and quit. The Menu helper builds a fresh menu, keeps it in a field and runs one frame so saved
 * prefs are applied before each check.
 */
using System;
using UnityEngine;
using UnityEngine.PostProcessing;
using UnityEngine.SceneManagement;
using Xunit;

public class MenuTests
{
    MainMenuScript menu;

    public MenuTests() => Scene.Reset();

    MainMenuScript Menu()
    {
        menu = Scenes.BuildMenu();
        Engine.Frame(0.02f);
        return menu;
    }

    [Fact]
    public void StartRestoresSavedEffectsAndSound()
    {
        // MB=1 saves motion blur as on, vignette has nothing saved so it stays off, and sound=1
        // means muted.
        PlayerPrefs.SetInt("MB", 1);
        PlayerPrefs.SetInt("sound", 1);
        Menu();

        Assert.True(menu.postProcessingProfile.motionBlur.enabled);
        Assert.True(menu.motionBlurbutton.activeSelf);
        Assert.False(menu.postProcessingProfile.vignette.enabled);
        Assert.False(menu.vignettebutton.activeSelf);
        Assert.True(AudioListener.pause);
        Assert.True(menu.SoundOfff.activeSelf);
        Assert.False(menu.SoundOnn.activeSelf);
    }

    [Fact]
    public void SoundButtonsSaveAndSettingsPanelShowsSavedOneAfterDelay()
    {
        // The sound key holds 1 for off and 0 for on, and each button shows only the matching
        // indicator.
        Menu().SoundOff();
        Assert.Equal(1, PlayerPrefs.GetInt("sound"));
        Assert.True(AudioListener.pause);
        Assert.True(menu.SoundOfff.activeSelf && !menu.SoundOnn.activeSelf);

        menu.SoundOn();
        Assert.Equal(0, PlayerPrefs.GetInt("sound"));
        Assert.False(AudioListener.pause);
        Assert.True(menu.SoundOnn.activeSelf && !menu.SoundOfff.activeSelf);

        // Neither sound indicator is shown at 1 s, and the saved one is shown by 1.2 s, so the
        // panel sets them after a delay between those times.
        menu.SettingsPanel();
        Engine.Run(1f);
        Assert.False(menu.SoundOnn.activeSelf || menu.SoundOfff.activeSelf);
        Engine.Run(0.2f);
        Assert.True(menu.SoundOnn.activeSelf);
    }

    [Fact]
    public void LevelButtonLoadsThatLevelWithProgressBar()
    {
        // The loading screen appears first. The progress bar is shown a frame after LevelButton,
        // and the expected 0.3/0.9 means the bar shows raw load progress divided by 0.9, about
        // 0.333.
        Menu().PlayButton();
        Assert.True(menu.LoadingScreen.activeSelf);
        menu.LevelButton(3);
        Engine.Frame(0.02f);
        Assert.True(menu.ProgressBar.gameObject.activeSelf);
        Engine.Frame(0.02f);
        Assert.Equal(0.3f / 0.9f, menu.ProgressBar.value, 3);
        Assert.Equal(3, Scene.LoadedScene());

        // LoadLevel loads the given scene directly, without the loading-screen path.
        Menu().LoadLevel(2);
        Assert.Equal(2, Scene.LoadedScene());
    }

    [Fact]
    public void UpdateLevelsHidesClearedLevelLocks()
    {
        // With 2 levels cleared, the first two locks are hidden and the third is still shown.
        PlayerPrefs.SetInt("LevelsCleared", 2);
        Menu().updateLevels();
        Assert.False(menu.LevelLocks[0].activeSelf || menu.LevelLocks[1].activeSelf);
        Assert.True(menu.LevelLocks[2].activeSelf);
    }

    [Fact]
    public void QualityButtonsSaveLevelPlusOneAndPostProcessingOffOnlyForLow()
    {
        Menu();
        GameObject[] marks = { menu.low, menu.medium, menu.high };
        // Button i sets Unity quality level i and saves i+1, so button 0 saves 1. It enables
        // post-processing only when i is above 0 and shows only mark i.
        for (int level = 0; level < 3; level++)
        {
            menu.SettingsButton(level);
            Assert.Equal(level, QualitySettings.GetQualityLevel());
            Assert.Equal(level + 1, PlayerPrefs.GetInt("QualitySettings"));
            Assert.Equal(level > 0, menu.postProcessingCam.enabled);
            for (int mark = 0; mark < 3; mark++) Assert.Equal(mark == level, marks[mark].activeSelf);
        }
    }

    [Fact]
    public void FirstTimeQualityTogglesEffectsForMediumAndHighAndShowsMainPanel()
    {
        // Index 2 saves 3 and turns bloom, antialiasing and vignette on. Index 1 saves 2 and turns
        // them off, and index 0 saves 1 and disables the post-processing camera. Each index shows
        // its own mark.
        Menu().FirstTimeQualityButtons(2);
        PostProcessingProfile profile = menu.postProcessingProfile;
        Assert.Equal(3, PlayerPrefs.GetInt("QualitySettings"));
        Assert.True(profile.bloom.enabled && profile.antialiasing.enabled && profile.vignette.enabled);
        Assert.True(menu.high.activeSelf && menu.MainPanel.activeSelf);

        menu.FirstTimeQualityButtons(1);
        Assert.Equal(2, PlayerPrefs.GetInt("QualitySettings"));
        Assert.False(profile.bloom.enabled || profile.antialiasing.enabled || profile.vignette.enabled);
        Assert.True(menu.medium.activeSelf && !menu.high.activeSelf);

        menu.FirstTimeQualityButtons(0);
        Assert.Equal(1, PlayerPrefs.GetInt("QualitySettings"));
        Assert.False(menu.postProcessingCam.enabled);
        Assert.True(menu.low.activeSelf);
    }

    [Fact]
    public void EachEffectFlipsSavesAndShowsItsButton()
    {
        Menu();
        PostProcessingProfile p = menu.postProcessingProfile;
        // Each row pairs a toggle with its PlayerPrefs key, its profile model and its indicator
        // button.
        var effects = new (Action flip, string key, PostProcessingModel model, GameObject button)[]
        {
            (menu.Bloom, "Bloom", p.bloom, menu.bloombutton), (menu.AO, "AO", p.ambientOcclusion, menu.AmbientOclusionbutton),
            (menu.SSR, "SSR", p.screenSpaceReflection, menu.screenSpaceReflectionbutton), (menu.AA, "AA", p.antialiasing, menu.antialisingbutton),
            (menu.MotionBlur, "MB", p.motionBlur, menu.motionBlurbutton), (menu.Vignette, "vignette", p.vignette, menu.vignettebutton),
        };
        foreach (var effect in effects)
            foreach (bool on in new[] { true, false })
            {
                effect.flip();
                Assert.Equal(on ? 1 : 0, PlayerPrefs.GetInt(effect.key));
                Assert.Equal(on, effect.model.enabled);
                Assert.Equal(on, effect.button.activeSelf);
            }
    }

    [Fact]
    public void LinksTipsAndExit()
    {
        Menu();
        // Only URL fragments of the printed store links are checked.
        Assert.Contains("developer?id=", Scene.Printed(menu.MoreGamesButton));
        Assert.Contains("details?id=", Scene.Printed(menu.LikeButton));
        menu.PlayAnim();
        Assert.True(menu.TipsAnim.GetComponent<Animator>().enabled);
        menu.Exit();
        // Exit is expected to request an application quit.
        Assert.True(Application.quitRequested);
    }
}
