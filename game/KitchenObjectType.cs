// Kind of kitchen object in the balancing data.
public enum KitchenObjectType
{
    /// <summary>
    /// Serialized by value in KitchenObjectBalancingData, so append new members instead of
    /// reordering.
    /// </summary>
    Ingredient,
    Dish,
    DishTool,
    Tool
}
