using UnityEngine;

public class EnemyList : MonoBehaviour {

	/// <summary>
	/// The radar's slots. A destroyed enemy equals null, so its slot is free again.
	/// </summary>
	public static GameObject[] points = new GameObject[20];
}
