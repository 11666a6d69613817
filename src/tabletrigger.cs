using UnityEngine;

public class tabletrigger : MonoBehaviour {

    public GameObject table;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
    /// <summary>
    /// One-shot trigger: starts the table animation on the first player entry, then deactivates
    /// itself.
    /// </summary>
    private void  OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Player")
        {
            table.GetComponent<Animator>().Play("vibratingtable");
            gameObject.SetActive(false);
        }
    }
}
