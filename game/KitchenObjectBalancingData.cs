// Balancing data of a kitchen object: which asset shows it and in which state.
[System.Serializable]
public class KitchenObjectBalancingData
{
    public int ObjectId;
    /// <summary>
    /// Used as the prefab name when GameObjectMgr holds such a prefab; otherwise Type is used.
    /// </summary>
    public string AssetId;
    public string AtlasId;
    public string State;
    public KitchenObjectConsitency Consitency;
    public KitchenObjectType Type;
    public string StartAnimationName;
}
