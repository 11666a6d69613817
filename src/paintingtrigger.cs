using UnityEngine;

public class paintingtrigger : MonoBehaviour {

    public GameObject painting;
    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    /// <summary>
    /// Runs once per trigger: the trigger object deactivates itself after starting the painting
    /// animation, so re-entry cannot replay it.
    /// </summary>
    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Player")
        {
            painting.GetComponent<Animator>().Play("painting");
            gameObject.SetActive(false);
        }
    }
}
