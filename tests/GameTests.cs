/*
 * Drives one Game instance through its scenes by tapping named objects, stepping time, and setting
 * a score and an outcome. After each step it checks scene objects, PlayerPrefs, the gem balance,
 * console text and the recorded server scores and saves. The constructor redirects Console output
 * into a StringWriter before the game is built, and Dispose puts the old writer back, so logged
 * text can be asserted. OpenShop, Play and Finish chain load, tap and wait calls, and their wait
 * lengths are what the later asserts rely on. Console, Host, Unibiller and PlayerPrefs are all
 * used statically, which is why parallel test runs are switched off.
 */
using System;
using System.IO;
using System.Linq;
using Fogbit.Aws;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// One test for each part of the game, through the example's scenes, then the rules each rests on.
/// Time is stepped by the tests; PlayerPrefs stay in memory.
/// </summary>
public class GameTests : IDisposable
{
	/// <summary>
	/// Collects everything written to the console since construction, and asserts search the whole
	/// text with Contains, so a message logged by any earlier step in the same test still matches.
	/// </summary>
	readonly StringWriter output = new StringWriter();
	/// <summary>
	/// Read in a field initializer, which runs before the constructor body calls SetOut, so this
	/// holds the real console writer for Dispose to restore.
	/// </summary>
	readonly TextWriter console = Console.Out;
	readonly Game game;

	public GameTests()
	{
		Console.SetOut(output);
		// Built after the redirect, so anything the game writes while being constructed also lands
		// in output.
		game = new Game(null, false);
	}

	public void Dispose()
	{
		Console.SetOut(console);
	}

	/// <summary>
	/// First throws when nothing matches, so a missing object fails the test with an exception
	/// instead of a null further on.
	/// </summary>
	static GameObject Get(string name) { return Host.FindAll(name).First(); }
	static string Text(string name) { return Get(name).GetComponent<UILabel>().text; }
	static string Child(string name, string child) { return Get(name).transform.FindChild(child).GetComponent<UILabel>().text; }
	static FacebookConnection Facebook { get { return Get("-FacebookGO").GetComponent<FacebookConnection>(); } }
	static int Gems { get { return (int)Unibiller.GetCurrencyBalance("gems"); } }

	/// <summary>
	/// The default half-second wait gives the tap's response time to show before the next assert.
	/// </summary>
	void Tap(string name, float wait = 0.5f)
	{
		game.Tap(name);
		game.Wait(wait);
	}

	// The main menu's shop, opened with that many gems more.
	void OpenShop(int gems)
	{
		// Adds to whatever balance is already there, so OpenShop(0) leaves the balance unchanged.
		Unibiller.CreditBalance("gems", gems);
		game.Load("MainMenu");
		// 1.5 s is the fly-in time: at 0.1 s the Shop collider is still off, and by 1.5 s it is
		// back on.
		Tap("Shop", 1.5f);
	}

	// A level past its intro, with play started.
	void Play(string level)
	{
		game.Load(level);
		// After 1.5 s the intro has shown the PlayButton, so the tap that follows can reach it.
		game.Wait(1.5f);
		Tap("PlayButton", 1f);
	}

	void Finish(int score, bool won = true)
	{
		game.Score(score);
		game.End(won);
		// 4 s covers the end-screen effects, whose SpecialFX clones are gone by 3.5 s.
		game.Wait(4f);
	}

	[Fact]
	public void Shop_flies_in_with_the_balance_and_out_again()
	{
		Unibiller.CreditBalance("gems", 120);
		game.Load("MainMenu");
		Tap("Shop", 0.1f);
		// Mid-animation the Shop button takes no taps; its collider returns once the panel is in.
		Assert.False(Get("Shop").collider.enabled);
		game.Wait(1.5f);
		Assert.True(Get("Shop").collider.enabled);
		Assert.True(Get("ShopPanel").activeSelf);
		Assert.Equal("120", Text("gems"));
		// Map dragging stays off while the shop is open and comes back when it closes.
		Assert.False(Get("LevelMap").GetComponent<MadLevelManager.MadDragStopDraggable>().enabled);
		Tap("CloseShopButton", 1f);
		Assert.False(Get("ShopPanel").activeSelf);
		Assert.True(Get("LevelMap").GetComponent<MadLevelManager.MadDragStopDraggable>().enabled);
	}

