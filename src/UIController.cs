/*
 * Drives the in-level menus and the end-of-level flow. Start caches the Player-tagged dog and
 * freezes time outside the Drive scene, and HintOK restores time and shows the in-game controls in
 * a way that depends on the scene. LevelComplete or LevelFailed stop play, write progress to
 * PlayerPrefs and chain delayed coroutines that open the result panel and then request an
 * interstitial ad. PauseGame and ResumeGame toggle the same EasyTween on the pause panel, so the
 * two calls must alternate.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class UIController : MonoBehaviour {

	/// <summary>
	/// Set in Start and cleared by the first LevelComplete or LevelFailed, so the video ad is sent
	/// at most once per scene load.
	/// </summary>
	private bool ShowAd;
	public GameObject Loading;
	public int CurrentLevel;
	public GameObject cctvCamera;
	public GameObject PoliceMan;
	public int totalLevels;
	public Text levelFailedText;
	public GameObject defuseSplash;
	GameObject Dog;
	public GameObject Enemy;
	public GameObject DefuseText;
	DogScript dogScript;
	EnemyRunMechAnim enemyRun;
	public GameObject UI_LevelObjective;
	public GameObject UI_PauseButton;
	public GameObject UI_InGame;
	public GameObject UI_PausePanel;
	public GameObject UI_LevelCompletePanel;
	public GameObject UI_LevelFailedPanel;
	public GameObject endCam;
	public GameObject DefuseButton;
	public GameManager gameManager;

	GameObject[] Player;
	int soundtemp;
	GameObject buttonClickSound;
	public int Type;
	/// <summary>
	/// While true, Update moves the police object forward. LevelComplete sets it for Type 1, and
	/// PoliceAnim clears it one second later.
	/// </summary>
	bool walk;
	GameObject police;

	void Start () {
		ShowAd=true;
		Dog=GameObject.FindGameObjectWithTag("Player");
		UI_PauseButton.SetActive(false);
		buttonClickSound = GameObject.Find("ButtonClickSound");
		dogScript=Dog.GetComponent<DogScript>();
		if(Enemy){
			enemyRun = Enemy.GetComponent<EnemyRunMechAnim>();
		}
		totalLevels=10;
	
		if(Application.loadedLevelName=="Drive"){
			Time.timeScale=1;
			
		}else{
			// Time stays frozen until HintOK or ChangeTimeScale sets it back to 1.
			Time.timeScale=0;	
		}
		
	}
	
	// Update is called once per frame
	void Update () {
		
		if(walk){
			// Moves 4.4 units per second along local z, scaled by frame time.
			police.transform.Translate(0, 0, Time.deltaTime*4.4f);
		}
	}
	
	public void PauseGame(){
			AlternateAdCall.CallInterstitialAd("Pause");
		// Stored here so ResumeGame can write the same value back.
		soundtemp=PlayerPrefs.GetInt("Sound",1);
		if(AppController.IsSound)	 {
			buttonClickSound.audio.Play();
		}
		UI_PausePanel.GetComponent<EasyTween>().OpenCloseObjectAnimation();
		UI_InGame.SetActive(false);
		UI_PauseButton.SetActive(false);
	}
	
	public void ChangeTimeScale(){
		// Only an exact 0 or 1 is toggled; any other scale is left unchanged.
		if(Time.timeScale==0){
			Time.timeScale=1;
		}else if(Time.timeScale==1){
			Time.timeScale=0;
		}
	}
	
	public void BackToMM(){
		Loading.SetActive(true);
		if(AppController.IsSound)	 {
			buttonClickSound.audio.Play();
		}
		Application.LoadLevel(0);
		Time.timeScale=1;
	}
	public void RestartRetry(){
		Loading.SetActive(true);
		if(AppController.IsSound)	 {
			buttonClickSound.audio.Play();
		}
		Application.LoadLevel(Application.loadedLevel);
		Time.timeScale=1;
	}
	public void ResumeGame(){
			if(AppController.IsSound)	 {
			buttonClickSound.audio.Play();
		}
		UI_PausePanel.GetComponent<EasyTween>().OpenCloseObjectAnimation();
		PlayerPrefs.SetInt("Sound",soundtemp);
		UI_InGame.SetActive(true);
		UI_PauseButton.SetActive(true);
	}
	
	/// <summary>
	/// After one second, stops the walk, zeroes the animator speed and sets Shoot.
	/// </summary>
	IEnumerator PoliceAnim(GameObject p){
		
		yield return new WaitForSeconds(1);
		print("Game Khelo");
		walk=false;
		print("Pos After "+p.transform.position);
		p.GetComponent<Animator>().SetFloat("speed", 0);
		p.GetComponent<Animator>().SetBool("Shoot", true);
	}
	
	public void LevelComplete() {
	if (ShowAd) {
			GameObject.Find("UnityAds").SendMessage("ShowUnityVideo");
					ShowAd = false;
		}
		
		// Unlocks the next level only when the current one is the highest unlocked. For example,
		// UnLockedLevels 3 with CurrentLevel 3 gives 4, while replaying level 2 leaves it at 3.
		if(PlayerPrefs.GetInt("UnLockedLevels",1)==CurrentLevel){
			PlayerPrefs.SetInt("UnLockedLevels",PlayerPrefs.GetInt("UnLockedLevels",1)+1);
			print("Unlocked "+PlayerPrefs.GetInt("UnLockedLevels"));
		}
		// Every completion, replays included, adds 500 coins.
		PlayerPrefs.SetInt("Coins",PlayerPrefs.GetInt("Coins",0)+500);
		
		if(Type==1){
			print("POlice");
			police = GameObject.FindGameObjectWithTag("P");
			GameObject enemy = GameObject.FindGameObjectWithTag("Enemy");
			Vector3 enemyPos = enemy.transform.position;
			walk =true;
			print("Enemy " +enemy.name);
			print("police " +police.name);
			// The police object is placed 5 units back along z and 5 along x from the enemy, then
			// faced toward it and set walking.
			enemyPos.z-=5;
			enemyPos.x+=5f;
			police.transform.position = enemyPos;
			print("Police Pos " + police.transform.position);
			print("Pos " + enemyPos);
			police.transform.LookAt(enemy.transform);
			police.transform.GetChild(0).gameObject.SetActive(true);
			police.GetComponent<Animator>().SetFloat("speed",4);
			StartCoroutine(PoliceAnim(police));
		}
		
		
		print("complete");	
		gameManager.allowTimer=false;
		UI_InGame.SetActive(false);
		UI_PauseButton.SetActive(false);
		gameManager.timerTickSound.SetActive(false);		
	Dog.animation.clip=Dog.animation["start & End Eating"].clip;
	Dog.animation.Play();
		
		if(Dog.gameObject.GetComponent<DogScript>().arrow){
			Dog.gameObject.GetComponent<DogScript>().arrow.SetActive(false);		
		}
		StartCoroutine("ShowSuccessPopup");

		if(endCam)
		{
			endCam.SetActive(true);					
		}
		print("LOADED LEVEL "+Application.loadedLevel);
		print("LEVELS UNLOCKED "+PlayerPrefs.GetInt("LevelsUnlocked"));
		// A separate LevelsUnlocked key tracks the build index. It is raised to loadedLevel+1
		// unless already above it, so index 4 with a stored 3 gives 5.
		if(PlayerPrefs.GetInt("LevelsUnlocked")<=Application.loadedLevel){
			PlayerPrefs.SetInt("LevelsUnlocked",Application.loadedLevel+1);
		}
	}

	public void LevelFailed() {
	if (ShowAd) {
			GameObject.Find("UnityAds").SendMessage("ShowUnityVideo");
					ShowAd = false;
		}
		dogScript.GameEnd=true;
		UI_InGame.SetActive(false);
		UI_PauseButton.SetActive(false);
		// The panel is shown at once here and again in ShowFailPopup, which also plays its tween
		// after 4 seconds.
		UI_LevelFailedPanel.SetActive(true);
		Dog.gameObject.GetComponent<DogScript>().ended=true;
		if(Dog.gameObject.GetComponent<DogScript>().arrow){
			Dog.gameObject.GetComponent<DogScript>().arrow.SetActive(false);		
		}
		StartCoroutine("ShowFailPopup");
		
		if(endCam)
		{
			endCam.SetActive(true);					
		}
	}	
	
	/// <summary>
	/// The result panel opens 4 seconds after completion, and the ad request follows 2 seconds
	/// later, 6 seconds in total.
	/// </summary>
	IEnumerator ShowSuccessPopup(){
		yield return new WaitForSeconds(4);
		UI_LevelCompletePanel.GetComponent<EasyTween>().OpenCloseObjectAnimation();
			StartCoroutine("ShowADSuccess");
	}
	
	IEnumerator ShowFailPopup(){
		
		yield return new WaitForSeconds(4);
		UI_LevelFailedPanel.SetActive(true);
		UI_LevelFailedPanel.GetComponent<EasyTween>().OpenCloseObjectAnimation();
		StartCoroutine("ShowADFail");
	}
	
	IEnumerator ShowADSuccess(){
		yield return new WaitForSeconds(2);
		AlternateAdCall.CallInterstitialAd("LevelSuccess");
	}
	
	IEnumerator ShowADFail(){
		yield return new WaitForSeconds(2);
		AlternateAdCall.CallInterstitialAd("LevelFail");
	}
	
	public void LoadNextLevel(){
		
		
		Loading.SetActive(true);
	AlternateAdCall.CallInterstitialAd("LevelSelection");
		StartCoroutine(wait());
		
	}
	
	IEnumerator wait() {
		yield return new WaitForSeconds(3);
		// Loads build index 1 three seconds after the ad request, whatever level is current.
		Application.LoadLevel(1);
	}
	
	public void HintOK() {
		if(AppController.IsSound)	 {
			buttonClickSound.audio.Play();
		}
		Time.timeScale=1;
		UI_LevelObjective.SetActive(false);
		// WalkThrough enables the CCTV camera, CatchFromCloth runs the timed Wait sequence, Train
		// shows the controls at once, and any other scene shows them after a 6-second cut scene.
		if(Application.loadedLevelName == "WalkThrough") {			
			cctvCamera.SetActive(true);
		}else if(Application.loadedLevelName == "CatchFromCloth") {			
			StartCoroutine(Wait());
		}
		else if(Application.loadedLevelName == "Train") {			
			UI_PauseButton.SetActive(true);
			UI_InGame.SetActive(true);
		}		
		else{
			StartCoroutine(CutScene());
		}
	}
	
	IEnumerator CutScene() {
		yield return new WaitForSeconds(6);
		UI_PauseButton.SetActive(true);
		UI_InGame.SetActive(true);

	}
	
	IEnumerator Wait() {
		yield return new WaitForSeconds(6.2f);
		PoliceMan.GetComponent<Animator>().SetBool("Hand", true);
		yield return new WaitForSeconds(1.8f);
		// Enables the first MonoBehaviour found on the dog, 8 seconds after HintOK.
		Dog.GetComponent<MonoBehaviour>().enabled=true;
		if(AppController.IsSound)	 {
			buttonClickSound.audio.Play();
		}
		UI_PauseButton.SetActive(true);
		UI_InGame.SetActive(true);
	}
	
	public void DogAttack(){
		dogScript.Attack();
	}
	
	
	public void DogSniff(){
		dogScript.Sniff();
	}
	
	
	public void DefuseStart(){
		defuseSplash.SetActive(true);
		DefuseText.SetActive(false);
		
	}
	
	public void DefuseStop(){
		defuseSplash.GetComponent<Image>().fillAmount = 0;
		defuseSplash.SetActive(false);
	}

	/// <summary>
	/// Waits 4 seconds, then starts GameManager's LevelComplete coroutine by name.
	/// </summary>
	IEnumerator LevelCompleteCoroutine() {
		yield return new WaitForSeconds(4);
		gameManager.StartCoroutine("LevelComplete");
	}

	/// <summary>
	/// Follows the same pattern with a 5-second delay and GameManager's LevelFailed coroutine.
	/// </summary>
	IEnumerator LevelFailCoroutine() {
		yield return new WaitForSeconds(5);
		gameManager.StartCoroutine("LevelFailed");
	}
}
