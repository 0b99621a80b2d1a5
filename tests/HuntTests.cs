/*
 * Drives hunt levels through the Player base class: Hunt starts a fresh run from the main menu,
 * saves the animal and level in PlayerPrefs, runs one Engine frame and then plays the given lines.
 * The tests then read the printed output, PlayerPrefs and scene objects to check target counts,
 * timers, panels, rewards and ads. Later calls to Play continue the same run, so each step in a
 * test depends on the state left by the steps before it.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class HuntTests : Player
{
	/// <summary>A new run with the animal and level saved as the level screen saves them, then the hunt.</summary>
	static string Hunt(int animal, int level, params string[] lines)
	{
		// The output of Start is dropped, so Hunt returns only what the hunt lines printed.
		Start();
		PlayerPrefs.SetInt("cur", animal);
		PlayerPrefs.SetInt("SelectLevel", level);
		Engine.pending = "lvelno_5";
		Engine.Frame();
		return Play(lines);
	}

	static string Shown(string name)
	{
		return GameObject.Find(name).GetComponent<Text>().text;
	}

	[Fact]
	public void AnimalAndLevelSetTheTargetTimeAndHerd()
	{
		string shown = Hunt(1, 7, "look");
		Assert.Contains("lvlhint text \"Kill 6 Bear in 100 seconds\"", shown);
		// Range(3, 6) yields Bear3 through Bear8, and the Where keeps only the names that
		// GameObject.Find returns a live object for. Of Bear0 to Bear10, exactly those six must
		// exist, which matches the six in the hint.
		Assert.Equal(Enumerable.Range(3, 6).Select(i => "Bear" + i), Enumerable.Range(0, 11).Select(i => "Bear" + i).Where(name => GameObject.Find(name)));
		Assert.Equal("(0.0, 1.0, 0.0)", GameObject.Find("Player").transform.position.ToString());
		Assert.Contains("gizmo sphere RGBA(1.000, 0.920, 0.016, 1.000) (2.0, 0.0, 30.0) 0.25", shown);
		shown = Hunt(6, 0, "look");
		Assert.Contains("lvlhint text \"Kill 2 Gazelle in 40 seconds\"", shown);
		Assert.Contains("  Gazelle19\n", shown);
		Assert.Equal("(40.0, 1.0, 0.0)", GameObject.Find("Player").transform.position.ToString());
		Assert.Equal(110, GameObject.Find("Player").transform.eulerAngles.y);
	}

	[Fact]
	public void HintShowsThreeSecondsThenTheTimerRuns()
	{
		// At 2.9 seconds the hint is still up, and 0.2 seconds later it is gone. The timer reads
		// 00:29 just after it starts and 00:28 one second later.
		Assert.Contains("lvlhint", Hunt(2, 0, "wait 2.9", "look"));
		string shown = Play("wait 0.2", "look");
		Assert.DoesNotContain("lvlhint", shown);
		Assert.Contains("time text \"00:29\"", shown);
		Assert.Contains("target text \"0/2\"", shown);
		Play("wait 1");
		Assert.Equal("00:28", Shown("time"));
	}

	[Fact]
	public void TimeUpShowsGameOverWithAlternatingAds()
	{
		// Setting switchAds to 0 first fixes which ad kind comes first, so the first game over and
		// the one after retry show different ads.
		GameManager.switchAds = 0;
		string shown = Hunt(3, 0, "wait 32", "look");
		// At 32 seconds the run is not over yet, and by 33.1 it is; the pause button is hidden
		// once the game-over menu is up.
		Assert.DoesNotContain("MenuGameOver", shown);
		shown = Play("wait 1.1", "look");
		Assert.Contains("ad shown: AdMob interstitial", shown);
		Assert.Contains("  MenuGameOver", shown);
		Assert.DoesNotContain("pause button", shown);
		shown = Play("click retry", "wait 33.1");
		Assert.Contains("ad shown: Unity Ads video", shown);
		Assert.DoesNotContain("AdMob", shown);
	}

	[Fact]
	public void KillsCompleteTheLevelOnce()
	{
		// The second tap lands on the already killed Stag0 and does not count again, so the target
		// reads 1/2.
		Hunt(2, 0, "wait 3.1", "tap Stag0", "tap Stag0");
		Assert.Equal("1/2", Shown("target"));
		Assert.DoesNotContain("MenuLevelComplete", Play("tap Stag1", "wait 2.9", "look"));
		// The start cash of 1000 plus a win reward of 250 makes 1250, and winning level 0 sets
		// level_2_1 to 1.
		Assert.Contains("  MenuLevelComplete", Play("wait 0.2", "wait 3", "look"));
		Assert.Equal(1250, PlayerPrefs.GetInt("TotalCoins"));
		Assert.Equal(1, PlayerPrefs.GetInt("level_2_1"));
		// With SelectLevel at 9, the retry plays that level, and its six stags pay another 250 to
		// reach 1500 but write no level_2_10 key.
		PlayerPrefs.SetInt("SelectLevel", 9);
		Play("click retry", "wait 3.1", "tap Stag0", "tap Stag1", "tap Stag2", "tap Stag3", "tap Stag4", "tap Stag5", "wait 3.1");
		Assert.Equal(1500, PlayerPrefs.GetInt("TotalCoins"));
		Assert.DoesNotContain("level_2_10", PlayerPrefs.values.Keys);
		// After waiting 30 seconds, the kills land just before the timer ends, and the following
		// 3.1 seconds pass its end. The level still completes and no game over follows.
		string shown = Hunt(2, 0, "wait 30", "tap Stag0", "tap Stag1", "wait 3.1", "look");
		Assert.Contains("  MenuLevelComplete", shown);
		Assert.DoesNotContain("MenuGameOver", shown);
	}

	[Fact]
	public void PauseStopsTheTimerUntilResume()
	{
		string shown = Hunt(2, 0, "wait 3.1", "click pause", "look");
		Assert.Contains("ad shown:", shown);
		Assert.Contains("  MenuPause", shown);
		Assert.DoesNotContain("ActionCam", shown);
		// While paused, the time label stays the same across a 2 second wait.
		string time = Shown("time");
		Play("wait 2");
		Assert.Equal(time, Shown("time"));
		Assert.Contains("ActionCam", Play("click resume", "wait 2", "look"));
		Assert.NotEqual(time, Shown("time"));
	}

	[Fact]
	public void PanelButtonsMoveOnRetryOrLeave()
	{
		Hunt(2, 0, "wait 3.1", "tap Stag0", "tap Stag1", "wait 3.1");
		Assert.Contains("Kill 3 Stag in 45 seconds", Play("click next", "look"));
		// Next advances SelectLevel from 0 to 1, and the hint for level 1 asks for three stags in
		// 45 seconds.
		Assert.Equal(1, PlayerPrefs.GetInt("SelectLevel"));
		string shown = Play("wait 3.1", "click pause", "click retry", "look");
		Assert.Contains("Kill 3 Stag in 45 seconds", shown);
		Assert.DoesNotContain("MenuPause", shown);
		Assert.Contains("scene MainMenu", Play("click pause", "click main", "look"));
		// Leaving from the pause menu to the main menu must put timeScale back to 1.
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void BackOpensTheExitDialog()
	{
		string shown = Hunt(2, 0, "wait 3.1", "key Escape", "look");
		Assert.Contains("cancel texture cancel0", shown);
		Assert.DoesNotContain("  hud", shown);
		Assert.Contains("rate texture rate1", Play("send rate OnMouseEnter", "look"));
		Assert.Contains("rate texture rate0", Play("send rate OnMouseExit", "look"));
		// A raw touch that begins at the centre of the rate button's pixelInset highlights the
		// button just as the mouse hover does.
		Engine.touches = new[] { new Touch { phase = TouchPhase.Began, position = GameObject.Find("rate").GetComponent<GUITexture>().pixelInset.center } };
		Engine.Frame();
		Assert.Contains("rate texture rate1", Play("look"));
		Assert.Contains("open URL https://play.google.com/store/apps/details?id=com.soldavia", Play("tap rate", "look"));
		// Once the link has opened, the button returns to its normal texture.
		Assert.Contains("rate texture rate0", Play("look"));
		Assert.Contains("  hud", Play("tap cancel", "look"));
		Assert.EndsWith("quit\n", Play("key Escape", "tap quit"));
		Assert.Equal(0, PlayerPrefs.values["Admob Start"]);
	}

	[Fact]
	public void RewardPlayerGivesFifteenSecondsMore()
	{
		Hunt(2, 0, "wait 3.1");
		float before = GameManager.gameTime;
		// Setting is_Timeup by hand stands in for the timer running out before the reward is sent.
		GameManager.is_Timeup = true;
		Play("send GameManager RewardPlayer");
		// The range allows for a frame's worth of time passing after the 15 seconds are added.
		Assert.InRange(GameManager.gameTime - before, 14.9f, 15f);
		Assert.False(GameManager.is_Timeup);
		Assert.Equal("(5.0, 2.0, -15.0)", GameObject.Find("Player").transform.position.ToString());
	}
}
