/*
 * Keeps the score, wave number and enemy count; AddScore adds to Score.
 */
using UnityEngine;

public class GameManager : MonoBehaviour {
	public int Score;
	public int Wave;
	public int EnemysCount;

	public void AddScore(int score) {
		Score += score;
	}
}
