/*
 * Base class storing a domain controller name for subclasses; the protected m_szDCParam is not
 * assigned anywhere in this class.
 */
using System.Management.Automation;
using System.Management.Automation.Runspaces;
using System.Security.Principal;
using System.Security;



namespace BRARENEX.Worker.Office365.Generic
{
	public class ExchangeBase
	{
		protected string m_szDC;
		protected string m_szDCParam;

		public ExchangeBase() { }

		public string DomainController
		{
			get
			{
				return m_szDC;
			}
			set
			{
				m_szDC = value;
			}
		}
	}
}
