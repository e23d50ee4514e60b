using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

// The kitchen, worktop and cooktop scenes and their interactions, reached through the recipe runtime
// and played with a finger (Input.SimulateMouse -> InputService).
public class KitchenInteractionTests : GameTest
{
	// Starts the recipe as the recipe overview's start button does (cooking UI, loading screen, RecipeMgr.StartRecipe),
	// goes on to the wanted part as the result screen's continue does, and taps Sara's intro away.
	private static Recipe CookPart(string recipeName, int partIndex)
	{
		StartCooking(recipeName);
		for (int i = 0; i < partIndex; i++)
		{
			NextPart();
		}
		CoreStateMgr.Instance.Cooking.TabOnScreen();
		EngineHost.Run(1f);
		return RecipeMgr.m_ActualRecipe;
	}

	private static void NextPart()
	{
		RecipeMgr.m_ActualRecipe.TryToLoadNextPart();
		CoreStateMgr.Instance.Cooking.EnableIntro();
		EngineHost.Run(1f);
	}

	/// <summary>
	/// Single throws when no slot or more than one slot has that name, so a renamed or doubled slot
	/// fails here.
	/// </summary>
	private static Transform Slot(string slotId)
	{
		return Object.FindObjectsOfType(typeof(WorktopSlotController)).Cast<WorktopSlotController>().Single(s => s.name == slotId).transform;
	}

	/// <summary>
	/// The component's screen point under the main camera, where a simulated finger must go to hit
	/// it.
	/// </summary>
	private static Vector3 ScreenOf(Component c)
	{
		return CameraMgr.Instance.GetCameraByTag("MainCamera").WorldToScreenPoint(c.transform.position);
	}

	// A finger put down on the first point, moved through the others (a frame each) and lifted on the last one.
	private static void Swipe(params Vector3[] points)
	{
		foreach (Vector3 p in points)
		{
			Input.SimulateMouse(p, true);
			EngineHost.Step();
		}
		// The lift is a frame of its own at the last point, so a one-point swipe is a tap.
		Input.SimulateMouse(points[points.Length - 1], false);
		EngineHost.Step();
	}

	private static void Drag(Component item, Vector3 to)
	{
		Vector3 from = ScreenOf(item);
		// Through the midpoint, so the item moves for at least one frame before it is dropped.
		Swipe(from, (from + to) * 0.5f, to);
		// One more frame after the lift before the test reads the result.
		EngineHost.Step();
	}

	private static Vector3 Up(Vector3 p, float pixels)
	{
		// Unity's screen y grows upward, so positive pixels move up and negative ones move down.
		return p + new Vector3(0f, pixels, 0f);
	}

