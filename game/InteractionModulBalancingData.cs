// Balancing data of one interaction module of a recipe action.
public class InteractionModulBalancingData
{
    /// <summary>
    /// TryGetInteractionModul looks modules up by this type and takes the first entry that has one.
    /// </summary>
    public InteractionModulTypes ModulType;

    // slot of the kitchen object the module acts on
    public string SlotId;

    // slot a dragged object has to be dropped on
    public string TargetSlotId;

    public DirectionTypes DirectionType;
    public ReplacementLogic RepalacementType;

    // the kitchen object as it is when the interaction is done
    public KitchenObjectBalancingData EndObject;

    public string EndAudioName;
    public string EndFXName;

    // Wait: real seconds to wait and the recipe's seconds the clock shows for them
    public float WaitTimeInSec;
    /// <summary>
    /// The two may differ, letting the clock show more or less time than actually passes.
    /// </summary>
    public float RecipeWaitTimeInSec;

    // Draw: the pattern (with its DrawInteractionControl) instantiated under the module
    public string PatternId;
}
