namespace MelveDex.Engine.Domain.LineItems
{
    /// <summary>
    /// Marks a plug-in that shows line items.
    /// </summary>
    public interface ILineItems
    {
    }
}
