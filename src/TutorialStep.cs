/*
 * Moves a tutorial arrow back and forth along one axis, between its start position and a point
 * distanace away in the arrow's direction.
 */
using UnityEngine;

public class TutorialStep : MonoBehaviour {

	public enum ArrowDirection
	{
		left,
		right,
		down,
		up
	};

	public ArrowDirection direction;
	public float distanace;
	public float speed;
	float startPos;
	float currentDistance;
	bool forwardDirection = true;

	// Use this for initialization
	void Start () {
		if(direction == ArrowDirection.left || direction == ArrowDirection.right) {
			startPos = gameObject.transform.position.x;
		} else if(direction == ArrowDirection.up || direction == ArrowDirection.down) {
			startPos = gameObject.transform.position.y;
		}
		currentDistance = 0;
	}
	
	// Update is called once per frame
	void Update () {
		if(forwardDirection) {
			// speed is added once per frame, not per second. With distanace 1 and speed 0.25, the
			// offset runs 0.25, 0.5, 0.75, 1 and 1.25, clamps to 1 and turns back, and it turns
			// again at 0.
			currentDistance += speed;
			if(currentDistance > distanace) {
				currentDistance = distanace;
				forwardDirection = false;
			}
		} else {
			currentDistance -= speed;
			if(currentDistance < 0) {
				currentDistance = 0;
				forwardDirection = true;
			}
		}

		Vector3 pos = gameObject.transform.position;
		if(direction == ArrowDirection.left || direction == ArrowDirection.right) {
			// Left and down subtract the offset, so a left arrow starting at x 5 with distanace 1
			// moves between 5 and 4.
			pos.x = startPos + (direction == ArrowDirection.left ? -currentDistance : currentDistance);
		} else if(direction == ArrowDirection.up || direction == ArrowDirection.down) {
			pos.y = startPos + (direction == ArrowDirection.down ? -currentDistance : currentDistance);
		}
		gameObject.transform.position = pos;
	}
}