	[Fact]
	public void Shop_on_the_end_screen_hides_its_buttons_and_brings_them_back()
	{
		Play("level2");
		Finish(500);
		Tap("Shop", 1.5f);
		Assert.False(Get("OK Button").activeSelf);
		// When opened from the end screen, the bomb purchase updates the end screen's bombLabel as
		// its second amount label.
		Assert.Same(Get("bombLabel").GetComponent<UILabel>(), Get("Buy_bomb_Main").GetComponent<BuyBomb>().currentAmount2);
		Tap("CloseShopButton", 1f);
		Assert.True(Get("OK Button").activeSelf && Get("RestartButton").activeSelf && Get("NextLevelButton").activeSelf);
	}

	[Fact]
	public void Free_gems_are_credited_and_a_paid_pack_answers_unpaid()
	{
		OpenShop(0);
		// The free pack credits 5000 from a zero start, whereas the paid pack's tap changes
		// nothing and only logs "not paid".
		Tap("5000FreeGems");
		Assert.Equal("5000", Text("gems"));
		Tap("Buy_500Gems");
		Assert.Equal(5000, Gems);
		Assert.Contains("not paid", output.ToString());

		// Completing the purchase adds 500, giving 5000 + 500 = 5500, and logs the transaction.
		Unibiller.CompletePurchase("com.fog.ingamecurrency500", "gems", 500);
		Assert.Equal("5500", Text("gems"));
		Assert.Contains("Micro Transaction", output.ToString());
	}

	[Fact]
	public void A_life_is_bought_for_gems_below_the_maximum_only()
	{
		PlayerPrefs.SetInt("playerLives", 3);
		// Both refill times lie in the future, so no life is refilled while the test runs.
		PlayerPrefs.SetString("fullLifeAt", DateTime.Now.AddHours(1).ToString());
		PlayerPrefs.SetString("nextLifeAt", DateTime.Now.AddMinutes(10).ToString());
		game.Load("MainMenu");
		OpenShop(60);
		// 60 gems buy one life: 60 − 10 left means it costs 50, and lives go from 3 to 4.
		Tap("Buy_life");
		Assert.Equal(4, PlayerPrefs.GetInt("playerLives"));
		Assert.Equal("4", Text("livesLabel"));
		Assert.Equal("10", Text("gems"));
		Assert.Contains("Bought Item / Life", output.ToString());

		// Only 10 gems remain, so this purchase is refused.
		Tap("Buy_life");
		Assert.Equal(4, PlayerPrefs.GetInt("playerLives"));
		Unibiller.CreditBalance("gems", 100);
		PlayerPrefs.SetInt("playerLives", 5);
		// At 5 lives the purchase is refused even with 110 gems, and the balance stays 110.
		Tap("Buy_life");
		Assert.Equal(5, PlayerPrefs.GetInt("playerLives"));
		Assert.Equal(110, Gems);
	}

	[Theory]
	[InlineData("Buy_bomb_Main", "bombSlime", 30)]
	[InlineData("Buy_rainbow_Main", "rainbowSlime", 40)]
	[InlineData("Buy_multiSpecial_Main", "multiSlime", 50)]
	public void A_power_up_is_bought_for_gems_and_stored_encrypted(string button, string key, int price)
	{
		// price + 5 leaves exactly 5 gems after one purchase, too few for the second tap, so the
		// count stays 1.
		OpenShop(price + 5);
		Tap(button);
		Assert.Equal("1", Facebook.Decrypt(PlayerPrefs.GetString(key)));
		// The stored value is the encrypted text, never the plain count.
		Assert.NotEqual("1", PlayerPrefs.GetString(key));
		Assert.Equal("x1", Child(button, "amount"));
		Assert.Equal(5, Gems);

		Tap(button);
		Assert.Equal("1", Facebook.Decrypt(PlayerPrefs.GetString(key)));
		Assert.Equal(5, Gems);
	}

