/// <summary>
/// Kinds of per-session counters that GameManager keeps.
/// </summary>
public enum SessionStats
{
    BROKE_STONES
}
