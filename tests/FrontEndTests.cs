// Tests of the front end's scripts.
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Scenes;

public class FrontEndTests : World
{
	[Fact]
	public void Splash_plays_its_sounds_then_hands_over_to_the_menu_music()
	{
		var music = Obj("Music", null, false);
		music.AddComponent<AudioSource>();
		var anim = Obj("SplashAnim", Obj("Splash"));
		var audio = anim.AddComponent<AudioSource>();
		var timer = anim.AddComponent<LoadingTimer>();
		timer.SoundObj = music;
		timer.Sound = new AudioClip();
		timer.Sound1();
		timer.Sound2();
		Assert.True(audio.isPlaying && audio.clip == timer.Sound);
		timer.SlowVolume();
		Assert.Equal(0.3f, audio.volume);
		timer.Stop();
		Assert.False(audio.isPlaying);
		timer.EndAnimation();
		Hidden(anim.transform.parent.gameObject);
		Assert.True(music.activeSelf && music.audio.isPlaying);

		var next = Obj("SplashAnim", Obj("Splash")).AddComponent<LoadingTimer>();
		Host.Step();
		Hidden(next.transform.parent.gameObject);
	}

	[Fact]
	public void Menu_start_turns_music_on_asks_for_ads_and_polls_chartboost_until_shown()
	{
		LoadingTimer.iterator = 1;
		var menu = Add<MainMenu>("MainMenu");
		menu.SoundObj = Obj("Music", null, false);
		Host.Step();
		Shown(menu.SoundObj);
		Assert.Equal(new[] { "Ads: interstitial asked for MainMenu" }, Printed("Ads:"));
		Seconds(2);
		Assert.Equal(new[] { "Chartboost: interstitial cached for Default", "Chartboost: interstitial shown at Default" }, Printed("Chartboost"));
	}

	[Fact]
	public void Play_shows_loading_asks_for_the_ad_and_loads_the_level_selection_after_3_seconds()
	{
		Level(0);
		var menu = Add<MainMenu>("MainMenu");
		menu.LoadingImg = Obj("Loading", null, false);
		menu.Play();
		Shown(menu.LoadingImg);
		Assert.Equal(new[] { "Ads: interstitial asked for LevelSelection" }, Printed("Ads:"));
		Seconds(2.9f);
		Assert.Equal(0, Application.loadedLevel);
		Seconds(0.2f);
		Assert.Equal(1, Application.loadedLevel);
	}

	[Fact]
	public void Links_open_their_addresses_with_the_click_sound()
	{
		var menu = Add<MainMenu>("MainMenu");
		var controller = Add<MainMenuController>("Controller");
		var click = controller.gameObject.AddComponent<AudioSource>();
		menu.RateUs();
		menu.MoreGame();
		controller.Rate();
		controller.More();
		Add<PolicyBtnScript>("Policy").BtnClicked();
		Assert.True(click.isPlaying);
		Assert.Equal(new[] {
			"OpenURL https://play.google.com/store/apps/details?id=com.example.policedog",
			"OpenURL https://play.google.com/store/apps/developer?id=Example+Studio",
			"OpenURL https://play.google.com/store/apps/details?id=com.example.game",
			"OpenURL https://play.google.com/store/apps/dev?id=0000000000000000000",
			"OpenURL http://www.studio.example/privacy.html" }, Printed("OpenURL"));
	}

	[Fact]
	public void Sound_and_music_buttons_flip_the_setting_the_sprite_and_the_menu_music()
	{
		var menu = Add<MainMenu>("MainMenu");
		menu.On = new Sprite();
		menu.Off = new Sprite();
		var music = Add<AudioSource>("Music");
		music.Play();
		menu.SoundObj = music.gameObject;
		var button = Obj("Button");
		var image = button.AddComponent<Image>();
		menu.SoundBtn(button);
		Assert.False(AppController.IsSound || music.isPlaying);
		Assert.Same(menu.Off, image.sprite);
		menu.SoundBtn(button);
		Assert.True(AppController.IsSound && music.isPlaying);
		Assert.Same(menu.On, image.sprite);
		menu.MusicBtn(button);
		Assert.False(AppController.IsMusic || music.isPlaying);
		Assert.Same(menu.Off, image.sprite);
		menu.MusicBtn(button);
		Assert.True(AppController.IsMusic && music.isPlaying);
		Assert.Same(menu.On, image.sprite);
	}

	/// <summary>
	/// A tween on its own object, from the origin to x = 100 over half a second.
	/// </summary>
	static TweenPosition Slide(string name)
	{
		var tween = Add<TweenPosition>(name);
		tween.to = new Vector3(100, 0, 0);
		tween.duration = 0.5f;
		return tween;
	}

