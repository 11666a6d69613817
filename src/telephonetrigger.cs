using UnityEngine;
public class telephonetrigger : MonoBehaviour {

    public GameObject TelephoneSource;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
    /// <summary>
    /// Silences the telephone by deactivating its source object, then deactivates this trigger so
    /// it happens once.
    /// </summary>
    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Player")
        {
            print("i m telephone trigger");
            TelephoneSource.SetActive(false);
            gameObject.SetActive(false);
        }
    }
}
