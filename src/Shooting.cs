/*
 * Fires a physics rocket when a touch lands on the fire button, then takes a bullet and sends
 * "Check" to the GameManager object; TempBool records whether the last press had ammo.
 */
using UnityEngine;

public class Shooting : MonoBehaviour {
	
	public GameObject rocketPrefab; // The bullets that'll be fired.
	public Transform barrelEnd; // Point from where the bullets are fired.
	public GUITexture button ;
	public GameObject Lfail;
	public GameObject Lcamplte;
	public GameObject gun;
	private GameObject gamemanager;
	public static bool TempBool = false;

	void Awake()
	{
		gamemanager = GameObject.Find ("GameManager");
	}

	void Start () {
		
	}
	
	
	void Update () {
		if (Input.GetMouseButtonDown(0))
		{
			if (Input.touchCount > 0)
			{
				// Each touch inside the button fires, so two fingers on it in one frame shoot
				// twice.
				for(int j = 0; j< Input.touchCount;j++)
				{
					Rect R = button.GetScreenRect();
					if (R.Contains(Input.GetTouch(j).position))
					{
						gun.GetComponent<Animation>().Play("shoot");		

						if(GameManager.bulletcount>0){
							// At any other time scale the gun animation still plays, but nothing
							// is fired or counted.
							if (Time.timeScale == 1) {

								GameObject rocketClone = Instantiate (rocketPrefab, barrelEnd.position, barrelEnd.rotation);
								if (rocketClone){
									rocketClone.GetComponent<Rigidbody>().AddForce(barrelEnd.forward * 20000);

									TempBool = true;
									
								}		
								Check ();
							}	
						

						}else{
							TempBool = false;
						}
					}
				}	
			}
		}		
	}
	
	void Check()
	{
		GameManager.instance.ReduceBullets();
		gamemanager.SendMessage("Check");
		
	}
	
	
}
