// Tests of the level's scripts.
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Scenes;

/// <summary>
/// xUnit builds a new instance for every test, so the World constructor resets the host, the
/// scripts' static fields and the captured console before each test.
/// </summary>
public class LevelTests : World
{
	/// <summary>
	/// With a one-second delay, the panel must still be hidden after 0.9 s and shown by 1.1 s,
	/// which pins the tween start to the delay.
	/// </summary>
	[Fact]
	public void Panel_tween_plays_after_its_delay()
	{
		var panel = Panel("Panel");
		var activate = Obj("Activate", null, false).AddComponent<ActivateOnEnable>();
		activate.delaySec = 1;
		activate.EasyTweenStart = panel.GetComponent<EasyTween>();
		activate.gameObject.SetActive(true);
		Seconds(0.9f);
		Hidden(panel);
		Seconds(0.2f);
		Shown(panel);
	}

	[Theory]
	[InlineData("MainMenu", "MainMenuAlternate")]
	[InlineData("LevelSelection", "LevelSelectionAlternate")]
	[InlineData("Gameplay", "GameplayAlternate")]
	[InlineData("Pause", "PauseAlternate")]
	[InlineData("LevelSuccess", "LevelSuccessAlternate")]
	[InlineData("LevelFail", "LevelFailAlternate")]
	[InlineData("AdFail", "AdFailAlternate")]
	public void Each_ad_place_alternates_between_its_main_and_alternate_unit(string place, string alternate)
	{
		// An unknown place is asked first; the expected list below has no entry for it, so it must
		// print no "Ads:" line.
		AlternateAdCall.CallInterstitialAd("Unknown");
		for (int i = 0; i < 3; i++)
			AlternateAdCall.CallInterstitialAd(place);
		// Printed keeps only the lines starting with "Ads:". The prefix is stripped so three calls
		// for one place compare as main, alternate, main.
		Assert.Equal(new[] { place, alternate, place }, System.Array.ConvertAll(Printed("Ads:"), l => l.Replace("Ads: interstitial asked for ", "")));
	}

	[Fact]
	public void Defuse_fills_to_exactly_full_then_completes_the_level()
	{
		LevelScene();
		Time.timeScale = 1;
		var splash = Obj("DefuseSplash", null, false);
		var image = splash.AddComponent<Image>();
		image.fillAmount = 0;
		var defuse = splash.AddComponent<DefuseScript>();
		splash.AddComponent<AudioSource>();
		defuse._image = image;
		defuse.uiController = ui;
		defuse.defuseButton = ui.DefuseButton;
		defuse.Bomb = Obj("Bomb");
		defuse.PoliceMan = Obj("Police");
		var animator = defuse.PoliceMan.AddComponent<Animator>();
		animator.SetBool("PlantBomb", true);
		ui.defuseSplash = splash;
		ui.DefuseText.SetActive(true);
		ui.DefuseStart();
		Shown(splash);
		Hidden(ui.DefuseText);
		// Ten steps of partial filling followed by DefuseStop must drop the fill back to 0 and
		// hide the splash, so an interrupted defuse starts over.
		Host.Step(10);
		ui.DefuseStop();
		Assert.Equal(0, image.fillAmount);
		Hidden(splash);

		ui.DefuseStart();
		// From an empty fill, 111 frames leave it short of full and the 112th completes it. This
		// fixes the per-frame increment at the point where it reaches exactly 1.
		Host.Step(111);
		Assert.False(defuse.isDefused);
		Host.Step();
		Assert.True(defuse.isDefused);
		// Completing through the defuse pays the same 500 coins as the other completion paths.
		Assert.Equal(500, PlayerPrefs.GetInt("Coins"));
		Assert.False(animator.GetBool("PlantBomb"));
		Hidden(defuse.Bomb, ui.DefuseButton, splash);
	}

	[Fact]
	public void Dog_meter_fills_toward_the_enemy_and_hides_without_one()
	{
		LevelScene();
		// Before any enemy is assigned, the meter's parent stays hidden.
		Hidden(dog.Meter.transform.parent.gameObject);
		dog.Enemy = Obj("Thief").transform;
		dog.Enemy.position = new Vector3(0, 0, 40);
		Host.Step();
		// With the enemy 40 units ahead on z, the test expects a fill of 0.6 after one frame.
		Assert.Equal(0.6f, dog.Meter.fillAmount, 4);
	}

