/// <summary>
/// Implements IChartBoostConfig with AppId and AppSignature getters that each return a constant
/// string and keep no state.
/// </summary>
public class ChartBoostConfigStandardImpl : IChartBoostConfig
{
    public ChartBoostConfigStandardImpl() {}

    public string AppId 
    {
        get { return string.Empty; }
    }

    public string AppSignature 
    {
        get { return string.Empty; }
    }
}
