/*
 * Checks SettingsService against a KeyValueStoreService that shares its prefix. A stored value
 * must beat the default, and updates must be written as typed values. Errors must carry the
 * matching SettingErrorCode. Each static validator is tried on one good and one bad value.
 */
namespace MelveDex.Engine.Core.Tests
{
    using System;

    using MelveDex.Engine.Domain;
    using MelveDex.Engine.Domain.ExternalAccessoryManagement;
    using MelveDex.Engine.Domain.Settings;
    using Xunit;

    public class SettingsServiceTests
    {
        [Fact]
        public void StoredValueWinsOverDefaultAndUpdatesAreStored()
        {
            const string prefix = "SettingsServiceTests.";
            var store = new KeyValueStoreService(prefix);
            // Written before AddSetting, under the key's enum name and the same prefix the service
            // uses. The service therefore finds 8080 and ignores the default 1234.
            store.AddOrUpdateInt(SettingType.Port.ToString(), 8080);
            var service = new SettingsService(prefix);

            service.AddSetting(new Setting(SettingType.Port, "Port", 1234, DataType.Integer, SettingsService.ValidatePort, false, false, false));
            Assert.Equal(8080, service.GetValueInt(SettingType.Port));

            // The text "9100" is stored as an int, so the separate store object reads it back with
            // GetInt.
            Assert.True(service.UpdateValue(SettingType.Port, "9100"));
            Assert.Equal(9100, store.GetInt(SettingType.Port.ToString()));
        }

        [Fact]
        public void ErrorsCarryTheirCodes()
        {
            // No setting is added under this prefix. Even so, EngineVersion gives ValueReadOnly
            // rather than KeyNotFound, so the service knows that key without AddSetting.
            var service = new SettingsService("SettingsServiceTests.Errors.");

            // Timeout was never added, so updating it fails with KeyNotFound.
            Assert.Equal(SettingErrorCode.KeyNotFound, Assert.Throws<SettingException>(() => service.UpdateValue(SettingType.Timeout, 5)).ErrorCode);
            Assert.Equal(SettingErrorCode.ValueReadOnly, Assert.Throws<SettingException>(() => service.UpdateValue(SettingType.EngineVersion, "2.00.00")).ErrorCode);
            // The EngineVersion value does not read as an int, so GetValueInt reports FormatError.
            Assert.Equal(SettingErrorCode.FormatError, Assert.Throws<SettingException>(() => service.GetValueInt(SettingType.EngineVersion)).ErrorCode);

            service.AddSetting(new Setting(SettingType.ConnectionType, "Connection", ConnectionType.Bluetooth, DataType.ConnectionType, null, false, false, false));
            // Text that names no ConnectionType member throws ArgumentException, not
            // SettingException.
            Assert.Throws<ArgumentException>(() => service.UpdateValue(SettingType.ConnectionType, "Serial port"));
            // The failed update left the value added above, Bluetooth, in place.
            Assert.Equal(ConnectionType.Bluetooth, service.GetValueConnectionType(SettingType.ConnectionType));
        }

        [Fact]
        public void ValidatorsAcceptGoodValuesAndThrowOnBadOnes()
        {
            Assert.True(SettingsService.ValidateIP("127.0.0.1"));
            // An address with three parts is rejected.
            Assert.Throws<ArgumentException>(() => SettingsService.ValidateIP("127.0.1"));
            Assert.True(SettingsService.ValidatePort("8080"));
            // Port 0 is rejected. A timeout of 0 is accepted but a negative one is not.
            Assert.Throws<ArgumentException>(() => SettingsService.ValidatePort("0"));
            Assert.True(SettingsService.ValidateTimeout("0"));
            Assert.Throws<ArgumentException>(() => SettingsService.ValidateTimeout("-1"));
            Assert.True(SettingsService.ValidatePath("http://localhost/pay"));
            // A path that is only whitespace is rejected.
            Assert.Throws<ArgumentException>(() => SettingsService.ValidatePath(" "));
            Assert.True(SettingsService.ValidateReceiptLineWidth("42"));
            // A receipt width of 42 is accepted and 10 is rejected.
            Assert.Throws<ArgumentException>(() => SettingsService.ValidateReceiptLineWidth("10"));
            Assert.True(SettingsService.ValidateDate("2026-12-13"));
            // ValidateDate reports a bad value by returning false, where the other validators
            // throw ArgumentException.
            Assert.False(SettingsService.ValidateDate("not a date"));
        }
    }
}
