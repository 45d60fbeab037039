using UnityEngine;

public class MapController : MonoBehaviour {
	// One marker a level, level 1 first.
	public GameObject[] levelMarkers;
	public int level = 1;

	public void SetLevel(int newLevel) {
		level = newLevel;
	}

	/// <summary>
	/// Shows the markers up to the current level and hides the rest.
	/// </summary>
	public void UpdateMap() {
		for (int i = 0; i < levelMarkers.Length; i++) {
			levelMarkers[i].SetActive(i < level);
		}
	}
}
