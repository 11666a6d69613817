/*
 * Shifts the scene to morning when the Player enters. Start sets the skybox material's
 * _AtmosphereThickness to 0; entry raises it to 0.49 and switches the listed objects off and on.
 */
using UnityEngine;

public class MorningTrigger : MonoBehaviour {

    public GameObject[] ThingsToDisable;
    public GameObject[] ThingsToEnable;
    // Use this for initialization
    void Start () {
        RenderSettings.skybox.SetFloat("_AtmosphereThickness", 0f);
    }
	
	// Update is called once per frame
	void Update () {
		
	}

    void OnTriggerEnter(Collider other) {
        if (other.gameObject.tag == "Player")
        {
            RenderSettings.skybox.SetFloat("_AtmosphereThickness", 0.49f);
            // The disable list runs first, so an object listed in both arrays ends up active.
            foreach (GameObject item in ThingsToDisable)
            {
                item.SetActive(false);
            }
            foreach (GameObject item in ThingsToEnable)
            {
                item.SetActive(true);
            }
        }
    }
}
