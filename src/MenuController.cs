using UnityEngine;

public class MenuController : MonoBehaviour {
	// Read by the main menu when it opens.
	public static bool afterTutorial = false;
	public static bool weaponLayout = false;
}
