namespace MelveDex.Engine.Domain
{
    using System;

    /// <summary>
    /// Receives the engine's log messages. The library's caller hands one in through Logger.SetLogService.
    /// </summary>
    public interface ILogService
    {
        /// <summary>
        /// Logs the specified message.
        /// </summary>
        /// <param name="time">The time of the message.</param>
        /// <param name="level">The log level.</param>
        /// <param name="message">The message.</param>
        void Log(DateTime time, LoggingLevel level, string message);
    }
}
