// Balancing data of a kitchen object that a recipe part places on a slot of its scene.
public class ScenePositionBalancingData
{
    /// <summary>
    /// Has to match a slot of a SlotContainer in the scene; otherwise the object is not placed.
    /// </summary>
    public string SlotId;
    public KitchenObjectBalancingData InitialObject;
}
