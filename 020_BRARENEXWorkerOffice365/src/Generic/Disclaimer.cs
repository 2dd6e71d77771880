/*
 * Serializable settings for one disclaimer: its name, text, placement, recipient scope, sender
 * address, failure action and enabled flag. Each property wraps a private field with no
 * validation, so the strings stay null and Enabled stays false until they are set.
 */
using System;

namespace BRARENEX.Worker.Office365.Generic
{
	/// <summary>
	/// Serialization captures the private fields, so their names are part of the stored layout.
	/// </summary>
	[Serializable]

	public class Disclaimer
	{
		private string m_szDisclaimerName;
		private string m_szDisclaimerText;

		private string m_szSentToScope;
		private string m_szDisclaimerLocation;

		/// <summary>
		/// Held as free text; no set of allowed actions is enforced here.
		/// </summary>
		private string m_szFailureAction;
		private string m_szFromAddress;

		private bool m_bEnabled;

		public string DisclaimerName
		{
			get
			{
				return m_szDisclaimerName;
			}
			set
			{
				m_szDisclaimerName = value;
			}
		}
		public string DisclaimerText
		{
			get
			{
				return m_szDisclaimerText;
			}
			set
			{
				m_szDisclaimerText = value;
			}
		}
		public string SentToScope
		{
			get
			{
				return m_szSentToScope;
			}
			set
			{
				m_szSentToScope = value;
			}
		}
		public string DisclaimerLocation
		{
			get
			{
				return m_szDisclaimerLocation;
			}
			set
			{
				m_szDisclaimerLocation = value;
			}
		}
		public string FailureAction
		{
			get
			{
				return m_szFailureAction;
			}
			set
			{
				m_szFailureAction = value;
			}
		}
		public string FromAddress
		{
			get
			{
				return m_szFromAddress;
			}
			set
			{
				m_szFromAddress = value;
			}
		}
		public bool Enabled
		{
			get
			{
				return m_bEnabled;
			}
			set
			{
				m_bEnabled = value;
			}
		}
	}
}
