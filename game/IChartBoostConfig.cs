/// <summary>
/// The Chartboost app credentials of a version of the app
/// (ChartBoostConfigStandardImpl, ChartBoostConfigStandardLiteImpl).
/// </summary>
public interface IChartBoostConfig
{
    /// <summary>
    /// Read-only; each app version supplies its own pair of values.
    /// </summary>
    string AppId { get; }
    string AppSignature { get; }
}
