/// <summary>
/// State of a menu item's enter/leave animation.
/// </summary>
public enum MenuItemAnimationStates
{
	/// <summary>
	/// Listed in the order an item passes through them: in, shown, out.
	/// </summary>
	FadeInPending,
	FadeInRunning,
	FadeInDone,
	FadeOutRunning,
	FadeOutDone
}
