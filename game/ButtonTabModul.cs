/*
 * Interaction module that waits for a tap on its own asset. While enabled it listens to the input
 * service's tap event and ray-picks the tapped object on the InteractingObject layer. When that
 * object is this module's asset, it either triggers the worktop blender or calls the method named
 * in m_InteractionControl on the button controller, then finishes the interaction.
 */
using UnityEngine;

public class ButtonTabModul : IInteractionModul
{
    /// <summary>
    /// Controller of attached Game-Object
    /// </summary>
    public ButtonInteractionControl m_InteractionControl;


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
        Debug.Log("Add Handler");
        // Removing before adding keeps a single subscription, since Awake and OnEnable both run on
        // activation and would otherwise register the handler twice.
        DIContainer.GetInputService().OnTap -= OnFingerTap;
        DIContainer.GetInputService().OnTap += OnFingerTap;
    }

    void RemoveHandler()
    {
        Debug.Log("Remove Handler");
        DIContainer.GetInputService().OnTap -= OnFingerTap;
    }

    public override void Init(InteractionModulBalancingData balancing)
    {
        base.Init(balancing);
        TabGuide guideObject = InstanciateTabInteractionGuides(InteractionModulTypes.SingleTab);

        guideObject.Deactivate();
        if (m_InteractionControl == null)
        {
            Debug.LogError("DrawModul: FAIL! not found ButtonInteractionControl on gameobject " + gameObject.name);
            return;
        }
    }


    void OnFingerTap(float xPos, float yPos)
    {
        Debug.Log("On Finger Tab");
        // Taps are ignored while either the cooking menu or a scene menu is open.
        if (!CoreStateMgr.Instance.Cooking.m_MenuActive && !SceneMgr.Instance.isInMenu)
        {
            GameObject test = PickObject(new Vector2(xPos, yPos), (1 << LayerMask.NameToLayer("InteractingObject")));

            if (test == m_AssetController.gameObject)
            {
                Debug.Log("Selection found");
                if (SceneMgr.Instance.IsWorktopScene())
                {
                    BlenderAnimationController blenderOnWorktop = (BlenderAnimationController)FindObjectOfType(typeof(BlenderAnimationController));
                    blenderOnWorktop.BlenderButtonTabed();
                    FinishInteraction();
                }
                else
                {
                    ButtonStateController blenderController = (ButtonStateController)FindObjectOfType(typeof(ButtonStateController));
                    // Calls the ButtonStateController method by the name stored in MethodToCall
                    // rather than through a direct reference.
                    blenderController.Invoke(m_InteractionControl.MethodToCall, 0f);
                    FinishInteraction();
                }
            }
        }
    }
}
