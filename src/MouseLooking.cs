using UnityEngine;

public class MouseLooking : MonoBehaviour {

	/// <summary>
	/// Knocks the view: turns it by a random angle of up to power degrees on x and y.
	/// </summary>
	public void Stun(float power) {
		transform.Rotate(Random.Range(-power, power), Random.Range(-power, power), 0);
	}
}
