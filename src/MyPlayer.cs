/*
 * Controls the running character. Each frame it moves forward at a rising speed, counts distance
 * toward the level target and dies once it falls 0.1 below its start height. Keys or swipes shift
 * it one lane through a DOTween move along X. canMove locks input during that move, and xAxis
 * holds the committed lane that Update pins X to between moves. Tagged triggers add score, boosts,
 * colour changes and level completion. While goSlow is set, any input first calls ActiveNow to
 * start the run, and after Dead, WatchToContinue can revive the character in place.
 */
using System.Collections.Generic;
using UnityEngine;
using DG;
using DG.Tweening;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using BayatGames.SaveGameFree;

public class MyPlayer : MonoBehaviour
{
	public float speed, leftRightDistance = 0.5f;
	Rigidbody rb;
	public bool roate, tutorial = true;
	public GameObject roatePart, perfect, starExplosion, changerPart, feveCollectPart, arBoostParticles;
	public ScoreManager scoreManager;
	public LevelManager levelManager;
	public BoostManager boostManager;
	public float rotationSpeed = 100f;
	float leftRightMoveSpeed = 0.13f;
	public GameManager GM;
	public bool addValue;
	bool canMove;
	GameObject deadBody;
	public GameObject activeBody;
	public GameObject boostParticles;

	/// <summary>
	/// xAxis is the settled lane X, heightMin is the fall threshold, and yPosition is the height
	/// restored on revive.
	/// </summary>
	float xAxis, swipeValue, heightMin, yPosition = 26.244f;
	private Vector2 m_StartingTouch;
	private bool m_IsSwiping, dead;
	public Transform changePartPos;
	/// <summary>
	/// Filled through AddLeftRightValueToList. On a Perfect marker during goSlow, the entries at
	/// stepCount and stepCount + 1 pick the direction, so the list needs at least stepCount + 2
	/// entries.
	/// </summary>
	public List<int> leftRightNumbers = new List<int>();
	/// <summary>
	/// stepCount rises once per finished lane change. feverCount is the number of one-second boost
	/// ticks left.
	/// </summary>
	int stepCount, feverCount;
	bool getBoost;
	public bool goSlow;
	bool getPerfect;
	public bool arrowBoost;
	public AudioSource audioSource;
	public AudioClip swipeSound;
	public float distanceTravelled;
	Vector3 lastPosition;
	public Image distanceFillImage;
	public Text txtDistance;
	float distanceFillAmount;
	int currentDistance,coveredDistance;
	public GameObject flag;
	bool completed;
	int playerNo;
	public ResetPlayer resetPlayer;
	public Transform tempPosition;

	// Use this for initialization
	void Start()
	{
		rb = gameObject.GetComponent<Rigidbody>();
		heightMin = gameObject.transform.position.y - 0.1f;
		// coveredDistance is distance already banked and is added to the shown total.
		// currentDistance is this run's target and divides the fill, so 125 travelled against 500
		// fills 0.25.
		coveredDistance = Preferences.Instance.CurrentDistance;
		currentDistance = Preferences.Instance.CoverDistance;
		distanceFillAmount = distanceTravelled / currentDistance;
		distanceFillImage.fillAmount = distanceFillAmount;
		txtDistance.text = Mathf.RoundToInt(distanceTravelled + coveredDistance).ToString();
		playerNo = Preferences.Instance.Player;
	}

	/// <summary>
	/// Starts the run. lastPosition is reset here so movement before the start is not counted, and
	/// the flag is spawned CoverDistance ahead of the current z.
	/// </summary>
	public void ActiveNow()
	{
		GetComponent<Rigidbody>().isKinematic = false;
		speed = Preferences.Instance.CurrentSpeed;
		goSlow = false;
		GM.TapToPlay();
		rotationSpeed = 500f;
		addValue = true;
		lastPosition = transform.position;
		Instantiate(flag,new Vector3 (0,26.5f,Preferences.Instance.CoverDistance+transform.position.z),Quaternion.identity);
	}

