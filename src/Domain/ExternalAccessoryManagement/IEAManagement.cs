namespace MelveDex.Engine.Domain.ExternalAccessoryManagement
{
    /// <summary>
    /// Implemented by every plug-in the engine loads.
    /// </summary>
    public interface IEAManagement
    {
        /// <summary>
        /// Gets the plug-in's EFT object.
        /// </summary>
        /// <returns>The EFT object, which may implement IPED or IPIS</returns>
        object GetEFT();
    }
}
