using System;
using UnityEngine;

/// <summary>
/// The game's scenes, built in code with the scripts' fields set as the editor would set them:
/// MainMenu, level1 to level100, loader and end.
/// </summary>
public static class Scenes
{
	public static void Register()
	{
		Host.Register("MainMenu", MainMenu);
		for(int i = 1; i <= 100; i++)
		{
			Host.Register("level" + i, Level);
		}
		Host.Register("loader", () => Application.LoadLevel(GameObject.Find("-FacebookGO").GetComponent<FacebookConnection>().levelName));
		Host.Register("end", () => {});
	}

	static void MainMenu()
	{
		if(GameObject.Find("-FacebookGO") == null)
		{
			Add<FacebookConnection>(Obj("-FacebookGO"), f => { f.levelName = "level1"; f.winsToShowRate = 3; });
		}
		GameObject map = Obj("LevelMap");
		map.AddComponent<MadLevelManager.MadDragStopDraggable>();
		GameObject madPanel = Obj("MadPanel");
		madPanel.AddComponent<MadLevelManager.MadPanel>();

		GameObject lives = Obj("Lives");
		Add<LifeCalculator>(lives, l => {
			l.playerLivesLabel = Label("livesLabel", lives).gameObject;
			l.timeLeftForNextLife = Label("lifeTimer", lives).gameObject;
			l.maxLivesWhenToStartTimer = 5;
			l.newLifeIn = 0.5;
		});

		GameObject shop = Button("Shop");
		GameObject panel = ShopPanel(shop, "PanelFlyOutToLeftShopMain", map, madPanel);
		Clip(panel, "PanelFlyInFromLeftShopMain", 0.5f);
		Gems("5000FreeGems", panel, shop, 5000);
		Gems("Buy_500Gems", panel, shop, 500);
		GameObject life = Button("Buy_life", panel);
		Add<BuyLife>(life, b => { b.pressAnimation = life.animation; b.lifeCalc = lives; b.myGems = shop; b.lifePrice = 50; });
		GameObject ads = Button("RemoveAds", panel);
		Add<RemoveAds>(ads, r => { r.pressAnimation = ads.animation; r.myGems = shop; r.removeAdsPrice = Label("price", ads); r.costToRemoveAds = 200; });
		Add<OpenShop>(shop, o => { o.shopPanel = panel; o.pressAnimation = shop.animation; o.myGems = Label("gems", shop); });

		GameObject details = Obj("LevelDetailsPanel");
		GameObject useBomb = Button("UseBomb", details);
		Add<UseBomb>(useBomb, u => { u.pressAnimation = useBomb.animation; u.currentAmount = Label("count", useBomb); u.selectorIcon = Obj("bombSelector", useBomb, false); });
		GameObject useRainbow = Button("UseRainbow", details);
		Add<UseRainbow>(useRainbow, u => { u.pressAnimation = useRainbow.animation; u.currentAmount = Label("count", useRainbow); u.selectorIcon = Obj("rainbowSelector", useRainbow, false); });
		GameObject useMulti = Button("UseMulti", details);
		Add<UseMulti>(useMulti, u => { u.pressAnimation = useMulti.animation; u.currentAmount = Label("count", useMulti); u.selectorIcon = Obj("multiSelector", useMulti, false); });
		GameObject back = Obj("BackToLevelSelect", details);
		Add<BackToLevelSelect>(back, b => b.levelDetailsPanel = details);
		GameObject login = Button("FBLogin", details);
		Add<FBLoginButton>(login, f => { f.pressAnimation = login.animation; f.levelDetailsPanel = details; f.closeLevelDetailsPanel = back; });

		GameObject mailbox = Obj("Mailbox");
		GameObject grid = Obj("MailboxGrid", mailbox);
		for(int i = 0; i < FB.Requests.Count; i++)
		{
			GameObject collect = Button("Collect" + (i + 1), Obj("Gift" + (i + 1), grid));
			Label("lifeID", collect).text = FB.Requests[i];
			Add<CollectLife>(collect, c => c.pressAnimation = collect.animation);
		}
		GameObject close = Button("CloseMailbox", mailbox);
		Add<CloseMailbox>(close, c => { c.pressAnimation = close.animation; c.mailboxGrid = grid.transform; c.mailbox = mailbox; });
	}

