/*
 * A NavMeshAgent enemy. While its agent is enabled, Update either chases and attacks after being
 * shot or patrols waypoints and chases a player within DetectionDistance. Damage lowers health,
 * disables the agent and sets RunOnShot for 5 seconds. At zero health it calls Die, then the key
 * and objective steps run. EndAttack lands a hit with 1000 damage only if the player is still
 * within 2 units.
 */
using UnityStandardAssets.Characters.FirstPerson;
using CinemaDirector;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;

public class WildAnimalsAIWolf : MonoBehaviour
{
    public GameObject UpperRoomKey;
    public GameObject ZombieCorridor;
    public GameObject ZombieLivingRoom;
    public HDK_RaycastManager raycastManager;
    public Cutscene killedZombie;
    /// <summary>
    /// Countdown before chasing. It is reset to 0.5 at melee range, so after the player steps away
    /// the wolf waits half a second before running again.
    /// </summary>
    public float AttackTime;
    public bool IsMissionAnimal;
    public bool hasKey;//if zombie has key then upperroom key wil dropped.

    public int CurrentHealth;
    public float AttackDamage;
    public Text text;
    public GameObject player;
    #region private vars
    private NavMeshAgent navmesh;
    /// <summary>
    /// Used only by the patrol branch; shot mode chases from up to 100 units.
    /// </summary>
    public float DetectionDistance = 10.0f;
    /// <summary>
    /// Seconds spent idling at a waypoint before moving to the next; reset to 5 after each wait.
    /// </summary>
    public float Timeleft = 5f;
    private bool getshot = false;
    public Transform[] WalkPoints;
    public Transform playerTransform;
    /// <summary>
    /// Index of the next waypoint, wrapped by modulo in GoToNextWalkingPoint.
    /// </summary>
    private int WalkDestinationPoints;
    private bool RunOnShot = false;
    /// <summary>
    /// Slerp factor per second. At 60 fps, 3 × 1/60 turns the wolf 5% of the remaining angle each
    /// frame.
    /// </summary>
    private int rotationSpeed = 3;

    private int num = 0;

    Animator anim;

    #endregion

    #region level 8 related
    public float xpOnDeath;
    public Image healthBar;
    public AudioClip wolfHowlSound;
    public AudioClip[] wolfGrowlSound;
    private AudioSource aud;
    #endregion

    private bool startwalk = true;

    int state;

    private bool checkOnce = true;
    private bool temp = true;

    // Use this for initialization
    void Awake()
    {
        navmesh = GetComponent<NavMeshAgent>();
        aud = GetComponent<AudioSource>();
        // If no object is tagged Player at Awake, player is null and the next transform access
        // throws.
        player = GameObject.FindGameObjectWithTag("Player");
        anim = GetComponent<Animator>();

        playerTransform = player.transform;
       
    }

    /// <summary>
    /// Finds the scene's raycast manager, whose objectives the wolf switches on death.
    /// </summary>
    void Start()
    {
        raycastManager = FindObjectOfType<HDK_RaycastManager>();
    }

    private void OnEnable()
    {
        // Awake runs before the first OnEnable, so navmesh is already cached. This undoes Die's
        // changes when the object is reactivated.
        this.navmesh.enabled = true;
        this.gameObject.transform.GetChild(0).GetComponent<Collider>().enabled = true;
    }

