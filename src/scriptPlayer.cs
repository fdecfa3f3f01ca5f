using UnityEngine;

[RequireComponent (typeof (CharacterController))]
public class scriptPlayer : MonoBehaviour 
{
	public bool keyboardControl = true;
	
	private float speed;
	private float gravity = 30;
	
	private Vector3 velocity = Vector3.zero;
	private Vector3 direction = Vector3.zero;
	private float slippery = 0.7f;
	
	public Transform leftCollisionPoint;
	public Transform rightCollisionPoint;
	public Transform rayBottom;
	
	public Transform playerPicture;
	public Transform playerEyes;
	public Transform playerFoot;
	
	public Transform shield;
	private bool alive = true;
	
	private Ray ray;
	private RaycastHit hit;
	
	public Transform wallLeft;
	public Transform wallRight;
	
	public Transform cameraObject;
	
	public scriptSceneManager scriptSceneManager;
	public scriptAmmoManager scriptAmmoManager;
	public scriptAmmo scriptAmmo;
	
	public Transform iceCreamScoreText;
	
	private bool canShoot = true;
	
	public static bool shootLeft;
	
	public Transform ammoAmountText;
	public Transform ammo;
	
	public GameObject shootHelp;
	
	private int showShootHelp;
	public Material playerPoisoned;
	public Material playerNormal;
	
	private float speedValue = 1;
	
	public AudioClip getShield;
	public AudioClip hitEnemyDie;
	public AudioClip poisoned;
	public AudioClip collisionSound;	
	public AudioClip getIceCream;
	public AudioClip getAmmo;
	public AudioClip noBalls;	
	
	private bool animTiltPlayed;
	
	private bool pressTimeEnabled;
	private float startTime;
	
	private bool pressedShoot;
	public static float shootPressTime = 0;
	public static Vector3 playerPosition = Vector3.zero;
	
	private CollisionFlags collisionFlags;
	private CharacterController controller;
	
	void Awake()
	{
		
		
		controller = GetComponent<CharacterController>();
		InvokeRepeating("RareUpdate", 0, 0.1f);	

		
		// gets player randomly loosed up eyes
		Invoke("EyeAnimation", Random.Range(0.5f, 2.5f));
		
		
		alive = true;
		
		// Shield not allowed
		shield.gameObject.active = false;
		canShoot = true;
		
		speedValue = 1;
		
		// shoot help false
		showShootHelp = 0;
		shootHelp.active = false;
		
		scriptAmmo.canShoot = true;
	}
	
	
	void Update () 
	{
		// if player falls too fast.. air friction is added => to make it challenging if really fast fall happens
		if(velocity.y < -7f && IsGroundedBottom())
		{
			velocity.x = velocity.x / 1.5f;
		}
		
		
		// keep stored longer from pressing down  the shootpress time  (max 1.25f ) => will be used to shoot snowballs far
		if(pressTimeEnabled)
		{
			shootPressTime = Time.time - startTime + 0.75f;			
		}
		
		// if player presses fire button down on mouse == screen && can shoot  is active then check that ammo is okay and taps for "shoot" 
		if(Input.GetMouseButtonDown(0) && canShoot)
		{
			// if ammo is okay
			if(scriptSceneManager.ammoAmount > 0 && scriptAmmo.canShoot)
			{
				ray = Camera.main.ScreenPointToRay(Input.mousePosition);
				if(Physics.Raycast(ray, out hit))
				{
					if(hit.transform.tag == "shoot")
					{
						startTime = Time.time;
						pressTimeEnabled = true;
						
						pressedShoot = true;
					}
				}
			}
			
			// if no ammo => show balls is empty text animation
			if(scriptSceneManager.ammoAmount == 0)
			{
				ray = Camera.main.ScreenPointToRay(Input.mousePosition);
				if(Physics.Raycast(ray, out hit))
				{
					if(hit.transform.tag == "shoot")
					{
						ammoAmountText.animation.Play();
						AudioSource.PlayClipAtPoint(noBalls, transform.position);
					}
				}
			}
		}
		
		
		// if mouse press on screen goes up == not pressed then ...
		if(Input.GetMouseButtonUp(0) && pressedShoot)
		{
			//if press time is over max value => set value to maximum function value 
			if(shootPressTime > 1.25f)
			{
				shootPressTime = 1.25f;
			}
			
			// stop counting time
			pressTimeEnabled = false;
			playerPosition = new Vector3(transform.position.x, transform.position.y, transform.position.z);
			
			//ammo is shooted and animation is activated
			scriptAmmoManager.Activation();
			scriptAmmo.Activate();
			
			// extract ammo amount by 1
			scriptSceneManager.ammoAmount--;
			
			pressedShoot = false;
		}

		
		// game can be played by touching downward => accelerator or using keyboard/mouse on computer 
		if(keyboardControl)
		{
			speed = 6 / speedValue;
			direction = new Vector3(Input.GetAxis("Horizontal")*speed + 0.001f, 0, 0);
		}
		else
		{
			speed = 11 / speedValue;
			if(Input.acceleration.y <= 0.5f && Input.acceleration.y >= -0.5f)
			{
				direction = new Vector3(-Input.acceleration.y * 2 * speed + 0.001f, 0, 0);
			}
			else
			{
				direction = new Vector3(-Input.acceleration.y * speed + 0.001f, 0, 0);
			}

		}
		
		// add direction and velocity together and smooth the movement with Lerp
		Vector3 desiredVelocity = transform.TransformDirection(direction);
		velocity = Vector3.Lerp(velocity, desiredVelocity, 5 * slippery*slippery * Time.deltaTime);

		// player foot animation should be in same pace as the walking speed => no sliding
		playerFoot.animation["playerWalk"].speed = velocity.x / 1.5f;

		// player tilt movement is here ( game object that contains 3d BODY of player)
		if(direction.x > 0.05f)
		{
			playerPicture.transform.localEulerAngles = new Vector3(0f, 0f, -3f);
			shootLeft = false;
		}
		else if(direction.x < -0.05f)
		{
			playerPicture.transform.localEulerAngles = new Vector3(0f, 0f, 3f);
			shootLeft = true;
		}
		else
		{
			playerPicture.transform.localEulerAngles = new Vector3(0f, 0f, 0f);
		}
		
		// while touching surface stop vertical velocity so that player will not "float" on horizontal surfaces 
		if(IsGroundedBottom() && alive)
		{
			velocity.y = 0;
		}
		if(!IsGroundedBottom())
		{
			velocity.y -= gravity*Time.deltaTime;
			//added to make animation play only once
			animTiltPlayed = false;
		}
		
		// controller that moves player
		controller.Move(velocity * Time.deltaTime); 
		
		if(alive == true)
		{
			// lock the player physical 3d object to -0.20f behind so that it does not collide with platforms
			transform.position = new Vector3(transform.position.x, transform.position.y, -0.20f);
			
			
			// get point in setscoretexteffect 
			if(velocity.y < -0.5 && !scriptSceneManager.pauseGame)
			{
				scriptSceneManager.AddScore();
			}
			
			// follow player ( smooth )
			if(transform.position.y - cameraObject.transform.position.y <= 3f)
			{
				cameraObject.transform.Translate(0,-10*Time.deltaTime,0);
			}
			else if(transform.position.y - cameraObject.transform.position.y <=4f)
			{
				cameraObject.transform.Translate(0,-5*Time.deltaTime,0);
			}
			else if(transform.position.y - cameraObject.transform.position.y <=5f)
			{
				cameraObject.transform.Translate(0,-1*Time.deltaTime,0);
			}
			else
			{
				cameraObject.transform.Translate(0,0,0);
			}
		}
		
	}
	
