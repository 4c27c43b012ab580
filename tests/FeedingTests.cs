/*
 * Checks feeding through the food buttons: the exp each food adds, the cut-in it starts, how long
 * the menu stays locked, and what a full gauge leads to. Below level 7 that is the level-up
 * sequence, at 7 the route choice, and at 8 the clearing of the route. At starts the scene at a
 * level and route with the gauge a given amount short of full, so that one food can fill it. Close
 * closes a popup and runs a frame. Stages counts StageHolder's children, and several tests follow
 * it as the info popups are closed in turn. Suspended reads the item manager's isSuspended through
 * MainScene.Get.
 */
using jp.co.Fentatro.CQCommon.Common;
using jp.co.Fentatro.CQCommon.Game;
using jp.co.Fentatro.CQCommon.UI;
using jp.co.Fentatro.CQHandG.Game;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using Route = jp.co.Fentatro.CQCommon.Game.StoryRouteManager.Route;

public class FeedingTests
{
	static GameLevelManager Lm => SingletonMonoBehaviour<GameLevelManager>.Instance;
	static StoryRouteManager Routes => SingletonMonoBehaviour<StoryRouteManager>.Instance;
	static ExpItemManager Items => SingletonMonoBehaviour<ExpItemManager>.Instance;

	// The scene at a level and route, its gauge `left` short of full.
	static void At(int level, int left, Route route = Route.Normal)
	{
		// The level and route are set before the first frame, so the scene runs at them from the
		// start.
		Scene.Start(() => { MainScene.Set(Lm, "level", level); Routes.SetRoute(route); });
		// At(6, 75) adds 75 - 75 = 0 at level 6, whose gauge holds 75, so a large food's 60 shows
		// as 60/75.
		Lm.AddExp(Lm.MaxExp - left);
		Scene.Get<ExpGauge>().Show();
	}

	static void Close(string popup)
	{
		Scene.Get<PopUpViewManager>(popup).Close();
		// The frame lets the close take effect before the next asserts.
		Host.Frame(Scene.Dt);
	}

	// The camera's background filters that are on.
	static string Filters(string camera)
	{
		string on = "";
		foreach (MonoBehaviour f in Scene.Find(camera).GetComponents<MonoBehaviour>())
		{
			// Name[17..] drops the 17-character prefix, so "CameraFilterPack_Color_GrayScale"
			// gives "Color_GrayScale"; the names of the enabled filters are joined with no
			// separator.
			on += f.enabled && f.GetType().Name.StartsWith("CameraFilterPack") ? f.GetType().Name[17..] : "";
		}
		return on;
	}

	static bool Suspended => (bool)MainScene.Get(Items, "isSuspended");

	static int Stages => Scene.Find("StageHolder").transform.childCount;

	[Fact]
	public void ASmallFoodFeedsWithTheSimpleCutinAndLocksTheMenuUntilItEnds()
	{
		Scene.StartWithAds();
		Items.smallExpItemStock = 1;
		// With a stock of 1 this tap uses the last food, so the log also has an ad show line.
		string log = Scene.Log(() => Scene.Click("SmallFood"));
		Assert.Contains("se_tap", log);
		Assert.Contains("AndC Show ItemCountZeroInst", log);
		// A small food adds 15 at level 1: from 0 to 15 of 30.
		Assert.Equal("Lv 1 15/30", Scene.Text("ExpGauge"));
		CutoinAnimation cutin = Scene.Get<CutoinAnimation>("CutinPanel");
		Assert.Equal((CutoinAnimation.EFFECT_ACTION.SIMPLE, 1), (cutin.effectAction, cutin.effectLevel));
		// The other food button stays locked while the cut-in plays, and the panel is gone 1 s
		// later.
		Assert.False(Scene.Get<Button>("LargeFood").interactable);
		Scene.Wait(1);
		Assert.Null(GameObject.Find("CutinPanel"));

		// With no food a tap does nothing.
		Assert.DoesNotContain("se_tap", Scene.Log(() => Scene.Click("SmallFood")));
		Assert.Equal("Lv 1 15/30", Scene.Text("ExpGauge"));
	}

	[Fact]
	public void ALargeFoodPlaysTheRichCutinTwiceThenTheMovieIfItWasTheLast()
	{
		At(6, 75);
		// The ads must be started before the movie panel can appear.
		Scene.Until(l => l.Contains("UnityAds Init"));
		Items.largeExpItemStock = 1;
		Assert.Contains("Analytics main_a explarge", Scene.Log(() => Scene.Click("LargeFood")));
		Assert.Equal("Lv 6 60/75", Scene.Text("ExpGauge"));
		Assert.Equal(CutoinAnimation.EFFECT_ACTION.RICH, Scene.Get<CutoinAnimation>("CutinPanel").effectAction);
		// The movie panel comes between 3.9 s and 4.1 s, after the rich cut-in has played twice.
		Scene.Wait(3.9f);
		Assert.Null(GameObject.Find("LargeItemZeroMoviePanel(Clone)"));
		Scene.Wait(0.2f);
		AdsPanelManager panel = Scene.Get<AdsPanelManager>("LargeItemZeroMoviePanel(Clone)");
		Assert.Equal(AdsPanelManager.AdTiming.LargeExpItemZero, panel.timing);

		// Its movie starts the bonus.
		panel.Play();
		// One frame after Play the panel is closed and the bonus has begun.
		Host.Frame(Scene.Dt);
		Assert.Null(GameObject.Find("LargeItemZeroMoviePanel(Clone)"));
		Assert.NotNull(GameObject.Find("BonusBanner"));
	}

