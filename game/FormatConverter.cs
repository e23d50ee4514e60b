/// <summary>
/// Formats numbers for display.
/// </summary>
public static class FormatConverter
{
	/// <summary>
	/// Seconds as whole minutes with the word of the player's language, e.g. 588 -> "9 minutes", 75 -> "1 minute".
	/// </summary>
	public static string FormatTimeShort(int seconds)
	{
		if (seconds < 0)
		{
			seconds = 0;
		}
		// Integer division truncates: 119 -> "1 minute", 59 -> "0 minutes" (the plural word).
		int minutes = seconds / 60;
		return minutes + " " + LocaHelper.Tr(minutes == 1 ? "time_minute" : "time_minutes");
	}
}
