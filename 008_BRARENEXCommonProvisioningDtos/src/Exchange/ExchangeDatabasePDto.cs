/*
 * Describes one database entry: name, server, address, folder paths and two mount flags, with no
 * checks on any value; only DatabasePath, Name and Server carry LoggingAttribute.
 */
using BRARENEX.Common;

namespace BRARENEX.Common.Provisioning.Dtos.Exchange
{
	public class ExchangeDatabasePDto : ExchangeSettingsPDto
	{
		[LoggingAttribute("DatabasePath")]
		public string DatabasePath
		{
			get;
			set;
		}

		[LoggingAttribute("Name")]
		public string Name
		{
			get;
			set;
		}

		[LoggingAttribute("Server")]
		public string Server
		{
			get;
			set;
		}

		/// <summary>
		/// Ip is stored as free text apart from Server; nothing here ties the two together.
		/// </summary>
		public string Ip
		{
			get;
			set;
		}

		public bool Mounted
		{
			get;
			set;
		}

		public bool MountAtStartup
		{
			get;
			set;
		}

		public string LogFolderPath
		{
			get;
			set;
		}
	}
}
