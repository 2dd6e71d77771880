/*
 * Status texts for an export job, from Started through moving, error and download-preparation
 * states to completion.
 */
using System;

namespace BRARENEX.Common.Constants
{
	/// <summary>
	/// These are public static fields, not const or readonly, so any code can reassign one and
	/// every later reader sees the new text.
	/// </summary>
	public class PstExportStatus
	{
		public static string Started = "Started";
		public static string InProgress = "In Progress";
		public static string MovingFile = "Moving File";
		public static string FileLocked = "File Locked";
		public static string FileNotFound = "File Not Found";
		public static string TransferError = "Transfer Error";
		public static string NoSpace = "File Too Large Org Size Limited";
		public static string LongPath = "Path Too Long";
		public static string PreparingDownload = "Preparing for Download";
		/// <summary>
		/// The value is the joined text CompletedTransfered, not Completed alone.
		/// </summary>
		public static string Completed = "CompletedTransfered";
	}
}
