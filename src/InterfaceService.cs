/*
 * Reports which capability interfaces an accessory object implements, as a list of InterfaceTypes
 * values built from type tests. The tests run on a thread-pool task, and the list is returned only
 * after the await, when every test has finished. The last two entries come from testing the object
 * returned by GetEFT, not the accessory object itself.
 */
namespace MelveDex.Engine.Core
{
    using System.Collections.Generic;
    using System.Threading.Tasks;

    using MelveDex.Engine.Domain.BarcodeReader;
    using MelveDex.Engine.Domain.CustomerSignature;
    using MelveDex.Engine.Domain.EFT;
    using MelveDex.Engine.Domain.ExternalAccessoryManagement;
    using MelveDex.Engine.Domain.GiftCard;
    using MelveDex.Engine.Domain.LineItems;
    using MelveDex.Engine.Domain.Printer;

    public class InterfaceService
    {
        public static async Task<List<InterfaceTypes>> GetTypesAsync(object eam)
        {
            // Only the worker task fills this list, and it is read after the await, so the list is
            // never read while the task is still adding to it.
            var interfaces = new List<InterfaceTypes>();

            await Task.Run(() =>
            {
                if (eam is IBarcodeReader)
                {
                    interfaces.Add(InterfaceTypes.BarcodeReader);
                }

                if (eam is IPrinter)
                {
                    interfaces.Add(InterfaceTypes.Printer);
                }

                if (eam is IGiftCard)
                {
                    interfaces.Add(InterfaceTypes.GiftCard);
                }

                if (eam is ISignature)
                {
                    interfaces.Add(InterfaceTypes.CustomerSignature);
                }

                if (eam is IEAManagement)
                {
                    interfaces.Add(InterfaceTypes.ExternalAccessoryManagement);
                }

                if (eam is IExternalConfiguration)
                {
                    interfaces.Add(InterfaceTypes.ExternalConfigurations);
                }

                if (eam is ILineItems)
                {
                    interfaces.Add(InterfaceTypes.LineItems);
                }

                // Both EFT checks cast eam to IEAManagement without testing it first, so the
                // method expects such an object. Any other object makes the cast throw inside the
                // task, and the await rethrows that exception to the caller.
                if (((IEAManagement)eam).GetEFT() is IPED)
                {
                    interfaces.Add(InterfaceTypes.PED);
                }

                if (((IEAManagement)eam).GetEFT() is IPIS)
                {
                    interfaces.Add(InterfaceTypes.PIS);
                }
            });

            return interfaces;
        }
    }
}
