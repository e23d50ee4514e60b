using System.Linq;
using UnityEngine;
using Xunit;

// Balancing data, recipes and the recipe runtime.
public class RecipeRuntimeTests : GameTest
{
	internal const string Pizza = "Recipe_1_Homemade_Pizza";        // 4 parts: Kitchen (1 step), Worktop (2 steps) …
	internal const string Lasagne = "Recipe_7_ChickenLasagne";      // 3 parts

	// The module of the kitchen object at the slot.
	internal static IInteractionModul ModulAt(string slotId)
	{
		// Single throws when the slot has no module or more than one, so every call also checks
		// that exactly one sits there.
		return Object.FindObjectsOfType(typeof(IInteractionModul)).Cast<IInteractionModul>()
			.Single(m => m.m_ContainedSlot != null && m.m_ContainedSlot.name == slotId);
	}

	[Fact]
	public void Data_TheAppsCookbooksAndRecipesLoadFromTheShippedFile()
	{
		// Only the recipe data is initialised here; the game is not booted.
		RecipeMgr.InitRecipesForApp(MultiAppMgr.GetMultiAppData().AppId);

		// the cookbooks of this app, one to buy, one previewing a recipe of another; the lite app's cookbook is left out
		Assert.Equal(new[] { RecipeType.available, RecipeType.available, RecipeType.buy }, RecipeMgr.m_AllCookbooks.Select(c => c.Type));
		Assert.Equal(new[] { "Recipe_3_RedVelvetCake" }, RecipeMgr.m_AllCookbooks[0].PreviewRecipeList.RecipeNames);
		Assert.Equal(RecipeType.available, RecipeMgr.GetRecipeByName(Pizza).m_BalancingData.RecipeType);
		Assert.Equal(RecipeType.locked, RecipeMgr.GetRecipeByName("Recipe_3_RedVelvetCake").m_BalancingData.RecipeType);
		Assert.Equal(RecipeType.buy, RecipeMgr.GetRecipeByName("Recipe_4_BBQ_Chicken").m_BalancingData.RecipeType);
		Assert.Equal(3, RecipeMgr.GetRecipeByName(Lasagne).m_RecipeParts.Count);

		// every part of every recipe plays in a level of the game, on its clock, and each module acts on an object the part places
		foreach (Recipe recipe in RecipeMgr.m_Recipes)
		{
			Assert.Contains(recipe.m_RecipeParts.Count, new[] { 3, 4 });
			// -1 means no part has started; a freshly loaded recipe is in no part yet.
			Assert.Equal(-1, recipe.m_CurrentPartIndex);
			foreach (RecipePart part in recipe.m_RecipeParts)
			{
				RecipePartBalancingData data = part.m_BalancingData;
				Assert.Contains(data.LevelName, new[] { "Kitchen", "Worktop", "Cooktop" });
				// The part's id is the failure message, so a failing part can be named.
				Assert.True(data.GetPartTimeInSec(0) > data.GetBufferTimeInSec(0) && data.GetBufferTimeInSec(0) > 0, data.NameId);
				Assert.NotEmpty(part.m_RecipeSteps);
				var placed = data.ScenePositions.Select(p => p.SlotId).ToList();
				foreach (RecipeStep step in part.m_RecipeSteps)
				{
					Assert.NotEmpty(step.m_RecipeActions);
					// Every module an action names must sit in a slot that the part places in the
					// scene.
					Assert.All(step.m_RecipeActions.SelectMany(a => a.m_BalancingData.Moduls), m => Assert.Contains(m.SlotId, placed));
				}
			}
		}

		// With the lite app's id the cookbook filter leaves only the xmas cookbook.
		MultiAppMgr.GetMultiAppData().AppId = "com.selrinex.saracookingclasslite";
		Assert.Equal("gen_lbl_cookbook_xmas", BalancingDataProvider.GetCookbooks().CookbooksPerApp().Single().NameId);
	}

