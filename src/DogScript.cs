/*
 * Controls the player's dog in scenes whose rules differ by build index or scene name. Sniff and
 * Attack play an animation and open short windows (isSniffing for 2 s, isAttacking for 0.5 s) that
 * coroutines close again; the trigger and collision callbacks act only while those windows are
 * open. Sniffing in a TargetItem zone turns that object into the chased Enemy and later starts its
 * runner, while sniffing in a BagItem zone hands the bag to the dog. Attacking an Enemy stops the
 * timer and starts gameManager's LevelComplete. Pickups set isGunPicked, which gates the EndPoint
 * and PoliceMan finishes.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using SelteMex;

public class DogScript : MonoBehaviour {
	public Image Meter;
			
	public bool GameEnd;
	/// <summary>
	/// Set once the EndPoint finish has run, so it cannot run again.
	/// </summary>
	private bool isDone;
	private float DistanceMeter;
	private TouchController leftStick;
	public bool ended ;
	public GameObject arrow;
	public GameObject sniffButton;
	public GameObject attackButton;
	public GameObject jumpButton;
	public GameObject UI_inGame;
	public GameObject bombCam;
	public GameObject policeman;
	public AudioClip sniff;
	public AudioClip attack;
	public AudioClip bark;
	public GameObject poppup;
	public Text poppupText;
	Transform _transform;
	public Slider distanceSlider;
	bool updateSlider;
	public bool isAttacking;
	public bool isSniffing;
	public bool itemFound;
	public Transform Enemy;
	public EnemyRunMechAnim enemyRun;
	public Transform bomb;
	public GameObject PickupGun;
	public GameObject PickupBomb;
	Vector3 vel ;
	public GameManager gameManager;
	/// <summary>
	/// Set by the gun, by the bomb in build index 6 and by the sniffed bag. It is required before
	/// EndPoint or PoliceMan can end the level.
	/// </summary>
	private bool isGunPicked;
	public GameObject DogBaG;
	GameObject tempBag;
	GameObject tempEnemy;

	public AudioSource goSound;
	public AudioSource gotitSound;
	public AudioSource gudjobSound;
	public AudioSource defuseSound;
	// Use this for initialization
	void Start () {
		GameEnd = false;
		ended = false;
		_transform = GetComponent<Transform>();
		updateSlider = false;
		isAttacking = false;
		itemFound = false;
		isSniffing = false;
		if(Enemy)
		{
		enemyRun = Enemy.gameObject.GetComponent<EnemyRunMechAnim>();
		Debug.Log("Enemy name " + Enemy.name);
		}
	}
	
	// Update is called once per frame
	void LateUpdate () {
		if(Enemy)
		{
		DistanceMeter = Vector3.Distance(this.gameObject.transform.position,Enemy.position);
		// Maps distance onto 0..1 over 100 units. At 30 units away this gives (100 - 30) / 100 =
		// 0.7, and at 100 or more it gives 0 or less, which the image clamps to empty.
		float FillPer = (100f - DistanceMeter)/100f;
		Meter.fillAmount = FillPer;
		}
		else
		{
		// Once Enemy is missing the meter's parent is deactivated, and nothing here activates it
		// again, even after OnTriggerStay assigns an Enemy.
		Meter.gameObject.transform.parent.gameObject.SetActive(false);
		}
	}
	void Update()
	{
		SliderUpdate();
	}
	void OnTriggerEnter(Collider col)
	{
		if(col.CompareTag("Bomb"))
		{
			// In build index 6 the bomb is picked up to carry to the policeman. In other scenes,
			// touching it ends the hunt at once: the timer stops and the bomb camera and policeman
			// appear.
			if(Application.loadedLevel == 6)
			{
				gotitSound.Play();
				PickupBomb.SetActive(true);
				arrow.SetActive(true);
				col.gameObject.SetActive(false);
				isGunPicked = true;
			}
			else
			{
				gudjobSound.Play();
				ended = true;
				GetComponent<CapsuleCollider>().enabled = false;
				UI_inGame.SetActive(false);
				bombCam.SetActive(true);
				policeman.SetActive(true);
				// Disabling a collider on the bomb's object keeps this trigger from firing again.
				col.collider.enabled =false;
				gameManager.allowTimer = false;
			}
		}
		if(col.CompareTag("EnemySight"))
		{
			Debug.Log("trig");
			// Relies on enemyRun already being set, either in Start or by a successful sniff.
			enemyRun.dogSpotted = true;
		}
		if(col.CompareTag("ThiefZone"))
		{
				Enemy.GetComponent<Animator>().SetBool("PlantBomb",false);
				Enemy.GetComponent<EnemyRunMechAnim>().enabled = true;
		}
		if(col.CompareTag("Gun"))
		{
			col.gameObject.SetActive(false);
			PickupGun.SetActive(true);
			isGunPicked = true;
			arrow.GetComponent<LookAt>().i = 1;
		}
		// Needs a pickup, the "SniffGun" scene and isDone still false, so this finish runs at most
		// once.
		if(col.CompareTag("EndPoint") && isGunPicked && Application.loadedLevelName == "SniffGun" && !isDone)
		{	print("Count");	
			gameManager.allowTimer = false;
			ended = true;
			DogBaG.SetActive(false);
			UI_inGame.SetActive(false);
			isDone = true;
			FindObjectOfType<UIController>().GetComponent<UIController>().LevelComplete();
		}
		if(col.CompareTag("PoliceMan") && isGunPicked)
		{
			gudjobSound.Play();
			if(defuseSound)
			StartCoroutine(PlayDefuseSound());
			if(Application.loadedLevel == 6)
			{
				// BombDefuse is enabled and detached so it no longer moves with the policeman.
				// Here the child must exist, or FindChild returns null and this throws.
				col.gameObject.transform.FindChild("BombDefuse").gameObject.SetActive(true);
				col.gameObject.transform.FindChild("BombDefuse").transform.parent = null;
				ended = true;
				gameManager.allowTimer = false;
				PickupBomb.SetActive(false);
				UI_inGame.SetActive(false);
				col.gameObject.GetComponent<Animator>().SetBool("PlantBomb",true);
				GameObject.Find("UIController").GetComponent<UIController>().DefuseButton.SetActive(true);
				GameObject.Find("UIController").GetComponent<UIController>().DefuseText.SetActive(true);
			}
			else
			{
				arrow.SetActive(false);
				// Outside index 6 the BombDefuse child is optional, but when it exists a Bag child
				// is expected beside it.
				if(col.gameObject.transform.FindChild("BombDefuse"))
				{
				col.gameObject.transform.FindChild("BombDefuse").gameObject.SetActive(true);
				col.gameObject.transform.FindChild("BombDefuse").transform.parent = null;
				col.gameObject.transform.FindChild("Bag").gameObject.SetActive(true);
				col.gameObject.transform.FindChild("Bag").transform.parent = null;
				}
				ended = true;
				gameManager.allowTimer = false;
				DogBaG.SetActive(false);
				UI_inGame.SetActive(false);
				col.gameObject.GetComponent<Animator>().SetBool("PlantBomb",true);
				GameObject.Find("UIController").GetComponent<UIController>().DefuseButton.SetActive(true);
				GameObject.Find("UIController").GetComponent<UIController>().DefuseText.SetActive(true);
			}
		}
	}
	IEnumerator PlayDefuseSound()
	{
		yield return new WaitForSeconds(2.0f);
		defuseSound.Play();
	}
	void OnTriggerStay(Collider col)
	{
		// Fires every physics step during overlap, so a sniff started while already inside the
		// zone still detects. Clearing isSniffing right away limits it to one detection per sniff.
		if(col.CompareTag("TargetItem"))
		{
			Debug.Log("Mil Gaya?");
			if(isSniffing)
			{
				Debug.Log("Ek Minute");
				itemFound = true;
				isSniffing = false;
				StartCoroutine(ItemFoundBool());
				// Throws if the target has no Bag child, since FindChild returns null.
				col.transform.FindChild("Bag").transform.parent = null;
				tempEnemy = col.gameObject;
				col.GetComponent<CapsuleCollider>().enabled = true;
				// Clearing the constraints and then freezing only rotation lets physics move the
				// revealed enemy without tipping it over.
				col.gameObject.rigidbody.constraints = RigidbodyConstraints.None;		
				col.gameObject.rigidbody.constraints = RigidbodyConstraints.FreezeRotationX | RigidbodyConstraints.FreezeRotationY | RigidbodyConstraints.FreezeRotationZ; 
				Enemy = col.gameObject.transform;
				// Retagging to "Enemy" makes the collision callbacks treat it as attackable, and
				// it stops matching TargetItem, so it is not found twice.
				Enemy.gameObject.tag = "Enemy";
				enemyRun = Enemy.GetComponent<EnemyRunMechAnim>();
			}
		}
		else if(col.CompareTag("BagItem"))
		{
			
			Debug.Log("Bag Gaya?");
			if(isSniffing)
			{
				Debug.Log("Ek Minute");
				tempBag = col.gameObject;
				isSniffing = false;
				StartCoroutine(BagFound());
				
			}
		}
	}
	IEnumerator BagFound()
	{
		// 2.2 s after the sniff the bag moves from the ground to the dog and the arrow turns on.
		yield return new WaitForSeconds(2.2f);
		gotitSound.Play();
		DogBaG.SetActive(true);
		tempBag.SetActive(false);
		isGunPicked = true;		
		arrow.SetActive(true);
		arrow.GetComponent<LookAt>().i = 1;
	}
	void OnCollisionEnter(Collision col)
	{
		print("collision enter");
		if(col.gameObject.CompareTag("Enemy"))
		{
			Debug.Log("coll");
			if(isAttacking)
			{
				Debug.Log("coll2");
				// These scenes knock the enemy down through its Animator; elsewhere
				// enemyRun.caught makes the runner play its fall.
				if(Application.loadedLevelName == "KillingSomeone" || Application.loadedLevelName == "PoliceShooting")
				{
				col.gameObject.GetComponent<Animator>().SetBool("Walk",false);
				col.gameObject.GetComponent<Animator>().SetBool("Shooting",false);
				col.gameObject.GetComponent<Animator>().SetBool("Fall",true);
				}
				else
				{
				enemyRun.caught = true;
				}
				gameManager.allowTimer = false;
				tempEnemy = col.gameObject;
				StartCoroutine("lookAtEnemy");
				UI_inGame.SetActive(false);
				gameManager.timerTickSound.SetActive(false);
				gotitSound.Play();
				// OnCollisionEnter and OnCollisionStay both reach this block, so ended ensures
				// LevelComplete starts only once.
				if(!ended)
				{
					
				// Moves 5% of the way toward the enemy once, so from 10 units apart the dog steps
				// 0.5 units.
				transform.position = Vector3.Lerp(transform.position, col.transform.position, 0.05f);
				gameManager.StartCoroutine("LevelComplete");
				ended = true;
				}
				
			}
		}
	}
	void OnCollisionStay(Collision col)
	{
		print("collision stay");
		if(col.gameObject.CompareTag("Enemy"))
		{
			Debug.Log("collstay");
			if(isAttacking)
			{
				Debug.Log("collstay2");
				// Unlike OnCollisionEnter, this list also includes "HiJacked".
				if(Application.loadedLevelName == "KillingSomeone" || Application.loadedLevelName == "PoliceShooting" || Application.loadedLevelName == "HiJacked")
				{
				col.gameObject.GetComponent<Animator>().SetBool("Walk",false);
				col.gameObject.GetComponent<Animator>().SetBool("Shooting",false);
				col.gameObject.GetComponent<Animator>().SetBool("Fall",true);
				}
				else
				{
				enemyRun.caught = true;
				}
				gameManager.allowTimer = false;
				StartCoroutine("lookAtEnemy");
				UI_inGame.SetActive(false);
				tempEnemy = col.gameObject;
				if(!ended)
				{
					
				transform.position = Vector3.Lerp(transform.position, col.transform.position, 0.05f);
				gameManager.StartCoroutine("LevelComplete");
				ended = true;
				}
				
			}
		}
	}
	IEnumerator lookAtEnemy()
	{
		yield return new WaitForSeconds(2.0f);
		print("LOOOKIINNANGG ATTTTT");
		gameObject.transform.LookAt(tempEnemy.gameObject.transform);
		// Keeps only the yaw from LookAt, so the dog stays upright when the enemy is higher or
		// lower.
		gameObject.transform.eulerAngles = new Vector3(0,gameObject.transform.eulerAngles.y,0);
	}
	IEnumerator LvlComp()
	{
		yield return new WaitForSeconds(5.0f);
		gameManager.StartCoroutine("LevelComplete");
	} 
	public void Sniff()
	{
		// Ignored while "Jump High2" is playing, so a sniff cannot interrupt a jump.
		if(!animation.IsPlaying(animation["Jump High2"].name))
		{	
			// Build indices 3 and 7 update the bomb-distance slider for 10 s after each sniff.
			if(Application.loadedLevel == 3 || Application.loadedLevel == 7 )
			{
				updateSlider = true;
				StartCoroutine(SliderUpdateBool());
			}	
		audio.clip = sniff;
			if(AppController.IsSound)
			audio.Play();
		isSniffing = true;
		animation.clip = animation["start & End Eating"].clip;
		animation["start & End Eating"].speed = 3;
		animation.Play();
		StartCoroutine(SniffBool());
		}
	}
	public void Attack()
	{
		// StartCoroutine cannot run on an inactive object, so calls made while inactive do
		// nothing.
		if(gameObject.activeInHierarchy)
		{
		if(!animation.IsPlaying(animation["Jump High2"].name))
		{	
			isAttacking=true;
			audio.clip = attack;
			if(AppController.IsSound)
			audio.Play();
			animation.clip = animation["Attack Jump2"].clip;
			animation["Attack Jump2"].speed = 1;
			animation.Play();
			StartCoroutine(AttackBool());
		}
		}
	}
	public void SliderUpdate()
	{
		if(updateSlider)
		{
			// Subtracts the distance divided by 715 from maxValue. With maxValue 1 and the bomb
			// 357.5 units away, the value is 0.5; the slider clamps results that fall outside its
			// range.
			distanceSlider.value = distanceSlider.maxValue - Vector3.Distance(_transform.position,bomb.position)/715f;
		}
	}
	IEnumerator SliderUpdateBool()
	{
		yield return new WaitForSeconds(10f);
		updateSlider = false;
	}
	IEnumerator AttackBool()
	{
		yield return new WaitForSeconds(0.5f);
		Debug.Log("Kha liya");
		isAttacking=false;
	}
	IEnumerator SniffBool()
	{
		yield return new WaitForSeconds(2.0f);
		Debug.Log("Done");
		isSniffing = false;
		// Only build index 2 or the "WalkThrough" scene tells the player that a sniff found
		// nothing.
		if(Application.loadedLevel == 2 || Application.loadedLevelName == "WalkThrough" )
		{
			if(!itemFound)
			{
				poppupText.text = "Nothing found";
				poppup.SetActive(true);
			}
			
		}
	}
	IEnumerator ItemFoundBark()
	{
				yield return new WaitForSeconds(4.5f);
				itemFound = false;
				sniffButton.SetActive(false);
				attackButton.SetActive(true);
				jumpButton.SetActive(false);
	}
	IEnumerator ItemFoundBool()
	{
		// Runs in parallel with the wait below. At 4.0 s the enemy starts running; at 4.5 s
		// itemFound resets and only the attack button stays shown.
		StartCoroutine(ItemFoundBark());
		yield return new WaitForSeconds(4.0f);
		Debug.Log("Han Mil Gaya?");
		Enemy.gameObject.GetComponent<EnemyRunMechAnim>().enabled = true;
		Enemy.GetComponent<BoxCollider>().enabled = false;
		arrow.GetComponent<LookAt>().target[0] = tempEnemy.gameObject;
		arrow.SetActive(true);
		poppupText.text = "Follow and catch the criminal.";
		poppup.SetActive(true);
		if(Application.loadedLevel == 2 || Application.loadedLevelName == "WalkThrough" )
		{
			poppupText.text = "Follow and catch the criminal.";
			poppup.SetActive(true);
		}
		goSound.Play();
	}
}
