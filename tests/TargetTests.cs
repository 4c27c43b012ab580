/*
 * Checks what the TargetSpowner and the book put in the scene: enemies that appear over time at
 * spawn points, bonus characters, the stage objects, and the figures the book, evolution info and
 * share panel line up in CollectionField. At sets the level through MainScene.Set and then the
 * route, on a scene already started by Scene.Start. OpenBook goes through the sub menu to the book
 * and returns the field. The figure shown is picked by the texture camera's position, so several
 * tests compare TextureCamera with figure positions.
 */
using jp.co.Fentatro.CQCommon.Common;
using jp.co.Fentatro.CQCommon.Game;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using Route = jp.co.Fentatro.CQCommon.Game.StoryRouteManager.Route;

public class TargetTests
{
	static void At(int level, Route route)
	{
		MainScene.Set(Scene.Get<GameLevelManager>(), "level", level);
		Scene.Get<StoryRouteManager>().SetRoute(route);
	}

	static Transform OpenBook()
	{
		Scene.Click("SubMenuButton");
		Scene.Click("BookButton");
		return Of("CollectionField");
	}

	static Transform Of(string name) => Scene.Find(name).transform;

	static Vector3 TextureCamera() => Of("TextureCamera").position;

	[Fact]
	public void EnemiesAppearEveryFewSecondsUpToTheFoodStockLimit()
	{
		Scene.Start();
		At(8, Route.Route2);
		// A stock limit of 2 caps the number of enemies.
		Scene.Get<ExpItemManager>().smallExpItemStockLimit = 2;
		Transform enemies = Of("EnemyHolder");
		// One enemy after 5.1 s; 15 s more bring only the second, the limit.
		Scene.Wait(5.1f);

		Assert.Equal(1, enemies.childCount);
		GameObject enemy = enemies.GetChild(0).gameObject;
		var c = enemy.GetComponent<TargetController>();
		Assert.Equal("Blue Oni", c.CollectionItem.Name);
		// The first enemy takes the first spawn point.
		Assert.Equal(Of("EnemyPoint0").position, enemy.transform.position);
		Assert.Equal("Target", enemy.tag);
		Assert.Equal(LayerMask.NameToLayer("Enemy"), enemy.layer);
		Assert.True(c.isZombie && c.isMovable);
		Assert.Null(enemy.GetComponentInChildren<Animator>());
		// Enemies are scaled to 0.8 and have no animator in their children.
		Assert.Equal(Vector3.one * 0.8f, enemy.transform.localScale);

		Scene.Wait(15);
		Assert.Equal(2, enemies.childCount);
	}

	[Fact]
	public void ABonusShowsTheBannerAndUnmovableCharacters()
	{
		Scene.Start();
		// Each of the three bonus characters stands on the bonus point of its index and cannot
		// move.
		Scene.Get<BaseInGameSceneManager>().StartBonus(false);
		Assert.True(Scene.Find("BonusBanner").activeSelf);
		Transform bonus = Of("BonusCharacterHolder");
		Assert.Equal(3, bonus.childCount);
		for (int i = 0; i < 3; i++)
		{
			Assert.Equal(Of("BonusPoint" + i).position, bonus.GetChild(i).position);
			Assert.False(bonus.GetChild(i).GetComponent<TargetController>().isMovable);
		}

		// Closing the banner clears the characters a frame later.
		Scene.Get<BonusManager>().CloseBonusBanner();
		Host.Frame(Scene.Dt);
		Assert.Null(GameObject.Find("BonusBanner"));
		Assert.Equal(0, bonus.childCount);
	}

	[Fact]
	public void ShowStageReplacesTheGoingOutAndBonusStageObjects()
	{
		Scene.Start();
		// The spawner's stageScale is set to 2 before ShowStage is sent, so the new stage objects
		// can be told from the old.
		MainScene.Set(Scene.Get<TargetSpowner>(), "stageScale", 2f);
		Scene.Find("InGameSceneManager").SendMessage("ShowStage");
		Host.Frame(Scene.Dt);

		// Both holders get the same checks, each with its own layer.
		foreach (var (holder, layer) in new[] { ("StageOdekakeHolder", "Onigashima"), ("StageBonusHolder", "Bonus") })
		{
			// Only the new one: the old had scale 1.
			Transform h = Of(holder);
			Assert.Equal(1, h.childCount);
			GameObject stage = h.GetChild(0).gameObject;
			Assert.Equal(LayerMask.NameToLayer(layer), stage.layer);
			Assert.Equal(Vector3.one * 2, stage.transform.localScale);
			Assert.False(stage.GetComponentInChildren<Animator>().enabled);
			Assert.True(stage.GetComponent<TargetController>().isZombie);
			Assert.Equal(Vector3.one * 3, stage.GetComponent<NavMeshObstacle>().size);
		}
	}