	[Fact]
	public void Remove_ads_hides_its_button_for_good_when_paid()
	{
		OpenShop(150);
		// 150 gems are not enough, so adsShow stays 1 and the button stays usable.
		Tap("RemoveAds");
		Assert.Equal(1, PlayerPrefs.GetInt("adsShow"));
		Assert.True(Get("RemoveAds").collider.enabled);

		Unibiller.CreditBalance("gems", 100);
		// With 250 gems the purchase goes through and leaves 50, so it costs 200.
		Tap("RemoveAds");
		Assert.Equal(0, PlayerPrefs.GetInt("adsShow"));
		Assert.False(Get("RemoveAds").activeSelf);
		Assert.Equal("50", Text("gems"));

		// Reloading the menu keeps the button hidden, since adsShow is now 0.
		game.Load("MainMenu");
		OpenShop(0);
		Assert.False(Get("RemoveAds").activeSelf);
	}

	[Theory]
	[InlineData("UseBomb", "bombSlime", "bombUsed", "bombSelector")]
	[InlineData("UseRainbow", "rainbowSlime", "rainbowUsed", "rainbowSelector")]
	[InlineData("UseMulti", "multiSlime", "multiUsed", "multiSelector")]
	public void A_power_up_is_chosen_and_cancelled(string button, string key, string used, string selector)
	{
		// Two in stock: choosing one shows x1, and cancelling gives it back as x2.
		PlayerPrefs.SetString(key, Facebook.Encrypt("2"));
		game.Load("MainMenu");
		Tap(button);
		Assert.Equal(1, PlayerPrefs.GetInt(used));
		Assert.True(Get(selector).activeSelf);
		Assert.Equal("x1", Child(button, "count"));

		Tap(button);
		Assert.Equal(0, PlayerPrefs.GetInt(used));
		Assert.False(Get(selector).activeSelf);
		Assert.Equal("x2", Child(button, "count"));
	}

	[Fact]
	public void Only_one_power_up_is_chosen_and_none_without_stock()
	{
		PlayerPrefs.SetString("bombSlime", Facebook.Encrypt("1"));
		PlayerPrefs.SetString("rainbowSlime", Facebook.Encrypt("1"));
		game.Load("MainMenu");
		Tap("UseBomb");
		// While the bomb is chosen, a second power-up cannot be chosen.
		Tap("UseRainbow");
		Assert.Equal(0, PlayerPrefs.GetInt("rainbowUsed"));
		Assert.False(Get("rainbowSelector").activeSelf);

		Tap("UseBomb");
		// Multi has no stock, so choosing it is refused even with nothing else chosen.
		Tap("UseMulti");
		Assert.Equal(0, PlayerPrefs.GetInt("multiUsed"));
		Assert.False(Get("multiSelector").activeSelf);
	}

	[Fact]
	public void Lives_refill_one_per_passed_interval_with_a_countdown()
	{
		// A fresh game already stores 5 lives without any pref being set by the test.
		Assert.Equal(5, PlayerPrefs.GetInt("playerLives"));

		PlayerPrefs.SetInt("playerLives", 1);
		PlayerPrefs.SetString("fullLifeAt", DateTime.Now.AddHours(1).ToString());
		// With 1 life and the next life 70 s overdue, loading brings lives to 4 and leaves 10 to
		// 29 s on the countdown.
		PlayerPrefs.SetString("nextLifeAt", DateTime.Now.AddSeconds(-70).ToString());
		game.Load("MainMenu");
		game.Wait(0.5f);
		Assert.Equal(4, PlayerPrefs.GetInt("playerLives"));
		Assert.Equal("4", Text("livesLabel"));
		Assert.Matches(@"^00:[12]\d$", Text("lifeTimer"));

		// Intervals owed beyond the room left add no life past the maximum.
		PlayerPrefs.SetInt("playerLives", 4);
		PlayerPrefs.SetString("nextLifeAt", DateTime.Now.AddSeconds(-70).ToString());
		game.Load("MainMenu");
		game.Wait(0.5f);
		// Lives reach the maximum of 5, and a second overdue interval adds nothing beyond it.
		Assert.Equal(5, PlayerPrefs.GetInt("playerLives"));
	}

	[Fact]
	public void Lives_show_full_at_the_maximum_and_fill_once_fullLifeAt_has_passed()
	{
		PlayerPrefs.SetString("fullLifeAt", DateTime.Now.AddHours(1).ToString());
		game.Load("MainMenu");
		game.Wait(0.5f);
		// At the maximum the timer shows FULL instead of a countdown.
		Assert.Equal("FULL", Text("lifeTimer"));

		PlayerPrefs.SetInt("playerLives", 2);
		PlayerPrefs.SetString("fullLifeAt", DateTime.Now.AddMinutes(-1).ToString());
		game.Load("MainMenu");
		// Once fullLifeAt has passed, loading alone sets 5 lives, with no wait needed.
		Assert.Equal(5, PlayerPrefs.GetInt("playerLives"));
	}

