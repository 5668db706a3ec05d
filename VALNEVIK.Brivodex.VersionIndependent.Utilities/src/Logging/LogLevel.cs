namespace VALNEVIK.Brivodex.VersionIndependent.Utilities.Logging
{
    /// <summary>
    /// Severity of a log message, from the least to the most severe. None is not a level: a writer
    /// set to None writes nothing.
    /// </summary>
    public enum LogLevel
    {
        Debug,
        Information,
        Warning,
        Error,
        None
    }
}
