/*
 * Tests the level's gamecontroller: start-up from saved prefs, the random spawn roll, pause, menu
 * buttons, death and revive, game over, level clear and small button handlers. The Level helper
 * builds a level, stores the level and its controller in fields, sets Level2 and runs one frame so
 * start-up has happened. Ad requests are observed through console text captured by Scene.Printed
 * and through the adss_* PlayerPrefs flags.
 */
using BehaviorDesigner.Runtime;
using UnityEngine;
using UnityStandardAssets.Characters.FirstPerson;
using Xunit;

public class LevelTests
{
    /// <summary>
    /// Set by Level; gc is read only after calling Level, so it always refers to the newest level.
    /// </summary>
    Scenes.Level level;
    gamecontroller gc;

    /// <summary>
    /// Every test starts from build index 4, the scene that the reload buttons are expected to land
    /// on.
    /// </summary>
    public LevelTests() => Scene.Reset(4);

    gamecontroller Level(bool level2 = false)
    {
        level = Scenes.BuildLevel();
        gc = level.Controller;
        // Level2 is set before the first frame so that start-up code sees it.
        gc.Level2 = level2;
        Engine.Frame(0.02f);
        return gc;
    }

    /// <summary>
    /// True only when the main door's marker both shows distance and uses the controller's HudIcon.
    /// HudOFF swaps the icon to Emptyimage, which makes this false.
    /// </summary>
    bool DoorMarkerShown => gc.MainDoor.GetComponent<bl_Hud>().HudInfo.ShowDistance && gc.MainDoor.GetComponent<bl_Hud>().HudInfo.m_Icon == gc.HudIcon;

    [Fact]
    public void StartSetsUpLevelAndShowsControlsAfterBlackScreen()
    {
        PlayerPrefs.SetInt("QualitySettings", 1);
        PlayerPrefs.SetInt("sound", 1);
        // Time scale 0 and thickness 0.49 are set beforehand so that the asserts prove start-up
        // resets them to 1 and 0.
        Time.timeScale = 0;
        RenderSettings.skybox.SetFloat("_AtmosphereThickness", 0.49f);
        Level(level2: true);

        Assert.True(level.Mechanic.activeSelf);
        // 0.16 is the slider value expected when neither firstTime nor SliderValue is saved.
        Assert.Equal(0.16f, gc.slider.value);
        // Saved quality 1 is the lowest setting, so low-setting objects, the post-processing
        // camera and the HUD components listed in HUDtoOFF end up off.
        Assert.False(gc.ObjectsToDisableAtLowSettings[0].activeSelf);
        Assert.False(gc.PostProcessingCam.enabled);
        Assert.False(gc.HUDtoOFF[0].GetComponent<bl_Hud>().enabled);
        Assert.Equal(1, Time.timeScale);
        Assert.Equal(0, RenderSettings.skybox.GetFloat("_AtmosphereThickness"));
        // A saved sound value of 1 means muted, matching the menu's SoundOff, which saves 1.
        Assert.True(AudioListener.pause);
        Assert.True(gc.PoliceGoingInsideRoom.isPlaying);
        Assert.True(gc.BlackScreen.activeSelf);
        // After 0.77 s in total, the black screen is gone while the controls and door marker are
        // still hidden. By 5.27 s, all of them are shown.
        Engine.Run(0.75f);
        Assert.False(gc.BlackScreen.activeSelf);
        Assert.False(gc.TouchPad.activeSelf || DoorMarkerShown);
        Engine.Run(4.5f);
        Assert.True(gc.TouchPad.activeSelf && gc.GameplayBtns.activeSelf && gc.AimDot.activeSelf && DoorMarkerShown);
        Assert.True(gc.Hudsystem.activeSelf);
        // Hudsystem follows the player's active state on the next frame.
        level.Player.SetActive(false);
        Engine.Frame(0.02f);
        Assert.False(gc.Hudsystem.activeSelf);
    }

    [Fact]
    public void SpawnRollPlacesEnemyAndPlayerAndNamesFloor()
    {
        var enemySpawns = new bool[3];
        // Thirty seeds are tried so that each of the three enemy spawn points comes up at least
        // once; the final assert checks this.
        for (int seed = 0; seed < 30; seed++)
        {
            // Each seed needs a fresh scene and prefs because Level builds new objects every time.
            Scene.Reset();
            Random.InitState(seed);
            Level();
            Vector3 enemy = level.Mechanic.transform.position, player = level.Player.transform.position;
            Transform[] spawns = { gc.Position0, gc.Position1, gc.Position2 };
            int spawn = System.Array.FindIndex(spawns, s => s.position.Equals(enemy));
            enemySpawns[spawn] = true;
            // CheckerValue is 1 when the enemy is at Position0 and 2 when it is at either of the
            // other two points.
            Assert.Equal(spawn == 0 ? 1 : 2, gc.CheckerValue);
            // The floor text depends only on where the player landed: PlayerPosition2 gives Ground
            // Floor, and any other spot gives Basement.
            Assert.Equal(player.Equals(gc.PlayerPosition2.position) ? "Ground Floor" : "Basement", gc.Text1.text);
        }
        Assert.Equal(new[] { true, true, true }, enemySpawns);
    }

