namespace MelveDex.Engine.Domain.EFT
{
    /// <summary>
    /// Outcome of an EFT transaction, as the receipt checks read it.
    /// </summary>
    public class TransactionResponse
    {
        public AuthorizationStatus AuthorizationStatus { get; set; }

        public EFTVerificationMethod VerificationMethod { get; set; }

        public ResultCode ResultCode { get; set; }
    }
}
