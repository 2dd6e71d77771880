/*
 * Carries three independent output targets: a file path, a stream, and a callback taking a
 * PdfDocument with a byte array; none is required or validated here.
 */
using System;
using System.IO;

namespace BRARENEX.Common.Helpers
{
    public class PdfOutput
    {
        private string _OutputFilePath;
        public string OutputFilePath { get { return _OutputFilePath; } set { _OutputFilePath = value; } }
        private Stream _OutputStream;
        public Stream OutputStream { get { return _OutputStream; } set { _OutputStream = value; } }
        private Action<PdfDocument, byte[]> _OutputCallback;
        public Action<PdfDocument, byte[]> OutputCallback { get { return _OutputCallback; } set { _OutputCallback = value; } }
    }
}
