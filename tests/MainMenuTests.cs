/*
 * Checks the main menu from a fresh run by matching printed output. It covers the first-start cash
 * and settings, the setting and exit panels, the music and sound toggles saved to PlayerPrefs, and
 * the three link buttons.
 */
using UnityEngine;
using Xunit;

public class MainMenuTests : Player
{
	[Fact]
	public void FirstStartGrantsCashOnceAndTriesAnAd()
	{
		string shown = Start("look");
		Assert.Contains("Cash text \"1000\"", shown);
		Assert.Contains("sound Musix: play", shown);
		Assert.Contains("ad shown: Unity Ads video", shown);
		Assert.Equal(1, PlayerPrefs.GetInt("music"));
		Assert.Equal(1, PlayerPrefs.GetInt("sound"));
		PlayerPrefs.SetInt("TotalCoins", 300);
		// The Cash label is read again when the menu comes back, so the 300 written to TotalCoins
		// shows after Hunt and Back.
		Assert.Contains("Cash text \"300\"", Play("click Hunt", "click Back", "look"));
	}

	[Fact]
	public void SettingAndExitDialogSwapThePanels()
	{
		string shown = Start("click Setting", "look");
		Assert.Contains("Music on", shown);
		Assert.DoesNotContain("Hunt button", shown);
		Assert.Contains("Hunt button", Play("click backSetting", "look"));
		shown = Play("key Escape", "look");
		Assert.Contains("Yes button", shown);
		Assert.DoesNotContain("Hunt button", shown);
		Assert.Contains("Hunt button", Play("click No", "look"));
		// Yes quits the game, so quit is the last thing printed and Engine.quit is set.
		Assert.EndsWith("quit\n", Play("key Escape", "click Yes"));
		Assert.True(Engine.quit);
	}

	[Fact]
	public void TogglesSaveTheSettingsAndPlayByThem()
	{
		Start("click Setting");
		Assert.Contains("sound Musix: pause", Play("click Music"));
		Assert.Equal(0, PlayerPrefs.GetInt("music"));
		Assert.Contains("sound Musix: play", Play("click Music"));
		Assert.Equal(1, PlayerPrefs.GetInt("music"));
		// The click sound plays on the press that turns sound off, but not on the press that turns
		// it back on.
		Assert.Contains("sound Click: play", Play("click Sound"));
		Assert.Equal(0, PlayerPrefs.GetInt("sound"));
		Assert.DoesNotContain("sound Click", Play("click Sound"));
		Assert.Equal(1, PlayerPrefs.GetInt("sound"));
	}

	[Fact]
	public void LinksOpenTheirPages()
	{
		string shown = Start("click Privacy", "click Rate", "click More");
		Assert.Contains("open URL https://docs.example/privacy-policy", shown);
		Assert.Contains("open URL https://play.google.com/store/apps/details?id=com.samplepublisher", shown);
		Assert.Contains("open URL https://play.google.com/store/apps/developer?id=Sample%20Publisher", shown);
	}
}
