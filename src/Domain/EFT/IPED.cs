namespace MelveDex.Engine.Domain.EFT
{
    /// <summary>
    /// Marks an EFT object that is a PIN entry device.
    /// </summary>
    public interface IPED
    {
    }
}
