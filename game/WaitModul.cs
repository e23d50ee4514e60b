using UnityEngine;

/// <summary>
/// Interaction module that only waits: the CookingStateManager shows the wait clock
/// and calls FinishInteraction when the time is up.
/// </summary>
public class WaitModul : IInteractionModul
{
    public override void Init(InteractionModulBalancingData balancing)
    {
        // a second Init with the same data (guide markers refreshed) must not restart the clock
        bool reInit = (m_BalancingData != null && m_BalancingData == balancing);

        base.Init(balancing);

        if (reInit || m_IsDone)
        {
            Debug.Log("WaitModul: already waiting, clock not restarted");
            return;
        }

        Debug.Log("WaitModul: wait " + balancing.WaitTimeInSec + " sec (recipe time " + balancing.RecipeWaitTimeInSec + " sec)");
        // The end time is realtime, so it is unaffected by timeScale. For example, a start at 100
        // s with 30 s of waiting ends at 130 s.
        CoreStateMgr.Instance.Cooking.InitWaitTimer(balancing.RecipeWaitTimeInSec, balancing.WaitTimeInSec,
            Time.realtimeSinceStartup + balancing.WaitTimeInSec, this);
    }
}
