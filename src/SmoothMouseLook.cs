/*
 * Touch aiming and shooting for a first-person view. Each Update, touches away from the shoot
 * button drag the view, turning per-frame finger movement into pitch and yaw offsets. A touch that
 * begins on the button spends a bullet, spawns a bullet model and casts a ray from the screen
 * centre. The object hit is handled by its tag: bottles add score and lower the target count, body
 * parts mark the parent TargetCharacter dead and open the continue pop-up, and crates add bullets.
 * The offsets build up in rotationX and rotationY, which are clamped and written to the transform
 * at the end of the frame.
 */
using UnityEngine;

public class SmoothMouseLook : MonoBehaviour
{
	public GUITexture t1;
	public GameObject rocketPrefab; // The bullets that'll be fired.
	public Transform barrelEnd; // Point from where the bullets are fired.
	public GUITexture shootbutton;

	private GameObject gamemanager;
	private GameObject cam;
	public GUITexture righttouchpad;
	/// <summary>
	/// Accumulated pitch in degrees, clamped to minimumY..maximumY.
	/// </summary>
	private float rotationX = 0F;
	/// <summary>
	/// Accumulated yaw, seeded in Awake from the main camera's yaw so aiming starts where the
	/// camera faces.
	/// </summary>
	[HideInInspector]
	public float rotationY = 0;
	public static float offsetX = 0;
	public static float offsetY = 0;
	public float SenXMult;
	public float SenYMult;
	
	private Quaternion originalRotation;
	private Transform myTransform;
	
	public float sensitivity = 4;
	
	[HideInInspector]
	public float sensitivityAmt = 4;

	/// <summary>
	/// These bound yaw (rotationY) despite the X in their names; at ±360, after the wrap in
	/// ClampAngle, yaw is in effect unbounded.
	/// </summary>
	public float minimumX = -360F;
	public float maximumX = 360F;
	
	/// <summary>
	/// Pitch bounds, applied to rotationX.
	/// </summary>
	public float minimumY = -85F;
	public float maximumY = 85F;
	
	public float smoothSpeed = .35f;
	/// <summary>
	/// onpress and the initx/inity pair are one set shared by every steering touch; each frame's
	/// movement is measured from the previous frame's position, not from where the touch began.
	/// </summary>
	private bool onpress = false;
	private float ydiff = 0;
	private float inity = 0;
	private float xdiff = 0;
	private float initx = 0;
	private float dummyx = 0;
	private float dummyy = 0;
	/// <summary>
	/// Start sets both offsets to 0 before the first Update, so this initial 1 never turns the
	/// view.
	/// </summary>
	private float pitchOffset = 1;

	public GameObject[] TotalGuns;
	public GameObject bulletNew;
	public static bool missionclicked;
	public GameObject muzzle;

	private bool hitCounted ;

	public GameObject particalsBlue;
	public GameObject particalsGreen;
	public GameObject particalsRed;
	public GameObject particalsYellow;
	public GameObject particalsPink;
	public GameObject particalsSpcl;
	public GameObject whiteBlood;
    private Vector3 speed = new Vector3(0, 1, 0);
	private float yawOffset=1;