	[Fact]
	public void FillingTheScenePutsEachKitchenObjectIntoItsSlotWithItsModelAndModule()
	{
		CookPart("Recipe_5_VanillaIceCream", 0);

		// the bowl on the counter keeps the default module, its own slots carry its id
		IInteractionModul bowl = Slot("Target").GetComponentInChildren<IInteractionModul>();
		Assert.Equal(typeof(IInteractionModul), bowl.GetType());
		Assert.Equal("KitchenObject_50", bowl.m_AssetController.name);
		Assert.Equal("BowlLarge_Base", bowl.m_AssetController.AssetSprites[0].spriteName);
		Assert.Equal("Dishes", bowl.m_AssetController.AssetSprites[0].atlas.name);
		Assert.Equal(LayerMask.NameToLayer("Containers"), bowl.m_AssetController.gameObject.layer);
		Assert.Equal(new[] { "Dish_50_Content", "Dish_50_Tool" }, bowl.m_ContainingSlotContainer.Slots.Select(s => s.name));

		// the milk in the fridge got its model and the first action's drag and drop module
		IInteractionModul milk = Slot("Fridge_01").GetComponentInChildren<IInteractionModul>();
		Assert.IsType<DragAndDropModul>(milk);
		Assert.Equal("Milk_Base", milk.m_AssetController.AssetSprites[0].spriteName);
		Assert.Equal("Milk", milk.m_AssetController.MeshRenderers[0].material.name);
		Assert.Equal(LayerMask.NameToLayer("InteractingObject"), milk.m_AssetController.gameObject.layer);
		Assert.Equal(120f, ((BoxCollider)milk.m_AssetController.GetComponent<Collider>()).size.x, 3);

		// a fill with its start animation, a pot, and objects whose slots the kitchen lacks
		var fill = new KitchenObjectBalancingData { ObjectId = 11, AssetId = "Milk", AtlasId = "Ingredients", State = "Base", Consitency = KitchenObjectConsitency.Fill, Type = KitchenObjectType.Ingredient, StartAnimationName = "Fill_2" };
		var pot = new KitchenObjectBalancingData { ObjectId = 53, AssetId = "Pot", AtlasId = "Dishes", State = "Base", Type = KitchenObjectType.Dish, StartAnimationName = string.Empty };
		// Shelf_09 and Shelf_10 name slots the kitchen lacks. FillScene must pass over them, and
		// AssertNoExceptions checks that it does.
		SceneMgr.Instance.FillScene(new List<ScenePositionBalancingData>
		{
			new ScenePositionBalancingData { SlotId = "Cabinet1_01", InitialObject = fill },
			new ScenePositionBalancingData { SlotId = "Cabinet2_01", InitialObject = pot },
			new ScenePositionBalancingData { SlotId = "Shelf_09", InitialObject = fill },
			new ScenePositionBalancingData { SlotId = "Shelf_10", InitialObject = pot },
		});
		ItemAssetController filled = Slot("Cabinet1_01").GetComponentInChildren<ItemAssetController>();
		// The fill height matches the number in the start animation Fill_2.
		Assert.Equal(2, filled.FillHeight);
		Assert.True(filled.GetComponent<Animation>().IsPlaying("Fill_2"));

		// the pot gets cooked: its effect appears in its steam slot, and goes when it is back to base
		ItemAssetController potAsset = Slot("Cabinet2_01").GetComponentInChildren<ItemAssetController>();
		potAsset.SetModel(new KitchenObjectBalancingData { ObjectId = 53, AssetId = "Pot", AtlasId = "Dishes", State = "Cooked", Type = KitchenObjectType.Dish, StartAnimationName = "Steam" }, null, Color.white);
		Transform steam = potAsset.FXSlots[0].transform;
		Assert.Equal("Dish_53_Steam", steam.name);
		Assert.Equal("FX_Cooked(Clone)", steam.GetChild(0).name);
		potAsset.SetModel(pot, null, Color.white);
		// Unity destroys objects at the end of the frame, so the effect is gone only after a Step.
		EngineHost.Step();
		Assert.Equal(0, steam.childCount);
		AssertNoExceptions();
	}