	[Fact]
	public void Sniff_sniffs_for_2_seconds_and_says_nothing_found()
	{
		LevelScene();
		ui.HintOK();
		ui.DogSniff();
		Assert.True(dog.isSniffing);
		Assert.True(dog.audio.isPlaying);
		// The sniff ends between 2 and 2.1 s, and when nothing was found the popup reports it.
		Seconds(2.1f);
		Assert.False(dog.isSniffing);
		Shown(dog.poppup);
		Assert.Equal("Nothing found", dog.poppupText.text);

		// With sound turned off, a new sniff must not start the audio. Stopping it first means
		// isPlaying reflects only the new call.
		AppController.IsSound = false;
		dog.audio.Stop();
		ui.DogSniff();
		Assert.False(dog.audio.isPlaying);
	}

	[Fact]
	public void Sniff_in_level_3_sets_the_bomb_distance_slider()
	{
		LevelScene(3, "Bombs");
		Time.timeScale = 1;
		dog.distanceSlider = Add<Slider>("Slider");
		dog.bomb = Obj("Bomb").transform;
		dog.bomb.position = new Vector3(0, 0, 71.5f);
		Host.Step();
		// The slider stays at 0 until a sniff. After one sniff frame, a bomb at z 71.5 gives 0.9.
		Assert.Equal(0, dog.distanceSlider.value);
		dog.Sniff();
		Host.Step();
		Assert.Equal(0.9f, dog.distanceSlider.value, 4);
		Seconds(2.1f);
		Hidden(dog.poppup);
	}

	[Fact]
	public void Sniffing_reveals_the_thief_and_picks_up_a_bag()
	{
		LevelScene();
		Time.timeScale = 1;
		ui.DogSniff();
		// The trigger-stay while sniffing is what turns the thief into an "Enemy".
		dog.gameObject.SendMessage("OnTriggerStay", thief.GetComponent<Collider>());
		Assert.Equal("Enemy", thief.tag);
		// The thief's run script stays off until between 3.9 and 4.1 s after being revealed.
		Seconds(3.9f);
		Assert.False(thief.GetComponent<EnemyRunMechAnim>().enabled);
		Seconds(0.2f);
		Assert.True(thief.GetComponent<EnemyRunMechAnim>().enabled);
		Shown(dog.arrow);
		Assert.Same(thief, dog.arrow.GetComponent<LookAt>().target[0]);
		Assert.Equal("Follow and catch the criminal.", dog.poppupText.text);
		// Another half second swaps sniff and jump for the attack button.
		Seconds(0.5f);
		Hidden(dog.sniffButton, dog.jumpButton);
		Shown(dog.attackButton);

		var found = Tagged("Bag", "BagItem");
		dog.arrow.SetActive(false);
		dog.gameObject.SendMessage("OnTriggerStay", found.GetComponent<Collider>());
		// Once the dog is sniffing, staying in the bag's trigger for about 2.3 s hides the bag. It
		// also shows the carried bag and moves the arrow to its second target.
		ui.DogSniff();
		dog.gameObject.SendMessage("OnTriggerStay", found.GetComponent<Collider>());
		Seconds(2.3f);
		Hidden(found);
		Shown(dog.DogBaG, dog.arrow);
		Assert.Equal(1, dog.arrow.GetComponent<LookAt>().i);
	}

	[Fact]
	public void Attack_catches_the_enemy_and_completes_the_level_through_the_game_manager()
	{
		LevelScene();
		Time.timeScale = 1;
		thief.tag = "Enemy";
		dog.enemyRun = thief.GetComponent<EnemyRunMechAnim>();
		// The collision carries only the thief object, which is all the handler is given to test
		// tag and state.
		var touch = new Collision { gameObject = thief };
		dog.gameObject.SendMessage("OnCollisionEnter", touch);
		// Touching the enemy without attacking first must not catch it.
		Assert.False(dog.enemyRun.caught);
		ui.DogAttack();
		Assert.True(dog.isAttacking);
		dog.gameObject.SendMessage("OnCollisionEnter", touch);
		Assert.True(dog.enemyRun.caught);
		// Catching also stops the level timer, hides the in-game UI and the tick sound, and pays
		// 500 coins.
		Assert.False(manager.allowTimer);
		Hidden(dog.UI_inGame, manager.timerTickSound);
		Assert.Equal(500, PlayerPrefs.GetInt("Coins"));
		// The attack state clears within 0.6 s.
		Seconds(0.6f);
		Assert.False(dog.isAttacking);
	}

