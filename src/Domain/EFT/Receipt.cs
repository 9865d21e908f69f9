namespace MelveDex.Engine.Domain.EFT
{
    using System.Collections.Generic;

    /// <summary>
    /// A receipt as a list of lines.
    /// </summary>
    public class Receipt
    {
        public List<ReceiptLine> Lines { get; } = new List<ReceiptLine>();
    }
}