	// raycast forward bottom of 3d physical player
	public bool IsGroundedBottom () 
	{
		// transform direction
		Vector3 up = transform.TransformDirection(Vector3.up);
		
		// check how close is the bottom of player to platform
		bool grounded = Physics.Raycast(transform.position, -up, 0.75f);
		
		// Check distance from player left and right sides to have become specific size of bigger physical player space ==> player body size
		bool groundedLeftPoint = Physics.Raycast(leftCollisionPoint.transform.position, -up, 0.75f);
		bool groundedRightPoint = Physics.Raycast(rightCollisionPoint.transform.position, -up, 0.75f);
		
		// debug.drawray effects to test bottom left and right raycasts visually in editor
		Debug.DrawRay(transform.position, -up * 2, Color.green);
		Debug.DrawRay(leftCollisionPoint.transform.position, -up * 2, Color.green);
		Debug.DrawRay(rightCollisionPoint.transform.position, -up * 2, Color.green);

		
		// if player touches surface == ( physically down going platforms) then return true
		if (grounded || groundedLeftPoint || groundedRightPoint)
		{
			return true;	
		}
		else
		{
			return false;
		}
	}
	
	void RareUpdate()
	{
		// if 3d physical player hits walls ( platform) then move player to other side but keep -0.20f behind so that
		// player does not collide with the upcoming platforms //  player width is calculated like this // 0.2f is for effect that player is ended up in position close
		if(transform.position.x >=  wallRight.transform.position.x + transform.localScale.x/2)
		{
			transform.position = new Vector3((wallLeft.transform.position.x - transform.localScale.x/2)+0.2f, transform.position.y, transform.position.z);
		}
		else if(transform.position.x <=  wallLeft.transform.position.x - transform.localScale.x/2)
		{
			transform.position = new Vector3((wallRight.transform.position.x + transform.localScale.x/2)-0.2f, transform.position.y, transform.position.z);
		}
				
		// game over if user goes outside of camera area ( up )
		if(alive)
		{
			if(transform.position.y - cameraObject.transform.position.y >= 14.65f)
			{
				scriptSceneManager.GameOver();
			}
		}
	}
	
