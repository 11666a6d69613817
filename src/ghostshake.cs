using UnityEngine;
using UnityStandardAssets.Characters.FirstPerson;

/// <summary>
/// Shakes the player camera for 5 s, then hides every objective and shows objective 10.
/// </summary>
public class ghostshake : MonoBehaviour
{
    public HDK_RaycastManager raycastManager;
    GameObject player;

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
        if (other.gameObject.tag == "Player" && player == null)
        {

            other.GetComponent<HDK_CameraShake>().shake = 0.03f;
            player = other.gameObject;
            // Stores the player so the delayed call can stop its shake; once stored, later entries do nothing.
            Invoke("shake", 5f);

        }

    }

    void shake()
    {
        player.GetComponent<HDK_CameraShake>().shake = 0f;
        foreach (GameObject obj in raycastManager.objective)
        {
            obj.SetActive(false);
        }

        // objective needs at least 11 entries.
        raycastManager.objective[10].SetActive(true);
    }
}
