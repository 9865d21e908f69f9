namespace MelveDex.Engine.Domain.Settings
{
    /// <summary>
    /// Data type of a setting's value.
    /// </summary>
    public enum DataType
    {
        String,
        Integer,
        Decimal,
        Boolean,
        ConnectionType
    }
}
