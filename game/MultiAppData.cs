// Which app of the family is running.
public class MultiAppData
{
    /// <summary>
    /// Never null when built by MultiAppMgr, and "" when the settings have none.
    /// </summary>
    public string AppId;
}
