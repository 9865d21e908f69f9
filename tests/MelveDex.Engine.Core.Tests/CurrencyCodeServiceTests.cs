/*
 * Checks that currency codes resolve regardless of case, and that an unknown code maps to
 * CurrencyCode.undefined. It also checks that two unknown codes never count as the same currency.
 */
namespace MelveDex.Engine.Core.Tests
{
    using MelveDex.Engine.Domain;
    using Xunit;

    public class CurrencyCodeServiceTests
    {
        [Fact]
        public void ResolvesCodesCaseInsensitivelyAndNeverMatchesUnknownOnes()
        {
            var service = CurrencyCodeService.Instance;

            Assert.Equal(CurrencyCode.SEK, service.GetCurrencyCode("sek"));
            Assert.Equal(CurrencyCode.undefined, service.GetCurrencyCode("XYZ"));
            Assert.True(service.IsCurrencyTheSame("eur", "EUR"));
            Assert.False(service.IsCurrencyTheSame("XYZ", "XYZ"));
        }
    }
}