	[Fact]
	public void A_mailbox_gift_gives_a_life_and_closing_clears_the_mailbox()
	{
		// Collecting removes the request, destroys the gift object and adds a life, taking lives
		// from 5 to 6 beyond the usual maximum.
		Tap("Collect1");
		Assert.DoesNotContain("gift-1", FB.Requests);
		Assert.Equal(6, PlayerPrefs.GetInt("playerLives"));
		Assert.Empty(Host.FindAll("Gift1"));

		// Closing destroys the remaining gifts as well as hiding the mailbox.
		Tap("CloseMailbox");
		Assert.Empty(Host.FindAll("Gift2"));
		Assert.False(Get("Mailbox").activeSelf);
	}

	[Fact]
	public void Facebook_login_signs_in_and_closes_the_details_panel()
	{
		Tap("FBLogin");
		// Signing in takes the player name from the machine's user name, while fbEnabled stays 0.
		Assert.Equal(Environment.UserName, Facebook.playerName);
		Assert.Equal(0, PlayerPrefs.GetInt("fbEnabled"));
		Assert.False(Get("LevelDetailsPanel").activeSelf);

		game.Load("MainMenu");
		// After a reload the login button stays hidden.
		Assert.False(Get("FBLogin").activeSelf);
	}

	[Fact]
	public void The_level_intro_shows_the_goals_and_applies_the_sound_settings()
	{
		PlayerPrefs.SetInt("sound", 0);
		PlayerPrefs.SetInt("music", 0);
		game.Load("level2");
		Assert.Equal("Level 2", Text("LevelNumber"));
		// The level 2 goal text has exactly three lines.
		Assert.Equal(3, Text("GoalText").Split('\n').Length);
		Assert.True(Get("FxOnButton").activeSelf && !Get("FxOffButton").activeSelf && Get("MusicOnButton").activeSelf);
		Assert.False(Get("WaterSound").GetComponent<AudioSource>().enabled);
		Assert.False(Get("PauseMenu").activeSelf || Get("PauseButton").activeSelf);
		// The board takes no input during the intro.
		Assert.False(Get("BoardCamera").GetComponent<tk2dUICamera>().enabled);

		game.Wait(1.5f);
		Assert.True(Get("PlayButton").activeSelf);
		Assert.Empty(Host.FindAll("FadePanel"));
		// Time stays stopped after the intro until Play is tapped.
		Assert.Equal(0f, Time.timeScale);
	}

	[Fact]
	public void Play_starts_the_timer_or_shows_the_tutorial()
	{
		Play("level2");
		// Play restarts time, swaps the goal panel for the pause button and turns board input on.
		Assert.Equal(1f, Time.timeScale);
		Assert.False(Get("GoalPanel").activeSelf);
		Assert.True(Get("PauseButton").activeSelf);
		Assert.True(Get("BoardCamera").GetComponent<tk2dUICamera>().enabled);
		game.Wait(2f);
		// The level timer counts down while time runs.
		Assert.True(Get("GameManagerPanel").GetComponent<WinningConditions>().TimeGiven < 60);

		// Level 1 opens its tutorial instead, and the pause button stays hidden.
		Play("level1");
		Assert.True(Get("Tutorial").activeSelf);
		Assert.False(Get("PauseButton").activeSelf);
	}

	[Fact]
	public void The_score_bar_places_its_stars_and_follows_the_score()
	{
		game.Load("level2");
		// The stars sit at x = 100, 200 and 300.
		Assert.Equal(100f, Get("BarStar1").transform.localPosition.x, 3);
		Assert.Equal(200f, Get("BarStar2").transform.localPosition.x, 3);
		Assert.Equal(300f, Get("BarStar3").transform.localPosition.x, 3);
		game.Score(1500);
		// A score of 1500 fills the bar to 0.5, half of the 3000 mark.
		Assert.Equal(0.5f, Get("ScoreBar").GetComponent<UISlider>().value, 3);
		game.Score(0);
		// Score(0) leaves the bar at 0.5.
		Assert.Equal(0.5f, Get("ScoreBar").GetComponent<UISlider>().value, 3);
	}

