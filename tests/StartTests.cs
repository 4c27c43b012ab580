using jp.co.Fentatro.CQCommon.Common;
using jp.co.Fentatro.CQCommon.Game;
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
	}
}