	[Fact]
	public void DragAndDropInTheKitchenOpensTheFridgeMovesTheFlourIntoTheBowlAndShowsItsLabel()
	{
		Recipe recipe = CookPart("Recipe_1_Homemade_Pizza", 0);
		KitchendDoorController doors = CoreStateMgr.Instance.m_KitchenController;
		DoorController fridge = doors.m_Doors[5];
		var flour = Slot("Fridge_01").GetComponentInChildren<DragAndDropModul>();
		int aborted = 0;
		flour.OnInteractionAborted += (sender, args) => aborted++;

		// the flour waits behind the closed fridge: the door carries the marker; a tap opens it
		Assert.True(fridge.m_GuideMarker.activeSelf);
		// SendMessage calls the door's OnClick as an NGUI click would, with no finger on screen.
		fridge.SendMessage("OnClick");
		Assert.False(fridge.m_CloseCollider.enabled);
		Assert.False(fridge.m_GuideMarker.activeSelf);
		Assert.NotNull(flour.GetComponentInChildren<TabGuide>(true));
		DragAndDropGuide dropGuide = flour.m_ContainedSlot.GetComponentInChildren<DragAndDropGuide>(true);
		Assert.Equal(Slot("Target").position.x, dropGuide.transform.position.x);

		// opening a cabinet closes the fridge again, with its marker
		doors.m_Doors[0].SendMessage("OnClick");
		Assert.True(fridge.m_CloseCollider.enabled);
		Assert.True(fridge.m_GuideMarker.activeSelf);
		// Reopened so the flour can be dragged out.
		fridge.SendMessage("OnClick");

		// dropped on nothing: back where it was
		Vector3 start = flour.m_AssetController.transform.position;
		Drag(flour.m_AssetController, Up(ScreenOf(flour.m_AssetController), 250f));
		Assert.Equal(1, aborted);
		Assert.Equal(start, flour.m_AssetController.transform.position);
		Assert.False(flour.m_IsDone);

		// the pause menu's Restart answered No: the pop-up's level came on top, the kitchen stays the loaded level
		CookingStateManager cooking = CoreStateMgr.Instance.Cooking;
		// Paused and resumed between the two drags, so the drop below shows that the scene still
		// answers after Back.
		cooking.PauseButtonClicked();
		EngineHost.Run(3f);
		cooking.RestartButtonClicked();
		EngineHost.Run(1f);
		Object.FindObjectOfType<ConfimationPopupControl>().NoButtonClicked();
		EngineHost.Run(1f);
		cooking.BackButtonClicked();
		EngineHost.Run(3f);

		// dropped on the bowl: into the target slot, the label fades in and out, the part is done
		Drag(flour.m_AssetController, ScreenOf(Slot("Target")));
		Assert.True(flour.m_IsDone);
		Assert.Same(Slot("Target"), flour.transform.parent);
		KitchenItemLabelController label = doors.GetComponent<KitchenItemLabelController>();
		Assert.Equal("Flour", label.m_LabelText.text);
		EngineHost.Run(0.6f);
		// Compared exactly: 0.6 s after the drop the fade-in ends on 1, and 2 s later the fade-out
		// ends on 0.
		Assert.Equal(1f, label.m_LabelText.color.a);
		EngineHost.Run(2f);
		Assert.Equal(0f, label.m_LabelText.color.a);
		Assert.True(Logged("Loaded level (additive) Result"));
		Assert.False(recipe.m_RecipeParts[0].HasCurrentStep());

		// a tap on the open door closes it, without a marker now
		fridge.m_OpenDoorCtrl.SendMessage("OnClick");
		Assert.True(fridge.m_CloseCollider.enabled);
		Assert.False(doors.m_DoorOpen[5]);
		Assert.False(fridge.m_GuideMarker.activeSelf);
		AssertNoExceptions();
	}

