/*
 * Interaction module that presses a blender button as soon as it is initialised, without waiting
 * for input. On the worktop scene it starts the worktop blender's button animation; elsewhere it
 * presses the main or low button chosen by the end object's asset id, then signals completion and
 * finishes a frame later.
 */
using UnityEngine;


public class ButtonInstantModul : IInteractionModul
{
    void Awake()
    {
        AddHandler();
    }

    void OnDestroy()
    {
        RemoveHandler();
    }

    void OnEnable()
    {
        AddHandler();
    }

    void OnDisable()
    {
        RemoveHandler();
    }

    void AddHandler()
    {
    }

    void RemoveHandler()
    {
    }

    public override void Init(InteractionModulBalancingData balancing)
    {
        if (SceneMgr.Instance.IsWorktopScene())
        {
            BlenderAnimationController blenderOnWorktop = (BlenderAnimationController)FindObjectOfType(typeof(BlenderAnimationController));
            blenderOnWorktop.BlenderButtonTabed();
        }
        else
        {
            ButtonStateController blenderController = (ButtonStateController)FindObjectOfType(typeof(ButtonStateController));
            // Any other asset id presses no button, but the module still completes below.
            if (balancing.EndObject.AssetId.Equals("Main"))
            {
                blenderController.ButtonMainTabed();
            }
            else if (balancing.EndObject.AssetId.Equals("Low"))
            {
                blenderController.ButtonLowTabed();
            }
        }
        OnCompletedInvoker(null, null);
        FinishInteraction();
    }

    public override void FinishInteraction()
    {
        StartCoroutine(WaitForEndOfFrameAndFinish(RaiseOnInteractionDone));
    }

}
