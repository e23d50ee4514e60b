/// <summary>
/// Guide marker setting, stored as string in Player.GuidMarkerSettings.
/// </summary>
public enum GuidMarkerSetting
{
	/// <summary>
	/// Stored by name, so renaming a member breaks saved settings.
	/// </summary>
	On,
	Off
}
