/*
 * Fades Girl out after the player enters. The trigger plays two clips two seconds apart and
 * enables the neck's lookAtTarget, while Update drives the material's _Progress from 0.8 to 0 over
 * ten seconds. Below 0.5 it shows KeySpark and plays SchoolGirlEnd once; below 0.01 it hides Girl
 * and this object and enables Zombie2CutsceneTrigger.
 */
using UnityEngine;
using CinemaDirector;

public class girl : MonoBehaviour {
	public GameObject neck;
	public Material MatGirl;
	public bool girlend=true;
	public GameObject Girl;
	public AudioClip[] soundclip;
	public bool vanish;
	private float timer;
	public GameObject KeySpark;
    public Cutscene SchoolGirlEnd;
    public GameObject Zombie2CutsceneTrigger;
    // Use this for initialization
    void Start () {
		vanish = false;
		MatGirl.SetFloat ("_Progress", 0.8F);
		girlend = true;
	}
	
	// Update is called once per frame
	void Update () {

		if (MatGirl.GetFloat ("_Progress") > 0.01f && vanish == true) {
			// The timer grows by a tenth of each frame's time. Lerp(0.8, 0, t) crosses 0.5 at t =
			// 0.375, about 3.75 s in, and reaches 0 at t = 1, after ten seconds.
			timer += Time.deltaTime / 10;

			MatGirl.SetFloat ("_Progress", Mathf.Lerp(0.8F, 0f , timer));
			print ("i am girl 0");
		}
		if (MatGirl.GetFloat ("_Progress") < 0.5f && vanish == true && KeySpark != null) {
			KeySpark.SetActive (true);
            if (girlend) {
                SchoolGirlEnd.Play();
                girlend = false;
            }
            
		}
		if (MatGirl.GetFloat ("_Progress") < 0.01f && vanish == true) {
			vanish = false;
			Girl.SetActive (false);
			this.gameObject.SetActive (false);
            if (Zombie2CutsceneTrigger)
            {
                Zombie2CutsceneTrigger.SetActive(true);
            }
            
		}
    }
	void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.tag == "Player") {
			vanish = true;
			Girl.GetComponent<AudioSource> ().Stop ();
			Girl.GetComponent<AudioSource> ().PlayOneShot (soundclip [0]);
			Invoke ("playaudio", 2f);
			neck.GetComponent<lookAtTarget> ().enabled = true;

		
		}
	}
	void playaudio (){
		Girl.GetComponent<AudioSource> ().PlayOneShot (soundclip [1]);
	}
}
