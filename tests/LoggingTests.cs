/*
 * Tests for the two loggers and the logging service, all driven by settings written to the
 * registry key HcLogger.LoggingKey. SetLogging writes the status, folder and verbosity values
 * before each logger is built. The tests then read the files the loggers produce. Every class here
 * joins the "registry" collection, so xUnit never runs two of them at once while they rewrite the
 * same key.
 */
using System;
using System.IO;
using System.Linq;
using System.Xml;
using BRARENEX.Common.Helpers;
using BRARENEX.Common.Logging;
using Xunit;

namespace BRARENEX.Tests
{
    /// <summary>Tests that change the registry key Logging share this collection, so they do not run at the same time.</summary>
    [CollectionDefinition("registry")]
    public class RegistryCollection
    {
    }

    [Collection("registry")]
    public class LoggingTests : IDisposable
    {
        /// <summary>
        /// Each test instance logs into its own temporary folder, which Dispose deletes.
        /// </summary>
        private readonly string _dir = Path.Combine(Path.GetTempPath(), "brarenex-logs-" + Guid.NewGuid().ToString("N"));

        public void Dispose()
        {
            if (Directory.Exists(_dir))
                Directory.Delete(_dir, true);
        }

        private void SetLogging(string status, string verbosity)
        {
            // Each WriteKey must report success. Otherwise the assertions later in the test would
            // be checking stale settings.
            Assert.True(HCRegistry.WriteKey(HcLogger.LoggingKey, "LoggingStatus", status));
            Assert.True(HCRegistry.WriteKey(HcLogger.LoggingKey, "LogFilePath", _dir));
            Assert.True(HCRegistry.WriteKey(HcLogger.LoggingKey, "LogVerbosityLevel", verbosity));
        }

        [Fact]
        public void HCLoggingWritesItsXmlLogIntoTheLogFolder()
        {
            // This confirms that the registry path set in the environment lies under
            // MonoRegistry.Folder before any keys are written.
            Assert.StartsWith(MonoRegistry.Folder, Environment.GetEnvironmentVariable("MONO_REGISTRY_PATH"));
            SetLogging("On", "Task");
            var log = new HCLogging("Exchange");
            // Two full main-method entries are committed, and each commit adds one line to the
            // file.
            for (int i = 0; i < 2; i++)
            {
                Assert.True(log.AddMainMethod("CreateMailbox", "Create", new { Alias = "user" + i }));
                Assert.True(log.AddSubMethod("NewMailbox"));
                Assert.True(log.AddSubMethodArgument("Database", "DB1"));
                Assert.True(log.EndSubMethod(true));
                Assert.True(log.EndMainMethod(false, "5", "E100", "denied"));
                Assert.True(log.CommitLogging());
            }

            string file = Directory.GetFiles(_dir, "*.xml").Single();
            // The file name is the two-digit year, a dash and the day of the year, plus ".xml".
            Assert.Equal(DateTime.Now.Year % 100 + "-" + DateTime.UtcNow.DayOfYear + ".xml", Path.GetFileName(file));
            string[] lines = File.ReadAllLines(file);
            Assert.Equal(2, lines.Length);
            var doc = new XmlDocument();
            // Each line is its own XML document. lines[1] comes from the second loop pass, which
            // is why Alias is "user1".
            doc.LoadXml(lines[1]);
            Assert.Equal("Exchange", doc.SelectSingleNode("/Module/@Name").Value);
            XmlElement main = (XmlElement)doc.SelectSingleNode("/Module/MethodDetail");
            Assert.Equal("CreateMailbox", main.GetAttribute("Name"));
            // The true and false results are written in upper case, "TRUE" and "FALSE".
            Assert.Equal("FALSE", main.GetAttribute("Result"));
            Assert.Equal("E100", main.GetAttribute("ErrorCode"));
            Assert.Equal("user1", main.SelectSingleNode("Arg[@Name='Alias']").InnerText);
            XmlElement sub = (XmlElement)main.SelectSingleNode("MethodDetail[@Name='NewMailbox']");
            Assert.Equal("TRUE", sub.GetAttribute("Result"));
            Assert.Equal("DB1", sub.SelectSingleNode("Arguments/Arg[@Name='Database']").InnerText);
        }

        [Theory]
        [InlineData("Off", "Trace", false, false, false)]
        [InlineData("On", "Task", true, false, false)]
        [InlineData("On", "Info", true, true, false)]
        [InlineData("On", "Trace", true, true, true)]
        public void HcLoggerWritesOnlyWhenOnAndAtTheVerbositySet(string status, string verbosity, bool error, bool info, bool debug)
        {
            SetLogging(status, verbosity);
            // Going by the file checked below, the second constructor argument names the log file
            // and the first is the tag in each entry.
            var logger = new HcLogger("BRARENEX.Tests", "LoggingTests");
            logger.LogError("failed-op", "at Stack.Line");
            logger.Error("plain-error");
            logger.Info("info-line");
            logger.Debug("debug-line");

            string file = Path.Combine(_dir, "LoggingTests.txt");
            string text = File.Exists(file) ? File.ReadAllText(file) : "";
            // LogError puts the message and the stack text on separate lines.
            Assert.Equal(error, text.Contains("[ERROR] BRARENEX.Tests: failed-op" + Environment.NewLine + "at Stack.Line"));
            Assert.Equal(error, text.Contains("[ERROR] BRARENEX.Tests: plain-error"));
            Assert.Equal(info, text.Contains("[INFO] BRARENEX.Tests: info-line"));
            Assert.Equal(debug, text.Contains("[DEBUG] BRARENEX.Tests: debug-line"));
            // When logging is off nothing is written, and the file is never created.
            Assert.Equal(error, File.Exists(file));
        }
    }
}

namespace BRARENEX.Tests
{
    [Collection("registry")]
    public class LoggingServiceTests
    {
        [Fact]
        public void ReadsAndEmptiesTheLogThatHcLoggerWrote()
        {
            var service = new BRARENEX.Provisioning.Services.LoggingService();
            var dir = Path.Combine(Path.GetTempPath(), "brarenex-logsvc-" + Guid.NewGuid().ToString("N"));
            // SetLoggingValues writes the same settings that HcLogger reads, so the logger built
            // next uses this folder.
            Assert.True(service.SetLoggingValues(new BRARENEX.Common.Provisioning.Dtos.Logging.LoggingValuesPdto { LoggingStatus = "On", LogFilePath = dir, LogVerbosityLevel = "Task" }).IsSuccess);
            new HcLogger("test", "SharePoint").LogError("disk full", "at X");
            // FileName is empty, and only ModuleName, which the logger used as its file name,
            // identifies the log.
            var file = new BRARENEX.Common.Provisioning.Dtos.Logging.LogFilePDto { ModuleName = "SharePoint", FileName = "" };
            Assert.Contains("disk full", service.GetLogFileContents(file));
            // DeleteLogFileContents returns 0 when it succeeds. Afterwards the log reads as an
            // empty string, not null.
            Assert.Equal(0, service.DeleteLogFileContents(file));
            Assert.Equal(string.Empty, service.GetLogFileContents(file));

            var missing = new BRARENEX.Common.Provisioning.Dtos.Logging.LogFilePDto { ModuleName = "Skype" };
            // For a module that has no log file, reading gives null and deleting returns 1.
            Assert.Null(service.GetLogFileContents(missing));
            Assert.Equal(1, service.DeleteLogFileContents(missing));
        }
    }
}