	[Fact]
	public void Popups_slide_in_and_out_against_the_play_panel()
	{
		var menu = Add<MainMenu>("MainMenu");
		var settings = Slide("Settings");
		var feedback = Slide("Feedback");
		var play = Slide("Play");
		menu.SettingPop = settings.gameObject;
		menu.FeedbackPop = feedback.gameObject;
		menu.PlayObj = play.gameObject;
		play.PlayForward();
		feedback.PlayForward();
		Seconds(0.5f);
		menu.SettingsBtn();
		Seconds(0.25f);
		Assert.InRange(settings.transform.position.x, 40, 60);
		Assert.InRange(play.transform.position.x, 40, 60);
		Seconds(0.25f);
		Assert.Equal(new[] { 100f, 0f }, new[] { settings.transform.position.x, play.transform.position.x });
		menu.CrossBtn();
		Seconds(0.5f);
		Assert.Equal(new[] { 0f, 100f }, new[] { settings.transform.position.x, play.transform.position.x });
		menu.LaterBtn();
		Seconds(0.5f);
		Assert.Equal(0, feedback.transform.position.x);
	}

	[Fact]
	public void Time_toggle_flips_between_0_and_1_and_leaves_other_scales()
	{
		var menu = Add<MainMenu>("MainMenu");
		var ui = Add<UIController>("UIController");
		menu.ChangeTimeScale();
		Assert.Equal(0, Time.timeScale);
		ui.ChangeTimeScale();
		Assert.Equal(1, Time.timeScale);
		Time.timeScale = 0.5f;
		menu.ChangeTimeScale();
		ui.ChangeTimeScale();
		Assert.Equal(0.5f, Time.timeScale);
	}

	/// <summary>
	/// One step runs the controller's Start before the test uses it.
	/// </summary>
	static MainMenuController Controller()
	{
		var controller = Add<MainMenuController>("Controller");
		controller.gameObject.AddComponent<AudioSource>();
		controller.loading = Obj("Loading", null, false);
		Host.Step();
		return controller;
	}

	[Fact]
	public void Second_menu_starts_loads_levels_and_animates_its_panels()
	{
		Level(0);
		PlayerPrefs.SetInt("LevelsUnlocked", 4);
		PlayerPrefs.SetInt("CurrentLevel", 3);
		Time.timeScale = 0;
		var controller = Controller();
		Assert.Equal(1, Time.timeScale);
		Assert.Equal(4, controller.maxLevelsUnlocked);
		Assert.Equal(0, PlayerPrefs.GetInt("CurrentLevel"));
		Assert.Equal(new[] { "Ads: interstitial asked for MainMenu" }, Printed("Ads:"));

		controller.LSPanel = new[] { Panel("LevelSelect") };
		controller.BackToMM();
		Shown(controller.LSPanel);
		controller.LSAnimation();
		Hidden(controller.LSPanel);
		var mainPanel = Panel("MainPanel");
		var replay = Add<ActivateOnEnable>("Replay");
		replay.EasyTweenStart = mainPanel.GetComponent<EasyTween>();
		controller.MMPanel = new[] { replay.gameObject };
		Host.Step(2);
		Shown(mainPanel);
		controller.MMAnimation();
		Host.Step();
		Hidden(mainPanel);

		Add<Swipe1>("Levels").SelectLevel(5);
		controller.LoadLevel();
		Shown(controller.loading);
		Host.Step();
		Assert.Equal(8, Application.loadedLevel);
		Assert.Equal(5, PlayerPrefs.GetInt("CurrentLevel"));
		Controller().PlayButton();
		Host.Step();
		Assert.Equal(9, Application.loadedLevel);
		Controller().BackToMain();
		Host.Step();
		Assert.Equal(0, Application.loadedLevel);
	}

	/// <summary>
	/// The object is activated only after both components are attached, so PlaySound's Awake runs
	/// with the AudioSource already present.
	/// </summary>
	static AudioSource AwakePlaySound()
	{
		var go = Obj("Sound", null, false);
		var audio = go.AddComponent<AudioSource>();
		go.AddComponent<PlaySound>();
		go.SetActive(true);
		return audio;
	}

	[Fact]
	public void PlaySound_plays_on_awake_only_when_sound_is_on()
	{
		Assert.True(AwakePlaySound().isPlaying);
		AppController.IsSound = false;
		Assert.False(AwakePlaySound().isPlaying);
	}

