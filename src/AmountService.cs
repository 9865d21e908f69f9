namespace MelveDex.Engine.Core
{
    using System;
    using System.Globalization;

    using Domain;
    using Domain.EFT;

    /// <summary>
    /// Stateless helpers that parse and range-check payment amounts. Every rejection is logged
    /// before an EFTArgumentException is thrown.
    /// </summary>
    public sealed class AmountService
    {
        /// <summary>
        /// Culture info for USA
        /// </summary>
        private static CultureInfo cultureInfoUS = new CultureInfo("en-US");

        /// <summary>
        /// Parses a string amount to a decimal, where the string uses dot
        /// and the default CultureInfo is changing.
        /// </summary>
        /// <param name="amountAsString">The amount as string.</param>
        /// <returns>Returns the amount as decimal</returns>
        public static decimal ParseAmount(string amountAsString)
        {
            // Stays 0 when both parses fail, so a bad string reads as a zero amount;
            // ValidateIsMissing then rejects it.
            decimal result = 0;

            // Tried first with en-US rules, so "12.50" gives 12.50 whatever the current culture
            // is. NumberStyles.Float allows a sign, an exponent and surrounding spaces but not
            // thousands separators, so "1,234.50" fails here.
            if (decimal.TryParse(amountAsString, NumberStyles.Float, cultureInfoUS, out decimal parsedAmount))
            {
                result = parsedAmount;
            }
            else
            {
                Logger.Log(LoggingLevel.Info, string.Format("Parsing: AmountString='{0}', culture='{1}', currentCulture='{2}'", amountAsString, cultureInfoUS, CultureInfo.CurrentCulture));
                try
                {
                    // Fallback uses the current culture. A null string throws here and is caught
                    // below, so the method never throws on bad input.
                    result = decimal.Parse(amountAsString);
                }
                catch (Exception e)
                {
                    Logger.Log(LoggingLevel.Error, "Error when parsing to decimal: message=" + e.Message);
                }
            }

            return result;
        }

        /// <summary>
        /// Validates that the amount is not missing
        /// </summary>
        /// <param name="paramName">The name of the amount parameter</param>
        /// <param name="amount">The amount value</param>
        /// <exception cref="EFTArgumentException">Amount can not be zero or lower</exception>
        public static void ValidateIsMissing(ParamName paramName, decimal amount)
        {
            // Zero and negative amounts are rejected with separate messages. Anything above zero
            // passes.
            if (amount == Decimal.Zero)
            {
                Logger.Log(LoggingLevel.Error, string.Format("{0} cannot be zero", paramName));
                throw new EFTArgumentException(EFTException.EFTErrorCode.AmountError, paramName, string.Format("{0} cannot be zero", paramName));
            }
            else if (amount < Decimal.Zero)
            {
                Logger.Log(LoggingLevel.Error, string.Format("{0} cannot be lower than zero", paramName));
                throw new EFTArgumentException(EFTException.EFTErrorCode.AmountError, paramName, string.Format("{0} cannot be lower than zero", paramName));
            }
        }

        /// <summary>
        /// Validates that cash back amount is not sent in
        /// </summary>
        /// <param name="paramName">The name of the cash back amount parameter</param>
        /// <param name="amount">The amount value</param>
        /// <exception cref="EFTArgumentException">Amount can not be higher than zero</exception>
        public static void ValidateAmountNotIncluded(ParamName paramName, decimal amount)
        {
            // Only positive values are rejected, so zero or a negative amount counts as "not
            // included".
            if (amount > Decimal.Zero)
            {
                Logger.Log(LoggingLevel.Error, string.Format("{0} sent in, remove from request", paramName));
                throw new EFTArgumentException(EFTException.EFTErrorCode.ArgumentError, ParamName.CashbackAmount, string.Format("{0} is not supported in plugin ", paramName));
            }
        }

        /// <summary>
        /// Validates the amount is not exceeding an uint value
        /// </summary>
        /// <param name="paramName">The name of the amount parameter</param>
        /// <param name="amount">The amount value</param>
        /// <exception cref="EFTArgumentException">Amount can not be higher than uint value</exception>
        public static void ValidateAmountExceedingUIntValue(ParamName paramName, decimal amount)
        {
            decimal max = 42949672;

            // The comparison is >=, so an amount equal to max is rejected too.
            if (amount >= max)
            {
                Logger.Log(LoggingLevel.Error, "Amount can't be larger than " + max);
                throw new EFTArgumentException(EFTException.EFTErrorCode.AmountError, paramName, "Amount can't be larger than " + max);
            }
        }

        /// <summary>
        /// Validates the amount, as whole minor units, is not longer than maxLength digits
        /// </summary>
        /// <param name="paramName">The name of the amount parameter</param>
        /// <param name="amount">The amount value</param>
        /// <param name="maxLength">The most digits the amount in minor units may have</param>
        /// <exception cref="EFTArgumentException">Amount can not be longer than maxLength digits</exception>
        public static void ValidateMaxAmount(ParamName paramName, decimal amount, int maxLength)
        {
            // With maxLength 6, 9999.99 is 999999 minor units and passes, 10000.00 is rejected.
            if (Math.Truncate(amount * 100).ToString(CultureInfo.InvariantCulture).Length > maxLength)
            {
                Logger.Log(LoggingLevel.Error, string.Format("{0} can't be longer than {1} digits", paramName, maxLength));
                throw new EFTArgumentException(EFTException.EFTErrorCode.AmountError, paramName, string.Format("{0} can't be longer than {1} digits", paramName, maxLength));
            }
        }
    }
}
