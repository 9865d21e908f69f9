namespace MelveDex.Engine.Domain.Settings
{
    using System;

    /// <summary>
    /// Error raised when a setting can't be read or written, with the reason in ErrorCode.
    /// </summary>
    public class SettingException : Exception
    {
        public SettingException(SettingErrorCode errorCode, string message)
            : base(message)
        {
            this.ErrorCode = errorCode;
        }

        public SettingException(SettingErrorCode errorCode, string message, Exception innerException)
            : base(message, innerException)
        {
            this.ErrorCode = errorCode;
        }

        public SettingErrorCode ErrorCode { get; }
    }
}