	static void Level()
	{
		int number = int.Parse(Application.loadedLevelName.Substring("level".Length));

		GameObject managerPanel = Obj("GameManagerPanel");
		GameManager gm = Add<GameManager>(managerPanel, g => { g.onestarAward = 1000; g.twostarAward = 2000; g.threestarAward = 3000; });
		WinningConditions goals = Add<WinningConditions>(managerPanel, w => {
			w.isTimerGame = true;
			w.TimeGiven = 60;
			w.isScoreGame = true;
			w.scoreToReach = 1000;
			w.isTreasureGame = number % 2 == 0;
			w.numOfTreasures = number % 4 == 0 ? 1 : 3;
		});

		GameObject camera = Obj("BoardCamera");
		camera.AddComponent<tk2dUICamera>();
		GameObject music = Obj("Music");
		music.AddComponent<AudioSource>();
		GameObject water = Obj("WaterSound");
		water.AddComponent<AudioSource>();
		GameObject pauseButton = Button("PauseButton");
		pauseButton.AddComponent<SetButtonSize>();
		GameObject pauseMenu = Obj("PauseMenu", null, false);
		FXToggle toggle = Add<FXToggle>(pauseMenu, t => {
			t.fxOnButton = Obj("FxOnButton", pauseMenu, false);
			t.fxOffButton = Obj("FxOffButton", pauseMenu);
			t.musicOnButton = Obj("MusicOnButton", pauseMenu, false);
			t.musicOffButton = Obj("MusicOffButton", pauseMenu);
		});

		GameObject goalPanel = Obj("GoalPanel");
		Clip(goalPanel, "PanelFlyOutToLeft", 0.5f);
		GameObject tutorial = Obj("Tutorial", null, false);
		GameObject play = Button("PlayButton", goalPanel, false);
		Add<CloseWinCondition>(play, c => {
			c.gameTargetPanel = goalPanel;
			c.mytk2dCamera = camera;
			c.pauseButton = pauseButton;
			c.pressAnimation = play.animation;
			c.tutorialScreen = tutorial;
			c.showTutorialScreen = number == 1;
			c.gameManagerPanel = goals;
		});
		GameObject fade = Obj("FadePanel", null, false);
		fade.AddComponent<UIPanel>();
		Add<FadeInLevel>(fade, f => { f.fadeInTime = 1f; f.playButton = play; });

		GameObject intro = Obj("WinTarget");
		WinTarget winTarget = Add<WinTarget>(intro, w => {
			w.myMaster = toggle;
			w.pauseMenuPanel = pauseMenu;
			w.winningTargetText = Label("GoalText", goalPanel);
			w.winning = goals;
			w.mytk2dCamera = camera;
			w.pauseButton = pauseButton;
			w.myAudioSource = music;
			w.waterSound = water;
			w.gameTargetPanel = goalPanel;
			w.fadeIntroPanel = fade;
			w.enableFadeIntroPanel = true;
			w.curentLevelNumber = Label("LevelNumber", goalPanel);
		});
		Add<LevelStart>(intro, s => s.winTarget = winTarget);

		GameObject bar = Obj("ScoreBar");
		bar.AddComponent<UISlider>();
		Add<ScoreProgressBar>(bar, s => {
			s.gm = gm;
			s.oneStar = Obj("BarStar1", bar);
			s.twoStar = Obj("BarStar2", bar);
			s.threeStar = Obj("BarStar3", bar);
			s.maxPosition = 300f;
		});

		foreach(string kind in new[] { "bomb", "rainbow", "multi" })
		{
			Label(kind + "Label", Obj("Buy_" + kind));
		}
		GameObject shop = Button("Shop");
		GameObject panel = ShopPanel(shop, "PanelFlyOutToLeft", null, null);
		Clip(panel, "PanelFlyInFromLeft", 0.5f);
		Add<OpenShop>(shop, o => { o.shopPanel = panel; o.pressAnimation = shop.animation; o.myGems = Label("gems", shop); });
		Button("Plus");

		GameObject complete = Obj("LevelComplete");
		Add<SendLevelComplete>(complete, s => s.starsInput = complete.AddComponent<UIInput>());

		GameObject end = Obj("EndPanel", null, false);
		GameObject effect = Host.Prefab(Obj("SpecialFX"));
		Add<KillSpecialFX>(effect, k => k.killTime = 1f);
		GameObject okButton = Button("OK Button", end, false);
		GameObject restart = Button("RestartButton", end, false);
		GameObject next = Button("NextLevelButton", end, false);
		Add<StartNextLevel>(next, s => s.pressAnimation = next.animation);
		GameObject rateWindow = Obj("RateWindow", end, false);
		GameObject rate = Button("RateButton", rateWindow);
		Add<RateGame>(rate, r => {
			r.pressAnimation = rate.animation;
			r.marketURL = "market://details?id=match3.example";
			r.rateUsWindow = rateWindow;
			r.mainMenuButton = okButton;
			r.restartLevelButton = restart;
			r.nextLevelButton = next;
		});
		GameObject closeRate = Button("CloseRateWindow", rateWindow);
		Add<CloseRateWindow>(closeRate, c => {
			c.pressAnimation = closeRate.animation;
			c.rateUsWindow = rateWindow;
			c.mainMenuButton = okButton;
			c.restartLevelButton = restart;
			c.nextLevelButton = next;
		});
		Add<StarRating>(end, r => {
			r.oneStar = Placed("Star1", end, false, 100f);
			r.twoStar = Placed("Star2", end, false, 200f);
			r.threeStar = Placed("Star3", end, false, 300f);
			r.awardCoins = Obj("AwardCoins", end, false);
			r.specialFXSpawn = effect;
			r.mainMenuButton = okButton;
			r.restartLevelButton = restart;
			r.nextLevelButton = next;
			r.threeStarBgAward = Obj("BonusBackground", end, false);
			r.threeStarAward = Obj("BonusStar", end, false);
			r.threeStarBg = Obj("StarBackground", end);
			r.rateUsWindow = rateWindow;
			r.winsToShowRate = 3;
		});

		GameObject pieces = Obj("PieceManager");
		pieces.AddComponent<NormalPiece>();
		pieces.AddComponent<HorizontalPiece>();
		pieces.AddComponent<VerticalPiece>();
		pieces.AddComponent<BombPiece>();
		pieces.AddComponent<SpecialFive>();
		pieces.AddComponent<SpecialSix>();
		Add<FinishMyLevel>(Button("FinishMyLevel"), f => { f.gm = gm; f.pieceManager = pieces; });

		GameObject spriteStart = Obj("SpriteStart");
		spriteStart.AddComponent<tk2dSpriteAnimator>();
		spriteStart.AddComponent<RandomAnimationStart>();
		GameObject spriteEnd = Obj("SpriteEnd");
		spriteEnd.AddComponent<tk2dSpriteAnimator>();
		spriteEnd.AddComponent<RandomAnimationEnd>();
		Placed("RockLow", null, true, 0f, -80f).AddComponent<despawnRock>();
		Placed("RockHigh", null, true, 0f, 10f).AddComponent<despawnRock>();
	}

