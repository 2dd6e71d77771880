using System;
using System.Net;
using System.Runtime.CompilerServices;
using BRARENEX.Common.Logging;
using BRARENEX.Common.Provisioning.Dtos;

namespace BRARENEX.Worker.IO
{
	/// <summary>
	/// Base for worker IO components; derived types use the protected logger.
	/// </summary>
	public class IOBase
	{
		/// <summary>
		/// Derived classes set it in their constructor, before logging.
		/// </summary>
		protected HcLogger _log;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public IOBase()
		{
		}

		/// <summary>
		/// Runs one operation and reports its outcome in the result's status: success leaves ErrorCode
		/// null; a failure sets ErrorCode (the FTP reply code, else the exception type name) and ErrorDesc
		/// (the message). No exception object goes into the result.
		/// </summary>
		protected T Run<T>(string operation, T result, Action<T> work) where T : StatusPDto
		{
			try
			{
				work(result);
				_log.Info(operation + ": done");
			}
			catch (Exception ex)
			{
				var ftp = (ex as WebException)?.Response as FtpWebResponse;
				result.ErrorCode = ftp != null && ftp.StatusCode != FtpStatusCode.Undefined ? ((int)ftp.StatusCode).ToString() : ex.GetType().Name;
				result.ErrorDesc = ex.Message;
				_log.LogError(operation + ": " + ex.Message, ex.StackTrace);
			}
			return result;
		}

		protected StatusPDto Run(string operation, Action work)
		{
			return Run(operation, new StatusPDto(), r => work());
		}
	}
}