	[Fact]
	public void AFullGaugeBelowLevelSevenPlaysTheLevelUpSequence()
	{
		Scene.Start();
		// A running bonus and an enemy give the level-up something to clear: the enemy holder is
		// empty right after the gauge fills, and the banner is gone 0.8 s later.
		Scene.Get<BonusManager>().StartBonus();
		Scene.Get<TargetSpowner>().EnemySpown();
		// Each small food adds 15 to level 1's 30. The wait of 1 s lets the first cut-in end and
		// unlock the button before the second fills the gauge.
		Scene.Click("SmallFood");
		Scene.Wait(1);
		Scene.Click("SmallFood");
		Assert.Equal(0, Scene.Find("EnemyHolder").transform.childCount);
		Assert.False(Scene.Get<Button>("SmallFood").interactable);
		Assert.True(Suspended);
		Assert.Equal(10, Items.smallExpItemStock);
		Assert.Null(GameObject.Find("Normal"));

		// The cleared level's figure before the level-up camera, zoomed in, on level 1's background.
		string log = Scene.Log(() => Scene.Wait(0.8f));
		Assert.Null(GameObject.Find("BonusBanner"));
		Assert.Equal(0, Stages);
		Transform spowner = Scene.Find("TargetSpowner").transform;
		// The newest child of the spawner is the cleared level's figure shown for the level up.
		GameObject figure = spowner.GetChild(spowner.childCount - 1).gameObject;
		Assert.Equal(Vector3.one * 0.25f, figure.transform.localScale);
		Assert.False(figure.GetComponent<NavMeshAgent>().enabled);
		Assert.Equal(15f, Scene.Get<CameraChanger>().getCurrentCamera().transform.position.z);
		// Level 1 has no filter on its camera; level 2's gray scale comes only after the white.
		Assert.Equal("", Filters("LevelUpCamera"));
		Assert.Equal(0.2f, SoundManager.GetVolumeMusic());

		// Through white: the text, and level 2's background (gray).
		log += Scene.Log(() => Scene.Wait(2.6f));
		Assert.Equal(Color.white, Scene.Get<OverlayManager>().color);
		Assert.Equal("UIRoot", Scene.Find("LevelUpText(Clone)").transform.parent.name);
		Assert.Equal("Color_GrayScale", Filters("LevelUpCamera"));

		// At 7.0 s the sequence is over: back on BaseCamera with level 2's filter, the menu
		// unlocked and the music at full volume.
		log += Scene.Log(() => Scene.Wait(3.6f));
		Assert.Contains("se_tap", log);
		Assert.Contains("se_feed", log);
		Assert.Contains("se_levelup", log);
		Assert.Equal("BaseCamera", Scene.Get<CameraChanger>().getCurrentCamera().name);
		Assert.Equal("Color_GrayScale", Filters("BaseCamera"));
		Assert.True(Scene.Get<Button>("SmallFood").interactable);
		Assert.Equal(1f, SoundManager.GetVolumeMusic());
		Assert.Null(GameObject.Find("LevelUpText(Clone)"));
		Assert.True(figure == null);
		// Scene.Find asserts the Normal character is back.
		Scene.Find("Normal");
		Assert.False(Suspended);
		// Closing the evolution info brings the stage object back.
		Close("EvolutionInfo(Clone)");
		Assert.Equal(1, Stages);
	}

	[Fact]
	public void AFullLevelSevenLetsThePlayerChooseARoute()
	{
		// At level 7, 15 short, one small food fills the gauge.
		At(7, 15);
		Scene.Click("SmallFood");
		Assert.True(Suspended);
		// While the scene is suspended the route's character is not there yet.
		Assert.Null(GameObject.Find("Dirt"));
		Close("StoryRouteView(Clone)");
		// The route is chosen by sending the select view its handler with the route as an int,
		// followed by one frame.
		Scene.Find("StoryRouteSelect(Clone)").SendMessage("OnSelectRoute", (int)Route.Route2);
		Host.Frame(Scene.Dt);

		Assert.Equal(Route.Route2, Routes.storyRoute);
		Assert.False(Suspended);
		// Route2 at level 7 uses the Invert filter.
		Assert.Equal("Color_Invert", Filters("BaseCamera"));
		Assert.NotNull(GameObject.Find("BaseEffect"));
		Assert.Equal(0, Stages);
		Close("EvolutionInfo(Clone)");
		Assert.Equal(1, Stages);
	}

