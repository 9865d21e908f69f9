/*
 * Checks AmountService's parsing and its four amount checks. Each check is tried on both sides of
 * the edge it guards and either returns or throws an EFTArgumentException that names the
 * parameter.
 */
namespace MelveDex.Engine.Core.Tests
{
    using System.Globalization;

    using MelveDex.Engine.Domain;
    using MelveDex.Engine.Domain.EFT;
    using Xunit;

    public class AmountServiceTests
    {
        [Fact]
        public void ParseAmountReadsDotDecimalsInAnyCultureAndBadTextAsZero()
        {
            var culture = CultureInfo.CurrentCulture;
            // sv-SE writes decimals with a comma, so reading "12.50" as 12.50 here shows that
            // parsing does not follow the current culture.
            CultureInfo.CurrentCulture = new CultureInfo("sv-SE");
            try
            {
                Assert.Equal(12.50m, AmountService.ParseAmount("12.50"));
                Assert.Equal(0m, AmountService.ParseAmount("twelve"));
            }
            finally
            {
                // Restored in finally, so a failed assertion does not leave the thread's culture
                // changed for later tests.
                CultureInfo.CurrentCulture = culture;
            }
        }

        [Fact]
        public void AmountChecksRejectWithCodeAndParamName()
        {
            var zero = Assert.Throws<EFTArgumentException>(() => AmountService.ValidateIsMissing(ParamName.Amount, 0m));
            Assert.Equal(EFTException.EFTErrorCode.AmountError, zero.ErrorCode);
            Assert.Equal(ParamName.Amount, zero.ParamName);
            Assert.Throws<EFTArgumentException>(() => AmountService.ValidateIsMissing(ParamName.Amount, -1m));
            AmountService.ValidateIsMissing(ParamName.Amount, 0.01m);

            // Throws for a cashback amount of 5 and accepts 0.
            Assert.Throws<EFTArgumentException>(() => AmountService.ValidateAmountNotIncluded(ParamName.CashbackAmount, 5m));
            AmountService.ValidateAmountNotIncluded(ParamName.CashbackAmount, 0m);

            // The boundary sits between 42949671.99, which is accepted, and 42949672, which is
            // rejected.
            Assert.Throws<EFTArgumentException>(() => AmountService.ValidateAmountExceedingUIntValue(ParamName.Amount, 42949672m));
            AmountService.ValidateAmountExceedingUIntValue(ParamName.Amount, 42949671.99m);

            // With a limit of 6, the boundary is between 9999.99 (six digits, accepted) and
            // 10000.00 (seven digits, rejected).
            var tooLong = Assert.Throws<EFTArgumentException>(() => AmountService.ValidateMaxAmount(ParamName.CashbackAmount, 10000.00m, 6));
            Assert.Equal(ParamName.CashbackAmount, tooLong.ParamName);
            AmountService.ValidateMaxAmount(ParamName.CashbackAmount, 9999.99m, 6);
        }
    }
}
