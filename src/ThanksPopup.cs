using UnityEngine;

public class ThanksPopup : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Clicking this object hides its parent, closing the whole popup. OnMouseDown needs a
	/// collider.
	/// </summary>
	void OnMouseDown() {
		gameObject.transform.parent.gameObject.SetActive(false);
	}
}
