using UnityEngine;

public class GameUI : MonoBehaviour {
	public static GameUI instance;
	public GameObject pausebutton;

	void Awake() {
		instance = this;
	}

	/// <summary>
	/// Hides the in-game interface.
	/// </summary>
	public void Quit() {
		gameObject.SetActive(false);
	}
}
