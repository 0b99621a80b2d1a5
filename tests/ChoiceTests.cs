/*
 * Plays the game through typed command lines, begun with Start and continued with Play, and checks
 * the printed output and the saved PlayerPrefs. The tests cover animal picks from the main menu
 * and the gallery, with the ads and saved choice they cause, the gallery's response to the music
 * and sound settings, and the level map's locked levels, loading delay and scene changes.
 */
using UnityEngine;
using Xunit;

public class ChoiceTests : Player
{
	[Fact]
	public void AnimalButtonsSaveTheChoiceWithAnAdEveryThirdPick()
	{
		// isAD is a static field that outlives a run, so it is set before the first pick.
		MainMenuManager.isAD = 0;
		Assert.Contains("ad shown:", Start("click Hunt", "click Boar"));
		Assert.Equal(3, PlayerPrefs.GetInt("cur"));
		Assert.Equal("Boar", PlayerPrefs.values["SelectAnimal"]);
		Assert.Contains("scene MapView", Play("look"));
		Assert.DoesNotContain("ad shown:", Play("click Back", "click Stag", "click Back", "click Hyena"));
		Assert.Equal(8, PlayerPrefs.GetInt("cur"));
		Assert.Contains("ad shown:", Play("click Back", "click Rhino"));
		Assert.Contains("scene MainMenu", Play("click Back", "click Back", "look"));
	}

	[Fact]
	public void GalleryTilesPickTheAnimalAndFollowTheSettings()
	{
		string shown = Start("click Hunt", "look");
		Assert.Contains("sound MenuMusic: play", shown);
		Assert.Contains("Tile1 texture lit1", shown);
		Assert.Contains("Tile3 texture plain3", shown);
		Assert.Equal(1, PlayerPrefs.GetInt("first"));
		shown = Play("tap Tile3", "look");
		Assert.Contains("sound Tile3: one shot click", shown);
		Assert.Contains("scene MapView", shown);
		Assert.Equal(3, Gallary.cur_animal);
		Assert.Equal(3, PlayerPrefs.GetInt("cur"));
		Assert.Equal("Boar", PlayerPrefs.values["SelectAnimal"]);
		PlayerPrefs.SetInt("music", 0);
		PlayerPrefs.SetInt("sound", 0);
		shown = Play("click Back", "look");
		Assert.Contains("sound MenuMusic: stop", shown);
		Assert.Contains("Tile3 texture lit3", shown);
		Assert.Contains("Tile1 texture plain1", shown);
		Assert.DoesNotContain("one shot", Play("tap Tile2"));
		Assert.Equal(2, PlayerPrefs.GetInt("cur"));
	}

	[Fact]
	public void LevelMapOpensUnlockedLevelsOnly()
	{
		Start("click Hunt");
		// Wolf is animal 4, so this key opens its Level2 while Level1 stays locked.
		PlayerPrefs.SetInt("level_4_2", 1);
		string shown = Play("click Wolf", "look");
		Assert.Contains("Level0 button", shown);
		Assert.Contains("Level1 locked button", shown);
		Assert.Contains("Level2 button", shown);
		Assert.Contains("scene MapView", Play("click Level1", "wait 4", "look"));
		Assert.Contains("WolfLoading", Play("click Level2", "look"));
		Assert.Equal(2, PlayerPrefs.GetInt("SelectLevel"));
		// wait 1.9 is 57 frames and wait 0.2 six more, so the interstitial shows between 1.9 and
		// 2.1 s after Level2 is clicked.
		Assert.DoesNotContain("AdMob interstitial", Play("wait 1.9"));
		Assert.Contains("ad shown: AdMob interstitial", Play("wait 0.2"));
		Assert.Contains("scene lvelno_3", Play("wait 1", "look"));
		Assert.Contains("scene Gallary", Play("click pause", "click main", "click Hunt", "click Bear", "click Back", "look"));
		// wait 3.1 runs 93 frames, past the loader's 3-second delay.
		Assert.Contains("scene lvelno_5", Play("click Bear", "click Level0", "wait 3.1", "look"));
	}
}
