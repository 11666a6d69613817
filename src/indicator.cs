using UnityEngine;

public class indicator : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Pulses yellow emission: PingPong goes 0 to 1 and back each second, converted to gamma
		// space.
		Renderer rend = GetComponent<Renderer>();
		// Renderer.material returns a per-object instance, so only this object pulses.
		Material mat = rend.material;
		float emission = Mathf.PingPong(Time.time, 1.0f);
		Color baseColor = Color.yellow;//Replace this with whatever you want for your base color at emission level '1'
		Color finalColor = baseColor * Mathf.LinearToGammaSpace(emission);
		mat.SetColor("_EmissionColor", finalColor);
	}
}
