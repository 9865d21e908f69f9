/*
 * Runs the engine's services once, in a fixed order, and prints what each returns. A console log
 * service is installed first. Then a demo plug-in's interfaces are listed and three settings are
 * registered under one key prefix, with one of them updated. After that an amount is parsed and
 * checked, currency codes are compared, and two lines are built into one Receipt and one log
 * string. Last, the mandatory-copy checks are read for an approved PIN transaction.
 */
namespace MelveDex.Engine.Core.Example
{
    using System;
    using System.Threading.Tasks;

    using MelveDex.Engine.Domain;
    using MelveDex.Engine.Domain.BarcodeReader;
    using MelveDex.Engine.Domain.EFT;
    using MelveDex.Engine.Domain.ExternalAccessoryManagement;
    using MelveDex.Engine.Domain.Printer;
    using MelveDex.Engine.Domain.Settings;

    /// <summary>
    /// Does the part of the engine that loads a plug-in: hands in a log service, reads the
    /// plug-in's interfaces, keeps its settings, checks an amount and lays out a receipt.
    /// </summary>
    public static class Program
    {
        public static async Task Main()
        {
            // Installed before any other call, so any message the later calls log is written by
            // ConsoleLogService.
            Logger.SetLogService(new ConsoleLogService());

            // DemoPlugin implements IEAManagement, IPrinter and IBarcodeReader, and its GetEFT
            // returns null, so it offers no EFT object whose interfaces could be listed.
            Console.WriteLine("Plug-in interfaces: " + string.Join(", ", await InterfaceService.GetTypesAsync(new DemoPlugin())));

            // Keys are stored under the "Example." prefix, which keeps them apart from entries
            // written under other prefixes in the same store.
            var settings = new SettingsService("Example.");
            // The three flags after the validator are isHidden, isMandatory and isReadOnly, so
            // each setting here is visible, mandatory and writable.
            settings.AddSetting(new Setting(SettingType.IPAddress, "Terminal IP address", "127.0.0.1", DataType.String, SettingsService.ValidateIP, false, true, false));
            settings.AddSetting(new Setting(SettingType.Port, "Terminal port", 8080, DataType.Integer, SettingsService.ValidatePort, false, true, false));
            // No validator is given. Per SettingsServiceTests, text that names no ConnectionType
            // member makes UpdateValue throw ArgumentException and leaves the old value in place.
            settings.AddSetting(new Setting(SettingType.ConnectionType, "Connection", ConnectionType.TCP, DataType.ConnectionType, null, false, true, false));
            // The port is given as text. SettingsServiceTests expect the store to then hold the
            // int 9100, and a value already stored under the key wins over the default given to
            // AddSetting.
            settings.UpdateValue(SettingType.Port, "9100");
            foreach (var setting in settings.GetAllSettings())
            {
                Console.WriteLine("Setting {0} = {1}", setting.Name, setting.Value);
            }

            // Per AmountServiceTests, the dot is read as the decimal separator whatever the
            // current culture, and unreadable text gives 0.
            decimal amount = AmountService.ParseAmount("125.50");
            // Throws for zero or less, so 125.50 passes.
            AmountService.ValidateIsMissing(ParamName.Amount, amount);
            // With a limit of 8, 125.50 passes. The second check below uses 1250000.00, nine
            // digits with its decimals, and is rejected.
            AmountService.ValidateMaxAmount(ParamName.Amount, amount, 8);
            Console.WriteLine("Amount: " + amount);
            try
            {
                AmountService.ValidateMaxAmount(ParamName.Amount, AmountService.ParseAmount("1250000.00"), 8);
            }
            catch (EFTArgumentException e)
            {
                // The exception names the parameter that failed (Amount here) along with its error
                // code.
                Console.WriteLine("Rejected {0} ({1}): {2}", e.ParamName, e.ErrorCode, e.Message);
            }

            // The comparison ignores case. Per CurrencyCodeServiceTests, an unknown code never
            // matches, not even itself.
            Console.WriteLine("SEK is sek: " + CurrencyCodeService.Instance.IsCurrencyTheSame("SEK", "sek"));
            Console.WriteLine("SEK is EUR: " + CurrencyCodeService.Instance.IsCurrencyTheSame("SEK", "EUR"));

            // Passed by ref to each receipt call. Each line created is appended to it followed by
            // "\n".
            string receiptLog = string.Empty;
            // Two-part alignment pads the gap to the width: 24 − 9 ("Total SEK") − 6 ("125.50") =
            // 9 spaces. The returned receipt is then passed on by ref.
            var receipt = ReceiptService.AlignLineAndCreateLine("Total SEK", "125.50", 24, new Receipt(), ref receiptLog);
            // Both sides are empty, so "Thank you" (9 characters) starts after (24 − 9) / 2 = 7
            // spaces, rounded down as in ReceiptServiceTests.
            ReceiptService.CreateLine(ReceiptService.AlignLine(string.Empty, "Thank you", string.Empty, 24), ref receipt, ref receiptLog);
            Console.Write(receiptLog);

            // ResultCode is left at its default, Success.
            var response = new TransactionResponse { AuthorizationStatus = AuthorizationStatus.Approved, VerificationMethod = EFTVerificationMethod.PIN };
            // Per ReceiptServiceTests, a customer copy is mandatory for a Pending status or a
            // PIN-verified approval, so this prints True.
            Console.WriteLine("Customer copy mandatory: " + ReceiptService.CheckIfMandatoryToPrintCustomerReceipt(response));
            Console.WriteLine("Merchant copy mandatory: " + ReceiptService.CheckIfMandatoryToPrintMerchantReceipt(response));
        }

        /// <summary>
        /// Writes the engine's log messages to the console.
        /// </summary>
        private class ConsoleLogService : ILogService
        {
            /// <summary>
            /// Prints the time as hours, minutes and seconds, then the level name, then the
            /// message.
            /// </summary>
            public void Log(DateTime time, LoggingLevel level, string message)
            {
                Console.WriteLine("[{0:HH:mm:ss} {1}] {2}", time, level, message);
            }
        }

        /// <summary>
        /// A plug-in that drives a printer and a barcode reader, with no EFT part.
        /// </summary>
        private class DemoPlugin : IEAManagement, IPrinter, IBarcodeReader
        {
            public object GetEFT()
            {
                return null;
            }
        }
    }
}
