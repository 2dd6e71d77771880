/*
 * Five log level names held as mutable static fields; none has an initializer, so each reads null
 * until assigned.
 */
using System;

namespace BRARENEX.Common.Constants
{
	public static class LogLevel
	{
		public static string Info;
		public static string Heading;
		public static string Separator;
		public static string Error;
		public static string Exception;
	}
}
