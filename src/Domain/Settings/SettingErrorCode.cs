namespace MelveDex.Engine.Domain.Settings
{
    /// <summary>
    /// Reason a setting could not be read or written.
    /// </summary>
    public enum SettingErrorCode
    {
        FormatError,
        ValueReadOnly,
        KeyNotFound
    }
}
