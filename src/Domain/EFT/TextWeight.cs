namespace MelveDex.Engine.Domain.EFT
{
    /// <summary>
    /// Weight of a receipt line's text.
    /// </summary>
    public enum TextWeight
    {
        Normal,
        Bold
    }
}
