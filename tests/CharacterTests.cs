/*
 * Checks characters and scene effects: which character the spawner shows for a level and route,
 * the order and place of each character's motion states over time, an object hidden and shown
 * again by a switch, the camera filters for a stage state, the sound sheet, and the brazier and
 * blinking light. Show restarts the scene, sets the level through MainScene.Set and then the
 * route, and spawns the character again. Motion reads a character's state name and asserts that
 * its animator is in that state too, so every sample checks both. Time passes only through
 * Host.Frame in steps of Scene.Dt.
 */
using System.Collections.Generic;
using jp.co.Fentatro.CQCommon.Common;
using jp.co.Fentatro.CQCommon.Game;
using jp.co.Fentatro.CQHandG.Game;
using UnityEngine;
using Xunit;
using Route = jp.co.Fentatro.CQCommon.Game.StoryRouteManager.Route;
using State = jp.co.Fentatro.CQCommon.Game.BaseInGameSceneManager.ScreenState;

public class CharacterTests
{
	// The scene at a level and route, with its character spawned anew.
	static void Show(int level, Route route)
	{
		Scene.Start();
		// The level and route are both set before SpownCharacter, so the new spawn sees them.
		MainScene.Set(SingletonMonoBehaviour<GameLevelManager>.Instance, "level", level);
		SingletonMonoBehaviour<StoryRouteManager>.Instance.SetRoute(route);
		Scene.Get<MainCharacterSpowner>().SpownCharacter();
	}

	// The character's motion state, which must be its animator's state too.
	static string Motion(GameObject chara)
	{
		string name = chara.GetComponent<CharaBase>().m_eState.GetMotionName();
		// The name is the assert message, so a failure shows which state the animator was expected
		// to be in.
		Assert.True(chara.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName(name), name);
		return name;
	}

	[Theory]
	[InlineData("Dirt", 7, Route.Normal, "Shudder")]
	[InlineData("Blood", 8, Route.Route3, "brandish")]
	public void AKigurumiWalksItsPathThenFollowsItsAnimatorRound(string name, int level, Route route, string act)
	{
		Show(level, route);
		GameObject chara = Scene.Find(name);
		CharaBase code = chara.GetComponent<CharaBase>();

		// Each change of state and where it happened, over 12 s: 3-6 s of walking, then 2 + 2 s.
		var seen = new List<string> { Motion(chara) };
		var at = new List<Vector3> { chara.transform.position };
		// 360 frames of 1/30 s make the 12 s.
		for (int i = 0; i < 360; i++)
		{
			Host.Frame(Scene.Dt);
			// seen[^1] is the last recorded name, so a state is recorded only when it changes,
			// together with the position where it changed.
			if (code.m_eState.GetMotionName() != seen[^1])
			{
				seen.Add(Motion(chara));
				at.Add(chara.transform.position);
			}
		}
		Assert.Equal(new[] { "Walk", "WaitingB", act, "Walk" }, seen);
		// Walking moved the character before it stopped.
		Assert.NotEqual(at[0], at[1]);
		// The place of WaitingB equals the place of the return to Walk, so it stood still through
		// the wait and the act, and it moves again after.
		Assert.Equal(at[1], at[3]);
		Assert.NotEqual(at[3], chara.transform.position);
	}

	[Theory]
	[InlineData(1, "Handout", "Handout", "huusenR")]
	[InlineData(3, "Letgo_R", "inflate_R", "huusenRFly")]
	[InlineData(5, "Letgo_L", "inflate_L", "huusenLFly")]
	public void TheNormalCharacterPlaysItsPatternInPlace(int level, string letGo, string inflate, string balloon)
	{
		Show(level, Route.Normal);
		GameObject normal = Scene.Find("Normal");

		// Mid-state samples: WaitingA 2 s, Step 1 s, the pattern's two states 1 s each, WaitingA.
		var seen = new List<string>();
		// Scene.Wait rounds seconds / Dt to frames, so samples fall at about 0.5, 1.5, 2.5, 3.5,
		// 4.5 and 5.5 s. That gives two in WaitingA, one each in Step and the pattern's two
		// states, and one back in WaitingA.
		Scene.Wait(0.5f);
		for (int i = 0; i < 6; i++)
		{
			seen.Add(Motion(normal));
			// The sample at 3.5 s falls in the let-go state, when the row's balloon object must
			// exist.
			if (i == 3)
			{
				Assert.NotNull(GameObject.Find(balloon));
			}
			Scene.Wait(1);
		}
		Assert.Equal(new[] { "WaitingA", "WaitingA", "Step", letGo, inflate, "WaitingA" }, seen);
		// After the round both of these exist again, whatever the row let go.
		Assert.NotNull(GameObject.Find("huusenR"));
		Assert.NotNull(GameObject.Find("huusenL"));
		Assert.Equal(Vector3.zero, normal.transform.position);
	}

	[Theory]
	[InlineData(8, Route.Route1, "Dirt")]
	[InlineData(8, Route.Route2, null)]
	[InlineData(0, Route.Normal, null)]
	public void TheSpawnerShowsOneCharacterByLevelAndRoute(int level, Route route, string shown)
	{
		Show(level, route);

		foreach (string name in new[] { "Normal", "Dirt", "Blood" })
		{
			// Only the row's character is active; the null rows, level 8 on Route2 and level 0,
			// show none of the three.
			Assert.Equal(name == shown, GameObject.Find(name) != null);
		}
	}

