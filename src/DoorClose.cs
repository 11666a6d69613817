/*
 * Counts down count for each prisoner entering this trigger and sets it to Idle; at zero or below
 * it closes and locks the door if it is open, sounds the alarm and disables every listed
 * prisoner's NavMeshAgent.
 */
using UnityEngine;

public class DoorClose : MonoBehaviour
{

    public GameObject door;
    public HDK_NormalDoor DoorScript;
	public int count;
	public AudioSource CloseDoorAlarm;
	public GameObject[] Prisoners;

    // Use this for initialization
    void Start()
    {
        DoorScript = FindObjectOfType<HDK_NormalDoor>();
    }

    // Update is called once per frame
    void Update()
    {

    }
	void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.tag == "Prisoner") {
			count--;

			other.gameObject.GetComponent<Animator> ().Play ("Idle");
			// Later prisoners repeat this block; a door that is already shut skips the close and
			// the alarm.
			if (count <= 0) {

				if (door.GetComponent<HDK_NormalDoor> ().isOpen == true) {
					print ("i am open");
					door.SendMessage ("PerformAction");
					door.GetComponent<HDK_NormalDoor> ().TypeOfSafe = SafeMode.Locked;
					CloseDoorAlarm.Play ();
				}
				for (int i = 0; i < Prisoners.Length; i++) {
					Prisoners [i].GetComponent<UnityEngine.AI.NavMeshAgent> ().enabled = false;
				}

			}
		}
	}




}
