using UnityEngine;

public class BugKilledTextSystem : MonoBehaviour {

	/// <summary>
	/// Shows a copy of the text at this object's place, under its transform, for two seconds.
	/// </summary>
	public void AddText(GameObject text) {
		GameObject obj = (GameObject)Instantiate(text, transform.position, transform.rotation);
		obj.transform.parent = transform;
		obj.SetActive(true);
		Destroy(obj, 2);
	}
}