	/// <summary>
	/// Needs at least ten TotalGuns slots and scene objects Gun1 to Gun10. SelectedGunNumber must
	/// be 1 to 10; a missing key reads gun 1.
	/// </summary>
	void Awake()
	{
		TotalGuns [0] = GameObject.Find ("Gun1");
		TotalGuns [1] = GameObject.Find ("Gun2");
		TotalGuns [2] = GameObject.Find ("Gun3");
		TotalGuns [3] = GameObject.Find ("Gun4");
		TotalGuns [4] = GameObject.Find ("Gun5");
		TotalGuns [5] = GameObject.Find ("Gun6");
		TotalGuns [6] = GameObject.Find ("Gun7");
		TotalGuns [7] = GameObject.Find ("Gun8");
		TotalGuns [8] = GameObject.Find ("Gun9");
		TotalGuns [9] = GameObject.Find ("Gun10");

		// Turning every slot off first means the next line leaves exactly one gun active.
		for (int j=0; j < TotalGuns.Length; j++) {
			TotalGuns[j].SetActive(false);
		}

		TotalGuns[PlayerPrefs.GetInt("SelectedGunNumber", 1)-1].SetActive(true);

		rotationY = Camera.main.transform.eulerAngles.y;
		t1 = GameObject.Find ("dummy").GetComponent<GUITexture> ();
		gamemanager = GameObject.Find ("GameManager");
	}
	 void Start ()
	{
		// The crosshair is a square 5% of the screen width, centred on its position; on a 1280-px
		// screen that is 64 by 64 at (-32, -32).
		t1.pixelInset = new Rect (-Screen.width * 0.025f, -Screen.width * 0.025f, Screen.width * 0.05f, Screen.width * 0.05f);
		shootbutton = GameObject.Find ("shoot-button").GetComponent<GUITexture>();

		righttouchpad = GameObject.Find("touchpad").GetComponent<GUITexture>();
		// HandleTouches does nothing until this is true.
		missionclicked = true;
		pitchOffset=0;
		yawOffset=0;
		cam = GameObject.Find ("Main Camera");
		
		// Make the rigid body not change rotation
		if (GetComponent<Rigidbody>())
			GetComponent<Rigidbody>().freezeRotation = true;
		myTransform = transform;

		originalRotation = myTransform.localRotation;

		print (originalRotation);

		// Keeps only the camera's yaw and drops any pitch or roll read above.
		originalRotation.eulerAngles=new Vector3(0,(Camera.main.transform.eulerAngles.y),0);

		sensitivityAmt = sensitivity;
	}
	
	void Update ()
	{
		HandleTouches ();
	}

