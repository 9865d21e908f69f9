namespace MelveDex.Engine.Domain.EFT
{
    /// <summary>
    /// How the cardholder was verified.
    /// </summary>
    public enum EFTVerificationMethod
    {
        None,
        Signature,
        PIN,
        All
    }
}