	[Fact]
	public void PlayTween_replays_a_fresh_copy_from_the_start_on_enable()
	{
		var go = Obj("Panel", null, false);
		go.AddComponent<Image>();
		var move = go.AddComponent<TweenPosition>();
		move.to = new Vector3(10, 0, 0);
		var grow = go.AddComponent<TweenScale>();
		grow.to = new Vector3(1, 1, 1);
		go.AddComponent<PlayTween>();
		go.transform.position = new Vector3(5, 5, 5);
		go.SetActive(true);
		Assert.Equal(0, go.transform.position.y);
		Assert.Equal(0, go.transform.localScale.x);
		Host.Step();
		Assert.False(move || grow);
		Seconds(1);
		Assert.Equal(10, go.transform.position.x);
		Assert.Equal(1, go.transform.localScale.x);
	}

	[Fact]
	public void Coins_purchase_is_answered_unpaid_and_a_success_adds_5000()
	{
		var purchase = Add<PurchaseCoins>("Shop");
		purchase.Dog = Obj("Dog", null, false);
		Host.Step();
		Shown(purchase.Dog);
		purchase.BuyCoins();
		Seconds(1);
		Assert.Contains("com.example.policedog.unlock", Printed("Billing:")[0]);
		Assert.Equal(0, PlayerPrefs.GetInt("Coins"));
		purchase.PurchaseSuccessful("com.example.policedog.unlock");
		Assert.Equal(5000, PlayerPrefs.GetInt("Coins"));
	}

	[Fact]
	public void RunCircles_follows_its_waypoints_wraps_and_is_destroyed_at_the_end_when_set()
	{
		var runner = Add<RunCircles>("Runner");
		runner.speedFactor = 10;
		var first = Tagged("W0", "Waypoint", new Vector3(0, 0, 10)).GetComponent<Collider>();
		var last = Tagged("W1", "Waypoint", new Vector3(10, 0, 10)).GetComponent<Collider>();
		runner.waypoint = new[] { first.gameObject, last.gameObject };
		Host.Step();
		Assert.Equal(0.2f, runner.transform.position.z, 3);
		runner.gameObject.SendMessage("OnTriggerEnter", first);
		Assert.Equal(1, runner.currentWaypoint);
		runner.gameObject.SendMessage("OnTriggerEnter", last);
		Assert.Equal(new[] { 1, 0 }, new[] { runner.previousWaypoint, runner.currentWaypoint });
		Host.Step();
		Assert.True(runner);
		runner.destroy = true;
		runner.gameObject.SendMessage("OnTriggerEnter", first);
		runner.gameObject.SendMessage("OnTriggerEnter", last);
		Host.Step();
		Assert.False(runner);
	}

	[Fact]
	public void ScreenLog_reports_its_screen_on_awake()
	{
		var go = Obj("Log", null, false);
		go.AddComponent<ScreenLog>().name = "LevelSelection";
		go.SetActive(true);
		Assert.Equal(new[] { "Analytics: screen LevelSelection" }, Printed("Analytics"));
	}

	[Fact]
	public void SelectedDog_shows_the_chosen_dog()
	{
		AppController.DogNumber = 1;
		var go = Obj("Selected", null, false);
		var selected = go.AddComponent<SelectedDog>();
		selected.Dogs = new[] { Obj("Dog0", null, false), Obj("Dog1", null, false) };
		go.SetActive(true);
		Hidden(selected.Dogs[0]);
		Shown(selected.Dogs[1]);
	}

	[Fact]
	public void Selection_menu_picks_a_level_and_an_unlocked_dog_and_loads_the_level_by_its_label()
	{
		Host.Scenes.Add(("MainMenu", null));
		Host.Scenes.Add(("LevelSelection", LevelSelectionScene));
		Host.Scenes.Add(("WalkThrough", null));
		PlayerPrefs.SetInt("Dog2", 1);
		AppController.DogNumber = 2;
		Application.LoadLevel(1);
		Host.Step(2);
		var menu = UnityEngine.Object.FindObjectOfType<SelectionMenu>();
		Assert.Equal(0, AppController.DogNumber);
		Hidden(menu.DogLocks[2]);
		Shown(menu.DogLocks[1]);

		menu.Click(GameObject.Find("Level1"));
		Shown(menu.DogSelection);
		Hidden(menu.LevelSelect);
		menu.SelectDog(1);
		Assert.Equal(0, AppController.DogNumber);
		Shown(menu.Dogs[1], menu.Circles[1], menu.DogsDescription[1]);
		Hidden(menu.Nextbtn);
		menu.SelectDog(2);
		Assert.Equal(2, AppController.DogNumber);
		Hidden(menu.Dogs[1], menu.Circles[1], menu.DogsDescription[1], menu.UnLockBtns[2]);
		Shown(menu.Nextbtn);
		menu.backBtn(1);
		Hidden(menu.DogSelection);
		Shown(menu.LevelSelect);

		menu.nextBtn();
		Shown(menu.Loading);
		Assert.Equal(new[] { "Ads: interstitial asked for Loading" }, Printed("Ads:"));
		Host.Step();
		Assert.Equal("WalkThrough", Application.loadedLevelName);
		Application.LoadLevel(1);
		Host.Step(2);
		UnityEngine.Object.FindObjectOfType<SelectionMenu>().backBtn(0);
		Host.Step();
		Assert.Equal(0, Application.loadedLevel);
	}

