/// <summary>
/// Kinds of text files; each name forms the file's Resources path.
/// </summary>
public enum LocType
{
    STATS
}
