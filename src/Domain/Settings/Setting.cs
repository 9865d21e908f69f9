/*
 * Holds one setting's key, display name, current value, data type, check and three flags. Value is
 * the only property that can be set after construction.
 */
namespace MelveDex.Engine.Domain.Settings
{
    using System;

    /// <summary>
    /// A typed setting with its current value and the check a new value must pass.
    /// </summary>
    public class Setting
    {
        public Setting(SettingType key, string name, object value, DataType type, Func<object, bool> verifyValue, bool isHidden, bool isMandatory, bool isReadOnly)
        {
            this.Key = key;
            this.Name = name;
            this.Value = value;
            this.Type = type;
            this.VerifyValue = verifyValue;
            this.IsHidden = isHidden;
            this.IsMandatory = isMandatory;
            this.IsReadOnly = isReadOnly;
        }

        public SettingType Key { get; }

        public string Name { get; }

        public object Value { get; set; }

        public DataType Type { get; }

        /// <summary>
        /// May be null, as for the connection-type setting in the example. SettingsService
        /// validators fit this delegate: per the tests, they return true on a good value and either
        /// throw ArgumentException or return false on a bad one.
        /// </summary>
        public Func<object, bool> VerifyValue { get; }

        public bool IsHidden { get; }

        public bool IsMandatory { get; }

        public bool IsReadOnly { get; }
    }
}
