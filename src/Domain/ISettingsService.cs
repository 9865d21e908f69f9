/*
 * Registers Setting objects and reads or writes their values by SettingType, with one typed getter
 * per DataType. UpdateValue takes an object, so text such as "9100" can be given for an integer
 * setting.
 */
namespace MelveDex.Engine.Domain
{
    using System.Collections.Generic;

    using ExternalAccessoryManagement;
    using Settings;

    /// <summary>
    /// Typed settings kept in a key-value store.
    /// </summary>
    public interface ISettingsService
    {
        void AddSetting(Setting setting);

        List<Setting> GetAllSettings();

        string GetValueString(SettingType key);

        ConnectionType GetValueConnectionType(SettingType key);

        bool GetValueBool(SettingType key);

        int GetValueInt(SettingType key);

        decimal GetValueDecimal(SettingType key);

        bool UpdateValue(SettingType key, object newValue);
    }
}
