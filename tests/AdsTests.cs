/*
 * Checks the main scene's ad features through the Scene helper: the rewarded video button's coin
 * and countdown, the ad movie button, the publish checks that turn features on, and the sub menu
 * swap. Tests that need the ads call Scene.Until, which runs frames in real time until a wanted
 * line shows up in the captured console log. Expected labels are built from the language master
 * data through Lang. Saved play data survives only a restart made with keepPlayData.
 */
using System;
using System.Collections.Generic;
using jp.co.Fentatro.CQCommon.Common;
using jp.co.Fentatro.CQHandG.Game;
using jp.co.Fentatro.CQHandG.MasterData;
using Soomla.Store;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class AdsTests
{
	/// <summary>
	/// The ad manager's save key; the countdown test writes its timer under this full type name.
	/// </summary>
	static readonly string Key = typeof(ExAdsManager).FullName;

	/// <summary>
	/// Fills the master data's text for key with the arguments, so expected labels follow the
	/// language sheet instead of copies of it.
	/// </summary>
	static string Lang(string key, params object[] args)
	{
		return string.Format(SingletonMonoBehaviour<MasterDataManager>.Instance.Language.getText(key), args);
	}

	[Fact]
	public void TheRewardedVideoGivesACoinAndStartsACountdownKeptOverARestart()
	{
		Scene.StartWithAds();
		Assert.True(Scene.Get<Button>("TriggerAd").interactable);
		Assert.Equal(Lang("before_ad_movie_play"), Scene.Text("TriggerAdTime"));

		Scene.Click("TriggerAd");
		// The balance starts at zero because Scene.Start clears the store inventory, so one click
		// leaves exactly 1.
		Assert.Equal(1, StoreInventory.GetItemBalance(SoomlaAssets.CURRENCY_COINS_ITEM_ID));
		Assert.Equal(Lang("review_bonus_item_infomation", 1), Scene.Text("GiveBonusItemInfo(Clone)"));
		// Both texts are accepted because the wall clock can cross a second boundary between the
		// click and the read, which turns 05:00 into 04:59.
		string[] justNow = { Lang("after_ad_movie_play", "04", "59"), Lang("after_ad_movie_play", "05", "00") };
		Assert.False(Scene.Get<Button>("TriggerAd").interactable);
		Assert.Contains(Scene.Text("TriggerAdTime"), justNow);

		// The countdown is saved and read back by the next start.
		Scene.Start(keepPlayData: true);
		Assert.False(Scene.Get<Button>("TriggerAd").interactable);
		Assert.Contains(Scene.Text("TriggerAdTime"), justNow);
	}

	[Fact]
	public void TheAdMovieButtonPlaysTheVideoThatStartsTheBonus()
	{
		// Starts with ads, then keeps running real-time frames until the AdMovie object exists,
		// because that check answers on its own.
		Scene.Until(l => GameObject.Find("AdMovie") != null, Scene.StartWithAds());

		Assert.Contains("UnityAds video", Scene.Log(() => Scene.Click("AdMovie")));
		Assert.NotNull(GameObject.Find("BonusBanner"));
		Assert.Equal(3, Scene.Find("BonusCharacterHolder").transform.childCount);
		// This video does not start the rewarded countdown.
		Assert.True(Scene.Get<Button>("TriggerAd").interactable);
	}

	[Fact]
	public void ThePublishAnswerOneShowsTheAdMovieButtonAndStartsTheAds()
	{
		// log holds the start's output and every frame's output until AdMovie appears, so the init
		// lines can be searched in it.
		string log = Scene.Until(l => GameObject.Find("AdMovie") != null, Scene.StartWithAds());
		Assert.NotNull(GameObject.Find("AdMovie"));
		foreach (string ad in new[] { "AndC Init", "AMoAd Init", "UnityAds Init" })
		{
			Assert.Contains(ad, log);
		}
		// The banner waits for a boot that is not the first.
		Assert.DoesNotContain("AMoAd Show", log);

		// The restart keeps the play data, so it is a later boot. Frames run until a show line
		// appears, and that line must be the banner's.
		Assert.Contains("AMoAd Show Banner", Scene.Until(l => l.Contains("AMoAd Show"), Scene.Log(() => Scene.Start(keepPlayData: true))));
	}

	[Fact]
	public void TheSubMenuButtonSwapsTheSubMenuAndTheAdMenu()
	{
		Scene.Start();
		// Each click swaps which menu is active; GameObject.Find gives null for the inactive one.
		Scene.Click("SubMenuButton");
		Assert.NotNull(GameObject.Find("SubMenu"));
		Assert.Null(GameObject.Find("AdMenu"));

		Scene.Click("SubMenuButton");
		Assert.Null(GameObject.Find("SubMenu"));
		Assert.NotNull(GameObject.Find("AdMenu"));
	}

	// A timer saved 175 s ago: 125 s left, shown as 02:05 (a slow machine may lose a second).
	[Fact]
	public void TheCountdownIsTheIntervalLessTheSavedTimersAge()
	{
		// The timer is saved before the first frame, so the manager finds it in the play data when
		// it starts.
		Scene.Start(() => SingletonMonoBehaviour<PlayDataManager>.Instance.Save(Key, new Dictionary<string, object> {
			{ "adMoviePlayTimer", new GameTimer { time = DateTime.Now.AddSeconds(-175) } } }));

		Assert.InRange(Scene.Get<ExAdsManager>().GetMovieTriggerInterval(), 124, 125);
		Assert.False(Scene.Get<Button>("TriggerAd").interactable);
		Assert.Contains(Scene.Text("TriggerAdTime"), new[] { Lang("after_ad_movie_play", "02", "05"), Lang("after_ad_movie_play", "02", "04") });
	}

	// Any answer but 1, or none, leaves the feature of that check off: the ad movie button, or the
	// ads, and then the rewarded video gives no coin. Each check asks its own URL.
	[Theory]
	[InlineData("http://127.0.0.1:8642/", "http://127.0.0.1:8642/banner")]
	[InlineData("http://127.0.0.1:8642/admovie", "http://127.0.0.1:9/")]
	public void OtherOrFailedPublishAnswersLeaveTheirFeatureOff(string movieUrl, string bannerUrl)
	{
		// adsOn is true only in the first row, whose banner URL ends in banner. In that row the
		// movie check is the one expected to be reported off. In the second row the banner URL
		// cannot connect, so the banner check is reported off.
		bool adsOn = bannerUrl.EndsWith("banner");
		// Frames run until both the off report and the other feature's sign have been seen: the
		// init line in the first row, the AdMovie object in the second. This way both checks have
		// answered before the asserts.
		string log = Scene.Until(l => l.Contains("publish off") && (adsOn ? l.Contains("UnityAds Init") : GameObject.Find("AdMovie") != null),
			Scene.Log(() => Scene.Start(() =>
			{
				// The URLs are replaced on the master data before the first frame, so the checks
				// ask these instead.
				var system = (GameSystemMaster)SingletonMonoBehaviour<MasterDataManager>.Instance.GameSystem;
				system.adMovieEnableCheckUrl = movieUrl;
				system.bannerEnableCheckUrl = bannerUrl;
			})));
		Assert.Contains("publish off: " + (adsOn ? movieUrl : bannerUrl), log);
		Assert.Equal(adsOn, log.Contains("UnityAds Init"));
		Assert.Equal(!adsOn, GameObject.Find("AdMovie") != null);

		// Scene.Click asserts the button is interactable, so it can be clicked in both rows; it
		// adds a coin only while the ads are on.
		Scene.Click("TriggerAd");
		Assert.Equal(adsOn ? 1 : 0, StoreInventory.GetItemBalance(SoomlaAssets.CURRENCY_COINS_ITEM_ID));
	}
}
