using System.Collections.Generic;

// Balancing data of a recipe part: the level it plays in, its clock, the objects it places and its steps.
public class RecipePartBalancingData
{
    public string NameId;
    public string LevelName;
    public int PartTimeInSec;
    public int BufferTimeInSec;
    public List<ScenePositionBalancingData> ScenePositions;
    public List<RecipeStepBalancingData> Steps;

    /// <summary>
    /// partIndex is ignored: every index gets the same value.
    /// </summary>
    public int GetPartTimeInSec(int partIndex)
    {
        return PartTimeInSec;
    }

    /// <summary>
    /// partIndex is ignored here as well.
    /// </summary>
    public int GetBufferTimeInSec(int partIndex)
    {
        return BufferTimeInSec;
    }
}
