/*
 * Shows a weapon button as selected or not by swapping the texture of the background's first
 * material. Every Select call also hides all the price labels, and callers can set the text of one
 * price label.
 */
using UnityEngine;

public class WeaponButtonController : MonoBehaviour {

	public GameObject[] priceObjects;
	public GameObject backgorundObject;
	public Texture selectedTexture;
	public Texture notSelectedTexture;
	
	public bool selected;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void Select(bool value)
	{
		foreach(GameObject obj in priceObjects) {
			obj.SetActive(false);
		}
		
		if(backgorundObject.GetComponent<MeshRenderer>()) {
			
			if(value == true) {
				backgorundObject.GetComponent<MeshRenderer>().materials[0].mainTexture = selectedTexture;
			} else {
				backgorundObject.GetComponent<MeshRenderer>().materials[0].mainTexture = notSelectedTexture;
			}
		}

		selected = value;
	}

	/// <summary>
	/// Only a price object that has a TextMesh takes the text, and objIndex must lie within
	/// priceObjects.
	/// </summary>
	public void SetTextToPriceStribng(string text, int objIndex) {
		TextMesh mesh = priceObjects[objIndex].GetComponent<TextMesh>();
		if(mesh != null) {
			mesh.text = text;
		}
	}

}
