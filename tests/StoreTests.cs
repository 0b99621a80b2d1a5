/*
 * Exercises the gun store and shop from a fresh run. Guns are shown one at a time with their price
 * and stats, and buying spends TotalCoins. A rewarded video pays 100, and the tests also check the
 * scene changes. Purchases are kept in the isWeapon<n>Purchased prefs and the selected gun in Gun.
 */
using UnityEngine;
using Xunit;

public class StoreTests : Player
{
	[Fact]
	public void BrowsingShowsOneGunWithItsStats()
	{
		Start("click GunStore");
		PlayerPrefs.SetInt("isWeapon1Purchased", 1);
		// Leaving and reopening the store makes it read the purchase flag set just above, so Gun1
		// reads Purchased.
		string shown = Play("click Back", "click GunStore", "click Gun2", "look");
		Assert.Contains("  Weapon2\n", shown);
		Assert.DoesNotContain("  Weapon0\n", shown);
		Assert.Contains("Price2 text \"500\"", shown);
		Assert.DoesNotContain("Price0 text", shown);
		Assert.Contains("power slider 0.4", shown);
		Assert.Contains("Stability slider 0.5", shown);
		Assert.Contains("Gun0 text \"Free\"", shown);
		Assert.Contains("Gun1 text \"Purchased\"", shown);
		Assert.Contains("Gun3 text \"800\"", shown);
		Assert.Equal(0, PlayerPrefs.GetInt("Gun"));
		// An unowned gun is shown but not selected: clicking Gun2 left Gun at 0, while the owned
		// Gun1 and the free Gun0 set it.
		Play("click Gun1");
		Assert.Equal(1, PlayerPrefs.GetInt("Gun"));
		Play("click Gun0");
		Assert.Equal(0, PlayerPrefs.GetInt("Gun"));
	}

	[Fact]
	public void BuyingTakesThePriceOrAsksForAVideo()
	{
		string shown = Start("click GunStore", "click Gun2", "click Buy", "look");
		Assert.Contains("buyAlert text \"Buy Successfully!\"", shown);
		Assert.Contains("Gun2 text \"Purchased\"", shown);
		Assert.Equal(500, PlayerPrefs.GetInt("TotalCoins"));
		Assert.Equal(1, PlayerPrefs.GetInt("isWeapon2Purchased"));
		Assert.Contains("buyAlert text \"\"", Play("wait 1", "look"));
		// 1000 minus Gun2's price of 500 leaves 500. Gun6 costs more than that, so the buy fails,
		// a rewarded video plays and pays 100 to make 600, and the gun stays unbought.
		shown = Play("click Gun6", "click Buy", "look");
		Assert.Contains("buyAlert text \"Not Enough Cash!\"", shown);
		Assert.Contains("ad shown: Unity Ads rewardedVideo", shown);
		Assert.Equal(600, PlayerPrefs.GetInt("TotalCoins"));
		Assert.Equal(0, PlayerPrefs.GetInt("isWeapon6Purchased"));
	}

	[Fact]
	public void RewardedVideoPaysWhenFinishedAndFallsBack()
	{
		string shown = Start("click GunStore", "click Video", "look");
		Assert.Contains("TotalCoins text \"1100\"", shown);
		Assert.Contains("  Congratulation", shown);
		Assert.DoesNotContain("Congratulation", Play("click Close", "look"));
		// The next Video click finds no video ready and shows VideoNotAvailable for about three
		// seconds.
		Assert.Contains("  VideoNotAvailable", Play("click Video", "wait 2.9", "look"));
		Assert.DoesNotContain("VideoNotAvailable", Play("wait 0.2", "look"));
		// Once the other provider's reward video has been requested, Video plays that one instead,
		// and no coins are added here.
		Assert.Contains("ad shown: AdMob rewarded video", Play("send Admob RequestRewardBasedVideo", "click Video"));
		Assert.Equal(1100, PlayerPrefs.GetInt("TotalCoins"));
	}

	[Fact]
	public void StoresOpenFromTheMenuAndBackGoesHome()
	{
		string shown = Start("click GunStore", "look");
		Assert.Contains("ad shown: Heyzap video", shown);
		Assert.Contains("scene GunStore", shown);
		Assert.Contains("scene MainMenu", Play("click Back", "look"));
		// The spinner comes up between 0.3 and 0.5 seconds after Shop is clicked, and by then the
		// Shop scene has loaded.
		Assert.DoesNotContain("spinner", Play("click Shop", "wait 0.3"));
		shown = Play("wait 0.2", "look");
		Assert.Contains("spinner", shown);
		Assert.Contains("scene Shop", shown);
	}
}
