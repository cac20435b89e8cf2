using UnityEngine;

/// <summary>
/// Removes its own object 1.5 s of scaled time after Start.
/// </summary>
public class destroy : MonoBehaviour {

	// Use this for initialization
	void Start () {
		Destroy(gameObject,1.5f);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
