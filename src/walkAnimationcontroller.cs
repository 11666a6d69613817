using UnityEngine;
using UnityEngine.AI;
public class walkAnimationcontroller : MonoBehaviour {

    NavMeshAgent nav;

    Animator anim;
    // Use this for initialization
    void Start () {
        nav = gameObject.GetComponent<NavMeshAgent>();
        anim = gameObject.GetComponent<Animator>();
    }
	
	// Update is called once per frame
	void Update () {
        // A stopped or standing agent shows idle; otherwise the walk clip plays whenever speed is above zero.
        if (nav.isStopped || nav.velocity.magnitude == 0)
            anim.Play("RifleIdle");
        else if (nav.speed > 0)
        {
            anim.Play("RifleWalk");
        }
    }
}
