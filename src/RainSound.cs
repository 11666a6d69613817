/*
 * Lowers the rain source's volume to 0.05 while the Player is inside this trigger and restores
 * 0.25 on exit. The AudioSource is looked up on every event.
 */
using UnityEngine;

public class RainSound : MonoBehaviour {

    public GameObject RainSoundSource;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    void OnTriggerEnter(Collider other) {
        if (other.gameObject.tag == "Player") 
        {
            RainSoundSource.GetComponent<AudioSource>().volume = 0.05f;
        }
    }

    void OnTriggerExit(Collider other) {
        if (other.gameObject.tag == "Player") 
        {
            RainSoundSource.GetComponent<AudioSource>().volume = 0.25f;
        }
    }
}
