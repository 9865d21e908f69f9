namespace MelveDex.Engine.Domain.EFT
{
    /// <summary>
    /// Authorization status of a transaction.
    /// </summary>
    public enum AuthorizationStatus
    {
        Approved,
        PartiallyApproved,
        Pending
    }
}
