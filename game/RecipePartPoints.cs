/// <summary>
/// The result of one part of a recipe, stored with its RecipePoints.
/// </summary>
public class RecipePartPoints
{
	/// <summary>
	/// Plain public fields: System.Text.Json writes them only with IncludeFields, as ProfileMgr
	/// sets it.
	/// </summary>
	public string PartNameId;
	public float PartScore;
	public int PartStars;
}
