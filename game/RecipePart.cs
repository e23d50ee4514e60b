/*
 * Builds one RecipeStep per step entry of its balancing data, then on Start subscribes to the
 * scene manager's load event, moves to the first step and loads the part's level. Once the level
 * is loaded, OnSceneLoaded unsubscribes, places the part's kitchen objects on their slots and has
 * the current step start its next action. A finished step calls GoToNextStep, and moving past the
 * last step records the end time, starts part scoring and loads the result. m_ListensToScene makes
 * sure the handler is only removed after it was added.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

// A recipe part at runtime: loads its level, fills it with its kitchen objects and plays its steps.
public class RecipePart
{
    public RecipePartBalancingData m_BalancingData;
    public List<RecipeStep> m_RecipeSteps = new List<RecipeStep>();
    public int m_CurrentStepIndex = -1;

    public DateTime m_PartStartTime;
    public DateTime m_PartEndTime;

    private bool m_ListensToScene;

    public RecipePart(RecipePartBalancingData balancingData)
    {
        m_BalancingData = balancingData;

        if (m_BalancingData.Steps == null)
        {
            return;
        }

        foreach (RecipeStepBalancingData stepData in m_BalancingData.Steps)
        {
            m_RecipeSteps.Add(new RecipeStep(this, stepData));
        }
    }

    // Goes to the next step and loads the part's level; the scene is filled when it is loaded
    public void Start()
    {
        Debug.Log("RecipePart: Start " + m_BalancingData.NameId + " in level " + m_BalancingData.LevelName);

        // Unsubscribes first, so a repeated Start does not register the handler twice.
        StopListeningToScene();
        SceneMgr.Instance.OnSceneLoaded += OnSceneLoaded;
        m_ListensToScene = true;

        // Runs before the level load so that OnSceneLoaded finds the step index set, from -1 to 0;
        // a part with no steps finishes here at once.
        GoToNextStep();

        Application.LoadLevel(m_BalancingData.LevelName);
    }

    public void GoToNextStep()
    {
        m_CurrentStepIndex++;

        if (m_CurrentStepIndex < m_RecipeSteps.Count)
        {
            Debug.Log("RecipePart: " + m_BalancingData.NameId + " goes to step " + m_CurrentStepIndex);
            return;
        }

        // past the last step: the part is done
        Debug.Log("RecipePart: " + m_BalancingData.NameId + " finished");
        m_PartEndTime = DateTime.Now;

        CoreStateMgr.Instance.Cooking.PartScoringStart();
        SceneMgr.Instance.LoadResult();
    }

    public bool HasCurrentStep()
    {
        return m_CurrentStepIndex >= 0 && m_CurrentStepIndex < m_RecipeSteps.Count;
    }

    internal void StopListeningToScene()
    {
        // The flag is cleared even when the scene manager is gone.
        if (m_ListensToScene && SceneMgr.Instance != null)
        {
            SceneMgr.Instance.OnSceneLoaded -= OnSceneLoaded;
        }
        m_ListensToScene = false;
    }

    private void OnSceneLoaded()
    {
        Debug.Log("RecipePart: level " + m_BalancingData.LevelName + " loaded, filling scene");

        // Unsubscribes so that later scene loads, such as the result, don't fill this part's
        // objects again.
        StopListeningToScene();

        if (m_BalancingData.ScenePositions != null)
        {
            SceneMgr.Instance.FillScene(m_BalancingData.ScenePositions);
        }

        // False once the part has finished, so no action starts then.
        if (HasCurrentStep())
        {
            m_RecipeSteps[m_CurrentStepIndex].GoToNextAction();
        }
    }
}