	void EyeAnimation()
	{
			// eye animation
			playerEyes.animation.Play();
			
			// random animation time values => player seems to be alive..
			Invoke("EyeAnimation", Random.Range(0.5f, 2.5f));
	}
	
	void OnTriggerEnter(Collider other)
	{
		// add point ice cream has been got
		if(other.collider.tag == "iceCream")
		{
			// 35 points new system
			scriptSceneManager.Get35p();

			// play sound 
			AudioSource.PlayClipAtPoint(getIceCream, transform.position);
			
			// instantiate score text effect from object
			Instantiate(iceCreamScoreText, other.transform.position + new Vector3(0,0,-3), other.transform.rotation);
			
			// move away used ice cream
			other.transform.position = new Vector3(other.transform.position.x, other.transform.position.y, -10);
		}
		
		// if touch with enemy => animation death plays => after time => game over for player
		if(other.collider.tag == "enemy" && alive == true)
		{
			// not able to shoot anymore from now and not alive => game over soon
			canShoot = false;
			alive = false;
			
			transform.position = new Vector3(transform.position.x, transform.position.y, -2);
			
			// play colliding sound
			AudioSource.PlayClipAtPoint(hitEnemyDie, transform.position);
			
			// going up ..as dying	
			velocity.y = 20;
			InvokeRepeating("Rotate", 0, 0.04f);
			Invoke("Die", 1.5f);
		}
		
		// gets shield 
		if(other.collider.tag == "getShield")
		{
			// shield is active
			shield.gameObject.active = true;
			
			AudioSource.PlayClipAtPoint(getShield, transform.position);
			// after 6s, the shield is started to fade visual.. ( counted from the last shield got )
			CancelInvoke("ShieldEndAnimation");
			CancelInvoke("ShieldEnd");
			Invoke("ShieldEndAnimation", 6);
			// after 8s, shield is set to inactive
			Invoke("ShieldEnd", 8);
			// move away used shield 
			other.transform.position = new Vector3(other.transform.position.x, other.transform.position.y, -180);
		}
		
		if(other.collider.tag == "ammoBox10")
		{
			// add ammo amount by 10
			scriptSceneManager.ammoAmount += 10;
			
			AudioSource.PlayClipAtPoint(getAmmo, transform.position);
			
			// get ammo textanimation
			ammoAmountText.animation.Play();
			
			// show player how to shoot only atfer getting ball and just once ( 3 seconds)
			showShootHelp++;
			if(showShootHelp == 1)
			{
				shootHelp.SetActiveRecursively(true);
				Invoke("ShootHelpDisable", 3);
			}
		}
		
		// being poisoned => speed changed => eye animation removed => player fall fast or slow down
		if(other.collider.tag == "poison")
		{
			CancelInvoke("EyeAnimation");
			playerEyes.gameObject.renderer.material = playerPoisoned;
			
			AudioSource.PlayClipAtPoint(poisoned, transform.position);
			
			speedValue = 2;
			// Invoke back normal player eye animation and normal speed ( counted from the last poison )
			CancelInvoke("ReturnNormalSpeed");
			Invoke("ReturnNormalSpeed", 8f);
		}
	
	}
	
	void ShootHelpDisable()
	{
		// deactivate shoot help object
		shootHelp.SetActiveRecursively(false);
	}

	// tilt movement ( nod ) while hitting body of snowman or tree
	void OnControllerColliderHit(ControllerColliderHit hit)
	{
		// added because playerPicture.animation.Play() was playing infinitely if it was not tested once
		if(animTiltPlayed == false)
		{
			playerPicture.animation.Play();
			animTiltPlayed = true;
		}
		if(hit.collider.tag == "tree" || hit.collider.tag == "snowMan")
		{
			playerPicture.animation.Play();
			audio.PlayOneShot(collisionSound);
			
			if(velocity.x >= 0.1f || velocity.x <= -0.1f)
			{
				velocity.x = -velocity.x;
			}
		}
	}

	// start fade effect on shield
	void ShieldEndAnimation()
	{
		shield.animation.Play();
	}
	
	// shield becomes not active / visual
	void ShieldEnd()
	{
		shield.gameObject.active = false;
		// stop animation
		shield.animation.Stop();
	}
	
	// after enemy eats ( after time ) => game over
	void Die()
	{
		// gameOver
		scriptSceneManager.GameOver();
	}
	
	// player does death spin
	void Rotate()
	{
		transform.Rotate(Vector3.forward * 10);
	}
	
	// after poisoned time is up => bring player back to normal speed
	void ReturnNormalSpeed()
	{
		speedValue = 1;
		playerEyes.gameObject.renderer.material = playerNormal;
		Invoke("EyeAnimation", Random.Range(0.5f, 2.5f));
	}
}