	[Fact]
	public void Runtime_AStartedRecipeGoesFromItsFirstActionThroughAFinishedModuleToTheNextStepAndAsksForTheResult()
	{
		CookingStateManager cooking = StartCooking(Pizza);
		Recipe recipe = RecipeMgr.m_ActualRecipe;
		cooking.TabOnScreen(); // the intro's continue button
		EngineHost.Run(1f);

		// the first action put its module on the flour in the fridge, in place of the default module
		IInteractionModul flour = ModulAt("Fridge_01");
		Assert.IsType<DragAndDropModul>(flour);
		flour.FinishInteraction();
		EngineHost.Step();

		// the part's only step is done: the object takes its end state, the part's clock stops, the result is asked for
		Assert.Same(recipe.m_BalancingData.Parts[0].Steps[0].Actions[0].Moduls[0].EndObject, flour.m_AssetController.KitchenObjectData);
		RecipePart part = recipe.m_RecipeParts[0];
		Assert.True(part.m_PartStartTime != default(System.DateTime) && part.m_PartEndTime >= part.m_PartStartTime);
		Assert.True(cooking.inResultMenu);
		Assert.True(Logged("Loaded level (additive) Result"));

		// the next part: its first step waits for the intro; its finished module leads to the second step
		Assert.True(recipe.TryToLoadNextPart());
		EngineHost.Step();
		Assert.Equal("Worktop", Application.loadedLevelName);
		// The exact type check excludes subclasses: until the intro is done the slot holds only
		// the plain default module.
		Assert.Equal(typeof(IInteractionModul), ModulAt("Worktop_02").GetType());
		cooking.EnableIntro();
		cooking.TabOnScreen();
		EngineHost.Run(1f);
		IInteractionModul dough = ModulAt("Worktop_02");
		Assert.IsType<DragAndDropModul>(dough);
		dough.FinishInteraction();
		EngineHost.Step();
		// Index 1 is the second step, whose draw module sits on Worktop_01.
		Assert.Equal(1, recipe.m_RecipeParts[1].m_CurrentStepIndex);
		Assert.IsType<DrawModul>(ModulAt("Worktop_01"));
		AssertNoExceptions();
	}

	[Fact]
	public void Parts_AtTheLastPartThereIsNoNextPartToLoad()
	{
		Boot();
		Recipe recipe = RecipeMgr.GetRecipeByName(Lasagne);
		// Index 2 of this three-part recipe is its last part.
		recipe.m_CurrentPartIndex = 2; // its last part

		Assert.False(recipe.HasNextPart());
		Assert.False(recipe.TryToLoadNextPart());
		EngineHost.Step();
		// The refused load leaves both the part index and the loaded level unchanged.
		Assert.Equal(2, recipe.m_CurrentPartIndex);
		Assert.Equal("Kitchen", Application.loadedLevelName);
	}

	[Fact]
	public void StartRecipe_StartedByCodeLandsBackOnTheCurrentPartAndStep()
	{
		const string rolls = "Recipe_2_CaliforniaRolls"; // not the first recipe of the list: parts Kitchen, Cooktop, Worktop (2 steps) …
		StartCooking(rolls);
		Recipe recipe = RecipeMgr.m_ActualRecipe;
		// the game stands in the second step of the third part, in its first module
		recipe.m_CurrentPartIndex = 2;
		RecipePart part = recipe.m_RecipeParts[2];
		part.m_CurrentStepIndex = 1;
		part.m_RecipeSteps[1].m_CurrentActionIndex = 0;
		part.m_RecipeSteps[1].m_RecipeActions[0].m_CurrentModulIndex = 0;

		// With StartedByCode set, StartRecipe keeps the part, step and module indices set above
		// instead of beginning at the first part.
		SceneMgr.Instance.StartedByCode = true;
		RecipeMgr.StartRecipe(rolls);
		EngineHost.Step();

		Assert.Equal(2, recipe.m_CurrentPartIndex);
		Assert.Equal(1, part.m_CurrentStepIndex);
		Assert.Equal("Worktop", Application.loadedLevelName);
		Assert.IsType<DrawModul>(ModulAt("Worktop_01"));
		AssertNoExceptions();
	}
}
