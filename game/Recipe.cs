using System.Collections.Generic;
using UnityEngine;

// A recipe at runtime: its parts, played one after another, each in its own level.
public class Recipe
{
    // the recipe's file name, e.g. "Recipe_1_Homemade_Pizza"
    public string m_RecipeName;
    public RecipeBalancingData m_BalancingData;
    public List<RecipePart> m_RecipeParts = new List<RecipePart>();
    /// <summary>
    /// -1 means no part has started yet; Start increments before using the index.
    /// </summary>
    public int m_CurrentPartIndex = -1;

    public Recipe(string recipeName)
    {
        Init(recipeName);
    }

    public string GetRecipeName()
    {
        return m_RecipeName;
    }

    // Loads the recipe's balancing data and builds fresh parts, steps and actions
    public void Init(string recipeName)
    {
        Debug.Log("Recipe: Init " + recipeName);

        // parts of a former run must not react to scenes loaded from now on
        foreach (RecipePart oldPart in m_RecipeParts)
        {
            oldPart.StopListeningToScene();
        }

        m_RecipeName = recipeName;
        m_BalancingData = BalancingDataProvider.GetRecipe(recipeName);
        // Parts are rebuilt, so a replayed recipe starts with fresh step and action indexes.
        m_RecipeParts = new List<RecipePart>();
        m_CurrentPartIndex = -1;

        // Without balancing data or parts the recipe has no parts, and Start only logs an error.
        if (m_BalancingData == null || m_BalancingData.Parts == null)
        {
            return;
        }

        foreach (RecipePartBalancingData partData in m_BalancingData.Parts)
        {
            m_RecipeParts.Add(new RecipePart(partData));
        }
    }

    // Starts the next part: it loads its level and fills it
    public void Start()
    {
        // The index stays incremented even when out of range, so HasNextPart then returns false.
        m_CurrentPartIndex++;

        if (m_CurrentPartIndex < 0 || m_CurrentPartIndex >= m_RecipeParts.Count)
        {
            Debug.LogError("Recipe: " + m_RecipeName + " has no part " + m_CurrentPartIndex);
            return;
        }

        Debug.Log("Recipe: " + m_RecipeName + " starts part " + m_CurrentPartIndex + " (" + m_RecipeParts[m_CurrentPartIndex].m_BalancingData.NameId + ")");
        m_RecipeParts[m_CurrentPartIndex].Start();
    }

    public bool HasNextPart()
    {
        return m_CurrentPartIndex + 1 < m_RecipeParts.Count;
    }

    // Starts the next part, whose first step waits until the part's intro is left (CookingStateManager.CharLeave)
    public bool TryToLoadNextPart()
    {
        if (!HasNextPart())
        {
            Debug.Log("Recipe: " + m_RecipeName + " has no next part");
            return false;
        }

        // The first step is blocked before Start, because Start moves the part into it at once.
        RecipePart nextPart = m_RecipeParts[m_CurrentPartIndex + 1];
        if (nextPart.m_RecipeSteps.Count > 0)
        {
            nextPart.m_RecipeSteps[0].m_Blocked = true;
        }

        Start();
        return true;
    }
}
