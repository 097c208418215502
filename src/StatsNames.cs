/// <summary>
/// Names of the stored stats; each name is its PlayerPrefs key.
/// </summary>
public enum StatsNames
{
    AVERAGE_DISTANCE,
    MAX_RUN_METERS
}
