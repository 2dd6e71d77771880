using System.Runtime.CompilerServices;
using BRARENEX.Common.Logging;

namespace BRARENEX.Worker.IO
{
	/// <summary>
	/// Base for worker IO components; derived types use the protected logger.
	/// </summary>
	public class IOBase
	{
		/// <summary>
		/// Never assigned here; derived classes must set it before logging.
		/// </summary>
		protected HcLogger _log;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public IOBase()
		{
		}
	}
}
