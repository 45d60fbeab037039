/*
 * Holds an enemy's AI kind; its only kind, Attacker, is the default.
 */
using UnityEngine;

public class Enemys : MonoBehaviour {

	public enum AItype {
		Attacker
	};

	public AItype AItypes;
}
