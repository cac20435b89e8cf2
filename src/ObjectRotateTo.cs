using UnityEngine;

public class ObjectRotateTo : MonoBehaviour {
	
	public float xSpeed;
	public float ySpeed;
	public float zSpeed;


	// Update is called once per frame
	void Update () {
		// Speeds are degrees per second; scaling by deltaTime keeps the spin frame-rate
		// independent.
		transform.Rotate (xSpeed*Time.deltaTime,ySpeed*Time.deltaTime,zSpeed*Time.deltaTime,Space.Self);
	}
}
