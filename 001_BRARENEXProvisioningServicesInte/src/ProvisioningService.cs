/*
 * WCF message contracts: one carries a file name in its body, the other a required target-path
 * header plus a streamed body that disposal releases.
 */
using System;
using System.IO;
using System.Management.Automation;
using System.ServiceModel;

namespace BRARENEX.Provisioning.Services.Interfaces
{
    [MessageContract]
    public class DownloadRequest
    {
        [MessageBodyMember()]
        public string FileName;
    }

    [MessageContract]
    public class RemoteFileInfo : IDisposable
    {
        [MessageHeader(MustUnderstand = true)]
        public string Targetpath;
        [MessageBodyMember(Order = 1)]
        public System.IO.Stream FileByteStream;

        public void Dispose()
        {
            // Does nothing when no stream was set; otherwise the stream is closed, so read it
            // before disposing.
            FileByteStream?.Dispose();
        }
    }
}
