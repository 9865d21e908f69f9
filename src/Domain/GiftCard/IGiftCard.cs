namespace MelveDex.Engine.Domain.GiftCard
{
    /// <summary>
    /// Marks a plug-in that handles gift cards.
    /// </summary>
    public interface IGiftCard
    {
    }
}
