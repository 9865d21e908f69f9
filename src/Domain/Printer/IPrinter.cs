namespace MelveDex.Engine.Domain.Printer
{
    /// <summary>
    /// Marks a plug-in that drives a receipt printer.
    /// </summary>
    public interface IPrinter
    {
    }
}
