namespace MelveDex.Engine.Domain.EFT
{
    /// <summary>
    /// One line of receipt text and its weight.
    /// </summary>
    public class ReceiptLine
    {
        public string Line { get; set; }

        public TextWeight TextWeight { get; set; }
    }
}