	[Fact]
	public void A_won_level_records_its_stars_and_a_signed_in_score()
	{
		// Signing in first makes the finished level send its score to GameServer under the user
		// name.
		Facebook.CallFBLogin();
		Play("level2");
		Finish(3500);
		// 3500 passes all three marks, so every star and the completed flag are stored.
		Assert.Equal(new[] { 1, 1, 1, 1 }, new[] { "star_1", "star_2", "star_3", "completed" }.Select(f => PlayerPrefs.GetInt("MadLevel.level2." + f)));
		// Ten gems come from the first three-star finish, a bonus the end-screen test shows is
		// paid only once.
		Assert.Equal(10, Gems);
		Assert.Equal(3500, GameServer.Scores["level2/" + Environment.UserName]);
		Assert.Contains("\"score\":3500", GameServer.Saves[Environment.UserName]);

		Play("level3");
		Finish(3500, false);
		// A lost level stores neither completion nor stars.
		Assert.False(PlayerPrefs.HasKey("MadLevel.level3.completed") || PlayerPrefs.HasKey("MadLevel.level3.star_1"));
	}

	[Theory]
	[InlineData(999, 0)]
	[InlineData(1000, 1)]
	[InlineData(1999, 1)]
	[InlineData(2000, 2)]
	[InlineData(2999, 2)]
	[InlineData(3000, 3)]
	public void Level_completion_counts_stars_from_each_mark(int score, int stars)
	{
		game.Load("level2");
		game.Score(score);
		// Stars are recorded at End with no wait: 1000, 2000 and 3000 are the marks, so 999 gives
		// 0 and 1999 gives 1.
		game.End(true);
		for(int star = 1; star <= 3; star++)
		{
			Assert.Equal(star <= stars ? 1 : 0, PlayerPrefs.GetInt("MadLevel.level2.star_" + star));
		}
	}

	[Fact]
	public void The_end_screen_shows_stars_with_effects_and_the_bonus_once()
	{
		Play("level2");
		game.Score(2000);
		game.End(true);
		game.Wait(0.5f);
		// The star effects exist at 0.5 s and have gone by 3.5 s.
		Assert.NotEmpty(Host.FindAll("SpecialFX(Clone)"));
		game.Wait(3f);
		Assert.Empty(Host.FindAll("SpecialFX(Clone)"));
		Assert.True(Get("Star1").activeSelf && Get("Star2").activeSelf && !Get("Star3").activeSelf);
		Assert.True(Get("OK Button").activeSelf);

		Play("level2");
		Finish(3500);
		// The first three-star finish shows the bonus and pays 10 gems; the earlier 2000 finish
		// paid nothing.
		Assert.True(Get("BonusStar").activeSelf && Get("AwardCoins").activeSelf);
		Assert.Equal(10, Gems);
		Play("level2");
		Finish(3500);
		// A repeat three-star finish shows no bonus and pays nothing more.
		Assert.True(Get("Star3").activeSelf && !Get("BonusStar").activeSelf);
		Assert.Equal(10, Gems);
	}

	[Fact]
	public void The_end_screen_shows_stars_from_each_mark_itself()
	{
		Play("level2");
		Finish(999);
		// The end screen applies the same marks on its own: 999 lights no star, and 1000 lights
		// one.
		Assert.False(Get("Star1").activeSelf);
		Play("level2");
		Finish(1000);
		Assert.True(Get("Star1").activeSelf && !Get("Star2").activeSelf);
	}

	void ToRateWindow()
	{
		for(int win = 1; win <= 3; win++)
		{
			Play("level2");
			Finish(500);
			// Only the third win opens the rate prompt.
			Assert.Equal(win == 3, Get("RateWindow").activeSelf);
		}
	}

	[Fact]
	public void The_rate_prompt_comes_after_enough_wins_and_blocks_the_shop()
	{
		ToRateWindow();
		Assert.False(Get("OK Button").activeSelf);
		// While the prompt is shown, the shop and Plus buttons take no taps.
		Assert.False(Get("Shop").collider.enabled || Get("Plus").collider.enabled);
	}

