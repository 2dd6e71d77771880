/*
 * Carries the editable attributes of a mail user: password, name parts, address, phone numbers,
 * job details and directory identifiers. Each value sits in a private field behind a plain
 * property. Beside most values is a public bool field named for it with an Updated suffix. The
 * setters never touch those flags, so a caller that changes a value must set the matching flag
 * itself, and a value and its flag can disagree. The whole object is serializable, so the flags
 * are serialized along with the values.
 */
using System;
namespace BRARENEX.Worker.Office365.Generic
{
	[Serializable]
	public class ExchGeneralProperties
	{
		private string m_szMailboxPassword;

		private string m_szFirstName;

		private string m_szLastName;

		private string m_szInitials;

		private string m_szDisplayName;

		private string m_szOfficeLocation;

		private string m_szStreetAddress;

		private string m_szCity;

		private string m_szState;

		private string m_szZipCode;

		private string m_szCountry;

		/// <summary>
		/// Independent of m_szCountry: setting one never updates the other, and the code starts at
		/// 0.
		/// </summary>
		private int m_nCountryCode;

		private string m_szNotes;

		private string m_szJobTitle;

		private string m_szCompany;

		private string m_szDepartment;

		private string m_szBusinessPhone;

		private string m_szFax;

		private string m_szHomePhone;

		private string m_szMobilePhone;

		private string m_szWebPage;

		/// <summary>
		/// ADSyncUser, DistinguishedName and SamAccName have no Updated flag.
		/// </summary>
		private bool m_bADSyncUser;

		private string m_szDistinguishedName;

		private string m_szSamAccName;

		/// <summary>
		/// Every flag starts false. Nothing in this class sets or clears them, so only outside code
		/// reads and writes them.
		/// </summary>
		public bool m_bMailboxPasswordUpdated;

		public bool m_bFirstNameUpdated;

		public bool m_bLastNameUpdated;

		public bool m_bInitialsUpdated;

		public bool m_bDisplayNameUpdated;

		public bool m_bOfficeLocationUpdated;

		public bool m_bStreetAddressUpdated;

		public bool m_bCityUpdated;

		public bool m_bStateUpdated;

		public bool m_bZipCodeUpdated;

		public bool m_bCountryUpdated;

		/// <summary>
		/// Tracks CountryCode separately from m_bCountryUpdated, since the two values are held in
		/// separate fields.
		/// </summary>
		public bool m_bCountryCodeUpdated;

		public bool m_bNotesUpdated;

		public bool m_bJobTitleUpdated;

		public bool m_bCompanyUpdated;

		public bool m_bDepartmentUpdated;

		public bool m_bBusinessPhoneUpdated;

		public bool m_bFaxUpdated;

		public bool m_bHomePhoneUpdated;

		public bool m_bMobilePhoneUpdated;

		public bool m_bWebPageUpdated;

		/// <summary>
		/// Neither this flag nor the next one has a matching value field in this class.
		/// </summary>
		public bool m_bContactDisplayNameUpdated;

		public bool m_bMailUserDisplayNameUpdated;

		public string MailboxPassword
		{
			get
			{
				return m_szMailboxPassword;
			}
			set
			{
				m_szMailboxPassword = value;
			}
		}
		public string FirstName
		{
			get
			{
				return m_szFirstName;
			}
			set
			{
				m_szFirstName = value;
			}
		}
		public string LastName
		{
			get
			{
				return m_szLastName;
			}
			set
			{
				m_szLastName = value;
			}
		}
		public string Initials
		{
			get
			{
				return m_szInitials;
			}
			set
			{
				m_szInitials = value;
			}
		}
		/// <summary>
		/// DisplayName has its own flag, separate from the contact and mail-user display name
		/// flags.
		/// </summary>
		public string DisplayName
		{
			get
			{
				return m_szDisplayName;
			}
			set
			{
				m_szDisplayName = value;
			}
		}
		public string OfficeLocation
		{
			get
			{
				return m_szOfficeLocation;
			}
			set
			{
				m_szOfficeLocation = value;
			}
		}
		public string StreetAddress
		{
			get
			{
				return m_szStreetAddress;
			}
			set
			{
				m_szStreetAddress = value;
			}
		}
		public string City
		{
			get
			{
				return m_szCity;
			}
			set
			{
				m_szCity = value;
			}
		}
		public string State
		{
			get
			{
				return m_szState;
			}
			set
			{
				m_szState = value;
			}
		}
		public string ZipCode
		{
			get
			{
				return m_szZipCode;
			}
			set
			{
				m_szZipCode = value;
			}
		}
		public string Country
		{
			get
			{
				return m_szCountry;
			}
			set
			{
				m_szCountry = value;
			}
		}
		/// <summary>
		/// Plain int with no range check; negative values are accepted.
		/// </summary>
		public int CountryCode
		{
			get
			{
				return m_nCountryCode;
			}
			set
			{
				m_nCountryCode = value;
			}
		}
		public string Notes
		{
			get
			{
				return m_szNotes;
			}
			set
			{
				m_szNotes = value;
			}
		}
		public string JobTitle
		{
			get
			{
				return m_szJobTitle;
			}
			set
			{
				m_szJobTitle = value;
			}
		}
		public string Company
		{
			get
			{
				return m_szCompany;
			}
			set
			{
				m_szCompany = value;
			}
		}
		public string Department
		{
			get
			{
				return m_szDepartment;
			}
			set
			{
				m_szDepartment = value;
			}
		}
		public string BusinessPhone
		{
			get
			{
				return m_szBusinessPhone;
			}
			set
			{
				m_szBusinessPhone = value;
			}
		}
		public string Fax
		{
			get
			{
				return m_szFax;
			}
			set
			{
				m_szFax = value;
			}
		}
		public string HomePhone
		{
			get
			{
				return m_szHomePhone;
			}
			set
			{
				m_szHomePhone = value;
			}
		}
		public string MobilePhone
		{
			get
			{
				return m_szMobilePhone;
			}
			set
			{
				m_szMobilePhone = value;
			}
		}
		public string WebPage
		{
			get
			{
				return m_szWebPage;
			}
			set
			{
				m_szWebPage = value;
			}
		}
		public bool ADSyncUser
		{
			get
			{
				return m_bADSyncUser;
			}
			set
			{
				m_bADSyncUser = value;
			}
		}
		/// <summary>
		/// Stored as given; no format check is made on the name.
		/// </summary>
		public string DistinguishedName
		{
			get
			{
				return m_szDistinguishedName;
			}
			set
			{
				m_szDistinguishedName = value;
			}
		}
		public string SamAccName
		{
			get
			{
				return m_szSamAccName;
			}
			set
			{
				m_szSamAccName = value;
			}
		}
	}
}