	// Update is called once per frame
	void Update()
	{
		// Distance is counted only while running and alive.
		if (!goSlow && !dead) {
			distanceTravelled += Vector3.Distance(transform.position,lastPosition);
			lastPosition = transform.position;
			distanceFillAmount = distanceTravelled / currentDistance;
			distanceFillImage.fillAmount = distanceFillAmount;
			txtDistance.text = Mathf.RoundToInt(distanceTravelled+coveredDistance).ToString();
			// This is checked every frame, so it can fire on several frames in a row: totals from
			// 399.5 up to 400.5 all round to 400.
			if(Mathf.RoundToInt(distanceTravelled + coveredDistance) % 200 == 0 ){
				boostManager.StartChangerDistance();
			}
		}

		// Translate works in local space by default, and rotation is reset to identity between
		// moves, so this is world +z.
		transform.Translate(Vector3.forward * speed * Time.deltaTime);

		if (transform.position.y < heightMin)
		{
			dead = true;
			Dead();
		}

		// Between lane moves, X is forced back to xAxis and rotation is cleared, so physics drift
		// cannot push the character sideways.
		if (!canMove)
		{
			if (roate)
			{
				roatePart.transform.Rotate(-Vector3.left, rotationSpeed * Time.deltaTime);
			}

			transform.position = new Vector3(xAxis, transform.position.y, transform.position.z);
			gameObject.transform.rotation = Quaternion.identity;

		}


		if (addValue)
		{
			// The speed gain is per frame, not per second, so it grows faster at higher frame
			// rates. CommonForBothLeftRight stops it at 45.
			speed = speed + 0.004f;
		}



		if (Input.GetKey(KeyCode.RightArrow))
		{
			// With a 0.5 step starting from x = 0, this blocks a move right from 0.5. The left
			// check at -0.4 blocks a move left from -0.5 the same way.
			if (transform.position.x < 0.4f)
			{
				if(goSlow){
					ActiveNow();
				}
				if(dead || arrowBoost){
					
					// return leaves Update completely, so touch handling is skipped this frame
					// too.
					return;
				}
				MoveRight();
			}
		}

		if (Input.GetKey(KeyCode.LeftArrow))
		{
			if (transform.position.x > -0.4f)
			{
				if(goSlow){
						ActiveNow();
					}
				if(dead || arrowBoost){
					return;
				}
				MoveLeft();
			}
		}


		if (Input.touchCount == 1)
		{
			// A new touch always starts its own swipe, even when the last one returned early.
			if (m_IsSwiping && Input.GetTouch(0).phase != TouchPhase.Began)
			{

				Vector2 diff = Input.GetTouch(0).position - m_StartingTouch;

				// Put difference in Screen ratio, but using only width, so the ratio is the same on both
				// axes (otherwise we would have to swipe more vertically...)
				diff = new Vector2(diff.x / Screen.width, diff.y / Screen.width);

				if (diff.magnitude > 0.02f) //we set the swip distance to trigger movement to 2% of the screen width
				{
					// A mostly vertical swipe still needs a sideways part of at least 5% of width.
					// For example, (0.03, 0.06) is ignored, and (0.06, -0.08) goes left because
					// downward maps to left.
					if (Mathf.Abs(diff.y) > Mathf.Abs(diff.x))
					{
						
						if (diff.x < 0.05 && diff.x >-0.05){
							
							// Returning here keeps m_IsSwiping set, so a longer drag in the same
							// touch can still trigger a move.
							return;
						}
						if (diff.y < 0)
						{
							if(goSlow){
								ActiveNow();
							}
							if(dead || transform.position.x < -0.4f || arrowBoost){

								return;
							}
							MoveLeft();
						}
						else
						{
							if(goSlow){
								ActiveNow();
							}
							if(dead || transform.position.x > 0.4f || arrowBoost){
								return;
							}
							MoveRight();
						}
					}
					else
					{
						
						if (diff.x < 0)
						{
							if(goSlow){
								ActiveNow();
							}
							if(dead || transform.position.x < -0.4f || arrowBoost){
								
								return;
							}
							MoveLeft();


						}
						else
						{
							if(goSlow){
								ActiveNow();
							}
							if(dead || transform.position.x > 0.4f || arrowBoost){
								return;
							}
							MoveRight();
						}
					}

					// Allows only one lane change per touch.
					m_IsSwiping = false; //Disable further swipes
				}
			}
			//Handle the touch input, to figure out when the swip started
			if (Input.GetTouch(0).phase == TouchPhase.Began)
			{
				m_StartingTouch = Input.GetTouch(0).position;
				m_IsSwiping = true;
			}
			else if (Input.GetTouch(0).phase == TouchPhase.Ended)
			{
				m_IsSwiping = false; //Reset swip on screen release 
			}
		}
	}