	[Theory]
	[InlineData(1, 1000, "Dog1")]
	[InlineData(2, 2500, "Dog2")]
	[InlineData(3, 5000, "Dog3")]
	public void Dog_unlock_costs_its_price_and_too_few_coins_shows_not_enough(int type, int price, string dog)
	{
		var button = Add<UnLockBtn>("UnLock");
		button.Type = type;
		button.NotEnough = Obj("NotEnough", null, false);
		var lockObj = Obj("Lock");
		PlayerPrefs.SetInt("Coins", price - 1);
		button.Unlock(lockObj);
		Shown(button.NotEnough, lockObj, button.gameObject);
		Assert.Equal(0, PlayerPrefs.GetInt(dog));
		PlayerPrefs.SetInt("Coins", price + 7);
		button.Unlock(lockObj);
		Assert.Equal(7, PlayerPrefs.GetInt("Coins"));
		Assert.Equal(1, PlayerPrefs.GetInt(dog));
		Hidden(lockObj, button.gameObject);
	}

	[Fact]
	public void Video_ads_wait_until_initialised_and_survive_scene_loads()
	{
		var ads = Add<UnityAdsSample>("UnityAds");
		ads.ShowUnityVideo();
		Assert.Empty(Printed("Unity Ads: video"));
		Level(1);
		Assert.Single(Printed("Unity Ads: video ad shown"));
		Assert.True(ads);
	}

	[Fact]
	public void Unlocked_levels_lose_their_locks_one_by_default()
	{
		var locks = new[] { Obj("Lock1"), Obj("Lock2"), Obj("Lock3") };
		Add<Unlockedlevels>("Levels").Locks = locks;
		Host.Step();
		Hidden(locks[0]);
		Shown(locks[1], locks[2]);
		PlayerPrefs.SetInt("UnLockedLevels", 2);
		Add<Unlockedlevels>("Levels").Locks = locks;
		Host.Step();
		Hidden(locks[0], locks[1]);
		Shown(locks[2]);
	}

	[Fact]
	public void Fading_plays_its_tween_on_start()
	{
		var fade = Panel("Fade");
		Add<Fading>("Fading").EasyTweenStart = fade.GetComponent<EasyTween>();
		Host.Step();
		Shown(fade);
	}

	[Fact]
	public void Policeman_walks_upright_to_the_bomb_then_offers_the_defuse_once()
	{
		var police = Obj("Police");
		var animator = police.AddComponent<Animator>();
		var walk = police.AddComponent<GetToBomb>();
		walk.bomb = Obj("Bomb").transform;
		walk.bomb.position = new Vector3(10, 5, 10);
		walk.distance = 2;
		walk.UI_inGame = Obj("UI_InGame");
		walk.UI_defuseButton = Obj("DefuseButton", null, false);
		walk.DefuseText = Obj("DefuseText", null, false);
		walk.defuseSplash = Obj("Splash", null, false).AddComponent<DefuseScript>();
		walk.defuseSound = Add<AudioSource>("DefuseSound");
		Host.Step();
		Assert.Equal(0, police.transform.eulerAngles.x);
		Assert.Equal(45, police.transform.eulerAngles.y, 3);
		Assert.Equal(4, animator.GetFloat("Speed"));
		Hidden(walk.UI_defuseButton);

		police.transform.position = new Vector3(9, 5, 9);
		Host.Step();
		Hidden(walk.UI_inGame);
		Shown(walk.UI_defuseButton, walk.DefuseText);
		Assert.True(walk.defuseSound.isPlaying && animator.GetBool("PlantBomb"));
		Assert.Equal(0, animator.GetFloat("Speed"));
		walk.DefuseText.SetActive(false);
		walk.defuseSound.Stop();
		Host.Step();
		Hidden(walk.DefuseText);
		Assert.False(walk.defuseSound.isPlaying);
	}
}
