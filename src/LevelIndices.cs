namespace BelmeZa
{
    /// <summary>
    /// Log levels, from the least to the most severe. Arrays of names, pictos and filters are
    /// indexed by these values, and thresholds compare them.
    /// </summary>
    public enum LevelIndices
    {
        Debug = 0,
        Info = 1,
        Warn = 2,
        Error = 3,
        Fatal = 4
    }
}
