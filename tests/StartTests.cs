using jp.co.Fentatro.CQCommon.Common;
using jp.co.Fentatro.CQCommon.Game;
using jp.co.Fentatro.CQHandG.Game;
using Soomla.Store;
using UnityEngine;
using Xunit;

public class StartTests
{
	[Fact]
	public void TheMainSceneStartsAtLevelOneOnTheNormalRoute()
	{
		Scene.Start();

		Assert.Equal(1, SingletonMonoBehaviour<GameLevelManager>.Instance.Level);
		Assert.Equal(StoryRouteManager.Route.Normal, SingletonMonoBehaviour<StoryRouteManager>.Instance.storyRoute);

		// The store: one currency, three packs, the bonus good, one category, no coins.
		Assert.Single(StoreInfo.Currencies);
		Assert.Equal(3, StoreInfo.CurrencyPacks.Count);
		Assert.Equal(SoomlaAssets.BONUS_ITEM_ID, Assert.Single(StoreInfo.Goods).ItemId);
		Assert.Single(StoreInfo.Categories);
		Assert.Equal(0, StoreInventory.GetItemBalance(SoomlaAssets.CURRENCY_COINS_ITEM_ID));

		// Sounds.json is in the sound manager and the audio manager.
		Assert.True(SoundManager.GroupNameIsValid("tap"));
		Assert.Contains("SFX se_levelup", Scene.Log(() => AudioManager.PlaySFX(111)));

		// The level-1 stage, and its going-out and bonus objects on their cameras' layers.
		Assert.Equal(1, Scene.Find("StageHolder").transform.childCount);
		foreach (var (holder, layer) in new[] { ("StageOdekakeHolder", "Onigashima"), ("StageBonusHolder", "Bonus") })
		{
			GameObject stage = Scene.Find(holder).transform.GetChild(0).gameObject;
			Assert.Equal(LayerMask.NameToLayer(layer), stage.layer);
			Assert.False(stage.GetComponentInChildren<Animator>().enabled);
			Assert.Equal(Vector3.one * 3, stage.GetComponent<NavMeshObstacle>().size);
		}

		// Only the Normal character, handing out with both balloons held.
		Assert.Null(GameObject.Find("Dirt"));
		Assert.Null(GameObject.Find("Blood"));
		GameObject normal = Scene.Find("Normal");
		Assert.True(normal.GetComponent<Animator>().GetBool("Handout"));
		Assert.NotNull(GameObject.Find("huusenR"));
		Assert.NotNull(GameObject.Find("huusenL"));
		Assert.Null(GameObject.Find("huusenRFly"));

		// Level 1: no filter on the base camera, gray scale on the going-out and bonus cameras.
		Assert.False(Scene.Get<CameraFilterPack_Color_GrayScale>("BaseCamera").enabled);
		Assert.True(Scene.Get<CameraFilterPack_Color_GrayScale>("OnigashimaCamera").enabled);
		Assert.True(Scene.Get<CameraFilterPack_Color_GrayScale>("BonusCamera").enabled);
		Assert.False(Scene.Get<CameraFilterPack_AAA_Blood>("BonusCamera").enabled);

		Assert.Equal(0f, Scene.Find("Brazier").GetComponentInChildren<ParticleScaler>().Scale);
	}
}