    [Fact]
    public void SavedQualityDecidesLowSettingObjectsAndPostProcessing()
    {
        // Quality 2 still hides the second low-setting object but keeps post-processing on;
        // quality 3 shows the object as well.
        foreach (var (quality, objectsOn, postProcessing) in new[] { (2, false, true), (3, true, true) })
        {
            Scene.Reset();
            PlayerPrefs.SetInt("QualitySettings", quality);
            // With firstTime set, the saved SliderValue of 0.5 is restored instead of the 0.16
            // default.
            PlayerPrefs.SetInt("firstTime", 1);
            PlayerPrefs.SetFloat("SliderValue", 0.5f);
            Level();
            Assert.Equal(objectsOn, gc.ObjectsToDisableAtLowSettings[1].activeSelf);
            Assert.Equal(postProcessing, gc.PostProcessingCam.enabled);
            Assert.Equal(0.5f, gc.slider.value);
        }
    }

    [Fact]
    public void PauseFreezesAndResumeRestores()
    {
        Level();
        // Running 5.3 s passes the delayed controls, so the door marker is showing before pause
        // hides it.
        Engine.Run(5.3f);
        Assert.Contains("pause ad", Scene.Printed(gc.pause));
        Assert.Equal(0, Time.timeScale);
        Assert.True(gc.pauseMenuPanel.activeSelf && gc.BackGroundMusic.mute);
        Assert.False(gc.ObjectsToOff[0].activeSelf || DoorMarkerShown);
        // Pause sets adss_pause to 1 alongside the printed pause-ad request.
        Assert.Equal(1, PlayerPrefs.GetInt("adss_pause"));

        // Button 0 resumes and undoes each pause effect, including showing the door marker again.
        gc.PauseMenuButton(0);
        Assert.Equal(1, Time.timeScale);
        Assert.False(gc.pauseMenuPanel.activeSelf || gc.BackGroundMusic.mute);
        Assert.True(gc.ObjectsToOff[0].activeSelf && DoorMarkerShown);
    }

    [Fact]
    public void MenuButtonsReloadOrLeaveTheLevel()
    {
        // GameOverbutton(0) plays the click and reloads scene 4 while the old controller still
        // tests true. Button 1, from either pause or game over, also ends on scene 4, but the
        // controller then tests false. UnityEngine.Object's bool operator is false once an object
        // is destroyed.
        Level().GameOverbutton(0);
        Assert.True(gc.Click.isPlaying);
        Assert.Equal(4, Scene.LoadedScene());
        Assert.True((bool)gc);
        Scene.Reset(4);
        Level().PauseMenuButton(1);
        Assert.Equal(4, Scene.LoadedScene());
        Assert.False((bool)gc);
        Level().GameOverbutton(1);
        Assert.Equal(4, Scene.LoadedScene());
        Assert.False((bool)gc);
        // Button 2, from either pause or game over, returns to scene 0, so scene 4 is reloaded
        // before the next check.
        Level().PauseMenuButton(2);
        Assert.Equal(0, Scene.LoadedScene());
        Scene.Reset(4);
        Level().GameOverbutton(2);
        Assert.Equal(0, Scene.LoadedScene());
    }

    [Fact]
    public void FirstDeathOffersReviveAndFinishedAdBringsPlayerBack()
    {
        Level();
        // The camera is turned away first so that the revive can be seen resetting it to identity.
        gc.cam.transform.localRotation = Quaternion.LookRotation(new Vector3(1, 0, 0));
        // A first death offers the revive canvas, disables the enemy's behavior tree and stops
        // time.
        level.Player.GetComponent<HDK_PlayerHealth>().TakeDamage(1000);
        Assert.True(gc.WatchAdCanvas.activeSelf);
        Assert.False(level.Mechanic.GetComponent<BehaviorTree>().enabled);
        Assert.Equal(0, Time.timeScale);

        Assert.Contains("reward video", Scene.Printed(gc.WatchAd));
        Assert.Equal(1, PlayerPrefs.GetInt("adss_rewardVideo"));
        // Watchadtext appears only on the frame after WatchAd is called.
        Engine.Frame(0.02f);
        Assert.True(gc.Watchadtext.activeSelf);

        // The player is deactivated and its controller disabled so that the revive is seen turning
        // both back on. The saved finished=1 is what the controller reacts to on the next frame.
        level.Player.SetActive(false);
        level.Player.GetComponent<FirstPersonController>().enabled = false;
        PlayerPrefs.SetInt("finished", 1);
        Engine.Frame(0.02f);
        Assert.True(level.Player.activeSelf && level.Player.GetComponent<FirstPersonController>().enabled);
        Assert.False((bool)gc.DeadPlayer || gc.WatchAdCanvas.activeSelf || gc.Watchadtext.activeSelf || level.Mechanic.activeSelf);
        Assert.Equal(Quaternion.identity, gc.cam.transform.localRotation);
        Assert.Equal(1, Time.timeScale);
        // After the revive the enemy stays hidden. Within about 10 s it returns at one of the
        // three spawn points with its behavior tree enabled.
        Engine.Run(10.1f);
        Assert.True(level.Mechanic.activeSelf && level.Mechanic.GetComponent<BehaviorTree>().enabled);
        Assert.Contains(level.Mechanic.transform.position, new[] { gc.Position0.position, gc.Position1.position, gc.Position2.position });
    }

