namespace MelveDex.Engine.Core
{
    using System;

    using Domain;

    /// <summary>
    /// Process-wide singleton for resolving and comparing currency codes.
    /// </summary>
    public sealed class CurrencyCodeService
    {
        /// <summary>
        /// Lock object
        /// </summary>
        private static object syncRoot = new object();

        /// <summary>
        /// Singleton instance
        /// </summary>
        private static volatile CurrencyCodeService instance;

        /// <summary>
        /// Prevents a default instance of the <see cref="CurrencyCodeService"/> class from being created.
        /// </summary>
        private CurrencyCodeService()
        {
        }

        /// <summary>
        /// Gets the instance.
        /// </summary>
        /// <value>
        /// The instance.
        /// </value>
        public static CurrencyCodeService Instance
        {
            get
            {
                // Double-checked locking. The field is volatile, so a thread skipping the lock
                // never sees a half-built instance.
                if (instance == null)
                {
                    lock (syncRoot)
                    {
                        if (instance == null)
                        {
                            instance = new CurrencyCodeService();
                        }
                    }
                }

                return instance;
            }
        }

        /// <summary>
        /// Gets the currency code.
        /// </summary>
        /// <param name="codeAsString">The code as string.</param>
        /// <returns>CurrencyCode enum</returns>
        public CurrencyCode GetCurrencyCode(string codeAsString)
        {
            // codeAsString must not be null. The input is upper-cased because this Enum.TryParse
            // overload is case-sensitive.
            if (Enum.TryParse(codeAsString.ToUpperInvariant(), out CurrencyCode code))
            {
                // TryParse also accepts numeric strings and comma-joined names, which can give
                // values that are not members. IsDefined rejects those.
                if (Enum.IsDefined(typeof(CurrencyCode), code))
                {
                    return code;
                }
            }

            return CurrencyCode.undefined;
        }

        /// <summary>
        /// Determines whether the currency is the same.
        /// </summary>
        /// <param name="codeLH">The code left hand as string.</param>
        /// <param name="codeRH">The code right hand as string.</param>
        /// <returns>
        ///   <c>true</c> if the currency is the same; otherwise, <c>false</c>.
        /// </returns>
        public bool IsCurrencyTheSame(string codeLH, string codeRH)
        {
            var sideCodeLH = this.GetCurrencyCode(codeLH);
            var sideCodeRH = this.GetCurrencyCode(codeRH);

            // Two unrecognised codes are never equal, even when both strings are identical.
            if (sideCodeLH == CurrencyCode.undefined || sideCodeRH == CurrencyCode.undefined)
            {
                return false;
            }

            return sideCodeLH == sideCodeRH;
        }
    }
}