    public void Update()
    {
        #region AdvancedAI
        // All AI is skipped while the agent is disabled, which is the case after Damage until
        // navmeshTrue or OnEnable turns it back on.
        if (this.navmesh.enabled)
        {
            float distance = Vector3.Distance(player.transform.position, transform.position);
            if (distance <= 50)
            {
                Invoke("gunfiredfalse", 5);
            }


            // In shot mode the wolf chases from up to 100 units, whatever DetectionDistance is.
            if (RunOnShot)
            {
                if (!getshot)
                {
                    print("shotrun");
                    //when AI have shot need to go to that location
                    if (distance < 100 && distance > 1.7f)
                    {
                        AttackTime -= Time.deltaTime;
                        if (AttackTime <= 0)
                        {
                            this.navmesh.SetDestination(player.transform.position);
                            this.navmesh.speed = 2;
                            // Turns toward the player alongside the agent's own steering.
                            transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(playerTransform.position - transform.position), rotationSpeed * Time.deltaTime);
                            anim.Play("run");
                        }
                    }
                    else if (distance < 1.7f)
                    {
                        // At melee range the wolf stops, rearms the 0.5 s chase delay and plays
                        // the attack clip.
                        this.navmesh.speed = 0;
                        AttackTime = 0.5f;
                        transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(playerTransform.position - transform.position), rotationSpeed * Time.deltaTime);
                        anim.Play("Attack");
                    }
                }
            }
            else
            {
                print("shloud walk");
                #region walking around
                //This indicates walking around which includes way points on scene
                if (startwalk)
                {
                    // Counts as arrived within 5 units, then idles for Timeleft seconds before
                    // heading to the next waypoint.
                    if (navmesh.remainingDistance < 5)
                    {
                        navmesh.autoBraking = true;
                        anim.Play("idle");
                        navmesh.speed = 0;
                        Timeleft -= Time.deltaTime;
                        if (Timeleft <= 0)
                        {
                            navmesh.speed = 0.7f;
                            checkOnce = true;
                            navmesh.autoBraking = false;
                            print("WAlk"+gameObject.name);
                            Timeleft = 5.0f;
                            navmesh.speed = 0.7f;

                            GoToNextWalkingPoint();
                        }
                    }
                    else
                    {
                        navmesh.speed = 0.7f;
                        anim.Play("walk");
                    }
                }
                #endregion
                //[AI] This represents detection and finding player on detection distance... if its nbot find it and gets fals its goes back air way points.
                if (!getshot)
                {
                    // startwalk is cleared every frame and set again only when the player is out
                    // of range, so patrol runs in the next frame only after a frame with no
                    // detection.
                    startwalk = false;
                    if (distance < DetectionDistance && distance > 1.7f)
                    {

                        AttackTime -= Time.deltaTime;
                        if (AttackTime <= 0)
                        {

                            this.navmesh.SetDestination(player.transform.position);
                            this.navmesh.speed = 2;
                            transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(playerTransform.position - transform.position), rotationSpeed * Time.deltaTime);
                            anim.Play("run");
                        }
                    }
                    else if (distance < 1.7f)
                    {
                        this.navmesh.speed = 0;
                        AttackTime = 0.5f;
                        transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(playerTransform.position - transform.position), rotationSpeed * Time.deltaTime);
                        anim.Play("Attack");

                    }
                    else
                    {
                        startwalk = true;
                    }
                }
            }

        }
        #endregion
    }

    //[AI] This will take Ai to next walk point if none prior was set in animator
    public void GoToNextWalkingPoint()
    {
        // Returns if no points have been set up
        if (WalkPoints.Length == 0) return;
        // Set the agent to go to the currently selected destination.
        navmesh.destination = WalkPoints[WalkDestinationPoints].position;
        // Choose the next point in the array as the destination,
        // cycling to the start if necessary.
        WalkDestinationPoints = (WalkDestinationPoints + 1) % WalkPoints.Length;
    }
    private void gunfiredfalse()
    {
    }
    public void Damage(int damage)
    {
        // Once health is at or below 0 further hits are ignored, so the death steps run only once.
        if (CurrentHealth > 0)
        {
            CurrentHealth -= damage;
            startwalk = false;
            this.RunOnShot = true;
            // Disabling the agent stops all Update AI until navmeshTrue or OnEnable re-enables it;
            // runOnShotFalse clears shot mode 5 seconds later.
            this.navmesh.enabled = false;
            anim.Play("GetHit");
            Invoke("runOnShotFalse", 5.0f);
            // Example: 30 health and 50 damage leave −20, so Die plays Death straight after
            // GetHit.
            if (CurrentHealth <= 0)//died
            {
                Die();
                if (hasKey)
                {
                    Invoke("keyenable", 3);
                    // The cutscene plays at once; keyenable follows 3 seconds later.
                    killedZombie.Play();
                }
                if (ZombieCorridor != null)
                {
                    ZombieCorridor.GetComponent<CapsuleCollider>().enabled = false;
                    foreach (var item in raycastManager.objective)
                    {
                        item.SetActive(false);
                    }
                    // Hides every objective first and then shows index 14, so objective needs at
                    // least 15 entries.
                    raycastManager.objective[14].SetActive(true);
                }
            }   
        }
    }

    public void navmeshTrue()
    {
        this.navmesh.enabled = true;
    }
    private void runOnShotFalse()
    {
        RunOnShot = false;
    }
    /// <summary>
    /// Disables the agent and the first child's collider; OnEnable restores both.
    /// </summary>
    public void Die()
    {
        navmesh.enabled = false;
        anim.Play("Death");
        gameObject.transform.GetChild(0).GetComponent<Collider>().enabled = false;

    }
    private void getshotFalse()
    {
        getshot = false;
    }
    
    private void Deactivate()
    {
        gameObject.SetActive(false);
    }

    public void playHowlSound()
    {
        // Volume is forced to 1 before each one-shot.
        aud.volume = 1f;
        aud.PlayOneShot(wolfHowlSound);
    }

    public void playGrowlSound()
    {
        aud.volume = 1f;

        // A growl starts only when the source is idle. An empty wolfGrowlSound makes Range(0, 0)
        // return 0 and the index throws.
        if(aud.isPlaying == false)
            aud.PlayOneShot(wolfGrowlSound[Random.Range(0, wolfGrowlSound.Length)]);
    }

    public void EndAttack()
    {
        float distance = Vector3.Distance(player.transform.position, transform.position);
        // This check uses 2 units, wider than the 1.7 at which attacks start, so a player who
        // stepped slightly back is still hit.
        if (distance < 2)
        {
            player.GetComponent<HDK_PlayerHealth>().TakeDamage(1000);
        }
    }

    public void keyenable()
    {
        if (UpperRoomKey != null)
        {
            UpperRoomKey.SetActive(true);
        }
        // The key object may be null, but objective must hold at least 19 entries for index 18.
        foreach (var item in raycastManager.objective)
        {
            item.SetActive(false);
        }
        raycastManager.objective[18].SetActive(true);

    }

}
