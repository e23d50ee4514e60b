/*
 * Keeps a static registry of Recipe objects, at most one per exact name, and tracks which recipe
 * is running. Names come from a fixed list or from the cookbooks in the balancing data.
 * StartRecipe either starts a recipe found by case-insensitive name, or, when the scene manager
 * flags a start by code, rewinds and resumes the current recipe. GetRecipeByName uses the same
 * case-insensitive lookup but starts nothing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

class RecipeMgr
{
    public static Recipe                m_ActualRecipe;
    /// <summary>
    /// Lookups scan this list in insertion order, so when two names differ only in case, the one
    /// added first wins.
    /// </summary>
    public static List<Recipe>          m_Recipes = new List<Recipe>();

    /// <summary>
    /// Only a start through a matching name sets this to true, and nothing in this class resets it.
    /// </summary>
    public static bool                  m_RecipeInAction = false;
    public static CookbookData          m_ActualCookBook;
    public static List<CookbookData>    m_AllCookbooks = new List<CookbookData>();

    public static void InitAllRecipes()
    {
        Debug.Log("RecipeMgr: InitAllRecipes");

        InitRecipe("recipe1");
        InitRecipe("Recipe_1_Homemade_Pizza");
        InitRecipe("Recipe_2_CaliforniaRolls");
        InitRecipe("Recipe_3_RedVelvetCake");
        InitRecipe("Recipe_4_BBQ_Chicken");
        InitRecipe("Recipe_5_VanillaIceCream");
        InitRecipe("Recipe_6_Macaroons");
    }

    public static void InitRecipesForApp(string appId)
    {
        // Both a cookbook's recipe names and its optional preview names are registered, so preview
        // recipes can be looked up and started too.
        foreach (var cookbook in BalancingDataProvider.GetCookbooks().CookbooksPerApp())
        {
            foreach (var recipeName in cookbook.GetRecipes().RecipeNames)
            {
                InitRecipe(recipeName);
            }

            if (cookbook.PreviewRecipeList != null)
            {
                foreach (var recipeName in cookbook.PreviewRecipeList.RecipeNames)
                {
                    InitRecipe(recipeName);
                }
            }
        }

        //set cookbooks
        m_AllCookbooks = BalancingDataProvider.GetCookbooks().CookbooksPerApp();

    }
    public static void InitRecipe(string recipeName)
    {
        // This check is exact and case-sensitive while the lookups ignore case, so "Pizza" and
        // "pizza" would both be registered.
        if(m_Recipes.Count(r => r.m_RecipeName == recipeName) < 1)
        {
            Debug.Log("Add new recipe");
            m_Recipes.Add(new Recipe(recipeName));
        }
    }
    public static void StartRecipe(string recipeName)
    {
        // An empty registry starts nothing, and each branch below ends with break, so at most one
        // of them runs.
        foreach (var recipe in m_Recipes)
        {
            Debug.Log(recipeName + " | " + recipe.GetRecipeName());

            // The flag is tested inside the loop, so a start by code happens on the first entry
            // whatever recipeName is, and m_ActualRecipe must already be set.
            if (SceneMgr.Instance.StartedByCode)
            {
                Debug.LogWarning("Started By Code");
                
                int slotPartIndex = m_ActualRecipe.m_CurrentPartIndex;
                int slotStepIndex = m_ActualRecipe.m_RecipeParts[m_ActualRecipe.m_CurrentPartIndex].m_CurrentStepIndex;
                int slotActionIndex = m_ActualRecipe.m_RecipeParts[slotPartIndex].m_RecipeSteps[slotStepIndex].m_CurrentActionIndex;
                int slotModulIndex = m_ActualRecipe.m_RecipeParts[slotPartIndex].m_RecipeSteps[slotStepIndex].m_RecipeActions[slotActionIndex].m_CurrentModulIndex;

                slotModulIndex--;

                m_ActualRecipe.m_RecipeParts[slotPartIndex].m_RecipeSteps[slotStepIndex].m_RecipeActions[slotActionIndex].m_CurrentModulIndex = -1;

                slotActionIndex--;

                m_ActualRecipe.m_RecipeParts[slotPartIndex].m_RecipeSteps[slotStepIndex].m_CurrentActionIndex = -1;

                slotStepIndex = slotStepIndex - 2;

                // The step index is written to the part at the original part index, before that
                // index is decremented. Example: part 2, step 5 stores step 3 in part 2, sets the
                // current part to 1, and sets the action and module indices to -1.
                m_ActualRecipe.m_RecipeParts[slotPartIndex].m_CurrentStepIndex = slotStepIndex;

                slotPartIndex--;

                m_ActualRecipe.m_CurrentPartIndex = slotPartIndex;

                m_ActualRecipe.Start();

                m_ActualRecipe.m_RecipeParts[m_ActualRecipe.m_CurrentPartIndex].GoToNextStep();
                
                SceneMgr.Instance.StartedByCode = false;
                break;
            }
            else if (recipe.GetRecipeName().ToLower().Equals(recipeName.ToLower()))
            {
                Debug.Log("RecipeMgr: Start Recipe " + recipeName);

                m_ActualRecipe = recipe;
                recipe.Init(recipe.GetRecipeName());
                recipe.Start();
                SceneMgr.Instance.StartedByCode = false;
                m_RecipeInAction = true;
                break;
            }
        }
    }

    public static Recipe GetRecipeByName(string recipeName)
    {
        foreach (var recipe in m_Recipes)
        {
            if (recipe.GetRecipeName().ToLower().Equals(recipeName.ToLower()))
            {
                return recipe;
            }
        }
        return null;
    }
}