	[Fact]
	public void AHiddenTargetResumesItsAnimator()
	{
		Scene.Start();
		Animator lantern = Scene.Get<Animator>("Lantern");
		lantern.SetBool("Lit", true);
		Scene.Wait(1.5f);
		var sw = Scene.Get<ActiveDeactiveObject>("LanternSwitch");

		// Hiding makes the target inactive, so GameObject.Find no longer sees it.
		sw.UpdateRegister(false);
		Assert.Null(GameObject.Find("Lantern"));
		sw.UpdateRegister(true);

		// After showing it again, the animator is still in On at about half its clip (compared to
		// one decimal), and Lit is still set: it resumes where it was instead of starting over.
		AnimatorStateInfo info = lantern.GetCurrentAnimatorStateInfo(0);
		Assert.True(info.IsName("On"));
		Assert.Equal(0.5f, info.normalizedTime, 1);
		Assert.True(lantern.GetBool("Lit"));
	}

	// Filters on, as "GrayScale Invert Blood"; all three are on before the change.
	[Theory]
	[InlineData(2, Route.Normal, State.Base, false, "100")]
	[InlineData(3, Route.Normal, State.Base, false, "010")]
	[InlineData(3, Route.Normal, State.GoingOut, true, "000")]
	[InlineData(8, Route.Route3, State.GoingOut, false, "001")]
	[InlineData(8, Route.Normal, State.Base, false, "111")]
	[InlineData(5, Route.Normal, State.Main, false, "111")]
	public void TheBackgroundIsTheStageRowsFilter(int level, Route route, State state, bool previous, string on)
	{
		Show(level, route);
		Camera camera = Scene.Get<Camera>("BaseCamera");
		// The array order is the order of the digits in `on`.
		Behaviour[] filters = { camera.GetComponent<CameraFilterPack_Color_GrayScale>(),
			camera.GetComponent<CameraFilterPack_Color_Invert>(), camera.GetComponent<CameraFilterPack_AAA_Blood>() };
		foreach (Behaviour filter in filters)
		{
			// All are forced on first, so each 0 in `on` is a filter that Change turned off.
			filter.enabled = true;
		}

		BackgroundManager.Change(state, camera, previous);

		// One digit per filter. For example, level 3 Normal in Base gives "010", only Invert. In
		// the last two rows Change leaves all three on.
		Assert.Equal(on, string.Concat(System.Array.ConvertAll(filters, f => f.enabled ? "1" : "0")));
	}

	[Fact]
	public void TheSoundSheetRegistersIdsAndOneMusicConnectionPerGroup()
	{
		Scene.Start();

		Assert.True(SoundManager.GroupNameIsValid("level"));
		string log = Scene.Log(() => { AudioManager.PlaySFX(107); AudioManager.PlaySFX(112); });
		// "\r" is removed so the expected text holds whatever line ending the console writes; each
		// id is logged under its sheet name, in the order played.
		Assert.Equal("SFX se_feed\nSFX se_tap\n", log.Replace("\r", ""));
		SoundConnection main = SoundManager.GetSoundConnectionForThisLevel("main");
		// The main group has one connection, whose clips keep the sheet's order.
		Assert.Equal(new[] { "bgm_main1", "bgm_main2" }, main.soundsToPlay.ConvertAll(c => c.name));
	}

	[Fact]
	public void TheBrazierShowsTheExpAndTheLightBlinks()
	{
		// 15 exp is added before the first frame, at level 1, whose gauge holds 30; the soul's
		// particle scale is expected to be 0.5.
		Scene.Start(() => SingletonMonoBehaviour<GameLevelManager>.Instance.AddExp(15));
		BrazierController brazier = Scene.Get<BrazierController>("Brazier");
		Assert.Equal(0.5f, brazier.GetComponentInChildren<ParticleScaler>().Scale);
		// Its own soul hides and shows again.
		brazier.DisEnabled();
		Assert.Null(brazier.GetComponentInChildren<ParticleScaler>());
		brazier.Enabled();
		Assert.NotNull(brazier.GetComponentInChildren<ParticleScaler>());

		// Interval 2 s: yellow at 0.5 s, black at 1.5 s.
		Material[] materials = Scene.Get<MeshRenderer>("BlinkLight").materials;
		// With the first frame run by Scene.Start, 14 more make 15 frames, which is 0.5 s; the
		// loop then samples again after 1 s, at 1.5 s.
		Scene.Wait(14 * Scene.Dt);
		foreach (float g in new[] { Color.yellow.g, 0f })
		{
			foreach (Material m in materials)
			{
				Assert.True(m.IsKeywordEnabled("_EMISSION"));
				// Only the green channel is compared, to two decimals, which is enough to tell
				// yellow from black.
				Assert.Equal(g, m.GetColor("_EmissionColor").g, 2);
			}
			Scene.Wait(1);
		}

		// An interval of 0, set before the first frame, leaves the LightBlink disabled.
		Scene.Start(() => Scene.Get<LightBlink>("BlinkLight").m_fInterval = 0);
		Assert.False(Scene.Get<LightBlink>("BlinkLight").enabled);
	}
}
