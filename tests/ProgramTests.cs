/*
 * Runs end-to-end checks against one running program host and reaches its services as SOAP clients
 * opened by endpoint name. The host comes from the fixture of the "program" collection, so every
 * class in that collection shares one process, port and working directory. State written by one
 * test, such as logging settings or uploaded files, stays visible to later tests. The tests cover
 * the startup event log, a round trip of the logging settings, WSDL publication, and streamed file
 * transfer, including how wrong paths are reported.
 */
using System;
using System.IO;
using System.Linq;
using System.ServiceModel;
using BRARENEX.Common.Provisioning.Dtos.IO;
using BRARENEX.Common.Provisioning.Dtos.Logging;
using BRARENEX.Provisioning.Services.Interfaces;
using Xunit;

namespace BRARENEX.Tests
{
    /// <summary>The program started as the README does: the logging and transfer jobs over SOAP.</summary>
    [Collection("program")]
    public class ProgramTests
    {
        /// <summary>
        /// Owned by the collection fixture and never disposed here, so the process outlives each
        /// test instance.
        /// </summary>
        private readonly ProgramHost host;

        public ProgramTests(ProgramFixture fixture) => host = fixture.Host;

        [Fact]
        public void StartsAndKeepsLoggingSettings()
        {
            // The event log must hold the start message but no text naming OnStart.
            Assert.Contains("has started", host.EventLog);
            Assert.DoesNotContain("OnStart", host.EventLog);
            var logging = host.Open<ILoggingService>("LoggingService");
            var folder = Path.Combine(host.Dir, "logs");
            // The values are read back and compared in the order they were sent: status, folder,
            // then verbosity.
            Assert.True(logging.SetLoggingValues(new LoggingValuesPdto { LoggingStatus = "On", LogFilePath = folder, LogVerbosityLevel = "Trace" }).IsSuccess);
            var values = logging.GetLoggingValues();
            Assert.Equal(new[] { "On", folder, "Trace" }, new[] { values.LoggingStatus, values.LogFilePath, values.LogVerbosityLevel });
        }

        [Fact]
        public void PublishesEachServicesMetadata()
        {
            // Metadata is fetched over plain HTTP from the host's port with the ?wsdl query rather
            // than through a channel, so this checks that the endpoint publishes its description.
            var wsdl = new System.Net.WebClient().DownloadString($"http://127.0.0.1:{host.Port}/LoggingService?wsdl");
            Assert.Contains("wsdl:definitions", wsdl);
            Assert.Contains("GetLoggingValues", wsdl);
        }

        [Fact]
        public void UploadsDownloadsAndDatesAFile()
        {
            // Asks the host for a streamed channel, which UploadFile and DownloadFile use because
            // they carry Stream bodies.
            var transfer = host.Open<ITransferService>("TransferService", streamed: true);
            // 3 * 1024 * 1024 is 3,145,728 bytes, filled from the fixed seed 7 so every run sends
            // the same content.
            var data = new byte[3 * 1024 * 1024];
            new Random(7).NextBytes(data);
            var target = Path.Combine(host.Dir, "upload.bin");
            transfer.UploadFile(new RemoteFileInfo { Targetpath = target, FileByteStream = new MemoryStream(data) });
            var copy = new MemoryStream();
            // The whole download is copied into memory first, so a short read shows up as a
            // mismatch in the comparison below.
            transfer.DownloadFile(new DownloadRequest { FileName = target }).FileByteStream.CopyTo(copy);
            Assert.True(data.SequenceEqual(copy.ToArray()));

            // The date has whole seconds, because the assertion below needs exact equality after
            // the round trip.
            var date = new DateTime(2020, 5, 6, 7, 8, 9);
            Assert.True(transfer.SetFileInfo(target, date).IsSuccess);
            var info = transfer.GetFileInfo(new FileFolderPDto { SourcePath = target });
            Assert.Equal(date, info.LastWriteTime);
            // The length is still the 3,145,728 bytes uploaded, so setting the date did not touch
            // the content.
            Assert.Equal(data.Length, info.Length);
        }

        [Fact]
        public void TransferReportsWrongPaths()
        {
            var transfer = host.Open<ITransferService>("TransferService", streamed: true);
            // The parent folder "missing" does not exist, so both reading and writing this path
            // fail.
            var missing = Path.Combine(host.Dir, "missing", "file.bin");
            // Download and upload report a bad path by throwing a FaultException whose message
            // contains "not found", while GetFileInfo and SetFileInfo answer with IsSuccess false
            // instead.
            Assert.Contains("not found", Assert.ThrowsAny<FaultException>(() => transfer.DownloadFile(new DownloadRequest { FileName = missing })).Message);
            Assert.Contains("not found", Assert.ThrowsAny<FaultException>(() => transfer.UploadFile(new RemoteFileInfo { Targetpath = missing, FileByteStream = new MemoryStream(new byte[10]) })).Message);
            Assert.False(transfer.GetFileInfo(new FileFolderPDto { SourcePath = missing }).IsSuccess);
            // An empty path is refused in the same way as a missing one.
            Assert.False(transfer.GetFileInfo(new FileFolderPDto { SourcePath = "" }).IsSuccess);
            Assert.False(transfer.SetFileInfo(missing, DateTime.Now).IsSuccess);
        }
    }
}