	[Fact]
	public void Catch_in_KillingSomeone_makes_the_enemy_animator_fall()
	{
		LevelScene(4, "KillingSomeone");
		Time.timeScale = 1;
		var enemy = Tagged("Shooter", "Enemy");
		var animator = enemy.AddComponent<Animator>();
		animator.SetBool("Walk", true);
		ui.DogAttack();
		dog.gameObject.SendMessage("OnCollisionEnter", new Collision { gameObject = enemy });
		Assert.True(animator.GetBool("Fall"));
		Assert.Equal(500, PlayerPrefs.GetInt("Coins"));
	}

	/// <summary>
	/// Tagged always adds a BoxCollider, so GetComponent&lt;Collider&gt; finds it for the trigger
	/// message.
	/// </summary>
	void Enter(GameObject other) { dog.gameObject.SendMessage("OnTriggerEnter", other.GetComponent<Collider>()); }

	[Fact]
	public void Pickups_the_thief_zones_and_the_hand_over_to_the_policeman()
	{
		LevelScene();
		Time.timeScale = 1;
		dog.Enemy = thief.transform;
		dog.enemyRun = thief.GetComponent<EnemyRunMechAnim>();
		// The sight zone marks the dog as spotted, and the thief zone enables the run and clears
		// PlantBomb.
		Enter(Tagged("Sight", "EnemySight"));
		Assert.True(dog.enemyRun.dogSpotted);
		thief.GetComponent<Animator>().SetBool("PlantBomb", true);
		Enter(Tagged("Zone", "ThiefZone"));
		Assert.True(dog.enemyRun.enabled);
		Assert.False(thief.GetComponent<Animator>().GetBool("PlantBomb"));

		var police = Tagged("Police", "PoliceMan");
		var plant = police.AddComponent<Animator>();
		// Before the gun is picked up, meeting the police leaves PlantBomb false.
		Enter(police);
		Assert.False(plant.GetBool("PlantBomb"));
		var gun = Tagged("Gun", "Gun");
		dog.PickupGun = Obj("PickupGun", null, false);
		// Picking up the gun hides it, shows the carried gun and moves the arrow to target 1.
		Enter(gun);
		Hidden(gun);
		Shown(dog.PickupGun);
		Assert.Equal(1, dog.arrow.GetComponent<LookAt>().i);
		var bombDefuse = Obj("BombDefuse", police, false);
		Obj("Bag", police, false);
		dog.defuseSound = Add<AudioSource>("DefuseSound");
		// With the gun carried, meeting the police again starts the defuse phase. That shows
		// BombDefuse and the defuse UI, sets PlantBomb, stops the timer and plays the defuse sound
		// within about 2 s.
		Enter(police);
		Shown(bombDefuse, ui.DefuseButton, ui.DefuseText);
		Hidden(dog.UI_inGame);
		Assert.True(plant.GetBool("PlantBomb") && !manager.allowTimer);
		Seconds(2.1f);
		Assert.True(dog.defuseSound.isPlaying);

		dog.bombCam = Obj("BombCam", null, false);
		dog.policeman = Obj("Policeman", null, false);
		var bomb = Tagged("Bomb", "Bomb");
		// Entering the bomb shows the bomb camera and the policeman and disables the bomb's
		// collider, so it cannot trigger twice.
		Enter(bomb);
		Shown(dog.bombCam, dog.policeman);
		Assert.False(bomb.GetComponent<Collider>().enabled);
	}

	[Fact]
	public void In_level_6_the_dog_picks_the_bomb_up()
	{
		LevelScene(6, "Bombs");
		dog.PickupBomb = Obj("PickupBomb", null, false);
		var bomb = Tagged("Bomb", "Bomb");
		Enter(bomb);
		Hidden(bomb);
		Shown(dog.PickupBomb, dog.arrow);
	}

	[Fact]
	public void In_SniffGun_the_end_point_completes_the_level_only_with_the_gun()
	{
		LevelScene(5, "SniffGun");
		var end = Tagged("End", "EndPoint");
		// Without the gun, reaching the end point pays nothing.
		Enter(end);
		Assert.Equal(0, PlayerPrefs.GetInt("Coins"));
		dog.PickupGun = Obj("PickupGun", null, false);
		Enter(Tagged("Gun", "Gun"));
		// The end point is entered twice but pays 500 once, so a repeated entry does not complete
		// the level again.
		Enter(end);
		Enter(end);
		Assert.Equal(500, PlayerPrefs.GetInt("Coins"));
	}