	[Fact]
	public void AFullLevelEightClearsTheRouteAndRestarts()
	{
		At(8, 15, Route.Route2);
		Scene.Get<BonusManager>().StartBonus();
		Scene.Get<TargetSpowner>().EnemySpown();
		Scene.Click("SmallFood");
		// The clear is recorded on the click itself.
		Assert.True(Routes.IsClear(Route.Route2));
		// One clear: no second feed during the fade.
		Assert.False(Scene.Get<Button>("SmallFood").interactable);
		Scene.Wait(0.6f);
		Assert.Equal(1, Routes.clearCount);

		// 0.6 s later everything starts over: level 1 on Normal, an empty gauge, no bonus,
		// enemies, stock, effect or filter.
		Assert.Equal((1, Route.Normal), (Lm.Level, Routes.storyRoute));
		Assert.Equal("Lv 1 0/30", Scene.Text("ExpGauge"));
		Assert.Null(GameObject.Find("BonusBanner"));
		Assert.Equal(0, Scene.Find("BonusCharacterHolder").transform.childCount + Scene.Find("EnemyHolder").transform.childCount);
		Assert.Equal(0, Items.smallExpItemStock);
		Assert.Null(GameObject.Find("BaseEffect"));
		Assert.Equal("", Filters("BaseCamera"));
		Scene.Find("Normal");
		Assert.Equal(1, Stages);
		// Stages reads 1, then 0 once the clear info is closed, then 1 once the evolution info is
		// closed.
		Close("ClearInfo(Clone)");
		Assert.Equal(0, Stages);
		Close("EvolutionInfo(Clone)");
		Assert.Equal(1, Stages);
	}

	[Theory]
	[InlineData("SmallFood", "Lv 6 30/75")]
	[InlineData("LargeFood", "Lv 7 0/75")]
	public void AfterAClearFoodGivesDoubleExp(string food, string gauge)
	{
		At(6, 75);
		// One clear doubles the food: small 15 × 2 = 30 gives 30/75, and large 60 × 2 = 120 passes
		// level 6's 75, so the gauge shows level 7 at 0/75.
		Routes.clearCount = 1;
		Scene.Click(food);
		Assert.Equal(gauge, Scene.Text("ExpGauge"));
	}

	[Fact]
	public void ALongTapKeepsTheMenuAndIgnoresShortTapsUntilReleased()
	{
		Scene.Start();
		InGameSceneManager scene = Scene.Get<InGameSceneManager>();
		// The button is held as a long tap. The click during the hold adds 15, and the cut-in is
		// still there after 2 s, where a short tap's ends within 1 s. Release closes it, and the
		// next click adds 15 more, filling level 1's 30.
		scene.OnTouchSmallExpItemUseButton(true);
		Scene.Click("SmallFood");
		Assert.Equal("Lv 1 15/30", Scene.Text("ExpGauge"));
		Scene.Wait(2);
		Scene.Find("CutinPanel");
		scene.OnReleaseExpButton();
		Assert.Null(GameObject.Find("CutinPanel"));
		Scene.Click("SmallFood");
		Assert.Equal("Lv 2 0/45", Scene.Text("ExpGauge"));
	}

	[Theory]
	[InlineData("SmallFood", Route.Route2, 9)]
	[InlineData("SmallFood", Route.Route3, 10)]
	[InlineData("LargeFood", Route.Route2, 9)]
	[InlineData("LargeFood", Route.Route3, 10)]
	public void AtLevelEightRoutesTwoAndThreeHaveTheirOwnCutin(string food, Route route, int effect)
	{
		// 90 short keeps the gauge from filling, so the cut-in is the feeding one; its level
		// depends on the route, not on the food.
		At(8, 90, route);
		Scene.Click(food);
		Assert.Equal(effect, Scene.Get<CutoinAnimation>("CutinPanel").effectLevel);
	}

	// After the last route's clear the evolution info opens at once, with no clear info.
	[Fact]
	public void AFullGaugeAfterAllRoutesOpensTheEvolutionInfo()
	{
		At(8, 15, Route.Route2);
		// Route2 and Route3 are both cleared before the feed on Route1.
		Routes.ClearRoute();
		Routes.SetRoute(Route.Route3);
		Routes.ClearRoute();
		Routes.SetRoute(Route.Route1);
		Scene.Click("SmallFood");
		Scene.Wait(0.6f);
		// The first child of Overlay is the popup on top, here the evolution info.
		Assert.Equal("EvolutionInfo(Clone)", Scene.Find("Overlay").transform.GetChild(0).name);
	}
}