	[Fact]
	public void TheBookLinesUpFiguresAndShowsTheChosenOne()
	{
		Scene.Start();
		At(2, Route.Normal);
		Transform field = OpenBook();
		Assert.Equal(10, field.childCount);
		for (int i = 0; i < 10; i++)
		{
			Transform figure = field.GetChild(i);
			// Figure i stands at x = -10 × i; figure 2, for example, at (-20, 1.5, 0). All but the
			// first are zombies.
			Assert.Equal(new Vector3(-10 * i, 1.5f, 0), figure.position);
			Assert.Equal(Vector3.one * 0.5f, figure.localScale);
			Assert.Equal(i > 0, figure.GetComponent<TargetController>().isZombie);
			Assert.Equal(Scene.Find("BaseCamera").layer, figure.gameObject.layer);
		}

		GameObject book = Scene.Find("CollectionBook(Clone)");
		// Selecting figure 2 moves the texture camera to its x, 5 in front: (-20, 1.5, -5).
		book.SendMessage("SelectItem", 2);
		Assert.Equal(new Vector3(-20, 1.5f, -5), TextureCamera());
		Assert.Equal("Cub", Scene.Text("nameText"));
		Assert.Equal("A cub is hungry.\nIt waits.", Scene.Text("storyText"));
		Assert.Equal("Capture/NotComplete/3", Scene.Text("captureText"));

		book.SendMessage("Close");
		Host.Frame(Scene.Dt);
		// Closing the book removes the figures on the next frame.
		Assert.Equal(0, field.childCount);
	}

	// While the panel is open the book's figures stand, and the texture camera is on figure x / -10.
	static void FiguresUntilClosed(string panel, float x)
	{
		Assert.Equal(new Vector3(x, 1.5f, -5), TextureCamera());
		Assert.Equal(10, Of("CollectionField").childCount);
		Scene.Find(panel).SendMessage("Close");
		Host.Frame(Scene.Dt);
		Assert.Equal(0, Of("CollectionField").childCount);
	}

	[Fact]
	public void EvolutionInfoAndSharePanelShowTheCurrentFigure()
	{
		Scene.Start();
		At(8, Route.Route2);
		Scene.Find("InGameSceneManager").SendMessage("OpenEvolutionInfomation");
		Host.Frame(Scene.Dt);
		// Level 8 on Route2 shows the figure at -80, index 8, and on Route3 the one at -90, index
		// 9, one index per step of the route offset.
		FiguresUntilClosed("EvolutionInfo(Clone)", -80);

		At(8, Route.Route3);
		Scene.Click("SubMenuButton");
		Scene.Click("ShareButton");
		FiguresUntilClosed("SharePanel(Clone)", -90);
	}

	[Fact]
	public void EnemiesTakeTheFirstFreePointOrTheLastWhenAllAreTaken()
	{
		Scene.Start();
		Transform enemies = Of("EnemyHolder");
		for (int i = 0; i < 4; i++)
		{
			Scene.Wait(5.1f);
			// Min(i, 2) expects enemies on points 0, 1 and 2, then the fourth on point 2 again,
			// the last.
			Assert.Equal(Scene.Find("EnemyPoint" + System.Math.Min(i, 2)).transform.position, enemies.GetChild(i).position);
		}
	}

	// The sprite folder is the level, +1 on Route2, +2 on Route3.
	[Fact]
	public void BookFiguresShowTheirRoutesSprite()
	{
		Scene.Start();
		Transform field = OpenBook();
		for (int i = 0; i < 10; i++)
		{
			// At level 1 on Normal, figure i's sprite is named i + 1.
			Assert.Equal((i + 1).ToString(), field.GetChild(i).GetComponentInChildren<Image>().sprite.name);
		}
	}

	[Theory]
	[InlineData(2, 2, false, false)]
	[InlineData(2, 3, false, true)]
	[InlineData(7, 1, true, true)]
	[InlineData(8, 8, true, true)]
	[InlineData(9, 8, true, false)]
	public void AnItemIsCompleteOnceItsRouteIsClearedOrANormalOnePassed(int id, int level, bool cleared, bool complete)
	{
		Scene.Start();
		At(level, Route.Route1);
		if (cleared)
		{
			Scene.Get<StoryRouteManager>().ClearRoute();
		}
		Assert.Equal(complete, Scene.Get<MasterDataManager>().CollectionItemMaster.Items[id - 1].IsCompleteItem());
	}

	[Fact]
	public void ACompleteItemShowsItsAfterStoryPagesJoined()
	{
		Scene.Start();
		At(3, Route.Normal);
		OpenBook();
		// Item 1 at level 3 is complete, so its story is the after pages joined by a line break.
		Scene.Find("CollectionBook(Clone)").SendMessage("SelectItem", 1);
		Assert.Equal("It is warm now.\nIt sleeps.", Scene.Text("storyText"));
		Assert.Equal("Capture/Complete/2", Scene.Text("captureText"));
	}
}
