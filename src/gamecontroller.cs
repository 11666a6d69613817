/*
 * Runs one level's session: it places the enemy and the player at random start points, applies the
 * stored quality, sound and slider preferences, and drives the pause, game-over, level-clear and
 * reward-ad panels from UI button handlers. The first game over per scene offers a watch-ad panel.
 * When the "finished" PlayerPrefs flag later reads 1, Update revives the player and EnableEnemy
 * brings the enemy back ten seconds on. Pausing is carried by Time.timeScale, the ObjectsToOff set
 * and the main door's bl_Hud marker, which the handlers switch off and on together.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using CinemaDirector;
using UnityEngine.SceneManagement;
using BehaviorDesigner.Runtime;
using UnityEngine.PostProcessing;
using UnityStandardAssets.Characters.FirstPerson;

public class gamecontroller : MonoBehaviour
{

	public AdsManager adcaller;
	public float TimeLeft = 240f;
	public HDK_FireWeapon WeaponCrosshair;
	public Cutscene PoliceGoingInsideRoom;
	public Cutscene PoliceGoingBREAK;
	public GameObject[] HUDtoOFF;
    public GameObject[] ObjectsToOff;
    public GameObject pauseMenuPanel;
    public GameObject gameoverPanel;
    public GameObject LevelClearPanel;
    public Text levelClearPanelText;
    private AsyncOperation ao;
    public GameObject LoadingScreen;
    public Slider ProgressBar;
    public Text text;
    public AudioSource Click;
    public GameObject[] ObjectiveTexts;
    public GameObject StartText;
    public bool level03once = true;
    public GameObject DoorLevel3;
    public Cutscene CameraStartScene;
    public bool Level2;
    public Slider slider;
    bool GameOverOnTime = true;

    /// <summary>
    /// True until the first GameOver call, which clears it. Only the first death after a scene load
    /// gets the watch-ad offer; later deaths go straight to the game-over panel.
    /// </summary>
    public bool IsWatchAdPanel = true;
    private int floorChecker;

    GameObject Enemy;

    GameObject Player;

    /// <summary>
    /// Enemy spawn roll made in Start and kept so EnableEnemy can put a revived run's enemy back at
    /// the same spawn point.
    /// </summary>
    int RandomValue;
    public Transform Position0;
    public Transform Position1;
    public Transform Position2;
    public Transform PlayerPosition0;
    public Transform PlayerPosition1;
    public Transform PlayerPosition2;
    public Transform WalkPoints0;
    public Transform WalkPoints1;
	/// <summary>
	/// 1 when the enemy spawned at Position0, 2 for Position1 or Position2; written in Start and
	/// again in EnableEnemy.
	/// </summary>
	public int CheckerValue;
    int PlayerPlacer;
    public Transform Brokenfloors;
    public Transform[] BrokenFloorArray;
    public GameObject WatchAdCanvas;
    public GameObject Watchadtext;
    public GameObject cam;
	public GameObject Mouselook;
	public GameObject DeadPlayer;
	public bool ForDeadPlayer;

    [Header("==============QUALITY SETTINGS=================")]
    [Header("LOW SETTINGS")]
    public GameObject[] ObjectsToDisableAtLowSettings;

    public PostProcessingBehaviour PostProcessingCam;
    public GameObject Camera1;
    public GameObject GameplayBtns;
    public GameObject BlackScreen;
    public GameObject TouchPad;
    public AudioSource BackGroundMusic;
    private bool once;
    public GameObject MainDoor;
    public Texture2D HudIcon;
    public GameObject AimDot;
    public Text Text1;
    public ScriptforEvents EventScript;
    public Texture2D Emptyimage;
    public GameObject Hudsystem;
    // Use this for initialization
    void Awake()
    {
        int random = Random.Range(0, 6);
        random = Random.Range(0, 6);
        print("Here is " + random);

        // GameObject.Find only returns active objects, so the enemy is found here while it is
        // still active and then hidden. The kept reference is what lets Start and EnableEnemy
        // reactivate it, and Awake runs before Start, so the hide comes first.
        Enemy = GameObject.Find("Mechanic");
        Enemy.gameObject.SetActive(false);
        Player = GameObject.Find("Player");
        BrokenFloorArray = new Transform[Brokenfloors.childCount];
        for (int i = 0; i < Brokenfloors.childCount; i++)
        {
            BrokenFloorArray[i] = Brokenfloors.GetChild(i);
        }

    }

    void Start()
    {
        // Clears every ad request flag so none raised in an earlier scene carries into this one.
        PlayerPrefs.SetInt("adss_gameover", 0);
        PlayerPrefs.SetInt("adss_pause", 0);
        PlayerPrefs.SetInt("adss_clear", 0);
        PlayerPrefs.SetInt("adss_rewardVideo", 0);
        // Timed reveals: Delay1 drops the black screen at 0.7 s and ActivateGamePlay shows the
        // controls at 5.2 s. Invoke counts scaled time, so a zero timeScale holds both back.
        Invoke("ActivateGamePlay", 5.2f);
        Invoke("Delay1", 0.7f);
        AudioListener.pause = false;
        // First launch only: seeds the slider preference with 0.16 so the read further down finds
        // a stored value.
        if (!PlayerPrefs.HasKey("firstTime"))
        {
            PlayerPrefs.SetInt("firstTime", 1);
            PlayerPrefs.SetFloat("SliderValue", 0.16f);

        }
        // Integer Random.Range excludes its upper bound, so the roll is 0 to 5, and only the
        // second draw is kept. A roll of 0 or 2 spawns the enemy at Position0 with CheckerValue 1;
        // 3 or 5 uses Position1 and 1 or 4 uses Position2, both with CheckerValue 2.
        RandomValue = Random.Range(0, 6);
        RandomValue = Random.Range(0, 6);

        PlayerPlacer = Random.Range(0, 6);
        PlayerPlacer = Random.Range(0, 6);
        print("The random value is " + RandomValue);
        print("The playerplacer value is " + PlayerPlacer);
        if (RandomValue == 0 || RandomValue == 2)
        {
            Enemy.gameObject.SetActive(true);
            Enemy.transform.position = Position0.transform.position;
            CheckerValue = 1;
			print ("The Checker Value is " + CheckerValue);
        }
        else if (RandomValue == 3 || RandomValue == 5)
        {
            Enemy.gameObject.SetActive(true);
            Enemy.transform.position = Position1.transform.position;
            CheckerValue = 2;
			print ("The Checker Value is " + CheckerValue);
        }
        else
        {
            Enemy.gameObject.SetActive(true);
            Enemy.transform.position = Position2.transform.position;
            CheckerValue = 2;
        }

        // The same 0 to 5 roll for the player: 1 or 3 gives PlayerPosition0 and 2 or 5 gives
        // PlayerPosition1, both labelled Basement. A roll of 0 or 4 gives PlayerPosition2 and the
        // Ground Floor label.
        if (PlayerPlacer == 1 || PlayerPlacer == 3)
        {
            Player.transform.position = PlayerPosition0.transform.position;
            Text1.text = "Basement";
        }
        else if (PlayerPlacer == 2 || PlayerPlacer == 5)
        {
            Player.transform.position = PlayerPosition1.transform.position;
            Text1.text = "Basement";
        }
        else
        {
            Player.transform.position = PlayerPosition2.transform.position;
            Text1.text = "Ground Floor";

        }
        slider.value = PlayerPrefs.GetFloat("SliderValue");
        print("The Slider Value Is " + slider.value);

		BackGroundMusic.mute = false;
        EventScript = FindObjectOfType<ScriptforEvents>();


        // QualitySettings 1 hides the low-setting objects and turns post-processing off; 2 hides
        // them but keeps post-processing; 3 only turns post-processing on. Any other value,
        // including the 0 GetInt returns for a missing key, leaves both as the scene has them.
        if (PlayerPrefs.GetInt("QualitySettings") == 1)
        {
            if (ObjectsToDisableAtLowSettings != null)
            {
                for (int i = 0; i < ObjectsToDisableAtLowSettings.Length; i++)
                {
                    ObjectsToDisableAtLowSettings[i].SetActive(false);
                }
            }
            PostProcessingCam.enabled = false;


        }
        else if (PlayerPrefs.GetInt("QualitySettings") == 2)
        {
            if (ObjectsToDisableAtLowSettings != null)
            {
                for (int i = 0; i < ObjectsToDisableAtLowSettings.Length; i++)
                {
                    ObjectsToDisableAtLowSettings[i].SetActive(false);
                }
            }
            PostProcessingCam.enabled = true;
        }




        else if (PlayerPrefs.GetInt("QualitySettings") == 3)
        {
            PostProcessingCam.enabled = true;
        }

        // Each HUDtoOFF entry must carry a bl_Hud, or GetComponent returns null and the Hide call
        // throws.
        foreach (GameObject HUD in HUDtoOFF)
        {
            HUD.GetComponent<bl_Hud>().Hide();
        }

        // Time.timeScale is global and survives scene loads. LevelClearButton options 0 and 1 load
        // while LevelClear's zero is still set, so it is reset here.
        Time.timeScale = 1;
        RenderSettings.skybox.SetFloat("_AtmosphereThickness", 0);
        // A sound preference of 1 means muted and pauses the listener. Later handlers only ever
        // unpause when it is not 1, so a muted player stays muted through the menus.
        if (PlayerPrefs.GetInt("sound") == 1)
        {

            AudioListener.pause = true;
        }
        else
        {
            AudioListener.pause = false;
        }
        // Scenes with Level2 set start the PoliceGoingInsideRoom cutscene right away.
        if (Level2)
        {
            PoliceGoingInsideRoom.Play();
        }
    }
    void Delay1()
    {
        BlackScreen.SetActive(false);
    }
    // Update is called once per frame
    void Update()
    {

        // Revive path, run when "finished" reads 1. It hides the enemy, reactivates the player,
        // destroys DeadPlayer, restores time and look controls, zeroes the camera's local rotation
        // and schedules EnableEnemy in 10 s. timeScale is set to 1 before the Invoke so the call
        // can run, and the flag is cleared last so the block fires once per signal.
        if (PlayerPrefs.GetInt("finished") == 1)
        {
            Enemy.gameObject.SetActive(false);
            Player.gameObject.SetActive(true);
            Destroy(DeadPlayer);
            Text1.gameObject.SetActive(false);
            WatchAdCanvas.SetActive(false);
            if (PlayerPrefs.GetInt("sound") != 1)
            {
                AudioListener.pause = false;
            }
            Time.timeScale = 1f;
            Watchadtext.gameObject.SetActive(false);
            Camera1.GetComponent<lookAtTarget>().enabled = false;
            Player.GetComponent<FirstPersonController>().enabled = true;
            Player.GetComponent<HDK_MouseLook>().enabled = true;
            Mouselook.GetComponent<HDK_MouseLook>().enabled = true;
            Camera1.GetComponent<Transform>().localRotation = Quaternion.EulerAngles(0, 0, 0);
            print("The camera rotation is" + Camera1.gameObject.transform.rotation);
            Invoke("EnableEnemy", 10f);
            PlayerPrefs.SetInt("finished", 0);
        }

        if (PlayerPrefs.GetInt("notfinished") == 1)
        {
            Watchadtext.gameObject.SetActive(true);
            PlayerPrefs.SetInt("notfinished", 0);
        }

        // The HUD follows the player's active state every frame, so it disappears whenever the
        // player object is off.
        if (!Player.activeInHierarchy)
        {
            Hudsystem.SetActive(false);
        }
        else
        {
            Hudsystem.SetActive(true);
        }

        if (PlayerPrefs.GetInt("finished") == 1)
        {
            Enemy.gameObject.SetActive(false);
            Player.gameObject.SetActive(true);
            Destroy(DeadPlayer);
            Text1.gameObject.SetActive(false);
            WatchAdCanvas.SetActive(false);
            if (PlayerPrefs.GetInt("sound") != 1)
            {
                AudioListener.pause = false;
            }
            Time.timeScale = 1f;
            Watchadtext.gameObject.SetActive(false);
            Camera1.GetComponent<lookAtTarget>().enabled = false;
            Player.GetComponent<FirstPersonController>().enabled = true;
            Player.GetComponent<HDK_MouseLook>().enabled = true;
            Mouselook.GetComponent<HDK_MouseLook>().enabled = true;
            Camera1.GetComponent<Transform>().localRotation = Quaternion.EulerAngles(0, 0, 0);
            print("The camera rotation is" + Camera1.gameObject.transform.rotation);
            Invoke("EnableEnemy", 10f);
            PlayerPrefs.SetInt("finished", 0);
        }
    }

    /// <summary>
    /// Opens the pause menu by hiding ObjectsToOff (null entries are skipped), freezing time,
    /// muting the music and blanking the door marker; PauseMenuButton(0) undoes each step. The
    /// pause ad flag is raised only while PurchasedRemoveAds is 0.
    /// </summary>
    public void pause()
    {
        adcaller.callPauseAd();

        for (int i = 0; i < ObjectsToOff.Length; i++)
        {
            if (ObjectsToOff[i] != null)
                ObjectsToOff[i].gameObject.SetActive(false);
        }

        if (PlayerPrefs.GetInt("sound") != 1)
        {
            AudioListener.pause = false;
        }
        pauseMenuPanel.SetActive(true);
        Time.timeScale = 0;
		BackGroundMusic.mute = true;
        if(PlayerPrefs.GetInt("PurchasedRemoveAds")==0){
            PlayerPrefs.SetInt("adss_pause", 1);
        }
		MainDoor.GetComponent<bl_Hud> ().HudInfo.m_Icon = Emptyimage;
		MainDoor.GetComponent<bl_Hud> ().HudInfo.ShowDistance=false;
    }

    /// <summary>
    /// The first call after a scene load shows the watch-ad canvas instead of the game-over panel.
    /// It sets ForDeadPlayer, stops the enemy's behavior tree, which EnableEnemy turns back on, and
    /// freezes time. Each later call plays the game-over ad, hides ObjectsToOff and shows the
    /// game-over panel with time frozen.
    /// </summary>
    public void GameOver()
    {
        MainDoor.GetComponent<bl_Hud>().HudInfo.m_Icon = Emptyimage;
        MainDoor.GetComponent<bl_Hud>().HudInfo.ShowDistance = false;
        Text1.gameObject.SetActive(false);
        if (IsWatchAdPanel == true)
        {
            ForDeadPlayer = true;
            WatchAdCanvas.SetActive(true);
            IsWatchAdPanel = false;
            Enemy.GetComponent<BehaviorTree>().enabled = false;
            Time.timeScale = 0f;
        }
        else
        {
            adcaller.callGameOverAd();
            for (int i = 0; i < ObjectsToOff.Length; i++)
            {
                if (ObjectsToOff[i] != null)
                    ObjectsToOff[i].gameObject.SetActive(false);
            }
            gameoverPanel.SetActive(true);
            Text1.gameObject.SetActive(false);
            BackGroundMusic.mute = true;
            Time.timeScale = 0f;
            WeaponCrosshair.hideCursor = true;
            if (PlayerPrefs.GetInt("PurchasedRemoveAds") == 0)
            {
                PlayerPrefs.SetInt("adss_gameover", 1);
            }
        }
    }

    /// <summary>
    /// Runs 5.2 s after Start and restores the door marker's icon and distance, which pause, game
    /// over and the loaders blank.
    /// </summary>
    void ActivateGamePlay()
    {
        TouchPad.SetActive(true);
        GameplayBtns.SetActive(true);
        AimDot.SetActive(true);
        Text1.gameObject.SetActive(false);
		MainDoor.GetComponent<bl_Hud> ().HudInfo.m_Icon = HudIcon;
		MainDoor.GetComponent<bl_Hud> ().HudInfo.ShowDistance=true;
    }

    /// <summary>
    /// A value of 1 declines the ad offer: it hides ObjectsToOff and the watch-ad canvas, plays the
    /// game-over ad and shows the game-over panel with time frozen. Value 0 and any other value
    /// change nothing in the switch. The door-marker lines after the switch run for every value.
    /// </summary>
    public void ShowRewardPanel(int value)
    {
		switch (value)
		{
		case 0: 
			{
			break;
		}
		case 1: 
			{
			for (int i = 0; i < ObjectsToOff.Length; i++)
			{
				if (ObjectsToOff[i] != null)
					ObjectsToOff[i].gameObject.SetActive(false);
			}
			adcaller.callGameOverAd();
			gameoverPanel.SetActive(true);
			WatchAdCanvas.SetActive(false);
			BackGroundMusic.mute = true;


			Text1.gameObject.SetActive(false);
			if (PlayerPrefs.GetInt("sound") != 1)
			{
				AudioListener.pause = false;
			}
			Watchadtext.gameObject.SetActive(false);
			Time.timeScale = 0f;
			WeaponCrosshair.hideCursor = true;
			break;
		}

	}
		MainDoor.GetComponent<bl_Hud> ().HudInfo.m_Icon = HudIcon;
		MainDoor.GetComponent<bl_Hud> ().HudInfo.ShowDistance=true;

}

    /// <summary>
    /// Starts the reward video and raises its flag; the revive itself waits in Update for the
    /// "finished" flag.
    /// </summary>
    public void WatchAd()
    {

        adcaller.callRewardVideoAd();
        PlayerPrefs.SetInt("adss_rewardVideo", 1);
    }
    void DisappearWatchadText()
    {
        Watchadtext.gameObject.SetActive(false);
    }
    /// <summary>
    /// Scheduled 10 s after a revive. It turns the behavior tree stopped by GameOver back on and
    /// returns the enemy to the spawn chosen by the Start roll, using the same CheckerValue
    /// mapping.
    /// </summary>
    void EnableEnemy()
    {
        Enemy.GetComponent<BehaviorTree>().enabled = true;
        if (RandomValue == 0 || RandomValue == 2)
        {
            Enemy.gameObject.SetActive(true);
            Enemy.transform.position = Position0.transform.position;
            CheckerValue = 1;
            print("The Checker Value is " + CheckerValue);
        }
        else if (RandomValue == 3 || RandomValue == 5)
        {
            Enemy.gameObject.SetActive(true);
            Enemy.transform.position = Position1.transform.position;
           
            CheckerValue = 2;
            
            print("The Checker Value is " + CheckerValue);
        }
        else
        {
            Enemy.gameObject.SetActive(true);
            Enemy.transform.position = Position2.transform.position;
            CheckerValue = 2;
        }
    }


    public void LevelClear()
    {
        print("levelclear");
        adcaller.callLevelClearAd();

        // Application.loadedLevel is the active scene's build index. LevelsCleared rises by one
        // only when the index plus one exceeds it and is under 7. For example, clearing index 2
        // with LevelsCleared at 2 stores 3 and a replay leaves 3; clearing index 6 never unlocks,
        // since 7 is not under 7.
        if (Application.loadedLevel + 1 > PlayerPrefs.GetInt("LevelsCleared") && Application.loadedLevel + 1 < 7)
        {
            PlayerPrefs.SetInt("LevelsCleared", PlayerPrefs.GetInt("LevelsCleared") + 1);

        }
        for (int i = 0; i < ObjectsToOff.Length; i++)
        {
            if (ObjectsToOff[i] != null)
                ObjectsToOff[i].gameObject.SetActive(false);
        }

        LevelClearPanel.SetActive(true);
        Time.timeScale = 0;
        BackGroundMusic.mute = true;
        if(PlayerPrefs.GetInt("PurchasedRemoveAds")==0){
            PlayerPrefs.SetInt("adss_clear", 1);
        }
    }

    /// <summary>
    /// A value of 0 shows the start text and freezes time, 1 resumes time and plays
    /// CameraStartScene, and any other value does nothing.
    /// </summary>
    public void DisplayText(int value)
    {
        switch (value)
        {
            case 0:
                {
                    StartText.gameObject.SetActive(true);
                    Time.timeScale = 0f;
                    break;
                }
            case 1:
                {
                    Time.timeScale = 1f;//Default
                    CameraStartScene.Play();
                    break;
                }


        }
    }
    /// <summary>
    /// Option 0 resumes and reverses pause(). Option 1 reloads the active scene and option 2 loads
    /// build index 0, both through LoadlevelWithProgress after time and sound are restored. Option
    /// 3 and other values do nothing.
    /// </summary>
    public void PauseMenuButton(int button)
    {


        switch (button)
        {
            case 0:
                {

                    Click.Play();
                    Time.timeScale = 1;
                    pauseMenuPanel.SetActive(false);
                    BackGroundMusic.mute = false;
                    if (PlayerPrefs.GetInt("sound") != 1)
                    {

                        AudioListener.pause = false;
                    }

                    for (int i = 0; i < ObjectsToOff.Length; i++)
                    {
                        if (ObjectsToOff[i] != null)
                            ObjectsToOff[i].gameObject.SetActive(true);
                    }
					MainDoor.GetComponent<bl_Hud> ().HudInfo.m_Icon = HudIcon;
					MainDoor.GetComponent<bl_Hud> ().HudInfo.ShowDistance = true;
                    break;
                }
            case 1:
                {
                    Click.Play();
                    BackGroundMusic.mute = false;
                    if (PlayerPrefs.GetInt("sound") != 1)
                    {

                        AudioListener.pause = false;
                    }
                    Time.timeScale = 1;
                    MainDoor.GetComponent<bl_Hud> ().HudInfo.m_Icon = Emptyimage;
					MainDoor.GetComponent<bl_Hud> ().HudInfo.ShowDistance = false;
                    StartCoroutine(LoadlevelWithProgress(SceneManager.GetActiveScene().buildIndex));

                    break;
                }
            case 2:
                {
                    Click.Play();
                    BackGroundMusic.mute = false;
                    if (PlayerPrefs.GetInt("sound") != 1)
                    {

                        AudioListener.pause = false;
                    }
                    Time.timeScale = 1;

                    StartCoroutine(LoadlevelWithProgress(0));
                    break;
                }
            case 3:
                {
                    break;
                }
        }

    }

    /// <summary>
    /// Option 0 only plays the click and unpauses sound. Option 1 reloads the active scene and
    /// option 2 loads build index 0 with progress. Every value, including 3 and unknown ones, then
    /// restores the door marker.
    /// </summary>
    public void GameOverbutton(int button)
    {



        switch (button)
        {
            case 0:
                {

                    Click.Play();
                    if (PlayerPrefs.GetInt("sound") != 1)
                    {

                        AudioListener.pause = false;
                    }

                    break;
                }
            case 1:
                {
                    Click.Play();
                    if (PlayerPrefs.GetInt("sound") != 1)
                    {

                        AudioListener.pause = false;
                    }
                    Time.timeScale = 1;
                    StartCoroutine(LoadlevelWithProgress(SceneManager.GetActiveScene().buildIndex));
                    break;
                }
            case 2:
                {
                    Click.Play();
                    if (PlayerPrefs.GetInt("sound") != 1)
                    {

                        AudioListener.pause = false;
                    }
                    Time.timeScale = 1;

                    StartCoroutine(LoadlevelWithProgress(0));
                    break;
                }
            case 3:
                {
                    break;
                }
        }
        MainDoor.GetComponent<bl_Hud> ().HudInfo.m_Icon = HudIcon;
		MainDoor.GetComponent<bl_Hud> ().HudInfo.ShowDistance = true;

    }

    /// <summary>
    /// Option 0 loads the next build index and option 1 reloads the current one, both with the
    /// synchronous LoadScene behind the loading screen. Option 2 resets time and loads index 0 with
    /// progress. The lines after the switch put the door marker back for every value, overriding
    /// what each case just set.
    /// </summary>
    public void LevelClearButton(int button)
    {



        switch (button)
        {
            case 0:
                {
                    Click.Play();
                    LevelClearPanel.SetActive(false);

                    LoadingScreen.SetActive(true);
                    MainDoor.GetComponent<bl_Hud> ().HudInfo.m_Icon = Emptyimage;
					MainDoor.GetComponent<bl_Hud> ().HudInfo.ShowDistance = false;
                    if (PlayerPrefs.GetInt("sound") != 1)
                    {

                        AudioListener.pause = false;
                    }

                    for (int i = 0; i < ObjectsToOff.Length; i++)
                    {
                        if (ObjectsToOff[i] != null)
                            ObjectsToOff[i].gameObject.SetActive(true);
                    }

                        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex + 1);

                    break;
                }
            case 1:
                {
                    Click.Play();
                    LoadingScreen.SetActive(true);
                    MainDoor.GetComponent<bl_Hud> ().HudInfo.m_Icon = Emptyimage;
					MainDoor.GetComponent<bl_Hud> ().HudInfo.ShowDistance = false;
                    SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
                    break;
                }
            case 2:
                {
                    Click.Play();
                    Time.timeScale = 1;
                    LoadingScreen.SetActive(true);
					MainDoor.GetComponent<bl_Hud> ().HudInfo.m_Icon = Emptyimage;
					MainDoor.GetComponent<bl_Hud> ().HudInfo.ShowDistance = false;
                    StartCoroutine(LoadlevelWithProgress(0));
                    break;
                }
            case 3:
                {
                    break;
                }
        }
		MainDoor.GetComponent<bl_Hud> ().HudInfo.m_Icon = HudIcon;
		MainDoor.GetComponent<bl_Hud> ().HudInfo.ShowDistance = true;


    }
    /// <summary>
    /// Starts the asynchronous load and shows the loading screen, then updates the bar each frame
    /// until the load is done. yield return null resumes every frame regardless of timeScale, so
    /// the loop also runs while time is frozen.
    /// </summary>
    IEnumerator LoadlevelWithProgress(int SceneIndex)
    {
        AsyncOperation ao = SceneManager.LoadSceneAsync(SceneIndex);
        LoadingScreen.SetActive(true);
		MainDoor.GetComponent<bl_Hud> ().HudInfo.m_Icon = Emptyimage;
		MainDoor.GetComponent<bl_Hud> ().HudInfo.ShowDistance = false;
        while (!ao.isDone)
        {
            // AsyncOperation.progress holds at 0.9 until the scene activates, so dividing by 0.9
            // and clamping maps loading onto 0..1. For example, a raw 0.45 shows as 0.5, and 0.9
            // fills the bar.
            float progress = Mathf.Clamp01(ao.progress / .9f);
            ProgressBar.value = progress;
            yield return null;
        }
    }

    /// <summary>
    /// Clears the level three seconds after starting; WaitForSeconds counts scaled time, so it
    /// stalls while timeScale is 0.
    /// </summary>
    IEnumerator LevelThree()
    {

        yield return new WaitForSeconds(3);
        LevelClear();
    }

    /// <summary>
    /// Saves the slider position as the preference that Start reads back, then resumes time and
    /// shows the door marker.
    /// </summary>
    public void SliderButton()
    {

        PlayerPrefs.SetFloat("SliderValue", slider.value);
        Time.timeScale = 1;
		MainDoor.GetComponent<bl_Hud> ().HudInfo.m_Icon = HudIcon;
		MainDoor.GetComponent<bl_Hud> ().HudInfo.ShowDistance = true;



    }
    public void time()
    {
        Time.timeScale = 0f;
    }

    /// <summary>
    /// Resets timeScale before the synchronous load of build index 0, since the value carries into
    /// the new scene.
    /// </summary>
    public void MissionComplete()
    {
        Click.Play();
        Time.timeScale = 1;
        SceneManager.LoadScene(0);

    }
    public void enableBeh()
    {
        cam.GetComponent<lookAtTarget>().enabled = true;
    }
	public void HudOFF(){
		MainDoor.GetComponent<bl_Hud> ().HudInfo.m_Icon = Emptyimage;
		MainDoor.GetComponent<bl_Hud> ().HudInfo.ShowDistance = false;

	}


}
