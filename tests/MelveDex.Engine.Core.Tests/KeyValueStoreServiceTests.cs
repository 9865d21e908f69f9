/*
 * Checks that two stores with different prefixes keep the same key apart, and that a
 * ConnectionType value reads back as written.
 */
namespace MelveDex.Engine.Core.Tests
{
    using MelveDex.Engine.Domain.ExternalAccessoryManagement;
    using Xunit;

    public class KeyValueStoreServiceTests
    {
        [Fact]
        public void PrefixesKeepKeysApartAndConnectionTypeReadsBack()
        {
            var first = new KeyValueStoreService("KeyValueStoreServiceTests.A.");
            var second = new KeyValueStoreService("KeyValueStoreServiceTests.B.");

            first.AddOrUpdateString("Name", "first");
            second.AddOrUpdateString("Name", "second");
            first.AddOrUpdateConnectionType("Link", ConnectionType.Bluetooth);

            Assert.Equal("first", first.GetString("Name"));
            Assert.Equal("second", second.GetString("Name"));
            Assert.Equal(ConnectionType.Bluetooth, first.GetConnectionType("Link"));
            // second never wrote "Link", so it reads the default TCP. first's Bluetooth sits under
            // another prefix and does not show through.
            Assert.Equal(ConnectionType.TCP, second.GetConnectionType("Link"));
        }
    }
}
