using UnityEngine;
using UnityEngine.UI;

public class updateimage : MonoBehaviour {


    public Sprite image;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    /// <summary>
    /// Replaces the sprite on this object's Image; the object must carry an Image component.
    /// </summary>
    public void updateImage(Sprite icon)
    {
        GetComponent<Image>().sprite = icon;
    }
}
