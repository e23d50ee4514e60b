/*
 * Exercises the scene-side classes through the calls that drive them: SceneMgr.FillScene placing
 * kitchen objects into worktop slots, and ScoreControl counting a part's score up and filling its
 * stars. The fill test checks that placement needs a loaded scene, that containers are placed
 * before their contents whatever the list order, and that each object gets a module parented to
 * its slot. The score test first drives the count-up with EngineHost, then takes the immediate
 * path.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

// The scene-side classes, run by their first-commit callers.
public class SceneClassesTests : GameTest
{
	/// <summary>
	/// Builds one slot entry whose initial object is in its "Base" state; dishes draw from the
	/// "Dishes" atlas and everything else from "Ingredients".
	/// </summary>
	private static ScenePositionBalancingData Position(string slotId, int objectId, string assetId, KitchenObjectType type)
	{
		return new ScenePositionBalancingData
		{
			SlotId = slotId,
			InitialObject = new KitchenObjectBalancingData { ObjectId = objectId, AssetId = assetId, AtlasId = type == KitchenObjectType.Dish ? "Dishes" : "Ingredients", State = "Base", Type = type, StartAnimationName = string.Empty },
		};
	}

	[Fact]
	public void FillScenePlacesDishesFirstThenWhatGoesIntoThemEachWithItsModule()
	{
		Boot();
		KitchenScenes.Register();
		// the flour goes into the bowl, the bowl into the pot, the pot onto the worktop
		var positions = new List<ScenePositionBalancingData>
		{
			Position("Dish_50_Content", 1, "Flour", KitchenObjectType.Ingredient),
			Position("Worktop_01", 53, "Pot", KitchenObjectType.Dish),
			Position("Dish_53_Content", 50, "BowlLarge", KitchenObjectType.Dish),
		};
		// Before any scene is loaded there is no SlotContainer, so FillScene returns false and
		// logs that instead of throwing.
		Assert.False(SceneMgr.Instance.FillScene(positions));
		Assert.True(Logged("No GameObject of Type SlotContainer found"));

		// Loading the worktop scene and stepping once provides the slot containers FillScene
		// needs.
		SceneMgr.Instance.GoToScene("Worktop");
		EngineHost.Step();
		Assert.True(SceneMgr.Instance.FillScene(positions));

		IInteractionModul pot = Slot("Worktop_01").GetComponentInChildren<IInteractionModul>();
		IInteractionModul bowl = Slot("Dish_53_Content").GetComponentInChildren<IInteractionModul>();
		IInteractionModul flour = Slot("Dish_50_Content").GetComponentInChildren<IInteractionModul>();
		foreach (IInteractionModul modul in new[] { pot, bowl, flour })
		{
			// Exact type equality means each object got the plain module, not a derived one.
			Assert.Equal(typeof(IInteractionModul), modul.GetType());
			Assert.Same(modul.transform.parent, modul.m_ContainedSlot.transform);
		}
		// Object ids are padded to two digits in the controller name, so id 1 becomes
		// "KitchenObject_01".
		Assert.Equal("KitchenObject_53", pot.m_AssetController.name);
		Assert.Equal("KitchenObject_50", bowl.m_AssetController.name);
		Assert.Equal("KitchenObject_01", flour.m_AssetController.name);
		// Each content slot lives under its container's asset, so the flour ends up below the
		// bowl's asset, which is itself below the pot's.
		Assert.True(bowl.transform.IsChildOf(pot.m_AssetController.transform));
		Assert.True(flour.transform.IsChildOf(bowl.m_AssetController.transform));
		Assert.Same(bowl.m_ContainedSlot.transform.parent, pot.m_ContainingSlotContainer.transform);

		// Index of the first log line naming the object; comparing indices proves placement order,
		// since the list gives the flour first.
		int Placed(string name) => Debug.History.FindIndex(line => line.Contains("as " + name));
		Assert.True(Placed("KitchenObject_53") < Placed("KitchenObject_50"));
		Assert.True(Placed("KitchenObject_50") < Placed("KitchenObject_01"));
		AssertNoExceptions();
	}

	private static Transform Slot(string slotId)
	{
		// Single throws unless exactly one slot controller carries the name, so a duplicated slot
		// id fails the test here.
		return UnityEngine.Object.FindObjectsOfType(typeof(WorktopSlotController)).Cast<WorktopSlotController>().Single(s => s.name == slotId).transform;
	}

	[Fact]
	public void ScoreControlCountsAPartsScoreUpFillsItsStarsAndCallsBack()
	{
		GameObject root = new GameObject("PartScore01");
		root.SetActive(false);
		var score = root.AddComponent<ScoreControl>();
		score.AnimationRoot = root;
		root.AddComponent<Animation>();
		score.m_NameLabel = new GameObject("Name").AddComponent<UILabel>();
		score.m_ScoreLabel = new GameObject("Score").AddComponent<UILabel>();
		for (int i = 0; i < 3; i++)
		{
			UISprite star = new GameObject("Star" + i).AddComponent<UISprite>();
			star.spriteName = "Star_Empty";
			score.m_Stars.Add(star);
		}
		// With thresholds 300, 600 and 900, a score of 700 passes the first two, giving two filled
		// stars.
		var thresholds = new List<float> { 300f, 600f, 900f };
		int done = 0;

		score.SetScores("Part 1", 700f, thresholds);
		score.StartShowScores(() => done++, false);
		Assert.True(root.activeSelf);
		Assert.Equal("Part 1", score.m_NameLabel.text);
		// After 0.9 s the label is mid-count and the callback has not fired; by about 1.9 s it
		// reads the final 700 and has fired once.
		EngineHost.Run(0.9f);
		Assert.Equal(0, done);
		Assert.InRange(float.Parse(score.m_ScoreLabel.text), 1f, 699f);
		EngineHost.Run(1f);
		Assert.Equal(1, done);
		Assert.Equal("700", score.m_ScoreLabel.text);
		Assert.Equal(new[] { "Star_Filled", "Star_Filled", "Star_Empty" }, score.m_Stars.Select(s => s.spriteName));

		// a part already counted shows at once
		score.SetScores("Part 1", 950f, thresholds);
		// Passing true skips the count-up: the callback runs before the call returns, and 950
		// reaches the third threshold.
		score.StartShowScores(() => done++, true);
		Assert.Equal(2, done);
		Assert.Equal("950", score.m_ScoreLabel.text);
		Assert.Equal("Star_Filled", score.m_Stars[2].spriteName);
		AssertNoExceptions();
	}
}
