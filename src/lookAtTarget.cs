using UnityEngine;

/// <summary>
/// Turns this object toward Target in LateUpdate, after Update movement, and defaults Target to the
/// MainCamera-tagged object. Smooth mode eases yaw only, ignoring invert.
/// </summary>
public class lookAtTarget : MonoBehaviour {

    public Transform Target;
    public bool invert;
    public bool smooth = true;
    public float damping = 6.0f;
 
    void Start()
    {
        if (Target == null)
        {
            // With no MainCamera-tagged object this lookup returns null and .transform throws.
            Target = GameObject.FindGameObjectWithTag("MainCamera").transform;
        } 
    }
   
    void LateUpdate()
    {
        if (Target != null)
        {
            if (smooth)
            {
                Vector3 _direction = (Target.position - transform.position);
     
                // Zeroing y keeps the turn horizontal; a target straight above gives a zero vector
                // and an identity look rotation.
                _direction.y = 0;
     
                Quaternion _rotation = Quaternion.LookRotation(_direction);
                transform.rotation = Quaternion.Slerp(transform.rotation, _rotation, Time.deltaTime * damping);
            }
            else if(!invert)
            {
                transform.LookAt(Target);
            }
            else if (invert)
            {
                // Looks at the point mirrored through this object: at (0,0,0) with the target at
                // (1,0,0) it faces (−1,0,0).
                transform.LookAt((2 * transform.position) - Target.position);
            }
        }
    }
}
