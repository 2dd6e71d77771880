using System;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Text;
using System.Threading;
namespace BRARENEX.Common.Helpers
{
    // A class library for converting HTML into PDF.
    public class PdfConvert
    {
        // This variable holds the environment information used by the 
        // ConvertHtmlToPdf method. It can be altered in the cases
        // where you need to specify the location for the wkhtmltopdf.exe.
        private static PdfConvertEnvironment environment = new PdfConvertEnvironment();
        /// <summary>
        /// Returns the one shared static instance, so setting WkhtmltopdfPath or Timeout on it
        /// changes every later call that uses the two-argument ConvertHtmlToPdf overload.
        /// </summary>
        public static PdfConvertEnvironment Environment
        {
            get { return PdfConvert.environment; }
        }
        /// <summary>
        /// Runs once, before the first use of PdfConvert, so the configured path is in place before
        /// any conversion can read it.
        /// </summary>
        static PdfConvert()
        {
            PdfConvert.Environment.WkhtmltopdfPath = PdfConvert.GetWkhtmltopdfPath();
        }
        /// <summary>
        /// Returns the directory where the wkhtmltopdf.exe is located. The initializer
        /// looks for the directory with the following rules:
        /// 1. the "wkhtmltopdf" asp.net/web.config/app.config parameter in the "appSettings" section
        /// 2. Current AppDomain.BaseDirectory
        /// 3. Directory.GetCurrentDirectory()
        /// </summary>
        /// <returns></returns>
        private static string GetWkhtmltopdfPath()
        {
            const string key = "wkhtmltopdf";
            //read in wkhtmltopdf directory from a web.config/app.config entry if it exists
            System.Collections.Specialized.NameValueCollection appSettings = System.Configuration.ConfigurationSettings.AppSettings;
            string path;
            // An appSettings entry wins whenever the key exists; the base directory is used only
            // when the key is missing.
            if ((path = appSettings[key]) != null) { return path; }
            //use the local folder
            if ((path = AppDomain.CurrentDomain.BaseDirectory) != null) { return path; }
            //else just use the current directory
            return Directory.GetCurrentDirectory();
        }
        public static byte[] ConvertHtmlToPdf(PdfDocument document, PdfOutput output)
        {
            return ReadOutputBytes(document, PdfConvert.Environment);
        }
        public static byte[] ConvertHtmlToPdf(PdfDocument document, PdfConvertEnvironment environment, PdfOutput woutput)
        {
            return PdfConvert.ReadOutputBytes(document, environment);
        }
        /// <summary>
        /// Both parameters are typed object and cast here, so passing any other type throws
        /// InvalidCastException before any checks run.
        /// </summary>
        internal static byte[] ReadOutputBytes(object document, object environment)
        {
            var pdfDocument = (PdfDocument)document;
            var pdfEnvironment = (PdfConvertEnvironment)environment;
            var result = default(byte[]);
            // Verifies if the directory structure inside the Environment
            // variable is correct. Here you can find the sample code in the
            // cases where the exception was raized.
            if (pdfEnvironment == null)
            {
                String message = "";
                message += "Pleace specify the wkhtmltopdf environment first:\n";
                message += "PdfConvert.Environment.WkhtmltopdfPath = Server.MapPath(\"~/Web_modules/PdfConvert_1.0.0.0/Bin/\");";
                throw new Exception(message);
            }
            if (pdfEnvironment.WkhtmltopdfPath == null)
            {
                String message = "";
                message += "The path to the wkhtmltopdf wasn't found. ";
                message += "Pleace specify wkhtmltopdf environment first:\n";
                message += "PdfConvert.Environment.WkhtmltopdfPath = Server.MapPath(\"~/Web_modules/PdfConvert_1.0.0.0/Bin/\");";
                throw new Exception(message);
            }
            var tocArguments = string.Empty;
            // Double quotes in the header are escaped so the header stays one argument: My "Book"
            // becomes toc --toc-header-text "My \"Book\"".
            if (pdfDocument.IsGenerateToc) { tocArguments = "toc --toc-header-text \"" + (pdfDocument.TocHeaderText ?? string.Empty).Replace("\"", "\\\"") + "\""; }
            var pageSizeArguments = string.Format("--page-size {0}", pdfDocument.PageSize);
            // A fresh GUID file name per call keeps concurrent conversions from writing to the
            // same temp file.
            var outputFilePath = Path.Combine(Path.GetTempPath(), string.Concat(Guid.NewGuid().ToString(), ".pdf"));
            // The lone "-" makes the renderer read HTML from standard input. The output path is
            // quoted because the temp directory can contain spaces.
            var arguments = string.Format(@"{0} - --load-error-handling ignore ""{1}""", pageSizeArguments + " " + tocArguments, outputFilePath);
            var wkhtmltopdfPath = pdfEnvironment.WkhtmltopdfPath;
            TimeSpan timeout = pdfEnvironment.Timeout;
            // A null Html renders as an empty document instead of throwing.
            var html = pdfDocument.Html ?? string.Empty;
            var htmlBytes = Encoding.UTF8.GetBytes(html);
            // converting string for output encoding
            if (!string.IsNullOrEmpty(pdfDocument.EncodingName))
            {
                // An unknown encoding name throws ArgumentException here, before the process is
                // started.
                var sourceEncoding = Encoding.GetEncoding(pdfDocument.EncodingName);
                // The text goes through the named encoding and back to UTF-8, so characters that
                // encoding cannot represent are replaced.
                htmlBytes = Encoding.Convert(sourceEncoding, Encoding.UTF8, sourceEncoding.GetBytes(html));
            }
            using (var process = new Process()
            {
                StartInfo = new ProcessStartInfo()
                {
                    FileName = wkhtmltopdfPath,
                    WorkingDirectory = Path.GetDirectoryName(wkhtmltopdfPath),
                    Arguments = arguments,
                    RedirectStandardInput = true,
                    RedirectStandardOutput = true,
                    RedirectStandardError = true,
                    UseShellExecute = false,
                    CreateNoWindow = true, // We don't need the console window. 
                },
                EnableRaisingEvents = false
            })
            {
                var output = new StringBuilder();
                var error = new StringBuilder();
                // Start the wkhtmltopdf
                process.Start();
                // Write the HTML code to the standard input.
                process.StandardInput.BaseStream.Write(htmlBytes, 0, htmlBytes.Length);
                process.StandardInput.Flush();
                // Closing standard input marks the end of the HTML; the renderer keeps waiting for
                // more input until it does.
                process.StandardInput.Close();
                // Read the output from the pipe with BeginOutputReadLine,
                // so that a timeout can be applied with WaitForExit.
                process.EnableRaisingEvents = true;
                using (var outputWaitHandle = new AutoResetEvent(false))
                using (var errorWaitHandle = new AutoResetEvent(false))
                {
                    // A null Data value marks the end of the stream, so it is never appended.
                    process.OutputDataReceived += (sender, e) => { if (e.Data == null) { outputWaitHandle.Set(); } else { output.AppendLine(e.Data); } };
                    process.ErrorDataReceived += (sender, e) => { if (e.Data == null) { errorWaitHandle.Set(); } else { error.AppendLine(e.Data); } };
                    // Both streams are drained asynchronously so the renderer cannot block on a
                    // full output or error pipe while we wait for it to exit.
                    process.BeginOutputReadLine();
                    process.BeginErrorReadLine();
                    // A zero Timeout makes this wait return false at once unless the process has
                    // already exited.
                    if (!process.WaitForExit((int)timeout.TotalMilliseconds))
                    {
                        // Cleanup is best effort; failures are swallowed so the timeout exception
                        // below is the one reported.
                        try
                        {
                            if (File.Exists(outputFilePath))
                            {
                                File.Delete(outputFilePath);
                            }
                        }
                        catch (Exception) { }
                        try
                        {
                            process.Kill();
                        }
                        catch (Exception) { }
                        // The "g" format prints one minute as 0:01:00.
                        throw new Exception($"Rendering process has not exited after {timeout.ToString("g")}");
                    }
                    if (process.ExitCode != 0)
                    {
                        throw new Exception("Rendering process exited with error code " + process.ExitCode.ToString(CultureInfo.InvariantCulture));
                    }
                    // The wait without a timeout also lets the asynchronous output and error
                    // handlers finish before the buffers are read.
                    process.WaitForExit();
                    // Read in what we received via the pipe.
                    var outputText = output.ToString();
                    // Any text on standard output or standard error counts as failure even with
                    // exit code 0, and standard output is checked first.
                    if (outputText.Length > 0)
                    {
                        throw new Exception(outputText);
                    }
                    var errorText = error.ToString();
                    if (errorText.Length > 0)
                    {
                        throw new Exception(errorText);
                    }
                }
            }
            result = File.ReadAllBytes(outputFilePath);
            File.Delete(outputFilePath);
            return result;
        }
    }
}
