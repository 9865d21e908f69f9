/*
 * Checks that GetTypesAsync lists the plug-in's own interfaces and also those of the object its
 * GetEFT returns.
 */
namespace MelveDex.Engine.Core.Tests
{
    using System.Threading.Tasks;

    using MelveDex.Engine.Domain.BarcodeReader;
    using MelveDex.Engine.Domain.CustomerSignature;
    using MelveDex.Engine.Domain.EFT;
    using MelveDex.Engine.Domain.ExternalAccessoryManagement;
    using MelveDex.Engine.Domain.Printer;
    using Xunit;

    public class InterfaceServiceTests
    {
        [Fact]
        public async Task ReportsThePluginsInterfacesAndThoseOfItsEFTObject()
        {
            var types = await InterfaceService.GetTypesAsync(new Plugin());

            // Assert.Equal compares order, and the expected order follows the InterfaceTypes
            // declaration rather than Plugin's base list. PED comes from Terminal, and
            // ExternalAccessoryManagement comes from IEAManagement.
            Assert.Equal(new[] { InterfaceTypes.BarcodeReader, InterfaceTypes.Printer, InterfaceTypes.CustomerSignature, InterfaceTypes.ExternalAccessoryManagement, InterfaceTypes.PED }, types);
        }

        private class Plugin : IEAManagement, IPrinter, IBarcodeReader, ISignature
        {
            public object GetEFT()
            {
                return new Terminal();
            }
        }

        private class Terminal : IPED
        {
        }
    }
}
