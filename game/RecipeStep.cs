using System.Collections.Generic;
using UnityEngine;

// A recipe step at runtime: plays its actions one after another, then moves its part to the next step.
public class RecipeStep
{
    public RecipeStepBalancingData m_BalancingData;
    public List<RecipeAction> m_RecipeActions = new List<RecipeAction>();
    /// <summary>
    /// -1 before the first action, Count once the step is done; between them it is the running
    /// action.
    /// </summary>
    public int m_CurrentActionIndex = -1;

    // a blocked step starts no action (the first step of a next part waits for the part's intro)
    public bool m_Blocked = false;

    private RecipePart m_Part;

    public RecipeStep(RecipePart part, RecipeStepBalancingData balancingData)
    {
        m_Part = part;
        m_BalancingData = balancingData;

        // Without actions the list stays empty, so the first GoToNextAction finishes the step at
        // once.
        if (m_BalancingData.Actions == null)
        {
            return;
        }

        foreach (RecipeActionBalancingData actionData in m_BalancingData.Actions)
        {
            m_RecipeActions.Add(new RecipeAction(this, actionData));
        }
    }

    public void GoToNextAction()
    {
        if (m_Blocked)
        {
            Debug.Log("RecipeStep: " + m_BalancingData.NameId + " is blocked");
            return;
        }

        // After the last action the index stays at Count, so further calls change nothing.
        if (m_CurrentActionIndex >= m_RecipeActions.Count)
        {
            Debug.Log("RecipeStep: " + m_BalancingData.NameId + " is already done");
            return;
        }

        if (m_CurrentActionIndex >= 0)
        {
            RecipeAction currentAction = m_RecipeActions[m_CurrentActionIndex];
            if (currentAction.m_Started && !currentAction.m_Finished)
            {
                // the current action is still running; it moves on by itself when it is finished
                return;
            }
        }

        // Stepping past the last action leaves the index at Count, which marks the step as done.
        m_CurrentActionIndex++;

        if (m_CurrentActionIndex < m_RecipeActions.Count)
        {
            Debug.Log("RecipeStep: " + m_BalancingData.NameId + " starts action " + m_CurrentActionIndex);
            m_RecipeActions[m_CurrentActionIndex].Start();
            return;
        }

        // past the last action: the step is done
        Debug.Log("RecipeStep: " + m_BalancingData.NameId + " finished");
        m_Part.GoToNextStep();

        // The next step is started right here, so steps chain on their own; a blocked next step
        // stops the chain.
        if (m_Part.HasCurrentStep())
        {
            m_Part.m_RecipeSteps[m_Part.m_CurrentStepIndex].GoToNextAction();
        }
    }
}
