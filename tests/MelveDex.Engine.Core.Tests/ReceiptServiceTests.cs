/*
 * Checks the alignment of two- and three-part lines, the splitting of a right part too long for
 * the width, and which receipt copies are mandatory.
 */
namespace MelveDex.Engine.Core.Tests
{
    using System.Linq;

    using MelveDex.Engine.Domain.EFT;
    using Xunit;

    public class ReceiptServiceTests
    {
        [Fact]
        public void AlignsTwoAndThreeParts()
        {
            // Two parts: the gap is the width minus both lengths, 20 − 5 − 5 = 10 spaces.
            Assert.Equal("Total          12.00", ReceiptService.AlignLine("Total", "12.00", 20));
            // MID starts at (20 − 3) / 2 = 8, rounded down, and B is right-aligned, leaving 8
            // spaces between MID and B.
            Assert.Equal("A       MID        B", ReceiptService.AlignLine("A", "MID", "B", 20));
            // The left part is 13 characters, already past position 8, so MID follows it directly
            // and the remaining 3 spaces go before B.
            Assert.Equal("Reference no.MID   B", ReceiptService.AlignLine("Reference no.", "MID", "B", 20));
            // 13 + 8 + 1 = 22 exceeds the width of 20, so the parts are joined with no padding and
            // the line runs 2 characters past the width.
            Assert.Equal("Reference no.CENTERED1", ReceiptService.AlignLine("Reference no.", "CENTERED", "1", 20));
        }

        [Fact]
        public void SplitsARightPartTooLongForTheWidth()
        {
            string receiptLog = string.Empty;

            var receipt = ReceiptService.AlignLineAndCreateLine("Card", "1234567890ABCDEF", 20, new Receipt(), ref receiptLog);

            // The 16-character right part becomes two 8-character lines, each right-aligned to 20.
            // The first keeps "Card" with 8 spaces, and the second is padded with 12 spaces.
            Assert.Equal(new[] { "Card        12345678", "            90ABCDEF" }, receipt.Lines.Select(l => l.Line));
            Assert.Equal("Card        12345678\n            90ABCDEF\n", receiptLog);
        }

        [Fact]
        public void DecidesWhichReceiptsAreMandatory()
        {
            var pending = new TransactionResponse { AuthorizationStatus = AuthorizationStatus.Pending };
            var pin = new TransactionResponse { AuthorizationStatus = AuthorizationStatus.Approved, VerificationMethod = EFTVerificationMethod.PIN };
            var plain = new TransactionResponse { AuthorizationStatus = AuthorizationStatus.Approved };
            // Only ResultCode is set. The other fields keep their defaults, Approved and None, the
            // same as in plain.
            var timeout = new TransactionResponse { ResultCode = ResultCode.Timeout };

            Assert.True(ReceiptService.CheckIfMandatoryToPrintCustomerReceipt(pending));
            Assert.True(ReceiptService.CheckIfMandatoryToPrintCustomerReceipt(pin));
            Assert.False(ReceiptService.CheckIfMandatoryToPrintCustomerReceipt(plain));
            // A timeout makes the merchant copy mandatory even though the authorization status is
            // the same as plain's, which gives false.
            Assert.True(ReceiptService.CheckIfMandatoryToPrintMerchantReceipt(timeout));
            Assert.False(ReceiptService.CheckIfMandatoryToPrintMerchantReceipt(plain));
        }
    }
}