	public void AddLeftRightValueToList(int number){
		leftRightNumbers.Add (number);
	}

   

	/// <summary>
	/// Gravity is off while the tween runs so the character cannot drop mid-move. On completion it
	/// scores any pending Perfect, releases canMove, and adds the step to xAxis. Gravity stays off
	/// while a fever boost is active.
	/// </summary>
	void MoveRight()
	{
		if (!canMove)
		{
			audioSource.PlayOneShot(swipeSound);
			canMove = true;
			rb.useGravity = false;
			gameObject.transform.DOMoveX(transform.position.x + leftRightDistance, leftRightMoveSpeed).OnComplete(() => {
				scoreManager.AnimatePerfectIcon(getPerfect);
				CommonForBothLeftRight();
				canMove = false;

				if (!getBoost)
				{
					rb.useGravity = true;
				}
				xAxis = xAxis + leftRightDistance;

			});
		}
	}

		void MoveLeft(){
		if (!canMove)
		{
			audioSource.PlayOneShot(swipeSound);

			canMove = true;
			rb.useGravity = false;
			gameObject.transform.DOMoveX(transform.position.x - leftRightDistance, leftRightMoveSpeed).OnComplete(() => {
				scoreManager.AnimatePerfectIcon(getPerfect);
				CommonForBothLeftRight();
				canMove = false;

				if (!getBoost)
				{
					rb.useGravity = true;
				}
				xAxis = xAxis - leftRightDistance;

			});
		}
	}

	/// <summary>
	/// Clearing getPerfect means only the move right after a Perfect marker earns the bonus.
	/// </summary>
	void CommonForBothLeftRight(){

		arBoostParticles.SetActive(false);
		stepCount++;

		if (speed >= 45)
		{
			addValue = false;
		}
		getPerfect = false;

	}

	/// <summary>
	/// The repeat starts at once, so the count goes 14, 13, and so on, and reaches 3 eleven seconds
	/// in. There the extra 20 speed is removed and blinking starts, while the ticks carry on down
	/// to 0.
	/// </summary>
	public void GetBoost(){
		getBoost = true;
		boostParticles.SetActive(true);
		feverCount = 15;
		GetComponent<Rigidbody>().useGravity = false;
		GetComponent<Rigidbody>().isKinematic = true;
		speed = speed + 20f;
		InvokeRepeating("ReduceFeverCount",0f,1f);
	}

	void ReduceFeverCount(){
		feverCount--;
		if (feverCount == 3)
		{
			speed = speed - 20f;
			StartBlinking();
			boostParticles.SetActive(false);
		}
	}

	/// <summary>
	/// DOScale to the current scale of 1 works as a 0.1 second timer. Each cycle hides and shows
	/// the body, until feverCount reaches 0 and physics is restored and the ticks are cancelled.
	/// </summary>
	void StartBlinking(){
		if (feverCount>0)
		{
			activeBody.SetActive(false);
			transform.DOScale(1f, 0.1f).OnComplete(() => {
				activeBody.SetActive(true);
				transform.DOScale(1f, 0.1f).OnComplete(() => {
					StartBlinking();	
				});
			});
		}
		else
		{
			feverCount = 0;
			boostManager.FinishBoost();
			activeBody.SetActive(true);
			getBoost = false;
			GetComponent<Rigidbody>().useGravity = true;
			GetComponent<Rigidbody>().isKinematic = false;	
			CancelInvoke("ReduceFeverCount");
		}
	}


