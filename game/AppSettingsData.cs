// The app's shipped settings (Resources/Balancing/AppSettings.json).
public class AppSettingsData
{
    /// <summary>
    /// Filled from the json by field name, because the serializer includes public fields.
    /// </summary>
    public string AppId;
    public string AppVersion;
}