	[Fact]
	public void Legacy_thief_runs_through_its_waypoints_and_falls_when_caught()
	{
		Level(2);
		var thief = Obj("Thief");
		var animation = thief.AddComponent<Animation>();
		thief.AddComponent<Rigidbody>();
		var scream = thief.AddComponent<AudioSource>();
		var run = thief.AddComponent<EnemyRun>();
		run.cam = Obj("CaughtCam", null, false);
		run.waypoints = new[] { Obj("W0").transform, Obj("W1").transform };
		run.waypoints[0].position = new Vector3(0, 0, 10);
		Host.Step();
		Assert.True(animation.IsPlaying("run"));
		Assert.Equal(0.16f, thief.transform.position.z, 3);
		var waypoint = Tagged("Waypoint", "Waypoint");
		// With two waypoints, each Waypoint trigger advances the index: 0 to 1, then it wraps back
		// to 0.
		thief.SendMessage("OnTriggerEnter", waypoint.GetComponent<Collider>());
		Assert.Equal(1, run.curretTargetNumber);
		thief.SendMessage("OnTriggerEnter", waypoint.GetComponent<Collider>());
		Assert.Equal(0, run.curretTargetNumber);
		var last = Tagged("Last", "LastWaypoint");
		// The last waypoint sets the index to 1 and disables its own collider.
		thief.SendMessage("OnTriggerEnter", last.GetComponent<Collider>());
		Assert.Equal(1, run.curretTargetNumber);
		Assert.False(last.GetComponent<Collider>().enabled);
		// After the escape point, a further frame must leave z unchanged.
		thief.SendMessage("OnTriggerEnter", Tagged("Escape", "EscapePoint").GetComponent<Collider>());
		var stop = thief.transform.position;
		Host.Step();
		Assert.Equal(stop.z, thief.transform.position.z);

		// Setting caught makes the next frame freeze the body, play the scream and fall. The
		// caught camera appears between 1.9 and 2.1 s later.
		run.caught = true;
		Host.Step();
		Assert.True(thief.rigidbody.isKinematic && scream.isPlaying && run.fell);
		Assert.True(animation.IsPlaying("fall"));
		Seconds(1.9f);
		Hidden(run.cam);
		Seconds(0.2f);
		Shown(run.cam);
	}

	[Fact]
	public void Animator_thief_runs_facing_its_waypoint_and_falls_when_caught()
	{
		LevelScene();
		var run = thief.GetComponent<EnemyRunMechAnim>();
		run.enabled = true;
		Host.Step();
		var animator = thief.GetComponent<Animator>();
		// On the first frame the animator speed is 7 and the thief faces yaw 0 toward waypoint 0.
		Assert.Equal(7, animator.GetFloat("Speed"));
		Assert.Equal(0, thief.transform.eulerAngles.y);
		// Reaching a waypoint advances the index and switches which waypoint's collider is
		// enabled, so only the current target can trigger.
		thief.SendMessage("OnTriggerEnter", run.waypoints[0].GetComponent<Collider>());
		Assert.Equal(1, run.curretTargetNumber);
		Assert.False(run.waypoints[0].GetComponent<BoxCollider>().enabled);
		Assert.True(run.waypoints[1].GetComponent<BoxCollider>().enabled);
		Host.Step();
		// After retargeting to waypoint 1, one frame turns the thief to yaw 45.
		Assert.Equal(45, thief.transform.eulerAngles.y, 3);
		thief.SendMessage("OnTriggerEnter", run.waypoints[1].GetComponent<Collider>());
		Assert.Equal(0, run.curretTargetNumber);
		Assert.True(run.waypoints[0].GetComponent<BoxCollider>().enabled);
		Assert.False(run.waypoints[1].GetComponent<BoxCollider>().enabled);

		run.caught = true;
		Host.Step();
		Assert.True(thief.rigidbody.isKinematic && animator.GetBool("Fall") && run.fell && thief.audio.isPlaying);
	}

	[Fact]
	public void Follower_walks_to_the_dog_when_farther_than_15()
	{
		var dog = Obj("Dog");
		dog.tag = "Player";
		dog.transform.position = new Vector3(0, 0, 20);
		var follower = Obj("Follower");
		var animator = follower.AddComponent<Animator>();
		follower.AddComponent<FollowDog>();
		Host.Step();
		// At distance 20, more than 15, the follower walks at animator speed 0.3 and moves 0.1 on
		// z in one frame.
		Assert.Equal(0.3f, animator.GetFloat("speed"));
		Assert.Equal(0.1f, follower.transform.position.z, 4);
		// At 14, within 15, speed drops to 0 and the position stays at 0.1.
		dog.transform.position = new Vector3(0, 0, 14);
		Host.Step();
		Assert.Equal(0, animator.GetFloat("speed"));
		Assert.Equal(0.1f, follower.transform.position.z, 4);
	}

