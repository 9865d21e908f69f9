namespace MelveDex.Engine.Domain.ExternalAccessoryManagement
{
    /// <summary>
    /// How an accessory is connected.
    /// </summary>
    public enum ConnectionType
    {
        TCP,
        Bluetooth
    }
}
