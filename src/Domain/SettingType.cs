namespace MelveDex.Engine.Domain
{
    /// <summary>
    /// Key of a setting. Keys are stored by name.
    /// </summary>
    public enum SettingType
    {
        EngineVersion,
        IPAddress,
        Port,
        Timeout,
        Path,
        ReceiptLineWidth,
        Date,
        ConnectionType
    }
}
