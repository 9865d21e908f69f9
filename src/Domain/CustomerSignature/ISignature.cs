namespace MelveDex.Engine.Domain.CustomerSignature
{
    /// <summary>
    /// Marks a plug-in that captures the customer's signature.
    /// </summary>
    public interface ISignature
    {
    }
}
