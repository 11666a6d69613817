/*
 * When the player enters, turns on the trunk trigger and plays the trunk's opening animation. If
 * HDK_RaycastManager reports the main key, it also lights both glows and destroys this object;
 * otherwise the trigger stays and repeats on later entries.
 */
using UnityEngine;
using UnityStandardAssets.Characters.FirstPerson;

public class DoorTrigger : MonoBehaviour
{
   public HDK_RaycastManager CastManager;
	public GameObject SlotGlow;
	public GameObject InventoryGlow;
	public GameObject TrunkTrigger;
	public GameObject Trunk;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Player")
        {
		Debug.Log ("i AM Player");
		print ("i AM Player");
		TrunkTrigger.SetActive (true);
		Trunk.GetComponent<Animator> ().Play ("TrunkOpen");
            if (CastManager.HasMainKey )
            {
				SlotGlow.SetActive (true);
				InventoryGlow.SetActive (true);
                Destroy(gameObject);
				print ("i m button tutorial");
            }
        }
    }
}
