using UnityEngine;

/// <summary>
/// A ghost: a hit plays its death, and it is removed one second later.
/// </summary>
public class GhostAnimation : MonoBehaviour {

	public void Death () {
		GetComponent<Animator> ().SetTrigger ("Death");
		Destroy (gameObject, 1f);
	}
}
