using UnityEngine;

/// <summary>
/// A hostage (tag "HalloweenChar"). A hit on one of its parts or Die() marks it dead, and a dead
/// hostage plays its death once.
/// </summary>
public class TargetCharacter : MonoBehaviour {

	public bool isDeath;
	private bool deathPlayed;

	void Update () {
		if (isDeath && !deathPlayed) {
			deathPlayed = true;
			GetComponent<Animator> ().SetTrigger ("Death");
		}
	}

	public void Die () {
		isDeath = true;
	}
}
