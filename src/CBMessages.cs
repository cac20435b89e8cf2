using UnityEngine;

public class CBMessages : MonoBehaviour {

	// Use this for initialization
	
	void Start () {

	}


	/// <summary>
	/// Callers can invoke this safely; it does nothing yet.
	/// </summary>
	public void showInterstitial()
	{
	}

	
}
