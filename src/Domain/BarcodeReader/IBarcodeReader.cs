namespace MelveDex.Engine.Domain.BarcodeReader
{
    /// <summary>
    /// Marks a plug-in that drives a barcode reader.
    /// </summary>
    public interface IBarcodeReader
    {
    }
}
