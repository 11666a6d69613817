/*
 * One-shot trigger volume. In police mode it reacts to Enemy-tagged colliders, otherwise to the
 * Player. On a match it invokes the inspector event, optionally hides a bl_Hud, deals 100000
 * damage when isGate is set, then destroys its own object so it cannot fire twice.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityStandardAssets.Characters.FirstPerson;

public class levelcleartrigger : MonoBehaviour {
    public bool IfBLHUD;
    public UnityEvent onTriggerEnter;
    public bool isPoilce;
    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
    void OnTriggerEnter(Collider other)
    {
        if (isPoilce){
            if (other.gameObject.tag == "Enemy")
            {
                onTriggerEnter.Invoke();
                print("i am police");
                Destroy(gameObject);
            }
        }

        else{
            if (other.gameObject.tag == "Player")
            {
                // Listeners run before the HUD, damage and destroy steps below.
                onTriggerEnter.Invoke();
                if (IfBLHUD)
                {
                    GetComponent<bl_Hud>().Hide();
                }
                if (isGate)
                {
                    other.GetComponent<HDK_PlayerHealth>().TakeDamage(100000);
                    
                }
                Destroy(gameObject);
            }
        }
    }

    /// <summary>
    /// Declared after the method but serialized like the other public fields.
    /// </summary>
    public bool isGate;
}
