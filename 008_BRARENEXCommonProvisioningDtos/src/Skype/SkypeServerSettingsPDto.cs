/*
 * Holds the settings for reaching a Skype or Lync server, layered on the Active Directory
 * organization data it inherits. Each string property only stores its backing field. ServerVersion
 * has no field of its own and is worked out from SkypeServerType on every read.
 */
using System;
using Newtonsoft.Json;
using BRARENEX.Common.Constants;
using BRARENEX.Common.Provisioning.Dtos.Exchange;

namespace BRARENEX.Common.Provisioning.Dtos.Skype
{
	public class SkypeServerSettingsPDto : ActiveDirectory.ActiveDirectoryOrganizationPDto 
	{
		private string _hostName;
		private string _adminUserName;
		private string _adminUserPassword;
		private string _userRegistrarPool;
		private string _applicationServiceName;
		private string _skypeServerType;

		[Logging("HostName")]
		public string HostName
		{
			get { return _hostName; }
			set { _hostName = value; }
		}

		[Logging("AdminUserName")]
		public string AdminUserName
		{
			get { return _adminUserName; }
			set { _adminUserName = value; }
		}

		/// <summary>
		/// Newtonsoft.Json skips this property, so the password is neither written to nor read from
		/// JSON. After deserialization it stays null unless code sets it.
		/// </summary>
		[JsonIgnore]
		public string AdminUserPassword
		{
			get { return _adminUserPassword; }
			set { _adminUserPassword = value; }
		}

		[Logging("UserRegistrarPool")]
		public string UserRegistrarPool
		{
			get { return _userRegistrarPool; }
			set { _userRegistrarPool = value; }
		}

		[Logging("ApplicationServiceName")]
		public string ApplicationServiceName
		{
			get { return _applicationServiceName; }
			set { _applicationServiceName = value; }
		}

		[Logging("SkypeServerType")]
		public string SkypeServerType
		{
			get { return _skypeServerType; }
			set { _skypeServerType = value; }
		}

		/// <summary>
		/// Read-only, so the version can change only through SkypeServerType. The Lync prefix is
		/// tested before the Skype one; for example, "Skype for Business Server" yields
		/// SkypeForBusiness2015.
		/// </summary>
		[Logging("ServerVersion")]
		public SkypeServerVersion ServerVersion
		{
			get
			{
				if (string.IsNullOrEmpty(_skypeServerType))
				{
					return default(SkypeServerVersion);
				}
				// Prefix match ignores case, so "lync server" also maps to LyncServer2013.
				if (_skypeServerType.StartsWith("Lync", StringComparison.OrdinalIgnoreCase))
				{
					return SkypeServerVersion.LyncServer2013;
				}
				if (_skypeServerType.StartsWith("Skype", StringComparison.OrdinalIgnoreCase))
				{
					return SkypeServerVersion.SkypeForBusiness2015;
				}
				// Any other text, for example "Exchange", gets the same default value as a null or
				// empty type.
				return default(SkypeServerVersion);
			}
		}
	}
}
