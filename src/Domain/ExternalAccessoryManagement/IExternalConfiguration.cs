namespace MelveDex.Engine.Domain.ExternalAccessoryManagement
{
    /// <summary>
    /// Marks a plug-in that has configurations of its own.
    /// </summary>
    public interface IExternalConfiguration
    {
    }
}
