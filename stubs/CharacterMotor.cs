// Stand-in for the standard assets' character motor: only the movement settings that the game's scripts change.
using UnityEngine;

public class CharacterMotor : MonoBehaviour {
	// A struct, so an Instantiate copy does not share it with its prefab.
	public CharacterMotorMovement movement;
}

public struct CharacterMotorMovement {
	public float maxForwardSpeed;
}
