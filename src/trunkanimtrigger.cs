/*
 * When the Player enters, plays the trunk's TrunkShut animation and sound, then disables its
 * collider and deactivates itself, so it fires only once.
 */
using UnityEngine;

public class trunkanimtrigger : MonoBehaviour {

    public GameObject trunk;
    public AudioSource TrunkShut;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
    private void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Player")
        {
            trunk.GetComponent<Animator>().Play("TrunkShut");
            TrunkShut.Play();
            gameObject.GetComponent<BoxCollider>().enabled = false;
            gameObject.SetActive(false);
        }
    }
}