	[Fact]
	public void Pool_hands_out_inactive_copies_and_replaces_destroyed_ones()
	{
		var pool = Add<Pool>("Pool");
		var prefab = Obj("Bullet");
		prefab.AddComponent<AudioSource>().volume = 0.5f;
		// Two copies are made. Each GetObject returns an inactive copy, activated, or null when
		// both are in use.
		pool.CreatePool(prefab, 2);
		var first = pool.GetObject();
		Assert.True(first.activeSelf);
		Assert.NotSame(prefab, first);
		Assert.Equal(0.5f, first.audio.volume);
		var second = pool.GetObject();
		Assert.NotSame(first, second);
		Assert.Null(pool.GetObject());
		first.SetActive(false);
		Assert.Same(first, pool.GetObject());
		// After a copy is destroyed, the next call still returns null. The call after that yields
		// a new copy in its place.
		UnityEngine.Object.Destroy(first);
		Host.Step();
		Assert.Null(pool.GetObject());
		var replacement = pool.GetObject();
		Assert.True(replacement && replacement != first);
	}

	[Fact]
	public void Level_flow_pauses_until_the_hint_then_pauses_resumes_and_leaves()
	{
		LevelScene(2, "Thieves");
		// Time stays frozen until the hint is accepted.
		Assert.Equal(0, Time.timeScale);
		ui.HintOK();
		Assert.Equal(1, Time.timeScale);
		Hidden(ui.UI_LevelObjective);
		// The pause button appears between 5.9 and 6.1 s after the hint.
		Seconds(5.9f);
		Hidden(ui.UI_PauseButton);
		Seconds(0.2f);
		Shown(ui.UI_PauseButton, ui.UI_InGame);
		PlayerPrefs.SetInt("Sound", 1);
		ui.PauseGame();
		Shown(ui.UI_PausePanel);
		Hidden(ui.UI_InGame, ui.UI_PauseButton);
		ui.ResumeGame();
		Hidden(ui.UI_PausePanel);
		Shown(ui.UI_InGame, ui.UI_PauseButton);
		Assert.Equal(1, PlayerPrefs.GetInt("Sound"));
		ui.LoadNextLevel();
		Shown(ui.Loading);
		// Pausing asks for the Pause ad and leaving asks for the LevelSelection ad. Scene 1 loads
		// after about 3 s.
		Assert.Equal(new[] { "Ads: interstitial asked for Pause", "Ads: interstitial asked for LevelSelection" }, Printed("Ads:"));
		Seconds(3.1f);
		Assert.Equal(1, Application.loadedLevel);

		LevelScene(2, "Thieves");
		// Restart reloads the same index and restores timeScale to 1, while BackToMM loads scene
		// 0.
		ui.RestartRetry();
		Host.Step();
		Assert.Equal(2, Application.loadedLevel);
		Assert.Equal(1, Time.timeScale);
		LevelScene(2, "Thieves");
		ui.BackToMM();
		Host.Step();
		Assert.Equal(0, Application.loadedLevel);
	}

	[Fact]
	public void Hint_starts_each_scene_its_own_way()
	{
		LevelScene(2, "WalkThrough");
		ui.HintOK();
		Shown(ui.cctvCamera);

		LevelScene(3, "Train");
		ui.HintOK();
		Shown(ui.UI_PauseButton);

		// The Drive scene sets timeScale to 1 on load without waiting for the hint.
		Time.timeScale = 0;
		LevelScene(4, "Drive");
		Assert.Equal(1, Time.timeScale);

		LevelScene(5, "CatchFromCloth");
		ui.PoliceMan = Obj("Police");
		var hand = ui.PoliceMan.AddComponent<Animator>();
		dog.enabled = false;
		ui.HintOK();
		// In CatchFromCloth the police hand rises between 6.1 and 6.3 s. The dog is re-enabled
		// between 7.9 and 8.1 s.
		Seconds(6.1f);
		Assert.False(hand.GetBool("Hand"));
		Seconds(0.2f);
		Assert.True(hand.GetBool("Hand"));
		Seconds(1.6f);
		Assert.False(dog.enabled);
		Seconds(0.2f);
		Assert.True(dog.enabled);
		Shown(ui.UI_PauseButton);
	}

