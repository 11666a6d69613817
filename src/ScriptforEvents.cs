using UnityEngine;

/// <summary>
/// Scene object that gamecontroller finds and keeps; it holds no behaviour of its own.
/// </summary>
public class ScriptforEvents : MonoBehaviour {

}
