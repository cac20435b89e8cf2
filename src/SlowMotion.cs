using UnityEngine;

/// <summary>
/// On the Main Camera, disabled until the last target falls; once enabled it slows time.
/// </summary>
public class SlowMotion : MonoBehaviour {

	public float slowTimeScale = 0.3f;

	void Start () {
		Time.timeScale = slowTimeScale;
	}
}
