namespace MelveDex.Engine.Domain.EFT
{
    /// <summary>
    /// Result of a transaction.
    /// </summary>
    public enum ResultCode
    {
        Success,
        Aborted,
        Timeout
    }
}