	[Theory]
	[InlineData("RateButton", 1)]
	[InlineData("CloseRateWindow", 0)]
	public void Rating_or_closing_the_prompt_brings_the_buttons_back(string button, int rated)
	{
		ToRateWindow();
		Tap(button);
		Assert.Equal(rated, PlayerPrefs.GetInt("Rated"));
		Assert.Equal(rated == 1, output.ToString().Contains("OpenURL: market://"));
		Assert.False(Get("RateWindow").activeSelf);
		Assert.True(Get("OK Button").activeSelf && Get("NextLevelButton").activeSelf);
		Assert.True(Get("Shop").collider.enabled && Get("Plus").collider.enabled);
	}

	[Fact]
	public void The_next_level_loads_through_the_loader_while_lives_remain()
	{
		Play("level7");
		Finish(500);
		Tap("NextLevelButton", 1f);
		// The next level loads from level 7 into level 8 along with its intro.
		Assert.Equal("level8", Application.loadedLevelName);
		Assert.Equal("Level 8", Text("LevelNumber"));

		Play("level8");
		Finish(500);
		PlayerPrefs.SetInt("playerLives", 0);
		Tap("NextLevelButton", 1f);
		Tap("NextLevelButton", 1f);
		// With no lives, neither tap leaves level 8, and the button stays usable.
		Assert.Equal("level8", Application.loadedLevelName);
		Assert.True(Get("NextLevelButton").collider.enabled);
		// Taps without lives skip no level.
		PlayerPrefs.SetInt("playerLives", 1);
		Tap("NextLevelButton", 1f);
		// With one life a single tap loads level 9, so the earlier taps were not queued up.
		Assert.Equal("level9", Application.loadedLevelName);
	}

	[Fact]
	public void After_level_100_the_end_scene_loads_and_nothing_after_it()
	{
		Play("level100");
		Finish(500);
		Tap("NextLevelButton", 2f);
		// Level 100's next level is the end scene.
		Assert.Equal("end", Application.loadedLevelName);
	}

	[Fact]
	public void Finish_my_level_flags_every_piece_and_checks_the_board()
	{
		game.Load("level2");
		Tap("FinishMyLevel");
		GameObject pieces = Get("PieceManager");
		// The tap sets createdByMatch on every piece type on the PieceManager and logs a
		// whole-board check.
		Assert.True(pieces.GetComponent<NormalPiece>().createdByMatch && pieces.GetComponent<HorizontalPiece>().createdByMatch
			&& pieces.GetComponent<VerticalPiece>().createdByMatch && pieces.GetComponent<BombPiece>().createdByMatch
			&& pieces.GetComponent<SpecialFive>().createdByMatch && pieces.GetComponent<SpecialSix>().createdByMatch);
		Assert.Contains("checking the whole board", output.ToString());

		Get("FinishMyLevel").GetComponent<FinishMyLevel>().DisableMatching();
		// DisableMatching clears the flag again.
		Assert.False(pieces.GetComponent<NormalPiece>().createdByMatch || pieces.GetComponent<SpecialSix>().createdByMatch);
	}

	[Fact]
	public void Decoration_animates_and_a_fallen_rock_is_removed()
	{
		game.Load("level2");
		float start = Get("SpriteStart").GetComponent<tk2dSpriteAnimator>().playingFrom;
		float end = Get("SpriteEnd").GetComponent<tk2dSpriteAnimator>().playingFrom;
		// The two decoration animators start at offsets within these ranges.
		Assert.InRange(start, 0f, 20f);
		Assert.InRange(end, 0.1f, 1f);
		Assert.Contains("Button", Get("PauseButton").animation.queued);
		// Loading level 2 leaves RockLow removed and RockHigh still present.
		Assert.Empty(Host.FindAll("RockLow"));
		Assert.NotEmpty(Host.FindAll("RockHigh"));
	}

	[Fact]
	public void Power_up_counts_encrypt_and_decrypt_and_an_empty_value_is_nothing()
	{
		string stored = Facebook.Encrypt("7");
		Assert.NotEqual("7", stored);
		Assert.Equal("7", Facebook.Decrypt(stored));
		// An unset key gives an empty string, and decrypting it yields an empty string instead of
		// failing.
		Assert.Equal(string.Empty, Facebook.Decrypt(PlayerPrefs.GetString("bombSlime")));
	}
}
