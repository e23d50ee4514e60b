/// <summary>
/// Formats numbers for display.
/// </summary>
public static class FormatConverter
{
	/// <summary>
	/// Seconds as "m:ss", e.g. 75 -> "1:15".
	/// </summary>
	public static string FormatTimeShort(int seconds)
	{
		if (seconds < 0)
		{
			seconds = 0;
		}
		return (seconds / 60) + ":" + (seconds % 60).ToString("00");
	}
}
