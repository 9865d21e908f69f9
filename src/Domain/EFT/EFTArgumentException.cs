namespace MelveDex.Engine.Domain.EFT
{
    /// <summary>
    /// Error raised for a bad argument of an EFT request, naming the parameter.
    /// </summary>
    public class EFTArgumentException : EFTException
    {
        public EFTArgumentException(EFTErrorCode errorCode, ParamName paramName, string message)
            : base(errorCode, message)
        {
            this.ParamName = paramName;
        }

        public ParamName ParamName { get; }
    }
}
