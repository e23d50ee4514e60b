using UnityEngine;

/// <summary>
/// Debug texts the game writes while it runs (step, help and error texts).
/// </summary>
public class TestWorktopController : MonoBehaviour
{
	/// <summary>
	/// Static, so any code can write these without a reference to this component. They start empty,
	/// not null.
	/// </summary>
	public static string StepDesc = string.Empty;
	public static string StepName = string.Empty;
	public static string HelpText = string.Empty;
	public static string Errors = string.Empty;
	public static bool ErrorEnabled;
}
