namespace ERP_Frontend.Shared.Utilities
{
    /// <summary>
    /// Ordered by increasing severity. None is the default value.
    /// </summary>
    public enum MessageSeverity
    {
        None,
        Informational,
        Warning,
        Error,
        Critical
    }
}