	void OnTriggerEnter(Collider other)
	{

		switch (other.tag)
		{

			case "Fever":
				other.gameObject.SetActive(false);
				boostManager.GetLetter(other.name);
				// The collect effect and the other spawned effects below are destroyed after one
				// second.
				GameObject feverPref =Instantiate(feveCollectPart,other.transform.position,Quaternion.Euler(-90f,-90f,0f));
				Destroy(feverPref,1f);
				break;

			case "Color":
				other.GetComponent<ColorObjec>().MakeLarge(playerNo);
				break;


			case "Coin":
				other.GetComponent<Coin>().CollectCoin();
				GameObject explode =Instantiate(starExplosion,other.transform.position,Quaternion.Euler(90f,0f,0f));
				Destroy(explode,1f);
				break;


			case "Arrow":
				// This return leaves the method, so Arrow pickups are ignored during a fever
				// boost.
				if (getBoost)
				{
					return;
				}
				arrowBoost = true;
				other.GetComponent<ArrowBoost>().Deactive();
			break;

			case "Flag":
				// Reports the banked plus travelled distance. The character object is then
				// destroyed.
				levelManager.LevelComplete((int)distanceTravelled + coveredDistance);
				Destroy(gameObject);
				break;

			case "Changer":
					other.gameObject.SetActive(false);
					boostManager.ApplyColor(other.gameObject);
					// playerNo is read again after ApplyColor, so later Color and Perfect pads use
					// the current value.
					playerNo = Preferences.Instance.Player;
					break;

			case "Perfect":
					other.GetComponent<ColorObjec>().MakeLarge(playerNo);

					// Arming ResetPlayer.doIt lets SetNormal undo the extra 30 speed and kinematic
					// mode when the character touches a building.
					if (arrowBoost)
					{
						resetPlayer.doIt = true;
						arBoostParticles.SetActive(true);
						speed = speed + 30f;
						GetComponent<Rigidbody>().useGravity = false;
						GetComponent<Rigidbody>().isKinematic = true;
					}
					else
					{
						if (goSlow)
						{
							if (leftRightNumbers[stepCount] < leftRightNumbers[stepCount + 1])
							{
								MoveRight();
								GM.AnimateRight();
							}
							else
							{
								MoveLeft();
								GM.AnimateLeft();
							}
						}
						else
						{
							// Marks the next finished lane change as perfect, which feeds
							// ScoreManager's streak.
							getPerfect = true;
							GameObject perfectR = Instantiate(perfect, other.transform.position, Quaternion.Euler(90f,0f,0f));
							Destroy(perfectR, 1f);
						}
					}
					
					break;
			
		}
	}


	public void SetNormal(){
		// The guard keeps the +30 and -30 speed changes paired.
		if (arrowBoost)
		{
			arrowBoost = false;
			arBoostParticles.SetActive(false);
			speed = speed - 30f;
			GetComponent<Rigidbody>().useGravity = true;
			GetComponent<Rigidbody>().isKinematic = false;
		}
	}

	void Dead()
	{
		// Child 0 is the dead body. It is detached so it stays visible after this object is
		// deactivated, and its position is kept in tempPosition for revive.
		deadBody =  gameObject.transform.GetChild(0).gameObject;
		tempPosition.position = deadBody.transform.position;
		gameObject.GetComponent<Rigidbody>().isKinematic = true;
		deadBody.SetActive(true);
		gameObject.transform.GetChild(2).gameObject.SetActive(false);
		deadBody.transform.parent = null;
		scoreManager.CompareHighestDistance((int)distanceTravelled + coveredDistance);
		// Banked distance is cleared on death.
		Preferences.Instance.CurrentDistance = 0;
		canMove = false;
		boostManager.FinishBoost();
		gameObject.SetActive(false);
	}

	public void WatchToContinue(){
		print("Calling");
		deadBody.SetActive(false);
		gameObject.transform.position = new Vector3(transform.position.x,yPosition,transform.position.z);
		gameObject.SetActive(true);
		// The dead body is put back at sibling index 0 so a later Dead finds it again with
		// GetChild(0).
		deadBody.transform.parent = gameObject.transform;
		deadBody.transform.SetSiblingIndex(0);
		deadBody.transform.position = tempPosition.position;
		deadBody.transform.rotation = Quaternion.identity;
		canMove = false;
		roate = true;
		dead = false;
		gameObject.transform.GetChild(2).gameObject.SetActive(true);
		// The body stays kinematic from Dead, so the character hovers at yPosition for 3 seconds
		// before physics resumes.
		Invoke("GravityNow",3f);
	}

	void GravityNow(){
		gameObject.GetComponent<Rigidbody>().isKinematic = false;
	}

}
