/*
 * Builds the whole main scene in code. Obj creates every object inactive and records each
 * parentless one in roots. Set and Get then fill serialized fields by name through reflection. A
 * child is switched on as soon as it is parented, so only its root decides whether it is live. The
 * final loop turns the roots on in creation order, which runs Awake for each root and its active
 * children in that order; this is why the managers come first. The Templates root and the level-up
 * camera are left off. Points, Chara and State are small helpers for spawn points, walking
 * characters and animator states.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using jp.co.Fentatro.CQCommon.Common;
using jp.co.Fentatro.CQCommon.Game;
using jp.co.Fentatro.CQCommon.UI;
using jp.co.Fentatro.CQCommon.Analytics;
using jp.co.Fentatro.CQHandG.Common;
using jp.co.Fentatro.CQHandG.Game;
using Talvirio.Ads;

/// <summary>
/// Builds in code what the main scene holds, as Unity's scene loading would: every object is made
/// inactive, its serialized fields are set, then the scene is activated (Awake) in one go.
/// </summary>
public static class MainScene
{
	/// <summary>
	/// Every parentless object Build has created, in creation order. Build clears it first, so a
	/// second call does not switch the previous run's objects on again.
	/// </summary>
	static readonly List<GameObject> roots = new List<GameObject>();

	public static void Build()
	{
		roots.Clear();
		// Managers first, so the others find them in their Awake.
		var master = Obj("MasterDataManager", null, typeof(MasterDataManager));
		Obj("PlayDataManager", null, typeof(PlayDataManager));
		Obj("ApplicationStateManager", null, typeof(ApplicationStateManager));
		// The resource manager shares this object, because SingletonInitializer.ResourceManager
		// looks it up with GetComponent on itself.
		Obj("SingletonInitializer", null, typeof(SingletonInitializer), typeof(ExResourceManager));
		// Each of these managers gets its own root object, named after its type.
		foreach (var t in new[] { typeof(GameLevelManager), typeof(StoryRouteManager), typeof(ExpItemManager),
			typeof(CollectItemManager), typeof(CGoogleAnalytics), typeof(BackgroundManager) })
		{
			Obj(t.Name, null, t);
		}
		// AudioManager.Start fetches IAudioSettings from its own object, so the settings component
		// is added to the same object.
		Obj("AudioManager", null, typeof(AudioManager), typeof(jp.co.Fentatro.CQHandG.Game.AudioSettings));

		// Cameras, each with the three background filters.
		var cams = new Camera[5];
		// camNames and layers are parallel arrays: index i gives camera i and the layer it is put
		// on, e.g. index 3 is LevelUpCamera on the LevelUp layer.
		string[] camNames = { "BaseCamera", "OnigashimaCamera", "BonusCamera", "LevelUpCamera", "TextureCamera" };
		string[] layers = { "Base", "Onigashima", "Bonus", "LevelUp", "Texture" };
		for (int i = 0; i < cams.Length; i++)
		{
			var go = Obj(camNames[i], null, typeof(Camera), typeof(CameraFilterPack_Color_GrayScale),
				typeof(CameraFilterPack_Color_Invert), typeof(CameraFilterPack_AAA_Blood));
			go.layer = LayerMask.NameToLayer(layers[i]);
			cams[i] = go.GetComponent<Camera>();
		}
		var changer = Obj("CameraChanger", null, typeof(CameraChanger)).GetComponent<CameraChanger>();
		for (int i = 0; i < cams.Length; i++)
		{
			// The field names follow the same index order as camNames, so cams[i] lands in the
			// field for that camera.
			Set(changer, new[] { "baseCamera", "onigashimaCamera", "bonusCamera", "levelUpCamera", "textureCamera" }[i], cams[i]);
		}
		// The level-up camera stays off because the final activation loop skips this root; it
		// remains inactive until something turns it on.
		cams[3].gameObject.SetActive(false);

		// Stage holders and spawn points.
		var spowner = Obj("TargetSpowner", null, typeof(ExTargetSpowner)).GetComponent<ExTargetSpowner>();
		foreach (var f in new[] { "EnemyHolder", "CollectionField", "CharacterHolder", "BonusCharacterHolder",
			"StageHolder", "StageOdekakeHolder", "StageBonusHolder" })
		{
			// Each holder is a child of the spawner and goes into the spawner field with the same
			// name.
			Set(spowner, f, Obj(f, spowner.gameObject));
		}
		var enemyPoints = Obj("EnemySpownPositions", spowner.gameObject);
		Set(spowner, "enemySpownPositionHolder", enemyPoints);
		// Three enemy points at local x 0, 3 and 6 under the EnemySpownPositions object.
		Set(spowner, "enemySpownPositions", Points(enemyPoints, "EnemyPoint", 3, 0));
		// Bonus points start at x 50, well apart from the enemy points at x 0.
		Set(spowner, "bonusSpownPositions", Points(Obj("BonusSpownPositions", spowner.gameObject), "BonusPoint", 4, 50));
		Set(spowner, "levelUpCharacterSpownPosition", Obj("LevelUpCharacterSpownPosition", spowner.gameObject).transform);

		// Characters: Normal, Dirt and Blood, each on the walking path with its animator states.
		var holder = (GameObject)Get(spowner, "CharacterHolder");
		// Characters go under the CharacterHolder object, read back from the spawner through Get.
		// State takes a name and a length, then optionally an onEnter name and a needsBool name.
		var normal = Chara("Normal", holder, typeof(CharaKigurumiNormal),
			State("WaitingA", 2), State("Step", 1), State("Handout", 2, null, "Handout"),
			State("Letgo_R", 1, "SetHuusenRightFly", "LetGoR"), State("inflate_R", 1, "SetHuusenDefault", "LetGoR"),
			State("Letgo_L", 1, "SetHuusenLeftFly", "LetGoL"), State("inflate_L", 1, "SetHuusenDefault", "LetGoL"));
		// These four children are created under Normal and stored in the CharaKigurumiNormal
		// fields with the same names.
		foreach (var f in new[] { "huusenR", "huusenRFly", "huusenL", "huusenLFly" })
		{
			Set(normal.GetComponent<CharaKigurumiNormal>(), f, Obj(f, normal));
		}
		var dirt = Chara("Dirt", holder, typeof(CharaKigurumiDirt), State("Walk", 0), State("WaitingB", 2), State("Shudder", 2));
		// Blood gets the CharaKigurumi component itself, while Normal and Dirt get their own
		// component types.
		var blood = Chara("Blood", holder, typeof(CharaKigurumi), State("Walk", 0), State("WaitingB", 2), State("brandish", 2));
		// MainCharacterSpowner is a separate root from the holder the characters live under; it
		// only receives references to them.
		var charaSpowner = Obj("MainCharacterSpowner", null, typeof(MainCharacterSpowner)).GetComponent<MainCharacterSpowner>();
		Set(charaSpowner, "normal", normal);
		Set(charaSpowner, "dirt", dirt);
		Set(charaSpowner, "blood", blood);

		// The ad manager and its ad objects, before the menu that looks it up in Awake.
		var ads = Obj("AdsManager", null, typeof(ExAdsManager)).GetComponent<ExAdsManager>();
		// The child names match names handed to the ads manager later, such as "UnityAds" in the
		// AdMovie listener.
		Obj("ItemCountZeroInst", ads.gameObject, typeof(AndCController));
		Obj("Banner", ads.gameObject, typeof(AMoAdController));
		Obj("UnityAds", ads.gameObject, typeof(UnityAdsPlayer));

		// UI: the menu with the feed buttons, the ad buttons, the sub menu and the gauge.
		var uiRoot = Obj("UIRoot");
		var menu = Obj("Menu", uiRoot);
		var small = Btn("SmallFood", menu);
		var large = Btn("LargeFood", menu);
		var triggerAd = Btn("TriggerAd", menu);
		// A Text with no Button, handed to ExMainMenu together with the TriggerAd button.
		var triggerAdTime = Obj("TriggerAdTime", menu, typeof(Text));
		var mainMenu = Obj("MainMenu", uiRoot, typeof(ExMainMenu)).GetComponent<ExMainMenu>();
		Set(mainMenu, "triggerAd", triggerAd);
		Set(mainMenu, "triggerAdTime", triggerAdTime);
		var adMenu = Obj("AdMenu", uiRoot);
		var adMovie = Btn("AdMovie", adMenu);
		var subMenuButton = Btn("SubMenuButton", uiRoot);
		var subMenu = Obj("SubMenu", uiRoot);
		var book = Btn("BookButton", subMenu);
		var share = Btn("ShareButton", subMenu);
		// SubMenu was switched on when it was parented, so it is turned off here to start hidden.
		subMenu.SetActive(false);
		// The manager sits on the button itself, and the button's listener below calls its
		// OnTouch.
		var subMenuManager = subMenuButton.AddComponent<ExSubMenuManager>();
		Set(subMenuManager, "subMenu", subMenu);
		Set(subMenuManager, "adMenu", adMenu);
		// ExpGauge and its Text share one object.
		var gauge = Obj("ExpGauge", uiRoot, typeof(ExpGauge), typeof(Text));
		var banner = Obj("BonusBanner", uiRoot);
		// Starts hidden; BonusManager receives it as bonusBanner.
		banner.SetActive(false);
		var bonus = Obj("BonusManager", null, typeof(BonusManager)).GetComponent<BonusManager>();
		Set(bonus, "bonusBanner", banner);
		// UIManager's mainUI is the same Menu object that the scene manager later receives as
		// menu.
		Set(Obj("UIManager", null, typeof(UIManager)).GetComponent<UIManager>(), "mainUI", menu);
		var overlay = Obj("Overlay", null, typeof(OverlayManager)).GetComponent<OverlayManager>();
		// The checker gets the AdMovie button, which lives under AdMenu.
		var checker = Obj("AdsMoviePublishChecker", null, typeof(AdsMoviePublishChecker)).GetComponent<AdsMoviePublishChecker>();
		Set(checker, "adMovieButton", adMovie);
		Obj("AdsPublishChecker", null, typeof(AdsPublishChecker));

		// Popups: inactive templates that the overlay copies.
		var templates = Obj("Templates");
		var evolution = Obj("EvolutionInfo", templates, typeof(ExEvolutionInformation));
		var clear = Obj("ClearInfo", templates, typeof(PopUpViewManager));
		var routeView = Obj("StoryRouteView", templates, typeof(PopUpViewManager));
		var routeSelect = Obj("StoryRouteSelect", templates, typeof(StoryRouteSelectPopUpViewManager));
		var moviePanel = Obj("LargeItemZeroMoviePanel", templates, typeof(AdsPanelManager));
		var give = Obj("GiveBonusItemInfo", templates, typeof(ExGiveBonusItemInfo));
		// Set passes the Text component, not its object. FieldInfo.SetValue throws when the
		// value's type does not fit the field.
		Set(give.GetComponent<ExGiveBonusItemInfo>(), "MyCoin", Obj("MyCoin", give, typeof(Text)).GetComponent<Text>());
		var bookPanel = Obj("CollectionBook", templates, typeof(ExCollectionBook));
		foreach (var f in new[] { "nameText", "storyText", "captureText" })
		{
			Set(bookPanel.GetComponent<ExCollectionBook>(), f, Obj(f, bookPanel, typeof(Text)).GetComponent<Text>());
		}
		var sharePanel = Obj("SharePanel", templates, typeof(ExSharePanelManager));
		var levelUpText = Obj("LevelUpText", templates, typeof(Text));
		levelUpText.GetComponent<Text>().text = "LEVEL UP!";
		var levelupEffect = Obj("LevelUpEffect", templates);
		// From here on Templates stays inactive, while its children still report activeSelf as
		// true.
		templates.SetActive(false);

		// The cut-in panel sits under UIRoot rather than Templates, so it goes live with the UI.
		var cutin = Obj("CutinPanel", uiRoot, typeof(PopUpViewManager), typeof(CutoinAnimation));
		Obj("CutinImage", cutin, typeof(Image));

		// Scene persistent listeners of the buttons.
		Set(ads, "giveBonusItemInfo", give);
		var scene = Obj("InGameSceneManager", null, typeof(InGameSceneManager)).GetComponent<InGameSceneManager>();
		// The small-food listener passes false; the large-food call takes no argument.
		small.GetComponent<Button>().onClick.AddListener(() => scene.OnTouchSmallExpItemUseButton(false));
		large.GetComponent<Button>().onClick.AddListener(() => scene.OnTouchLargeExpItemUseButton());
		// Plays the ad by the name of the UnityAds child created under AdsManager.
		adMovie.GetComponent<Button>().onClick.AddListener(() => ads.Play("UnityAds", AdsManager.MovieType.UnityAds));
		subMenuButton.GetComponent<Button>().onClick.AddListener(() => subMenuManager.OnTouch());
		// The book and share buttons hand their template panels to the overlay; Program.Covering
		// looks at the overlay's active children when it judges clicks.
		book.GetComponent<Button>().onClick.AddListener(() => overlay.AddItem(bookPanel));
		share.GetComponent<Button>().onClick.AddListener(() => overlay.AddItem(sharePanel));

		// The scene manager's fields are all set before activation, so its Awake already sees
		// them.
		Set(scene, "cutinPanel", cutin.GetComponent<PopUpViewManager>());
		Set(scene, "characterSpowner", charaSpowner);
		// BaseEffect and OdekakeEffect are bare roots made only to fill these fields.
		Set(scene, "baseEffect", Obj("BaseEffect"));
		Set(scene, "odekakeEffect", Obj("OdekakeEffect"));
		Set(scene, "menu", menu);
		Set(scene, "targetSpowner", spowner);
		Set(scene, "levelupEffect", levelupEffect);
		Set(scene, "levelUpText", levelUpText);
		Set(scene, "uiRoot", uiRoot);
		Set(scene, "expGauge", gauge);
		Set(scene, "clearInfomation", clear);
		Set(scene, "storyRouteView", routeView);
		Set(scene, "storyRouteSelectPanel", routeSelect);
		Set(scene, "largeItemZeroMoviePanel", moviePanel);
		Set(scene, "evolutionInfomation", evolution);

		// Small effects: the brazier, the blinking light and a show/hide switch.
		var soul = Obj("SoulContainer", null, typeof(ParticleScaler));
		// The brazier's soulContainer is a separate root carrying a ParticleScaler.
		Set(Obj("Brazier", null, typeof(BrazierController)).GetComponent<BrazierController>(), "soulContainer", soul);
		var light = Obj("BlinkLight", null, typeof(MeshRenderer));
		// Two fresh materials, which Program.Format shows by their emission keyword and colour.
		light.GetComponent<MeshRenderer>().materials = new[] { new Material(), new Material() };
		var blink = light.AddComponent<LightBlink>();
		blink.m_fInterval = 2f;
		blink.m_fSwing = 0.5f;
		blink.m_fPivot = 0.5f;
		var lantern = Obj("Lantern", null, typeof(Animator), typeof(ResumeAnimator));
		// Two one-second states; ResumeAnimator saves the current one and replays it across a
		// deactivation.
		lantern.GetComponent<Animator>().states = new List<AnimatorStateDef> { State("Off", 1), State("On", 1) };
		// One BOOL entry keyed by the hash of "Lit", so ResumeAnimator saves and restores that
		// parameter along with the state.
		var parameter = ScriptableObject.CreateInstance<AnimatorParameter>();
		parameter.parameterInfos = new[] { new AnimatorParameter.AnimatorParameterInfo {
			type = AnimatorParameter.AnimatorParameterInfo.ParameterType.BOOL, hashName = Animator.StringToHash("Lit") } };
		Set(lantern.GetComponent<ResumeAnimator>(), "animatorParameter", parameter);
		// The switch's target is the lantern object that carries the ResumeAnimator.
		Set(Obj("LanternSwitch", null, typeof(ActiveDeactiveObject)).GetComponent<ActiveDeactiveObject>(), "target", lantern);

		// Scene loaded: Awake for the roots in order.
		foreach (var go in roots)
		{
			// Every other root is switched on in creation order, which runs Awake for it and its
			// active children.
			if (go != templates && go != cams[3].gameObject)
			{
				go.SetActive(true);
			}
		}
	}

	/// <summary>
	/// Creates an inactive object. A parented child is turned on at once, because its parent still
	/// keeps it inactive; a root stays off and is recorded in roots for Build's final loop.
	/// Components are added while the object is inactive, so their Awake waits until activation.
	/// </summary>
	static GameObject Obj(string name, GameObject parent = null, params Type[] components)
	{
		var go = new GameObject(name);
		go.SetActive(false);
		if (parent != null)
		{
			// false keeps the local position, rotation and scale as they are instead of adjusting
			// them to hold the world pose.
			go.transform.SetParent(parent.transform, false);
			go.SetActive(true);
		}
		else
		{
			roots.Add(go);
		}
		foreach (var t in components)
		{
			go.AddComponent(t);
		}
		return go;
	}

	static GameObject Btn(string name, GameObject parent)
	{
		return Obj(name, parent, typeof(Button));
	}

	/// <summary>
	/// Creates count children named name0, name1 and so on, 3 units apart along x starting at x.
	/// For example, ("BonusPoint", 4, 50) gives x 50, 53, 56 and 59.
	/// </summary>
	static List<Transform> Points(GameObject parent, string name, int count, float x)
	{
		var list = new List<Transform>();
		for (int i = 0; i < count; i++)
		{
			var point = Obj(name + i, parent);
			point.transform.localPosition = new Vector3(x + i * 3, 0, 0);
			list.Add(point.transform);
		}
		return list;
	}

	/// <summary>
	/// A character object with Animator, cs_PathControl, iTweenPath and the given component type,
	/// plus the given animator states. Its path runs from (0,0,0) to (5,0,0) to (5,0,5).
	/// </summary>
	static GameObject Chara(string name, GameObject parent, Type type, params AnimatorStateDef[] states)
	{
		var go = Obj(name, parent, typeof(Animator), typeof(cs_PathControl), typeof(iTweenPath), type);
		go.GetComponent<Animator>().states = new List<AnimatorStateDef>(states);
		var path = go.GetComponent<iTweenPath>();
		// For example, "Normal" gets the path name "NormalPath".
		path.pathName = name + "Path";
		path.nodes = new List<Vector3> { new Vector3(0, 0, 0), new Vector3(5, 0, 0), new Vector3(5, 0, 5) };
		return go;
	}

	static AnimatorStateDef State(string name, float length, string onEnter = null, string needsBool = null)
	{
		return new AnimatorStateDef { name = name, length = length, onEnter = onEnter, needsBool = needsBool };
	}

	/// <summary>
	/// Searches the target's type and then each base type for an instance field of that name,
	/// public or not, because GetField does not return private fields declared in a base class.
	/// Throws MissingFieldException when no type in the chain has it.
	/// </summary>
	static FieldInfo Field(object target, string name)
	{
		for (var t = target.GetType(); t != null; t = t.BaseType)
		{
			var f = t.GetField(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (f != null)
			{
				return f;
			}
		}
		throw new MissingFieldException(target.GetType().Name, name);
	}

	/// <summary>
	/// Sets a serialized field, private ones too, as scene loading does.
	/// </summary>
	public static void Set(object target, string name, object value)
	{
		Field(target, name).SetValue(target, value);
	}

	/// <summary>
	/// Reads a field found the same way; Build uses it to take back the CharacterHolder object it
	/// gave the spawner.
	/// </summary>
	public static object Get(object target, string name)
	{
		return Field(target, name).GetValue(target);
	}
}