	private void HandleTouches()
	{		
		// Screen.width / 2 is integer division done before the float conversion, so a 1281-px
		// screen gives 640; the ray passes through the crosshair centre.
		float halfScreenWidth = Screen.width / 2;
		float halfScreenHeight = Screen.height / 2;		
		Ray ray = Camera.main.ScreenPointToRay(new Vector3(halfScreenWidth, halfScreenHeight, 0));
		RaycastHit hit;

		
		// While the game is paused or missionclicked is false, no input is handled and the
		// rotation below is not reapplied.
		if (Time.timeScale != 0 && missionclicked == true) 
		{									
			foreach (Touch t in Input.touches) 
			{						
				if(!shootbutton.GetScreenRect().Contains(t.position))
				{
					if (t.phase == TouchPhase.Began) 
					{					
						onpress = true;
						inity = t.position.y;
						initx = t.position.x;			
					}				
				
					if ((t.phase == TouchPhase.Moved) || (t.phase == TouchPhase.Stationary)) {
						// A Moved or Stationary touch with zero delta sets both offsets to 0, so
						// the view stops while the finger rests.
						if (t.deltaPosition.y > 0 || t.deltaPosition.y < 0 || t.deltaPosition.x > 0 || t.deltaPosition.x < 0) {	
							if (onpress == true) {
								// Per-frame drag scaled by 0.2: a 10 px vertical move gives 2
								// degrees of pitch. Horizontal movement drives yaw through
								// yawOffset.
								xdiff = t.position.x - initx;
								initx = t.position.x;
								ydiff = t.position.y - inity;
								inity = t.position.y;
								pitchOffset = ydiff * 0.2f;
								yawOffset = xdiff * 0.2f;
							}
						}
						else
						{
							pitchOffset = 0;
							yawOffset = 0;
						}
					}
					// Lifting any steering finger also resets the shoot button texture.
					if ((t.phase == TouchPhase.Ended) || (t.phase == TouchPhase.Canceled)) 
					{	
						GameManager.instance.shootbutton.GetComponent<GUITexture>().texture = GameManager.instance.shootUp;					
						onpress = false;
						pitchOffset=0;
						yawOffset=0;
					}	

				}
				if (shootbutton.GetScreenRect().Contains(t.position)) 
				{			
					if (t.phase == TouchPhase.Began) 
					{	
						// hitCounted lets at most one scoring branch below act for this shot.
						hitCounted=false;
						// The animation and gunshot sound play on every press, even with no
						// bullets left.
						TotalGuns[PlayerPrefs.GetInt("SelectedGunNumber", 1)-1].GetComponent<Animation>().Play("Shoot");

						SoundController.Static.playgunshot();
						GameManager.instance.shootbutton.GetComponent<GUITexture>().texture = GameManager.instance.shootDown;

						print (" count "+GameManager.bulletcount);
						// The test sees the count before this shot, so the last bullet fires.
						if(GameManager.bulletcount>0){
							GameManager.instance.ReduceBullets();
							// The bullet is already taken by now, so a press at any time scale
							// other than 1 spends ammo without spawning or casting.
							if (Time.timeScale == 1) {
								GameObject rocketClone = Instantiate(bulletNew, barrelEnd.position, barrelEnd.rotation);
								// Parenting to barrelEnd makes the spawned bullet follow the gun
								// as it turns.
								rocketClone.transform.parent = barrelEnd.transform;

								// This 1000-unit ray from the screen centre decides the hit, not
								// the spawned bullet.
								if (Physics.Raycast(ray,out hit, 1000))
								{	
									if (hit.collider.gameObject.tag == "bottleblue")
									{ 
										if (hitCounted == false){		
											hitCounted=true;
											SoundController.Static.Playbottleshoot();
											GameObject clone;
											clone = Instantiate(particalsBlue,hit.collider.gameObject.transform.position,hit.collider.gameObject.transform.rotation);
											Destroy(clone,1f);
											Destroy(hit.collider.gameObject);
						
											GameManager.instance.IncreaseScore();
											GameManager.instance.DecreaseTgcount();
										}
										print ("collision happend");
									}

									// Body-part hits add no score here; they record which part was
									// hit in deathType, flag the TargetCharacter on a parent and
									// open the ContinueGame pop-up.
									if (hit.collider.gameObject.CompareTag ("Head")) {
										if (hitCounted == false){		
											hitCounted=true;
											GameManager.instance.deathType="Head";
											hit.collider.gameObject.GetComponentInParent<TargetCharacter>().isDeath= true;		

											FindObjectOfType<ContinueGame>().ShowPopUp();
										}
										print ("collision happend");
									}

									if(hit.collider.gameObject.CompareTag("LeftHand")){
										if (hitCounted == false){		
											hitCounted=true;
												GameManager.instance.deathType="Left";

													hit.collider.gameObject.GetComponentInParent<TargetCharacter>().isDeath= true;

													FindObjectOfType<ContinueGame>().ShowPopUp();
										}
									}
									if(hit.collider.gameObject.CompareTag("RightHand")){
										if (hitCounted == false){		
											hitCounted=true;
												GameManager.instance.deathType="Right";
												hit.collider.gameObject.GetComponentInParent<TargetCharacter>().isDeath= true;
												FindObjectOfType<ContinueGame>().ShowPopUp();
										}
									}
									if(hit.collider.gameObject.CompareTag("Body")){
										if (hitCounted == false){		
											hitCounted=true;
												GameManager.instance.deathType="Body";
												hit.collider.gameObject.GetComponentInParent<TargetCharacter>().isDeath= true;
												FindObjectOfType<ContinueGame>().ShowPopUp();
										}
									}
									// Ghost hits bypass hitCounted and change no score.
									if (hit.collider.gameObject.tag=="Ghost")
									{
										print("ghost detected");
										hit.collider.gameObject.GetComponent<GhostAnimation>().Death();
									}
									if (hit.collider.gameObject.tag == "bottleGreen")
									{ 
										if (hitCounted == false){
											hitCounted=true;
											SoundController.Static.Playbottleshoot();
											print("green");
											
											// Tgcount is read before DecreaseTgcount below, so 1
											// means this bottle is the last target, and slow
											// motion starts on the main camera.
											if(GameManager.instance.Tgcount == 1){
												GameObject.FindGameObjectWithTag("MainCamera").GetComponent<SlowMotion>().enabled = true;
											}
											// This bottle stays for 2 seconds to play its Blast
											// animation; turning off its collider keeps later rays
											// from scoring it again in that time.
											hit.collider.gameObject.GetComponent<SphereCollider>().enabled = false;
											GameObject clone;
											GameObject clone2;
											// Effects spawn at the parent's position, so a green
											// bottle needs a parent transform.
											clone = Instantiate(particalsGreen,hit.collider.gameObject.transform.parent.position,hit.collider.gameObject.transform.parent.rotation);
											clone2 = Instantiate(whiteBlood,hit.collider.gameObject.transform.parent.position,hit.collider.gameObject.transform.parent.rotation);
											Destroy(clone,2f);
											Destroy(clone2,2f);
											hit.collider.gameObject.GetComponent<Animator>().SetTrigger("Blast");
											Destroy(hit.collider.gameObject,2f);
											GameManager.instance.IncreaseScore();
											GameManager.instance.DecreaseTgcount();
										}
										print ("collision happend");
									}
									if (hit.collider.gameObject.tag == "bottleYellow")
									{ 
										if (hitCounted == false){	
											hitCounted=true;
											SoundController.Static.Playbottleshoot();
											GameObject clone;
											clone = Instantiate(particalsYellow,hit.collider.gameObject.transform.position,hit.collider.gameObject.transform.rotation);
											Destroy(clone,1f);
											Destroy(hit.collider.gameObject);
											GameManager.instance.IncreaseScore();
											GameManager.instance.DecreaseTgcount();
										}
										print ("collision happend");
									}
									if (hit.collider.gameObject.tag == "bottlePink")
									{ 
										if (hitCounted == false){		
											hitCounted=true;
											SoundController.Static.Playbottleshoot();
											GameObject clone;
											clone = Instantiate(particalsPink,hit.collider.gameObject.transform.position,hit.collider.gameObject.transform.rotation);
											Destroy(clone,1f);	
											Destroy(hit.collider.gameObject);
											GameManager.instance.IncreaseScore();
											GameManager.instance.DecreaseTgcount();
										}
										print ("collision happend");
									}
									if (hit.collider.gameObject.tag == "Spclbottle")
									{ 
										if (hitCounted == false){
											hitCounted=true;
											SoundController.Static.Playbottleshoot();
											
											GameObject clone;
											clone = Instantiate(particalsSpcl,hit.collider.gameObject.transform.position,hit.collider.gameObject.transform.rotation);
											Debug.Log("Score +2");
											Destroy(clone,1f);	
											Destroy(hit.collider.gameObject);
											// Besides the bonus score, the special bottle also
											// grants extra bullets and time.
											GameManager.instance.IncreaseScorebybonus();
											GameManager.instance.DecreaseTgcount();
											GameManager.instance.IncreaseBullets();
											GameManager.instance.increaseTime();
										}
										print ("collision happend");

									}
									// Crates have no hitCounted guard and leave Tgcount as it is; they
									// only add bullets.
									if (hit.collider.gameObject.tag == "Box")
									{ 
											SoundController.Static.Playbottleshoot();
											Debug.Log("bullets +2");
											Destroy(hit.collider.gameObject);
											GameManager.instance.IncreaseBullets();
											print ("collision happend");
									} 


								}
								// Returning ends HandleTouches for this frame: later touches are
								// ignored and the rotation lines at the end are skipped, so the
								// view does not move on a frame that fires.
								return;
							}
						}
						
					}
					if (t.phase == TouchPhase.Ended)
					{
						GameManager.instance.shootbutton.GetComponent<GUITexture>().texture = GameManager.instance.shootUp;
						// An aiming finger lifted here stops the view too.
						pitchOffset=0;
						yawOffset=0;
					}
					
				}
				
			}
			
			// The absolute angles set below overwrite this line's change, so the view follows the
			// clamped accumulators. For example, pitchOffset 2 lowers rotationX by 2, which stays
			// within -85..85.
			transform.localEulerAngles += new Vector3(pitchOffset, yawOffset, 0);
			rotationX -= pitchOffset;
			rotationY += yawOffset;
			rotationX = ClampAngle (rotationX, minimumY, maximumY);
			rotationY = ClampAngle (rotationY, minimumX, maximumX);
			transform.eulerAngles = new Vector3 (rotationX, rotationY, 0);
		}
	}

	private void ShootMuzzle()
	{
		if (muzzle) {
						muzzle.SetActive (true);
						// Invoke finds DeactivateMuzzle by name, so renaming that method leaves
						// the muzzle showing.
						Invoke ("DeactivateMuzzle", 0.3f);
				}
	}
	
	private void DeactivateMuzzle()
	{
		muzzle.SetActive (false);
	}
	
	public static float ClampAngle (float angle, float min, float max)
	{
		// C# % keeps the sign, so the result lies between -360 and 360: 370 becomes 10 and -400
		// becomes -40 before clamping, and a pitch of 100 then clamps to 85.
		angle = angle % 360;
		if ((angle >= -360F) && (angle <= 360F)) {
			if (angle < -360F) {
				angle += 360F;
			}
			if (angle > 360F) {
				angle -= 360F;
			}			
		}
		return Mathf.Clamp (angle, min, max);
	}
}