	[Fact]
	public void Level_complete_rewards_unlocks_once_and_shows_the_success_popup_then_the_ad()
	{
		LevelScene();
		ui.HintOK();
		ui.LevelComplete();
		// Completing level index 2 stores 2 and 3 under the two unlock keys and pays 500 coins.
		Assert.Equal(2, PlayerPrefs.GetInt("UnLockedLevels"));
		Assert.Equal(3, PlayerPrefs.GetInt("LevelsUnlocked"));
		Assert.Equal(500, PlayerPrefs.GetInt("Coins"));
		Assert.False(manager.allowTimer);
		Hidden(ui.UI_InGame, ui.UI_PauseButton, manager.timerTickSound);
		Shown(ui.endCam);
		Assert.Single(Printed("Unity Ads: video ad shown"));
		// The success panel appears between 3.9 and 4.1 s, and the LevelSuccess ad is asked for 2
		// s later.
		Seconds(3.9f);
		Hidden(ui.UI_LevelCompletePanel);
		Seconds(0.2f);
		Shown(ui.UI_LevelCompletePanel);
		Seconds(2);
		Assert.Equal(new[] { "Ads: interstitial asked for LevelSuccess" }, Printed("Ads:"));

		// A second completion pays again (1000 in total) but shows no second video and leaves the
		// unlock count unchanged.
		ui.LevelComplete();
		Assert.Single(Printed("Unity Ads: video ad shown"));
		Assert.Equal(2, PlayerPrefs.GetInt("UnLockedLevels"));
		Assert.Equal(1000, PlayerPrefs.GetInt("Coins"));
	}

	[Fact]
	public void Level_complete_of_type_1_walks_the_police_in()
	{
		LevelScene();
		ui.HintOK();
		ui.Type = 1;
		var enemy = Obj("Enemy");
		enemy.tag = "Enemy";
		enemy.transform.position = new Vector3(10, 0, 10);
		var police = Obj("Police");
		police.tag = "P";
		var gun = Obj("Gun", police, false);
		var animator = police.AddComponent<Animator>();
		ui.LevelComplete();
		// With the enemy at (10,0,10), the police is placed at (15,0,5), offset +5 on x and −5 on
		// z.
		Assert.Equal("(15.0, 0.0, 5.0)", police.transform.position.ToString());
		Shown(gun);
		Assert.Equal(4, animator.GetFloat("speed"));
		Host.Step();
		// One frame moves the police 0.088 along the diagonal toward the enemy, so x falls by
		// 0.088·cos 45°. It stops and shoots about a second later.
		Assert.Equal(15 - 0.088f * 0.7071f, police.transform.position.x, 3);
		Seconds(1.1f);
		Assert.Equal(0, animator.GetFloat("speed"));
		Assert.True(animator.GetBool("Shoot"));
	}

	[Fact]
	public void Time_running_out_fails_the_level_once_time_runs()
	{
		LevelScene();
		manager.levelTime = 1;
		// Two seconds before the hint do not fail the level, since the timer has not started.
		Seconds(2);
		Hidden(ui.UI_LevelFailedPanel);
		ui.HintOK();
		Seconds(1.1f);
		Assert.True(dog.GameEnd && dog.ended);
		Hidden(ui.UI_InGame, ui.UI_PauseButton);
		Shown(ui.UI_LevelFailedPanel, ui.endCam);
		Assert.Single(Printed("Unity Ads: video ad shown"));
		// The LevelFail ad is not asked for after 4.1 s but is asked for 2 s later.
		Seconds(4.1f);
		Shown(ui.UI_LevelFailedPanel);
		Assert.Empty(Printed("Ads:"));
		Seconds(2);
		Assert.Equal(new[] { "Ads: interstitial asked for LevelFail" }, Printed("Ads:"));
	}

	[Fact]
	public void Guide_arrow_turns_toward_its_current_target()
	{
		var arrow = Add<LookAt>("Arrow");
		arrow.target = new[] { Obj("Thief"), Obj("Police") };
		arrow.target[0].transform.position = new Vector3(10, 0, 0);
		arrow.target[1].transform.position = new Vector3(0, 0, -10);
		Host.Step();
		// A target at +x gives yaw 90, and switching i to the target at −z gives 180.
		Assert.Equal(90, arrow.transform.eulerAngles.y, 3);
		arrow.i = 1;
		Host.Step();
		Assert.Equal(180, arrow.transform.eulerAngles.y, 3);
	}
}
