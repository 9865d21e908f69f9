namespace MelveDex.Engine.Domain
{
    /// <summary>
    /// Name of an amount parameter in a request.
    /// </summary>
    public enum ParamName
    {
        Amount,
        CashbackAmount
    }
}
