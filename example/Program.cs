/*
 * Plays one scripted session and prints a line of state after each step. The menu scene is built
 * and its buttons are pressed, then frames run until the level scene is active. The level is
 * built, run for six seconds, paused, resumed and cleared, and the game goes back to the menu.
 * Each scene is built anew after its load, because loading ends every object of the previous
 * scene.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// One short play of the menu and a level. Unity's part is done here: each scene is built in
/// code, frames are run, and the player's presses and steps are sent to the scripts.
/// </summary>
public static class Program
{
    static void Step(string line) => Console.WriteLine("== " + line);

    /// <summary>
    /// Runs 20 ms frames, with no limit, until the active build index matches. The frame that
    /// switches scenes also destroys the bar, so the test on bar skips the print on that last
    /// frame.
    /// </summary>
    static void RunUntilScene(int buildIndex, Slider bar)
    {
        while (SceneManager.GetActiveScene().buildIndex != buildIndex)
        {
            Engine.Frame(0.02f);
            if (bar) Step("loading: progress bar at " + bar.value);
        }
    }

    public static void Main()
    {
        MainMenuScript menu = Scenes.BuildMenu();
        // Five frames, so the menu's scripts get Awake, OnEnable and Start before any button is
        // pressed.
        Engine.Run(0.1f);
        menu.FirstTimeQualityButtons(1);
        menu.SoundOff();
        Step("menu: quality level " + QualitySettings.GetQualityLevel() + ", medium mark shown " + menu.medium.activeSelf
            + ", bloom " + menu.postProcessingProfile.bloom.enabled + ", sound off " + AudioListener.pause
            + ", SoundOff button shown " + menu.SoundOfff.activeSelf);
        menu.LevelButton(1);
        RunUntilScene(1, menu.ProgressBar);
        Step("scene " + SceneManager.GetActiveScene().buildIndex + " loaded");

        Scenes.Level level = Scenes.BuildLevel();
        gamecontroller gc = level.Controller;
        Engine.Run(6);
        Step("level: player at " + level.Player.transform.position + " on the " + gc.Text1.text + ", mechanic at "
            + level.Mechanic.transform.position + ", black screen shown " + gc.BlackScreen.activeSelf
            + ", controls shown " + gc.GameplayBtns.activeSelf + ", wolf at " + level.Wolf.transform.position);
        gc.pause();
        Step("paused: time scale " + Time.timeScale + ", pause panel shown " + gc.pauseMenuPanel.activeSelf);
        gc.PauseMenuButton(0);
        Step("resumed: time scale " + Time.timeScale + ", pause panel shown " + gc.pauseMenuPanel.activeSelf);
        // No physics runs, so the trigger is reported by hand and carries the player's capsule
        // collider.
        level.ClearTrigger.gameObject.SendMessage("OnTriggerEnter", level.Player.GetComponent<Collider>());
        Step("level clear: panel shown " + gc.LevelClearPanel.activeSelf + ", LevelsCleared " + PlayerPrefs.GetInt("LevelsCleared"));

        gc.LevelClearButton(2);
        RunUntilScene(0, null);
        menu = Scenes.BuildMenu();
        Engine.Run(0.1f);
        menu.updateLevels();
        Step("back in the menu: level lock 1 shown " + menu.LevelLocks[0].activeSelf + ", level lock 2 shown "
            + menu.LevelLocks[1].activeSelf + ", sound off " + AudioListener.pause);
    }
}
