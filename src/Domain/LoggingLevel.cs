namespace MelveDex.Engine.Domain
{
    /// <summary>
    /// Level of a log message.
    /// </summary>
    public enum LoggingLevel
    {
        Debug,
        Info,
        Success,
        Error
    }
}