	[Fact]
	public void DrawingAlongTheCutLinesSlicesTheBoardAndFinishesAfterTheLastLine()
	{
		Recipe recipe = CookPart("Recipe_1_Homemade_Pizza", 2);
		// The ingredient is dropped 150 px below Worktop_01, and 0.5 s later the draw module is
		// there.
		Drag(Slot("Worktop_02").GetComponentInChildren<DragAndDropModul>().m_AssetController, Up(ScreenOf(Slot("Worktop_01")), -150f));
		EngineHost.Run(0.5f);

		DrawModul draw = Slot("Worktop_01").GetComponentInChildren<DrawModul>();
		LineDefinition[] lines = draw.m_InteractionControl.LinesToDraw;
		Animation knife = draw.m_AssetController.GetComponentInChildren<ToolContoller>().GetComponent<Animation>();
		UISprite slice = draw.m_AssetController.transform.Find("Slice1").GetComponent<UISprite>();

		// lifted before the end of the line (and drawn backwards): no cut
		Swipe(ScreenOf(lines[0].PointsToHit[0]), Up(ScreenOf(lines[0].PointsToHit[0]), -30f));
		Swipe(ScreenOf(lines[0].PointsToHit[1]), Up(ScreenOf(lines[0].PointsToHit[1]), 60f), ScreenOf(lines[0].PointsToHit[0]));
		EngineHost.Run(1f);
		Assert.False(knife.isPlaying);
		Assert.Equal("Board_Base_Slice1", slice.spriteName);

		// the first line: the knife cuts, then the slice shows its cut state and moves
		Swipe(ScreenOf(lines[0].PointsToHit[0]), Up(ScreenOf(lines[0].PointsToHit[0]), -60f), ScreenOf(lines[0].PointsToHit[1]));
		Assert.True(knife.IsPlaying("Cut"));
		EngineHost.Run(1f);
		Assert.Equal("Board_Sliced_Slice1", slice.spriteName);
		Assert.Equal(new Vector3(-30f, 0f, -1f), slice.transform.localPosition);
		// This is only the first of the two lines.
		Assert.False(draw.m_IsDone);

		// the last line finishes the module and, with it, the part
		Swipe(ScreenOf(lines[1].PointsToHit[0]), Up(ScreenOf(lines[1].PointsToHit[0]), -60f), ScreenOf(lines[1].PointsToHit[1]));
		EngineHost.Run(1.5f);
		Assert.True(draw.m_IsDone);
		Assert.True(Logged("Loaded level (additive) Result"));
		Assert.False(recipe.m_RecipeParts[2].HasCurrentStep());
		AssertNoExceptions();
	}

	// Each pattern the recipes' drawing steps name, once, in one session: the recipe started through the loading screen
	// as the overview's start button does, on to the step's part, its ingredient dropped from Worktop_02 onto
	// Worktop_01, every line stroked; the step hears that the module is done.
	[Fact]
	public void EveryDrawingStepOfTheRecipesIsStrokedToItsFinishedModule()
	{
		StartCooking(RecipeRuntimeTests.Pizza);
		// Every Draw module of every recipe with the index of its part, kept once per PatternId,
		// at its first occurrence in recipe order.
		var drawings = RecipeMgr.m_Recipes.SelectMany(r => r.m_BalancingData.Parts.SelectMany((part, index) => part.Steps.SelectMany(s => s.Actions).SelectMany(a => a.Moduls)
			.Where(m => m.ModulType == InteractionModulTypes.Draw).Select(m => new { Recipe = r.GetRecipeName(), Part = index, m.SlotId, m.PatternId })))
			.GroupBy(d => d.PatternId).Select(g => g.First()).ToList();
		// Six distinct patterns in the balancing data. A pattern added or dropped there changes
		// this count.
		Assert.Equal(6, drawings.Count);

		foreach (var draw in drawings)
		{
			CoreStateMgr.Instance.m_LevelToLoad = draw.Recipe;
			// A 2 s loading screen, then 4 s in all before the recipe is played.
			CoreStateMgr.Instance.DoLoadingScreen(2f);
			EngineHost.Run(4f);
			for (int i = 0; i < draw.Part; i++)
			{
				NextPart();
			}
			CoreStateMgr.Instance.Cooking.TabOnScreen();
			EngineHost.Run(1f);
			Drag(Slot("Worktop_02").GetComponentInChildren<DragAndDropModul>().m_AssetController, Up(ScreenOf(Slot("Worktop_01")), -150f));
			EngineHost.Run(0.5f);

			DrawModul modul = Slot(draw.SlotId).GetComponentInChildren<DrawModul>();
			foreach (LineDefinition line in modul.m_InteractionControl.LinesToDraw)
			{
				Swipe(ScreenOf(line.PointsToHit[0]), Up(ScreenOf(line.PointsToHit[0]), -60f), ScreenOf(line.PointsToHit[1]));
				EngineHost.Run(1f);
			}
			EngineHost.Run(1f);
			// The pattern id is the failure message, so a failing pattern names itself.
			Assert.True(modul.m_IsDone && !RecipeMgr.m_ActualRecipe.m_RecipeParts[draw.Part].HasCurrentStep(), draw.PatternId);
		}
		AssertNoExceptions();
	}

