/*
 * Keeps an in-memory list of typed Setting objects mirrored into an IKeyValueStoreService, each
 * stored under its SettingType name. Reads refresh a setting from the store first and use the
 * in-memory value as the default, so a stored value wins over one given in code. UpdateValue
 * checks the read-only rule and the setting's VerifyValue delegate, converts the new value by its
 * DataType and saves it. The static Validate methods take an object and return bool; most of them
 * throw ArgumentException on bad input, and UpdateValue lets that exception through.
 */
namespace MelveDex.Engine.Core
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    using Domain;
    using Domain.ExternalAccessoryManagement;
    using Domain.Settings;

    public class SettingsService : ISettingsService
    {
        /// <summary>
        /// Becomes the initial value of the EngineVersion setting that every instance registers in
        /// its constructor.
        /// </summary>
        private string version = "1.13.00";

        private IKeyValueStoreService keyValueStoreService;
        /// <summary>
        /// Lookups use First, so when two settings share a key, the earliest added one is the one
        /// read and updated. EngineVersion is always the first entry.
        /// </summary>
        private List<Setting> settingList;

        public SettingsService(string keyPrefix)
            : this(new KeyValueStoreService(keyPrefix))
        {
        }

        public SettingsService(IKeyValueStoreService keyValueStoreService)
        {
            this.settingList = new List<Setting>();
            this.keyValueStoreService = keyValueStoreService;

            // EngineVersion is only added to the list here and is not saved. Reads of it therefore
            // fall back to the version field unless something stored a value earlier.
            this.settingList.Add(new Setting(SettingType.EngineVersion, "Engine Version", version, DataType.String, (value) => true, false, false, true));
        }

        /// <summary>
        /// The order matters. Reading first lets a value already in the store replace the one the
        /// caller built. Save then writes that result back, so a new setting is persisted with its
        /// given value.
        /// </summary>
        public void AddSetting(Setting setting)
        {
            this.UpdateSettingWithValueFromStore(setting);
            this.Save(setting);
            this.settingList.Add(setting);
        }

        /// <summary>
        /// Refreshes every entry from the store, then returns the live list rather than a copy.
        /// </summary>
        public List<Setting> GetAllSettings()
        {
            foreach (var setting in this.settingList)
            {
                this.UpdateSettingWithValueFromStore(setting);
            }

            return this.settingList;
        }

        private object GetValue(SettingType key, DataType type)
        {
            // First throws InvalidOperationException for an unknown key, and here it is not
            // wrapped in a SettingException.
            var setting = this.settingList.First(s => s.Key == key);

            // Asking for a type other than the declared one, such as GetValueInt on a String
            // setting, throws a FormatError before any cast is tried.
            if (type != setting.Type)
            {
                throw new SettingException(SettingErrorCode.FormatError, string.Format("Datatype mismatch for setting {0}. Expected {1} but got {2}", setting.Key, type, setting.Type));
            }

            this.UpdateSettingWithValueFromStore(setting);

            return setting.Value;
        }

        public string GetValueString(SettingType key)
        {
            return (string)this.GetValue(key, DataType.String);
        }

        public ConnectionType GetValueConnectionType(SettingType key)
        {
            return (ConnectionType)this.GetValue(key, DataType.ConnectionType);
        }

        public bool GetValueBool(SettingType key)
        {
            return (bool)this.GetValue(key, DataType.Boolean);
        }

        public int GetValueInt(SettingType key)
        {
            return (int)this.GetValue(key, DataType.Integer);
        }

        public decimal GetValueDecimal(SettingType key)
        {
            return (decimal)this.GetValue(key, DataType.Decimal);
        }

        public bool UpdateValue(SettingType key, object newValue)
        {
            Setting setting = null;

            try
            {
                setting = this.settingList.First(s => s.Key == key);

                // A read-only setting accepts only a value that Equals its current one, and Equals
                // also compares type: the int 5 does not equal the string "5".
                if (setting.IsReadOnly && !setting.Value.Equals(newValue))
                {
                    throw new SettingException(SettingErrorCode.ValueReadOnly, "Value is read only");
                }
            }
            catch (InvalidOperationException e)
            {
                // Only the InvalidOperationException from First for a missing key becomes
                // KeyNotFound. Exceptions of other types are rethrown unchanged by the next
                // handler.
                throw new SettingException(SettingErrorCode.KeyNotFound, "Invalid key was sent in", e);
            }
            catch (Exception)
            {
                throw;
            }

            // A null VerifyValue skips validation. A false result returns false with nothing
            // changed, while a validator that throws passes its exception to the caller.
            if (setting.VerifyValue == null || setting.VerifyValue(newValue))
            {
                switch (setting.Type)
                {
                    // Each branch converts through ToString and that type's Parse, so both 8080
                    // and "8080" give the int 8080 for an Integer setting. Text that does not
                    // parse throws before Value changes.
                    case DataType.String:
                        setting.Value = newValue.ToString();
                        break;
                    case DataType.Integer:
                        setting.Value = int.Parse(newValue.ToString());
                        break;
                    case DataType.Decimal:
                        setting.Value = decimal.Parse(newValue.ToString());
                        break;
                    case DataType.Boolean:
                        setting.Value = bool.Parse(newValue.ToString());
                        break;
                    case DataType.ConnectionType:
                        // Text that does not parse throws ArgumentException, which propagates and
                        // leaves the old value in place.
                        setting.Value = (ConnectionType)Enum.Parse(typeof(ConnectionType), newValue.ToString());
                        break;
                    default:
                        return false;
                }

                // Save returns true for every type handled above, whatever the store's AddOrUpdate
                // call reports.
                return this.Save(setting);
            }

            return false;
        }

        public static bool ValidateIP(object value)
        {
            Logger.Log(LoggingLevel.Debug, "Validating IP address");
            var ipAdress = value.ToString();

            if (string.IsNullOrWhiteSpace(ipAdress))
            {
                Logger.Log(LoggingLevel.Error, "IP address can't be empty");
                throw new ArgumentException("IP address can't be empty.");
            }

            var ipParts = ipAdress.Split('.');

            if (ipParts.Length != 4)
            {
                Logger.Log(LoggingLevel.Error, "IP address needs to be four integer values (0..254), separated by dots");
                throw new ArgumentException("IP address needs to be four integer values (0..254), separated by dots.");
            }

            if (!ipParts.All(r => byte.TryParse(r, out var result)))
            {
                Logger.Log(LoggingLevel.Error, "IP address needs to be four integer values (0..254), separated by dots");
                throw new ArgumentException("IP address needs to be four integer values (0..254), separated by dots.");
            }

            Logger.Log(LoggingLevel.Success, "IP validated: " + value.ToString());

            return true;
        }

        public static bool ValidateDate(object value)
        {
            try
            {
                // Only whether the text parses is tested, using the current culture. Unlike most
                // validators here, a failure is logged and returned as false rather than thrown.
                DateTime.Parse(value.ToString());
                return true;
            }
            catch (Exception ex)
            {
                Logger.Log(LoggingLevel.Error, "Validation error: Message=" + ex.Message);
            }

            return false;
        }

        public static bool ValidatePort(object value)
        {
            if (!int.TryParse(value.ToString(), out var port))
            {
                Logger.Log(LoggingLevel.Error, "Port has to be an integer value");
                throw new ArgumentException("Port has to be an integer value.");
            }

            // Accepted ports run from 1 to 65535 (ushort.MaxValue), so 0 is rejected here.
            if (port <= 0)
            {
                Logger.Log(LoggingLevel.Error, "Port can't be a negative number");
                throw new ArgumentException("Port can't be a negative number.");
            }

            if (port > ushort.MaxValue)
            {
                Logger.Log(LoggingLevel.Error, "Port can't be bigger than " + ushort.MaxValue);
                throw new ArgumentException("Port can't be bigger than " + ushort.MaxValue + ".");
            }

            Logger.Log(LoggingLevel.Success, "Port validated: " + value.ToString());

            return true;
        }

        public static bool ValidateTimeout(object value)
        {
            if (!int.TryParse(value.ToString(), out var timeout))
            {
                Logger.Log(LoggingLevel.Error, "Timeout has to be an integer value");
                throw new ArgumentException("Timeout has to be an integer value.");
            }

            // Zero is accepted. Only negative numbers and non-integers throw.
            if (timeout < 0)
            {
                Logger.Log(LoggingLevel.Error, "Timeout can't be a negative number");
                throw new ArgumentException("Timeout can't be a negative number.");
            }

            return true;
        }

        public static bool ValidatePath(object value)
        {
            if (value.ToString().Trim().Length <= 0)
            {
                Logger.Log(LoggingLevel.Error, "Address path is missing");
                throw new ArgumentException("Address path is missing");
            }

            // RelativeOrAbsolute lets both absolute URIs and relative paths through if they are
            // well formed. Blank or whitespace-only text has already been rejected above.
            if (!Uri.IsWellFormedUriString(value.ToString(), UriKind.RelativeOrAbsolute))
            {
                Logger.Log(LoggingLevel.Error, "Path is not a valid address: " + value.ToString());
                throw new ArgumentException("Path is not a valid address");
            }

            return true;
        }

        /// <summary>
        /// Validates the receipt line widht.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <returns>Returns true if the value is validated</returns>
        /// <exception cref="System.ArgumentException">Line width must be an interger value.
        /// or
        /// Line width must be larger than 10
        /// or
        /// Line width can't be bigger than {int.MaxValue}
        /// </exception>
        public static bool ValidateReceiptLineWidth(object value)
        {
            if (!int.TryParse(value.ToString(), out var width))
            {
                throw new ArgumentException("Line width must be an interger value.");
            }

            // Widths of 11 and above pass, and 10 or below throw.
            if (width <= 10)
            {
                throw new ArgumentException("Line width must be larger than 10");
            }

            if (width > int.MaxValue)
            {
                throw new ArgumentException("Line width can't be bigger than " + int.MaxValue + ".");
            }

            return true;
        }

        /// <summary>
        /// Saves the setting and returns a value indicating true or false
        /// </summary>
        /// <param name="setting">The setting.</param>
        /// <returns>True if the setting was successfully saved</returns>
        private bool Save(Setting setting)
        {
            // The key is the SettingType member name, the same key UpdateSettingWithValueFromStore
            // reads. Value is cast to the declared type, so a Value of another type throws
            // InvalidCastException here.
            switch (setting.Type)
            {
                case DataType.String:
                    this.keyValueStoreService.AddOrUpdateString(setting.Key.ToString(), (string)setting.Value);
                    break;
                case DataType.Integer:
                    this.keyValueStoreService.AddOrUpdateInt(setting.Key.ToString(), (int)setting.Value);
                    break;
                case DataType.Decimal:
                    this.keyValueStoreService.AddOrUpdateDecimal(setting.Key.ToString(), (decimal)setting.Value);
                    break;
                case DataType.Boolean:
                    this.keyValueStoreService.AddOrUpdateBool(setting.Key.ToString(), (bool)setting.Value);
                    break;
                case DataType.ConnectionType:
                    this.keyValueStoreService.AddOrUpdateConnectionType(setting.Key.ToString(), (ConnectionType)setting.Value);
                    break;
                default:
                    // A DataType not handled above is not stored, and the method returns false.
                    return false;
            }

            return true;
        }

        /// <summary>
        /// Passing the current Value as the default means a key missing from the store leaves the
        /// setting as it is. Any exception is caught, whether it comes from the store or from
        /// unboxing the current Value (for example a null Value on an Integer setting). The value
        /// is then reset to that type's zero value.
        /// </summary>
        private void UpdateSettingWithValueFromStore(Setting setting)
        {
            switch (setting.Type)
            {
                case DataType.String:
                    try
                    {
                        setting.Value = this.keyValueStoreService.GetString(setting.Key.ToString(), (string)setting.Value);
                    }
                    catch
                    {
                        setting.Value = string.Empty;
                    }

                    break;
                case DataType.Integer:
                    try
                    {
                        setting.Value = this.keyValueStoreService.GetInt(setting.Key.ToString(), (int)setting.Value);
                    }
                    catch
                    {
                        setting.Value = 0;
                    }

                    break;
                case DataType.Decimal:
                    try
                    {
                        setting.Value = this.keyValueStoreService.GetDecimal(setting.Key.ToString(), (decimal)setting.Value);
                    }
                    catch
                    {
                        setting.Value = 0m;
                    }

                    break;
                case DataType.Boolean:
                    try
                    {
                        setting.Value = this.keyValueStoreService.GetBool(setting.Key.ToString(), (bool)setting.Value);
                    }
                    catch
                    {
                        setting.Value = false;
                    }

                    break;
                case DataType.ConnectionType:
                    try
                    {                        
                        setting.Value = this.keyValueStoreService.GetConnectionType(setting.Key.ToString(), (ConnectionType)setting.Value);
                    }
                    catch
                    {
                        // The fallback here is Bluetooth, not the TCP default of
                        // GetConnectionType, because that method's default is never used when a
                        // current value is passed.
                        setting.Value = ConnectionType.Bluetooth;
                    }

                    break;
                default:
                    break; // Do nothing
            }
        }
    }
}
