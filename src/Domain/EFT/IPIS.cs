namespace MelveDex.Engine.Domain.EFT
{
    /// <summary>
    /// Marks an EFT object that is a PIS.
    /// </summary>
    public interface IPIS
    {
    }
}
