namespace MelveDex.Engine.Domain.EFT
{
    using System;

    /// <summary>
    /// Error raised by an EFT request, with the kind of error in ErrorCode.
    /// </summary>
    public class EFTException : Exception
    {
        public EFTException(EFTErrorCode errorCode, string message)
            : base(message)
        {
            this.ErrorCode = errorCode;
        }

        /// <summary>
        /// Kind of EFT error.
        /// </summary>
        public enum EFTErrorCode
        {
            AmountError,
            ArgumentError
        }

        public EFTErrorCode ErrorCode { get; }
    }
}