    [Fact]
    public void DeclinedReviveOrSecondDeathShowsGameOver()
    {
        // The first GameOver only offers the revive. ShowRewardPanel(1) declines it, giving the
        // game-over panel and a hidden cursor.
        Level().GameOver();
        gc.ShowRewardPanel(1);
        Assert.True(gc.gameoverPanel.activeSelf && gc.WeaponCrosshair.hideCursor);
        Assert.False(gc.WatchAdCanvas.activeSelf);

        Scene.Reset();
        // On a fresh level the first GameOver keeps the panel hidden and sets no ad flag. The
        // second call shows the panel, mutes the music and requests the game-over ad.
        Level().GameOver();
        Assert.False(gc.gameoverPanel.activeSelf);
        Assert.Equal(0, PlayerPrefs.GetInt("adss_gameover"));
        Assert.Contains("game-over ad", Scene.Printed(gc.GameOver));
        Assert.True(gc.gameoverPanel.activeSelf && gc.BackGroundMusic.mute);
        Assert.Equal(1, PlayerPrefs.GetInt("adss_gameover"));
    }

    [Fact]
    public void PurchasedRemoveAdsKeepsAdFlagsUnset()
    {
        // With PurchasedRemoveAds set, a pause, two game overs and a level clear together must
        // leave all three ad flags at 0.
        PlayerPrefs.SetInt("PurchasedRemoveAds", 1);
        Level().pause();
        gc.GameOver();
        gc.GameOver();
        gc.LevelClear();
        Assert.Equal(0, PlayerPrefs.GetInt("adss_pause") + PlayerPrefs.GetInt("adss_gameover") + PlayerPrefs.GetInt("adss_clear"));
    }

    [Fact]
    public void LevelClearShowsPanelAndCountsNewLevel()
    {
        // Scene 1 has not been cleared yet, so clearing it raises LevelsCleared from 0 to 1.
        Scene.Reset(1);
        Level().LevelClear();
        Assert.True(gc.LevelClearPanel.activeSelf);
        Assert.Equal(0, Time.timeScale);
        Assert.Equal(1, PlayerPrefs.GetInt("LevelsCleared"));
        Assert.Equal(1, PlayerPrefs.GetInt("adss_clear"));
        // Button 0 loads the next scene (1 to 2), button 1 reloads the current scene (2 stays 2)
        // and button 2 returns to scene 0. MissionComplete from scene 3 also goes to 0.
        gc.LevelClearButton(0);
        Assert.Equal(2, Scene.LoadedScene());
        Level().LevelClearButton(1);
        Assert.Equal(2, Scene.LoadedScene());
        Level().LevelClearButton(2);
        Assert.Equal(0, Scene.LoadedScene());
        Scene.Reset(3);
        Level().MissionComplete();
        Assert.Equal(0, Scene.LoadedScene());
    }

    [Fact]
    public void LevelsClearedGrowsOnlyForNewLevelBelowSeven()
    {
        // In both cases, scene 1 with 3 already cleared and scene 6 with 5 cleared, the saved
        // count must stay unchanged.
        foreach (var (scene, cleared) in new[] { (1, 3), (6, 5) })
        {
            Scene.Reset(scene);
            PlayerPrefs.SetInt("LevelsCleared", cleared);
            Level().LevelClear();
            Assert.Equal(cleared, PlayerPrefs.GetInt("LevelsCleared"));
        }
    }

    [Fact]
    public void OtherButtons()
    {
        // DisplayText(0) shows the start text and stops time; DisplayText(1) resumes time and
        // plays the opening camera cutscene.
        Level().DisplayText(0);
        Assert.True(gc.StartText.activeSelf);
        Assert.Equal(0, Time.timeScale);
        gc.DisplayText(1);
        Assert.Equal(1, Time.timeScale);
        Assert.True(gc.CameraStartScene.isPlaying);

        gc.slider.value = 0.7f;
        gc.SliderButton();
        Assert.Equal(0.7f, PlayerPrefs.GetFloat("SliderValue"));
        // time() stops time, enableBeh turns on the camera's lookAtTarget, and HudOFF blanks the
        // door marker.
        gc.time();
        Assert.Equal(0, Time.timeScale);
        gc.enableBeh();
        Assert.True(gc.cam.GetComponent<lookAtTarget>().enabled);
        gc.HudOFF();
        Assert.False(gc.MainDoor.GetComponent<bl_Hud>().HudInfo.ShowDistance);
        Assert.Same(gc.Emptyimage, gc.MainDoor.GetComponent<bl_Hud>().HudInfo.m_Icon);
    }
}