	[Fact]
	public void TappingTheStoveCallsItsButtonAndTheBlenderModuleFinishesAtOnce()
	{
		Recipe recipe = CookPart("Recipe_5_VanillaIceCream", 1);
		ButtonTabModul stove = Slot("Cooktop_02").GetComponentInChildren<ButtonTabModul>();
		ButtonStateController buttons = Object.FindObjectOfType<ButtonStateController>();

		// a tap beside the stove does nothing, a tap on it switches the stove on
		Swipe(ScreenOf(Slot("Cooktop_01")));
		EngineHost.Step();
		Assert.False(buttons.m_MainOn);
		Assert.False(stove.m_IsDone);
		Swipe(ScreenOf(stove.m_AssetController));
		EngineHost.Run(0.2f);
		Assert.True(buttons.m_MainOn);
		Assert.Equal("Button_Main_On", buttons.m_MainButton.spriteName);
		Assert.Equal("Stove_Base_On", stove.m_AssetController.AssetSprites[0].spriteName);
		Assert.NotNull(Slot("Cooktop_01").GetComponentInChildren<WaitModul>());
		// The wait the stove started runs out within these 7 s and ends the part.
		EngineHost.Run(7f);
		Assert.True(Logged("Loaded level (additive) Result"));

		// the next part: the sugar into the blender, whose instant module runs the blender and is done at once
		NextPart();
		CoreStateMgr.Instance.Cooking.TabOnScreen();
		EngineHost.Run(1f);
		// Dropped on Worktop_01 itself, not 150 px below it as in the drawing tests.
		Drag(Slot("Worktop_02").GetComponentInChildren<DragAndDropModul>().m_AssetController, ScreenOf(Slot("Worktop_01")));
		EngineHost.Step();
		Assert.True(Object.FindObjectOfType<BlenderAnimationController>().m_BlenderAnim.IsPlaying("Blend"));
		Assert.True(Slot("Worktop_01").GetComponentInChildren<ButtonInstantModul>().m_IsDone);
		// Part 2 ends in the same frame, because the instant module needs no further input.
		Assert.False(recipe.m_RecipeParts[2].HasCurrentStep());
		AssertNoExceptions();
	}

	[Fact]
	public void StirringAlternatesTheWhisksSpritesWhileItsAnimationPlays()
	{
		CookPart("Recipe_5_VanillaIceCream", 3);
		Drag(Slot("Worktop_02").GetComponentInChildren<DragAndDropModul>().m_AssetController, Up(ScreenOf(Slot("Worktop_01")), -150f));
		EngineHost.Run(0.5f);
		DrawModul draw = Slot("Worktop_01").GetComponentInChildren<DrawModul>();
		Transform[] points = draw.m_InteractionControl.LinesToDraw[0].PointsToHit;
		MixerStirController whisk = draw.m_AssetController.GetComponentInChildren<MixerStirController>();
		UISprite sprite = whisk.m_StartSprites[0];

		Swipe(ScreenOf(points[0]), Up(ScreenOf(points[0]), -60f), ScreenOf(points[1]));
		var seen = new HashSet<string>();
		// Sampled over 12 frames. The set keeps each sprite name once, so any order of switching
		// passes.
		for (int i = 0; i < 12; i++)
		{
			EngineHost.Step();
			seen.Add(sprite.spriteName);
		}
		Assert.Equal(new HashSet<string> { "Whisk_Base", "Whisk_Turned" }, seen);
		EngineHost.Run(0.5f);
		// Once the animation has ended, the repeating SwitchSprites invoke must be cancelled.
		Assert.False(whisk.IsInvoking("SwitchSprites"));
		AssertNoExceptions();
	}
}
