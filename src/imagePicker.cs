using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Puts this item's icon into the shared item image slot.
/// </summary>
public class imagePicker : MonoBehaviour {

	public Sprite icon;
	public GameObject ItemImage;
	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void Image(){ 
		ItemImage.GetComponent<Image> ().sprite = icon;
	}





}