	// The shop panel, hidden until the Shop button opens it, with the power-up buy buttons and its close button.
	static GameObject ShopPanel(GameObject shop, string flyOut, GameObject map, GameObject madPanel)
	{
		GameObject panel = Obj("ShopPanel", null, false);
		panel.AddComponent<ShopPanelHideButtons>();
		Clip(panel, flyOut, 0.5f);
		GameObject bomb = Button("Buy_bomb_Main", panel);
		Add<BuyBomb>(bomb, b => { b.pressAnimation = bomb.animation; b.currentAmount = Label("amount", bomb); b.specialPriceLabel = Label("price", bomb); b.bombPrice = 30; });
		GameObject rainbow = Button("Buy_rainbow_Main", panel);
		Add<BuyRainbow>(rainbow, b => { b.pressAnimation = rainbow.animation; b.currentAmount = Label("amount", rainbow); b.specialPriceLabel = Label("price", rainbow); b.rainbowPrice = 40; });
		GameObject multi = Button("Buy_multiSpecial_Main", panel);
		Add<BuyMulti>(multi, b => { b.pressAnimation = multi.animation; b.currentAmount = Label("amount", multi); b.specialPriceLabel = Label("price", multi); b.multiPrice = 50; });
		GameObject close = Button("CloseShopButton", panel);
		Add<CloseShop>(close, c => { c.shopPanel = panel; c.pressAnimation = close.animation; c.levelButtonsDraggable = map; c.madPanelScript = madPanel; });
		return panel;
	}

	static void Gems(string name, GameObject panel, GameObject shop, int gems)
	{
		GameObject button = Button(name, panel);
		Add<BuyGems>(button, b => { b.pressAnimation = button.animation; b.myGems = shop; b.gemsToGive = gems; b.pricetag = Label("price", button); });
	}

	static GameObject Obj(string name, GameObject parent = null, bool active = true)
	{
		var go = new GameObject(name);
		if(parent != null)
		{
			go.transform.parent = parent.transform;
		}
		go.SetActive(active);
		return go;
	}

	static GameObject Placed(string name, GameObject parent, bool active, float x, float y = 0f)
	{
		GameObject go = Obj(name, parent, active);
		go.transform.localPosition = new Vector3(x, y, 0f);
		return go;
	}

	static GameObject Button(string name, GameObject parent = null, bool active = true)
	{
		GameObject go = Obj(name, parent, active);
		go.AddComponent<Collider>();
		Clip(go, "Button", 0.3f);
		return go;
	}

	static void Clip(GameObject go, string clip, float length)
	{
		(go.animation ?? go.AddComponent<Animation>()).AddClip(new AnimationClip { length = length }, clip);
	}

	static UILabel Label(string name, GameObject parent)
	{
		return Obj(name, parent).AddComponent<UILabel>();
	}

	static T Add<T>(GameObject go, Action<T> set) where T : Component, new()
	{
		T component = go.AddComponent<T>();
		set(component);
		return component;
	}
}

/// <summary>
/// The board's part at a level's start: it calls WinTarget.CheckWinTarget, as the match-3 board does.
/// </summary>
public class LevelStart : MonoBehaviour
{
	public WinTarget winTarget;

	void Start()
	{
		winTarget.CheckWinTarget();
	}
}
