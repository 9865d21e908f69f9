/*
 * Checks that Logger hands messages to the installed log service, prefixed with the version text
 * spelled out in the assertion.
 */
namespace MelveDex.Engine.Core.Tests
{
    using System;
    using System.Collections.Concurrent;

    using MelveDex.Engine.Domain;
    using Xunit;

    public class LoggerTests
    {
        [Fact]
        public void MessagesReachTheLogServiceStampedWithTheVersion()
        {
            var logService = new CollectingLogService();
            // SetLogService is a static setting, so other tests that log meanwhile can add
            // messages to this queue. Contains, rather than a count, allows for that.
            Logger.SetLogService(logService);

            Logger.Log(LoggingLevel.Info, "LoggerTests message");

            Assert.Contains("v1.13.00 - LoggerTests message", logService.Messages);
        }

        private class CollectingLogService : ILogService
        {
            public ConcurrentQueue<string> Messages { get; } = new ConcurrentQueue<string>();

            public void Log(DateTime time, LoggingLevel level, string message)
            {
                this.Messages.Enqueue(message);
            }
        }
    }
}
