/*
 * Names each device interface a plug-in may offer. GetTypesAsync reports a plug-in's interfaces as
 * a list of these values, in this declaration order.
 */
namespace MelveDex.Engine.Domain.ExternalAccessoryManagement
{
    /// <summary>
    /// Device interface a plug-in implements.
    /// </summary>
    public enum InterfaceTypes
    {
        BarcodeReader,
        Printer,
        GiftCard,
        CustomerSignature,
        ExternalAccessoryManagement,
        ExternalConfigurations,
        LineItems,
        PED,
        PIS
    }
}
