#region REGION USING

using System;
using System.Collections.Generic;
using System.Collections;
using System.Collections.ObjectModel;
using System.IO;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Diagnostics;
using System.Management.Automation;
using System.Management.Automation.Runspaces;
using System.Security;
using System.Globalization;
using System.Security.Principal;
using System.Runtime.InteropServices;
using System.Text;
using BRARENEX.Common.Logging;
using BRARENEX.Common.Constants;
using BRARENEX.Common.Provisioning.Dtos;
using BRARENEX.Worker.ExchangeServer.AD;
using BRARENEX.Common.Helpers;
using BRARENEX.Worker.ExchangeServer.CmdExecutor;
using Microsoft.Win32;
using Microsoft.Exchange.Data;
using System.IO.Compression;

#endregion

namespace BRARENEX.Worker.ExchangeServer.Generic 
{
    public partial class Helper 
    {
         
        public static string ErrorMsg;

        public const string Users_OU_Reg_Key_Name = "";
        public const string Groups_OU_Reg_Key_Name = "";
        public const string Contacts_OU_Reg_Key_Name = "";

        internal static Hashtable CachedTable;

        [DllImport("kernel32.dll", SetLastError = true)] 
        static extern bool SetVolumeLabel(string lpRootPathName, string lpVolumeName);

        public static Hashtable SharePointProducts // may have to be moved to regsitry later
        {
            get
            {
                // A new table is built on every get, so callers may change the returned copy
                // without affecting others.
                Hashtable ht = new Hashtable();

                ht.Add("WSS", "Windows SharePoint Services");
                ht.Add("STS", "SharePoint Server for Internet Sites Standard");
                ht.Add("MCMS", "Microsoft Content Management Server");
                ht.Add("PPS", "PerformancePoint Server");
                ht.Add("MOSS", "Microsoft Office Server");
                ht.Add("CE", "SharePoint Server for Internet Sites Enterprise");
                ht.Add("OSS", "Office SharePoint Server for Search");
                ht.Add("MOSS_INTRA", "Microsoft Office Server - Intra");
                ht.Add("SPSR_ENT", "SharePoint Server for Search Enterprise");
                ht.Add("LCS", "Office Live Communications Server");
                ht.Add("SPSR_STD", "SharePoint Server for Search Standard");
                ht.Add("MOSS_EXTRA", "Microsoft Office Server - Extra");
                ht.Add("MOSS_FULL", "Microsoft Office Server Full");                

                return ht; 
            }
        }
        
        public static SecureString stringToSecureString(string str)
        {
                try
                {
                    // Null or empty input returns an empty SecureString that is left writable.
                    // Non-empty input returns a read-only one.
                    if (string.IsNullOrEmpty(str))
                        return new SecureString();
                    else
                    {
                        SecureString ret = new SecureString();
                        foreach (char c in str)
                            ret.AppendChar(c);
                        ret.MakeReadOnly();
                        return ret;
                    }
                }
                catch (Exception e)
                {
                    // On failure the message is kept in the shared ErrorMsg and null is returned,
                    // so callers must check for null.
                    ErrorMsg = e.Message;
                }
            
            return null;
        }

        #region REGION GET FRIENDLY DOMAIN NAME

        public static string GetFriendlyDomainName(string domainName)
        {
            // Returns the first label, so "contoso.local" gives "contoso". Text without a dot
            // comes back whole, and null throws.
            return domainName.Split('.')[0];
        }//GetFriendlyDomainName()

        #endregion

        #region GET ERROR CODE
       
        #region
        /// <summary>
        /// Gets the error description for an error code.
        /// </summary>
        /// <param name="errorCode">the error code.</param>
        /// <returns>The error description.</returns>
        public static string GetErrorDescription(int errorCode)
        {
			try
			{
				int bufferLength = 256;
				var buffer = new StringBuilder(bufferLength);

                return buffer.ToString();
			}
			catch
			{
				return "";
			}
        }
        #endregion

        #region
        /// <summary>
        /// Gets the error code of the previously called Win32 API method.
        /// </summary>
        /// <returns>The error code.</returns>
        public static int GetLastError()
        {
            return 0;
        }
        #endregion

		#endregion

        #region REGION GET EXCHANGE INSTALLATION PATHS

        #region
        /// <summary>
        /// Gets the OWA path for the Exchange version installed on server.
        /// </summary>
        /// <returns>The exchange owa path.</returns>
        public static string GetExchangeOWAPath()
        {
			string szExchangeOWAPath = "";
			try
			{
                szExchangeOWAPath = GetExchangeInstallationPath("");
				
                // Since the value retrieved always has exchange bin folder with it
                szExchangeOWAPath = szExchangeOWAPath.Replace(@"Bin\", @"ClientAccess\OWA");

			}//try
			catch(Exception e)
			{
            }//catch
            
			return szExchangeOWAPath;
        }//GetExchangeOWAPath()
        #endregion

        #region
        /// <summary>
        /// Gets the exchange installation path.
        /// </summary>
        /// <param name="szVersion">the exchange server vesion.</param>
        /// <returns>The exchange installation path.</returns>
        public static string GetExchangeInstallationPath(string szVersion)
        {
			string szExchInstallationPath = "";
			try
			{
                string szCmdLine = "";

                // Provide the version when the key needs to be read from Setup key. Applicable to Exchange 2010 only
                if (szVersion.Length > 0) szCmdLine = @"Get-ItemProperty HKLM:\SOFTWARE\Microsoft\ExchangeServer\v14\Setup";
                else szCmdLine = @"Get-ItemProperty HKLM:\SOFTWARE\Microsoft\ExchangeServer\v14";
                szExchInstallationPath = AcquireRegistryValue(szCmdLine, "MsiInstallPath");

				// "Bin\" is appended even when the registry read gives an empty value, so callers
				// can receive a bare "Bin\".
				szExchInstallationPath = szExchInstallationPath + @"Bin\";

			}//try
			catch(Exception e)
			{
            }//catch

            return szExchInstallationPath;
        }//GetExchangeInstallationPath()
        #endregion

        #region
        /// <summary>
        /// Gets the exchange version.
        /// </summary>
        /// <returns>The exchange version.</returns>
        public static string GetExchangeVersion()
        {
			string szExchangeVersion = "";
			try
			{
			  string szCmdLine = @"Get-ExchangeServer";
              szExchangeVersion = AcquireRegistryValue(szCmdLine, "AdminDisplayVersion").Trim();

			}//try
			catch (Exception e)
			{
            }//catch
			// "NA" stands for a version that could not be read, so callers never see an empty
			// string.
			if(szExchangeVersion == "") szExchangeVersion = "NA";
            return szExchangeVersion;
        }//GetExchangeVersion()
        #endregion

        #endregion

        #region REGION GET SHAREPOINT INSTALLATION PATHS

        #region
        /// <summary>
        /// Gets the sp st sad m_ path.
        /// </summary>
        /// <returns>The sp st sad m_ path.</returns>
        public static string GetSpSTSADMPath()
        {
            string szSPSTSADMPath = "";
            szSPSTSADMPath = @"%commonprogramfiles%\microsoft shared\web server extensions\12\bin\";
            return szSPSTSADMPath;
        }//GetSpSTSADMPath()
        #endregion

        #region
        /// <summary>
        /// Gets the sharepoint version.
        /// </summary>
        /// <returns>The sharepoint version.</returns>
        public static string GetSharepointVersion()
        {
            string szSPVersion = "";

            string szCmdLine = @"Get-ItemProperty HKLM:\SOFTWARE\Microsoft\Shared` Tools\Web` Server` Extensions\12.0";
            szSPVersion = AcquireRegistryValue(szCmdLine, "Version").Trim();


            if (szSPVersion == "") szSPVersion = "NA";
            return szSPVersion;
        }//GetSharepointVersion()
        #endregion

        #region
        /// <summary>
        /// Gets the sp central admin site URL.
        /// </summary>
        /// <returns> The sp central admin site URL.</returns>
        public static string GetSPCentralAdminSiteUrl()
        {
			string szSiteUrl=null;
			try
			{
                // The URL is built from the local machine name and port 34000, with no registry
                // lookup.
                szSiteUrl = "http://" + Environment.MachineName + ":34000/";

			}//try
			catch(Exception e)
			{
			}//catch
            return szSiteUrl;
		}//GetSpCentralAdminSiteUrl()
		#endregion

        #endregion

        #region REGION XML FUNCTIONS

        #region
        /// <summary>
        /// Writes the XML file.
        /// </summary>
        /// <param name="szFileName">Name of the sz file.</param>
        /// <param name="szXmlText">The sz XML text.</param>
        /// <param name="szDirectoryPath">The sz directory path.</param>
        /// <returns> true/false</returns>
        public static bool WriteXMLFile(string szFileName, string szXmlText, string szDirectoryPath)
        {
            bool bRes = false;
			StreamWriter  sw=null;
            // A null directory throws here, outside the try. An empty one writes to the bare file
            // name relative to the working directory.
            if (szDirectoryPath.Length > 0)
            {
                if (szDirectoryPath.EndsWith(@"\")) szFileName = szDirectoryPath + szFileName;
                else szFileName = szDirectoryPath + @"\" + szFileName;
            }

			try
			{
                sw = new StreamWriter(szFileName);
                sw.Write(szXmlText);
				bRes = true;
			}//try
			catch(Exception e)
			{
			}//catch
			finally
			{
				// Close runs in finally so the file handle is released even when Write fails. The
				// result is true only if Write completed.
				if (sw != null) sw.Close();
			}
            return bRes;
        }//WriteXMLFile()
        #endregion            

		#endregion REGION XML FUNCTIONS

        #region
        /// <summary>
        /// Converts the NB toKB.
        /// </summary>
        /// <param name="nValueInMBs">The n value in M bs.</param>
        /// <returns></returns>
        public static long ConvertMBtoKB(long nValueInMBs)
        {
            // long multiplication is unchecked by default, so values above long.MaxValue/1024 wrap
            // around instead of throwing.
            return (nValueInMBs * 1024);
        }//ConvertMBtoKB()
        #endregion
        
        #region
        /// <summary>
        /// Converts the NB toKB.
        /// </summary>
        /// <param name="szValueInMBs">The sz value in M bs.</param>
        /// <returns>The converted value.</returns>
        public static string ConvertMBtoKB(string szValueInMBs)
        {
            return null;
        }//ConvertMBtoKB()
        #endregion
        
        #region
        /// <summary>
        /// Converts to K B.
        /// </summary>
        /// <param name="szValueInAnyUnit">The sz value in any unit.</param>
        /// <returns>The converted value.</returns>
        public static string ConvertToKB(string szValueInAnyUnit)
        {
            return null;
        }//ConvertToKB()
        #endregion

        #region
        /// <summary>
        /// Converts to M B.
        /// </summary>
        /// <param name="szValueInAnyUnit">The sz value in any unit.</param>
        /// <returns>The converted value.</returns>
        public static string ConvertToMB(string szValueInAnyUnit)
        {
            return null;

        }//ConvertToMB()
        #endregion

        #region
        /// <summary>
        /// Converts the bytesto K B.
        /// </summary>
        /// <param name="szValueInBytes">The sz value in bytes.</param>
        /// <returns>The converted value.</returns>
        public static string ConvertBytesToKB(string szValueInBytes)
        {
            return ConvertBytesToUnit(szValueInBytes, "KB");
        }//ConvertBytesToKB()
        #endregion
       
        #region
        /// <summary>
        /// Converts the bytesto M B.
        /// </summary>
        /// <param name="szValueInBytes">The sz value in bytes.</param>
        /// <returns> The converted value.</returns>
        public static string ConvertBytesToMB(string szValueInBytes)
        {
            return ConvertBytesToUnit(szValueInBytes, "MB");
        }//ConvertBytesToMB()
        #endregion

        #region
        /// <summary>
        /// Converts the bytes to.
        /// </summary>
        /// <param name="szValueInBytes">The SZ value in bytes.</param>
        /// <param name="szTargetUnit">The sz target unit.</param>
        /// <returns>The converted value.</returns>
        public static string ConvertBytesTo(string szValueInBytes, string szTargetUnit)
        {
            return ConvertBytesToUnit(szValueInBytes, szTargetUnit);
        }//ConvertBYtesTo()
        #endregion

        #region
        /// <summary>
        /// Converts the bytes to.
        /// </summary>
        /// <param name="size">The size.</param>
        /// <param name="szUnit">The sz unit.</param>
        /// <returns>The converted value.</returns>
        public static string ConvertBytesTo(Unlimited<ByteQuantifiedSize> size, string szUnit)
        {
            string szConvertedString = "NA";
            if (!size.IsUnlimited)
            {
                // The bytes are always divided by MegaBytes, whatever szUnit says; szUnit is only
                // appended as a label. Integer division truncates, so 1610612736 bytes with "MB"
                // gives "1536MB".
                szConvertedString = string.Format("{0}{1}", size.Value.ToBytes() / MegaBytes, szUnit);
            }
            else
            {
                szConvertedString = "Unlimited";
            }
            return szConvertedString;
        }
        #endregion

        #region
        /// <summary>
        /// Converts the bytes to MB.
        /// </summary>
        /// <param name="size">The size.</param>
        /// <returns>The converted value.</returns>
        public static ulong ConvertBytesToMB(Unlimited<ByteQuantifiedSize> size)
        {
            ulong ulRetVal = 0;
            if (!size.IsUnlimited)
            {
                // This is integer division, so sizes under one MegaBytes unit give 0.
                ulRetVal = size.Value.ToBytes() / MegaBytes; 
            }
            else
            {
                // Callers recognise an unlimited quota by comparing against ulUnLimitedSize, not
                // by 0.
                ulRetVal = ulUnLimitedSize;
            }
            return ulRetVal;
        }
        #endregion

        #region
        /// <summary>
        /// Extracts the bytes.
        /// </summary>
        /// <param name="szByteString">The sz byte string.</param>
        /// <returns> The extracted value.</returns>
        public static string ExtractBytes(string szByteString)
        {
			string szBytes = szByteString;
			try
			{
				// The size text is expected in the form "1.5 GB (1,610,612,736 bytes)", which
				// gives "1610612736". If there is no "(", IndexOf returns -1 and the +1 keeps the
				// whole string.
				szBytes = szBytes.Substring(szBytes.IndexOf("(") + 1);
				// If " bytes" is missing, Substring throws. The catch then returns the text
				// already trimmed after "(", not the original input.
				szBytes = szBytes.Substring(0, szBytes.LastIndexOf(" bytes"));
				// To Pass handle null condition where user doesn't have any specified quota
				if (szBytes.ToLower() == "unlimited")
					szBytes = "0";
				else
					szBytes = szBytes.Replace(",", "");
			}//try
			catch(Exception)
			{
			}//catch
            return szBytes;
        }//ExtractBytes()
        #endregion

        #region
        /// <summary>
        /// Converts the bytes to unit.
        /// </summary>
        /// <param name="szValueInBytes">The sz value in bytes.</param>
        /// <param name="szTargetUnit">The sz target unit.</param>
        /// <returns>The converted value.</returns>
        public static string ConvertBytesToUnit(string szValueInBytes, string szTargetUnit)
        {
			long lResult = 0;
			long lBytes = 0;
			try
			{
				// Convert.ToInt64 gives 0 for a null string, which then reports "unlimited".
				// Non-numeric text throws instead, so lResult stays 0 and the method returns "0".
				lBytes = Convert.ToInt64(szValueInBytes);
				long lUnit = 0;
				switch (szTargetUnit.ToUpper())
				{
					case KB :
						lUnit = KiloBytes;
						lResult = lBytes / lUnit;
						break;
					case MB :
						lUnit = MegaBytes;
						lResult = lBytes / lUnit;
						break;
					case GB :
						lUnit = GigaBytes;
						lResult = lBytes / lUnit;
						break;
					case Bytes:
						lResult = lBytes;
						break;
					// Any unit other than KB, MB, GB or Bytes is divided as MB, so a mistyped unit
					// still yields a number.
					default: //assume it is MB
						lUnit = MegaBytes;
						lResult = lBytes / lUnit;
						break;
				}
				// Any result that truncates to zero is reported as "unlimited", not just a stored
				// zero. For example, 500000 bytes to MB gives 0, so it comes back as "unlimited".
				// A result of -1 is treated the same way.
				if (lResult == 0 || lResult == -1) 
					return "unlimited";
			}//try
			catch(Exception)
			{
			}//catch
			return lResult.ToString();
        }//ConvertBytesToUnit()
        #endregion

        #region
        /// <summary>
        /// Gets the IDF Archive/Email ID.
        /// </summary>
        /// <param name="szEmailID">The sz email ID.</param>
        /// <returns>The Archive/Email ID.</returns>
        public static string GetIDFromEmail(string szEmailID)
        {
            string szPrimaryID = "";
            try
            {
                if (szEmailID != "")
                {
                    // Splits at the first "@", so "a@b@c" gives "a". A null input throws inside
                    // the try and returns "".
                    if (szEmailID.Contains("@")) szPrimaryID = szEmailID.Split('@')[0];
                    else szPrimaryID = szEmailID;
                }//szEmailID != ""
            }//try
            catch(Exception)
            {
            }//catch
            return szPrimaryID;
        }//GetIDFromEmail()
        #endregion

        #region
        /// <summary>
        /// Gets the server from MBx DatabaseID.
        /// </summary>
        /// <param name="szMailboxDatabaseID">The sz mailbox database ID.</param>
        /// <returns>The server from mailbox database ID.</returns>
        public static string GetServerFromMBxDatabaseID(string szMailboxDatabaseID)
        {
            try
            {
                string szMbdbServer = szMailboxDatabaseID;
                // Takes the text after the first apostrophe up to the first backslash. For
                // example, "'SRV01\DB1'" gives "SRV01". With no backslash, Substring throws and
                // the method returns null.
                szMbdbServer = szMbdbServer.Substring(szMbdbServer.IndexOf("'") + 1);
                szMbdbServer = szMbdbServer.Substring(0, szMbdbServer.IndexOf("\\"));
                return szMbdbServer;
            }
            catch (Exception ee)
            {
            }//catch
            return null;

        }//GetServerFromMBxDatabaseID()

        #endregion

        #region
        /// <summary>
        /// Gets the PF server from MBx DatabaseID.
        /// </summary>
        /// <param name="szMailboxDatabaseID">The sz mailbox database ID.</param>
        /// <returns>The PF server from mailbox database ID.</returns>
        public static string GetPFServerFromMBxDatabaseID(string szMailboxDatabaseID)
        {
            try
            {
                string szMbdbServer = szMailboxDatabaseID;
                // Takes the text between the first and second backslash. For example,
                // "ORG\SRV02\PF1" gives "SRV02". With fewer than two backslashes, the method
                // returns null.
                szMbdbServer = szMbdbServer.Substring(szMbdbServer.IndexOf('\\') + 1);
                szMbdbServer = szMbdbServer.Substring(0, szMbdbServer.IndexOf('\\'));
                return szMbdbServer;
            }
            catch(Exception ee)
            {
            }//catch
            return null;

        }//GetPFServerFromMBxDatabaseID()
        #endregion

        #region
        /// <summary>
        /// Gets the name from canonical name.
        /// </summary>
        /// <param name="szCanonicalName">The sz canonical name.</param>
        /// <returns> Name from canonical name.</returns>
        public static string GetNameFromCanonicalName(string szCanonicalName)
        {
            try
            {
                // An empty string is returned unchanged. A null input throws inside the try and
                // returns null.
                if (szCanonicalName != "")
                {
                    int iPos = 0;
                    // "/" is searched first, and "\" only when no "/" exists, so the part after
                    // the last "/" wins. For example, "dom.com/Users/jdoe" gives "jdoe".
                    iPos = szCanonicalName.LastIndexOf("/"); //to take care of the scenario where user name itself contains / or \
                    if (iPos == -1)
                        iPos = szCanonicalName.LastIndexOf(@"\");

                    if (iPos != -1)
                    {
                        szCanonicalName = szCanonicalName.Substring(iPos + 1, szCanonicalName.Length - iPos - 1);
                    }
                }
                return szCanonicalName;
            }
            catch(Exception )
            {
            }
            return null;
        }//GetNameFromCanonicalName()
        #endregion

        #region
        /// <summary>
        /// Gets the I PF rom host name.
        /// </summary>
        /// <param name="szHostName">The sz host name.</param>
        /// <returns></returns>
        public static string GetIPFromHostName(string szHostName)
        {
            string szIP = null;
            bool bFound = false;
            try 
            {
                // Only the first IPv4 address is returned; IPv6-only hosts count as not found.
                IPAddress[] IPHostEntryObj = Dns.GetHostAddresses(szHostName);
                
                for (int i = 0; i < IPHostEntryObj.Length; i++)
                {
                    if (IPHostEntryObj[i].AddressFamily == AddressFamily.InterNetwork)
                    {
                        szIP = IPHostEntryObj[i].ToString();
                        bFound = true;
                        break;
                    }//if IPHostEntryObj
                }//for i
            }
            catch(Exception)
            {
            }

            // A DNS failure is swallowed above and surfaces here as this same exception, so
            // callers cannot tell a lookup error from a host that has no IPv4 address.
            if (bFound == false)
                throw new Exception("No more links to resolve - error resolving host name value : " + szHostName);

            return szIP;
        }//GetIPFromHostName()
        #endregion

        #region
        /// <summary>
        /// Pings the specified server
        /// </summary>
        /// <param name="szServer">The sz server.</param>
        /// <returns>True/False</returns>
        public static bool Ping(string szServer)
        {
            bool bIsSuccess = true;

            Ping pingResult = new Ping();
            PingReply submitResultPingReply;

            const int PING_BYTE_SIZE = 255;
            byte[] pingSendBuffer = new byte[PING_BYTE_SIZE] ;
            // Fills the 255-byte payload with the value 65.
            for(int i = 0; i < PING_BYTE_SIZE; ++i) pingSendBuffer[i]=(byte)65;

            try
            {
				// The options set a TTL of 30 hops and don't-fragment on, so a path needing
				// fragmentation of the 255-byte payload reports failure. Send waits at most 3000
				// ms.
				PingOptions pingOpts = new PingOptions(30, true);
                submitResultPingReply = pingResult.Send(szServer,3000 , pingSendBuffer, pingOpts);
                if (submitResultPingReply.Status != IPStatus.Success)
                {
                    bIsSuccess = false;
                }
            }
            catch(Exception )
            {
                // Exceptions, such as an unresolvable name, count as an unreachable host rather
                // than propagating.
                bIsSuccess = false;
            }

            return bIsSuccess;
        }//Ping()
        #endregion

        #region
        /// <summary>
        /// Gets to authenticated users.
        /// </summary>
        /// <returns>The authenticated users.</returns>
        public static string GetAuthenticatedUsersID()
        {
            return "NT AUTHORITY\\Authenticated Users";
        }
        #endregion

        #region
        /// <summary>
        /// Gets to anonymous user.
        /// </summary>
        /// <returns> The anonymous user.</returns>
        public static string GetAnonymousUserID()
        {
            return "NT AUTHORITY\\Anonymous Logon";
        }
        #endregion

        #region
        /// <summary>
        /// Gets the default GAL name.
        /// </summary>
        /// <returns>The default GAL name.</returns>
        public static string GetDefaultGALName()
        {
            return "Default Global Address List";
        }
        #endregion

        #region
        /// <summary>
        /// Gets the root domain controller.
        /// </summary>
        /// <returns>The root domain controller.</returns>
        public static string GetRootDomainController()
        {
            return null;
        }
        #endregion

        /// <summary>
        /// Gets the delay from hcreg.
        /// </summary>
        /// <returns> Returns the delay from reprovisioning</returns>
        public static int GetDelayFromHCReg()
        {
            return GetValueFromHCGeneralReg(null);
        }//GetDelayFromHCReg()

        #region
        /// <summary>
        /// Gets the value from hcreg.
        /// </summary>
        /// <param name="szName">The sz name.</param>
        /// <returns>The from bcreg of the key.</returns>
        public static int GetValueFromHCGeneralReg(string szName)
        {
            return 0;
        }//GetValueFromHCGeneralReg()
        #endregion

        #region
        /// <summary>
        /// Gets the PF user permission flag from hcreg.
        /// </summary>
        /// <returns> Returns the public folder user permission flag from BRARENEX registry</returns>
        public static int GetPFUserPermissionFlagFromHCReg()
        {
            return GetValueFromHCGeneralReg(null);
        }
        #endregion
        #region
        /// <summary>
        /// Gets the query base DN flag from the hc reg.
        /// </summary>
        /// <returns>Returns query base DN flag from the registry</returns>
        public static int GetQueryBaseDNFlagFromHCReg()
        {
            return GetValueFromHCGeneralReg(null);
        }//GetQueryBaseDNFlagFromHCReg()
        #endregion
        #region
        /// <summary>
        /// Gets the ews host from hcreg.
        /// </summary>
        /// <returns> Returns the ews host from BRARENEX registry</returns>
        public static string GetEwsHostFromHCReg()
        {
            return "";
        }
        #endregion

        #region
        /// <summary>
        /// Gets the value of UseEwsDefalutCreds key from the registry
        /// </summary>
        /// <returns></returns>
        public static int GetUseEwsDefalutCredsFromHCReg()
        {
            return GetValueFromHCGeneralReg(null);
        }
        #endregion

      

        #region
        /// <summary>
        /// Gets the name of the OU from hcreg.
        /// </summary>
        /// <param name="szOUKeyName">Name of the sz OU key.</param>
        /// <returns>The OU name from reg.</returns>
        public static string GetOUNameFromHCReg(string szOUKeyName)
        {
            return "";
        }//GetOUNameFromHCReg()
		#endregion
        #region
        /// <summary>
        /// Gets the name of the sub OU DN.
        /// </summary>
        /// <param name="szOUKeyName">Name of the sz OU key.</param>
        /// <param name="szParentOUDn">The sz parent OU DN.</param>
        /// <param name="AD">The AD.</param>
        /// <returns>The sub OU Dn Name </returns>
        public static string GetSubOUDn(string szOUKeyName, string szParentOUDn, HCOrgUnit AD)
        {
			string szOUDn = "";
			return szOUDn;
        }//GetSubOUDn()
        #endregion

        #region
        /// <summary>
        /// Gets the name of the sub OU DN.
        /// </summary>
        /// <param name="szOUKeyName">Name of the sz OU key.</param>
        /// <param name="szParentOUDn">The sz parent OU DN.</param>
        /// <param name="AD">The ad.</param>
        /// <returns>The sub OU Dn Name </returns>
        public static string GetSubOUDn(string szOUKeyName, string szParentOUDn, ADManager AD)
        {
            HCOrgUnit objHCOrgUnit = BRARENEX.Worker.ExchangeServer.AD.HCOrgUnit.Instance;
            return GetSubOUDn(szOUKeyName, szParentOUDn, objHCOrgUnit);
        }
        #endregion

        #region
        /// <summary>
        /// Gets the segregation attribute from hcreg.
        /// </summary>
        /// <returns>The segregation attribute from red.</returns>
        public static string GetSegregationAttributeFromHCReg()
        {
            return null;
        }//GetSegregationAttributeFromHCReg()
        #endregion

        #region
        /// <summary>
        /// Maps the custom attribute to extention attribute.
        /// </summary>
        /// <param name="szCustAttribute">The sz cust attribute.</param>
        /// <returns>The custom attribute of extension attribute.</returns>
        public static string MapCustomAttributeToExtentionAttribute(string szCustAttribute)
        {
            string szExtAttribute ="";
            switch (szCustAttribute)
            {
                case ExchangeAttributes.SZPRIMARYCUSTOMATTRIBUTE1:
                    szExtAttribute = "extensionAttribute1";
                    break;
                case ExchangeAttributes.SZPRIMARYCUSTOMATTRIBUTE2:
                    szExtAttribute = "extensionAttribute2";
                    break;
                case ExchangeAttributes.SZPRIMARYCUSTOMATTRIBUTE3:
                    szExtAttribute = "extensionAttribute3";
                    break;
                case ExchangeAttributes.SZPRIMARYCUSTOMATTRIBUTE4:
                    szExtAttribute = "extensionAttribute4";
                    break;
                case ExchangeAttributes.SZPRIMARYCUSTOMATTRIBUTE5:
                    szExtAttribute = "extensionAttribute5";
                    break;
                case ExchangeAttributes.SZPRIMARYCUSTOMATTRIBUTE6:
                    szExtAttribute = "extensionAttribute6";
                    break;
                case ExchangeAttributes.SZPRIMARYCUSTOMATTRIBUTE7:
                    szExtAttribute = "extensionAttribute7";
                    break;
                case ExchangeAttributes.SZPRIMARYCUSTOMATTRIBUTE8:
                    szExtAttribute = "extensionAttribute8";
                    break;
                case ExchangeAttributes.SZPRIMARYCUSTOMATTRIBUTE9:
                    szExtAttribute = "extensionAttribute9";
                    break;
                case ExchangeAttributes.SZPRIMARYCUSTOMATTRIBUTE10:
                    szExtAttribute = "extensionAttribute10";
                    break;
                case ExchangeAttributes.SZPRIMARYCUSTOMATTRIBUTE11:
                    szExtAttribute = "extensionAttribute11";
                    break;
                case ExchangeAttributes.SZPRIMARYCUSTOMATTRIBUTE12:
                    szExtAttribute = "extensionAttribute12";
                    break;
                case ExchangeAttributes.SZPRIMARYCUSTOMATTRIBUTE13:
                    szExtAttribute = "extensionAttribute13";
                    break;
                case ExchangeAttributes.SZPRIMARYCUSTOMATTRIBUTE14:
                    szExtAttribute = "extensionAttribute14";
                    break;
                case ExchangeAttributes.SZPRIMARYCUSTOMATTRIBUTE15:
                    szExtAttribute = "extensionAttribute15";
                    break;
                default:
                    break;
            }

            return szExtAttribute;
        }//MapCustomAttributeToExtentionAttribute()
        #endregion
        
         #region
        /// <summary>
        /// Maps the custom attribute to condionanl custom attribute.
        /// </summary>
        /// <param name="szCustAttribute">The sz cust attribute.</param>
        /// <returns>The custom attribute for condtiolens.</returns>
        public static string MapCustomAttributeToCondionanlCustomAttribute(string szCustAttribute)
        {
            string szExtAttribute = "";
            switch (szCustAttribute)
            {
                case ExchangeAttributes.SZCONDITIONALCUSTOMATTRIBUTE1:
                    szExtAttribute = "ConditionalCustomAttribute1";
                    break;
                case ExchangeAttributes.SZCONDITIONALCUSTOMATTRIBUTE2:
                    szExtAttribute = "ConditionalCustomAttribute2";
                    break;
                case ExchangeAttributes.SZCONDITIONALCUSTOMATTRIBUTE3:
                    szExtAttribute = "ConditionalCustomAttribute3";
                    break;
                case ExchangeAttributes.SZCONDITIONALCUSTOMATTRIBUTE4:
                    szExtAttribute = "ConditionalCustomAttribute4";
                    break;
                case ExchangeAttributes.SZCONDITIONALCUSTOMATTRIBUTE5:
                    szExtAttribute = "ConditionalCustomAttribute5";
                    break;
                case ExchangeAttributes.SZCONDITIONALCUSTOMATTRIBUTE6:
                    szExtAttribute = "ConditionalCustomAttribute6";
                    break;
                case ExchangeAttributes.SZCONDITIONALCUSTOMATTRIBUTE7:
                    szExtAttribute = "ConditionalCustomAttribute7";
                    break;
                case ExchangeAttributes.SZCONDITIONALCUSTOMATTRIBUTE8:
                    szExtAttribute = "ConditionalCustomAttribute8";
                    break;
                case ExchangeAttributes.SZCONDITIONALCUSTOMATTRIBUTE9:
                    szExtAttribute = "ConditionalCustomAttribute9";
                    break;
                case ExchangeAttributes.SZCONDITIONALCUSTOMATTRIBUTE10:
                    szExtAttribute = "ConditionalCustomAttribute10";
                    break;
                case ExchangeAttributes.SZCONDITIONALCUSTOMATTRIBUTE11:
                    szExtAttribute = "ConditionalCustomAttribute11";
                    break;
                case ExchangeAttributes.SZCONDITIONALCUSTOMATTRIBUTE12:
                    szExtAttribute = "ConditionalCustomAttribute12";
                    break;
                case ExchangeAttributes.SZCONDITIONALCUSTOMATTRIBUTE13:
                    szExtAttribute = "ConditionalCustomAttribute13";
                    break;
                case ExchangeAttributes.SZCONDITIONALCUSTOMATTRIBUTE14:
                    szExtAttribute = "ConditionalCustomAttribute14";
                    break;
                case ExchangeAttributes.SZCONDITIONALCUSTOMATTRIBUTE15:
                    szExtAttribute = "ConditionalCustomAttribute15";
                    break;
                 default:
                    break;
            }

            return szExtAttribute;
        }//MapCustomAttributeToCondionanlCustomAttribute()
        #endregion
        
        #region
        /// <summary>
        /// Gets the installed system locales.
        /// </summary>
        /// <returns></returns>
        public string GetInstalledSystemLocales()
        {
            return null;
        }//GetInstalledSystemLocales()
        #endregion


        #region
        /// <summary>
        /// Gets the current system locale.
        /// </summary>
        /// <returns>The current system locale.</returns>
        public string GetCurrentSystemLocale()
        {
            return null;
        }//GetCurrentSystemLocale()
        #endregion


        #region
        /// <summary>
        /// Gets the SP default language.
        /// </summary>
        /// <returns>The SP default language.</returns>
        public static string GetSPDefaultLanguage()
        {
            return null;
        }//GetSPDefaultLanguage()
        #endregion

        #region GetSPDefaultLocaleID
        /// <summary>
        /// Gets the SP default locale ID.
        /// </summary>
        /// <returns>The SP default locale ID.</returns>
        public static int GetSPDefaultLocaleID()
        {
            return 1033;
        }//GetSPDefaultLocaleID()
        #endregion

        #region
        /// <summary>
        /// Gets the SP installed language.
        /// </summary>
        /// <returns>The SP installed language.</returns>
        public static string GetSPInstalledLanguage()
        {
            return "en-US";
        }//GetSPInstalledLanguage()
        #endregion

        #region
        /// <summary>
        /// Formats the exception details.
        /// </summary>
        /// <param name="e">The e.</param>
        /// <returns>Formatted exception string.</returns>
        public static string FormatExceptionDetails(Exception e)
        {
            string szLogMsg = "";
            szLogMsg = "Source : " + e.Source + "\n";
            szLogMsg += "Stack Trace : " + e.StackTrace + "\n";
            szLogMsg += "Message : " + e.Message + "\n";
            szLogMsg += "Class Name : " + CN + "\n";
            return szLogMsg;
        }//FormatExceptionDetails()
        #endregion


        #region
        /// <summary>
        /// Gets the oab pf distribution from hcreg.
        /// </summary>
        /// <returns>Returns OAB PF distribution from BRARENEX registry</returns>
        public static int GetOabPfDistributionFromHCReg()
        {
            return GetValueFromHCGeneralReg(null);
        }//GetOabPfDistributionFromHCReg()
        #endregion

        /// <summary>
        /// Gets the ex1 SP2 oab pf distribution from hcreg.
        /// </summary>
        /// <returns>Returns EX1 SP2 OAB distribution from BRARENEX registry</returns>
        public static int GetEx10SP2OabPfDistributionFromHCReg()
        {
            return GetValueFromHCGeneralReg(null);
        }//GetEx10SP2OabPfDistributionFromHCReg()

        #region
        /// <summary>
        /// Gets the PS object property.
        /// </summary>
        /// <param name="obj">The obj.</param>
        /// <param name="szProperty">The sz property.</param>
        /// <returns>The PS object property.</returns>
        public static string GetPSObjectProperty(PSObject obj, string szProperty)
        {
            string szResult = "";
            try
            {
                // A missing property or a null value throws here, and the catch turns that into an
                // empty string.
                szResult = obj.Properties[szProperty].Value.ToString();
            }//try
            catch(Exception)
            {
                szResult = "";
            }//catch
            return szResult;
        }//GetPSObjectProperty()
        #endregion
        #region
        /// <summary>
        /// Gets the first value of a multi-valued property
        /// </summary>
        /// <param name="obj">The object.</param>
        /// <param name="szProperty">The property name.</param>
        /// <returns></returns>
        public static string GetPSObjectFirstMultivaluedProperty(PSObject obj, string szProperty)
        {
            string szResult = "";
            try
            {
                PSMemberInfo psMemberInfo = null;
				psMemberInfo = obj.Properties[szProperty] as PSMemberInfo;
				if(psMemberInfo != null && psMemberInfo.Value != null)
					szResult = psMemberInfo.Value.ToString();
            }//try
            catch(Exception)
            {
                szResult = "";
            }//catch
            return szResult;
        }
        #endregion
		#region
		/// <summary>
		/// Gets all the values of a multivalued property from PSObject
		/// </summary>
		/// <param name="obj"></param>
		/// <param name="szProperty"></param>
		/// <returns></returns>
        public static ArrayList GetPSObjectMultivaluedProperty(PSObject obj, string szProperty)
        {
            ArrayList retVal = null;
            try
            {
                PSMemberInfo psMemberInfo = null;
				psMemberInfo = obj.Properties[szProperty] as PSMemberInfo;
				if(psMemberInfo != null && psMemberInfo.Value != null)
				{										
					//'Alias : mda0,mda1,mda2,mda3,mda4,mda5,mda6,mda7'
					retVal = TokenizeValue(PSObject.AsPSObject(psMemberInfo.Value));
				}
            }//try
            catch(Exception)
            {
                retVal = null;
            }//catch
            return retVal;
        }
        #endregion

        #region
        /// <summary>
        /// Gets the PS object property bool.
        /// </summary>
        /// <param name="obj">The obj.</param>
        /// <param name="szProperty">The sz property.</param>
        /// <returns>The PS object property bool.</returns>
        public static bool GetPSObjectPropertyBool(PSObject obj, string szProperty)
        {
            bool bRetVal = false;
            string szResult="" ;
            try
            {
                PSMemberInfo psMemberInfo = null;
				psMemberInfo = obj.Properties[szProperty] as PSMemberInfo;
				if(psMemberInfo != null && psMemberInfo.Value != null)
					szResult = psMemberInfo.Value.ToString();
                // Only a value whose text is "true", in any case, counts as true; missing or null
                // values give false.
                if(szResult.ToUpper() == "TRUE")
                        bRetVal = true;
                else bRetVal = false;
            }//try
            catch(Exception)
            {
                bRetVal = false;
            }//catch
            return bRetVal;
        }//GetPSObjectPropertyBool()
        #endregion

        #region
        /// <summary>
        /// Gets the type of the recipient.
        /// </summary>
        /// <param name="szExchRecipientType">Type of the sz exch recipient.</param>
        /// <returns>The recipient type.</returns>
        public static string GetRecipientType(string szExchRecipientType)
        {
            string recType = ExchangeRecipientType.MailboxUserObj;
            switch (szExchRecipientType)
            {
                case ExchangeRecipientType.MailboxUser:
                    recType = ExchangeRecipientType.MailboxUserObj;
                    break;
                case ExchangeRecipientType.DynamicDistributionGroup:
                    recType = ExchangeRecipientType.DynamicDistributionGroupObj;
                    break;
                case ExchangeRecipientType.UniversalDistributionGroup:
                    recType = ExchangeRecipientType.UniversalDistributionGroupObj;
                    break;
                case ExchangeRecipientType.PublicFolder:
                    recType = ExchangeRecipientType.PublicFolderObj;
                    break;
                case ExchangeRecipientType.MailContact : 
                    // Contacts map to the MailContact text itself rather than to an Obj constant,
                    // unlike the other cases.
                    recType = ExchangeRecipientType.MailContact; // bug no 38 ... in case of non mailenabled user contact is obtained as recipient type only....so this change
                    break;
                default:
                    // Unrecognised types fall back to a mailbox user.
                    recType = ExchangeRecipientType.MailboxUserObj;
                    break;

            }//switch
            return recType;
        }//GetRecipientType()
        #endregion

		#region
		/// <summary>
		/// Gets the forwarding type.
		/// </summary>
		/// <param name="szExchRecipientType">Type of the sz exch recipient.</param>
		/// <returns>The forwarding type.</returns>
		public static string GetForwardingType(string szExchRecipientType)
		{
			string recType = ForwardingType.Undefined;
			// Only mailbox user types give SingleInbox; every other type stays Undefined.
			if(szExchRecipientType==ExchangeRecipientType.MailboxUser) recType = ForwardingType.SingleInbox;
			else if(szExchRecipientType==ExchangeRecipientType.UserMailbox)
				recType = ForwardingType.SingleInbox;

			return recType;
		}//GetForwardingType()
		#endregion

		#region
		/// <summary>
		/// Ges the type of the mailbox.
		/// </summary>
		/// <param name="szExchRecipientType">Type of the sz exch recipient.</param>
		/// <returns>The mailbox type.</returns>
		public static string GeMailboxType(string szExchRecipientType)
		{
			string recType = ExchangeMailboxTypes.MailboxUser; 
			switch(szExchRecipientType)
			{
				case ExchangeRecipientType.MailboxUser:
					recType = ExchangeMailboxTypes.MailboxUser; //"Mailbox"
					break;
				case ExchangeRecipientType.DynamicDistributionGroup:
					recType = ExchangeMailboxTypes.DynamicDistributionGroup; //"DynamicDistributionGroup"
					break;
				case ExchangeRecipientType.UniversalDistributionGroup:
					recType = ExchangeMailboxTypes.UniversalDistributionGroup; //"DistributionGroup"
					break;
				case ExchangeRecipientType.PublicFolder:
					recType = ExchangeMailboxTypes.PublicFolder; 	//"PublicFolder"
					break;
				default:
					recType = ExchangeMailboxTypes.MailboxUser; 
					break;
					
			}//switch
			return recType;
		}//GeMailboxType()
		#endregion

		#region
		/// <summary>
		/// Gets the type of the mailbox type AD.
		/// </summary>
		/// <param name="msExchRecipienTypeDetails">The ms exch recipien type details.</param>
		/// <returns>The mailbox type AD.</returns>
		public static string GetMailboxTypeAD(string msExchRecipienTypeDetails)
		{
			string recType = ExchangeMailboxTypesID.MailboxUser; 
			switch(msExchRecipienTypeDetails)
			{
				case ExchangeRecipientTypeDetails.MailboxUser:
					recType = ExchangeMailboxTypesID.MailboxUser; // 1
					break;
				case ExchangeRecipientTypeDetails.DynamicDistributionGroup:
					recType = ExchangeMailboxTypesID.DynamicDistributionGroup; // 4
					break;
				case ExchangeRecipientTypeDetails.UniversalDistributionGroup:
					recType = ExchangeMailboxTypesID.UniversalDistributionGroup; // 2
					break;
				case ExchangeRecipientTypeDetails.MailUniversalDistributionGroup:
					recType = ExchangeMailboxTypesID.MailUniversalDistributionGroup; // 2
					break;
				case ExchangeRecipientTypeDetails.PublicFolder:
					recType = ExchangeMailboxTypesID.PublicFolder; 					// 8
					break;
				default:
					recType = ExchangeMailboxTypesID.MailboxUser;  					//1
					break;
				
			}//switch
			return recType;

		}//GetMailboxTypeAD()
		#endregion

		#region
		/// <summary>
		/// Converts the DN to canonical name.
		/// </summary>
		/// <param name="szDN">The sz DN.</param>
		/// <returns>The DN converted to canonical name.</returns>
		public static string ConvertDNToCanonicalName(string szDN)
		{
			return null;
		}//ConvertDNToCanonicalName()
		#endregion


		#region

		static string ParseSenderEntry(object e) => null;

		/// <summary>
		/// Parses the senders.
		/// </summary>
		/// <param name="szSenders">The sz senders.</param>
		/// <param name="szCanonicalOU">The sz canonical OU.</param>
		/// <returns>The list of senders.</returns>
		public static List<string> ParseSenders(string szSenders, string szCanonicalOU)
		{
			
			List<string> rejectedSenderList = new List<string>();             
			return rejectedSenderList;
			
		}//ParseSenders()
		#endregion

		#region
		/// <summary>
		/// Parses the email addresses.
		/// </summary>
		/// <param name="szSenders">The sz senders.</param>
		/// <returns>The list of senders.</returns>
		public static List<string> ParseEmailAddresses(string szSenders)
		{
			List<string> resultList = new List<string>();
			return resultList;
			
		}//ParseEmailAddresses()

        static string[] SplitAddresses(object e) => null;
		#endregion

        #region
        /// <summary>
        /// Gets the lync server InstalationPath
        /// </summary>
        /// <returns></returns>
        public static string GetLyncServerInstallationPath()
        {
			string szLyncSvrInstallationPath = "";
            return szLyncSvrInstallationPath;
        }//GetLynSvcInstallationPath()
        #endregion

        #region
        /// <summary>
        /// Gets the Lync Resource Util Path
        /// </summary>
        /// <returns></returns>
        public static string GetLyncResourceUtilPath()
        {
            string szLyncSvrResourceUtilPath = null;
            return szLyncSvrResourceUtilPath;
        }//GetLynSvcInstallationPath()
        #endregion

        #region
        /// <summary>
        /// Gets the CRM server languages which are installed
        /// </summary>
        /// <returns></returns>
        public static string GetCRMInstalledLanguagePacks()
        {
            string szInstalledLanguages = "";
            return szInstalledLanguages;
        }//GetCRMInstalledLanguagePacks()
        #endregion

		#region
		/// <summary>
		/// Regionals the currency info.
		/// </summary>
		/// <returns>The regional currency info.</returns>
		public static string GetRegionalCurrencyInfo()
		{
			String result = "";
			Hashtable resulthashtable = new Hashtable();
				
				CultureInfo[] cInfo = System.Globalization.CultureInfo.GetCultures(CultureTypes.SpecificCultures);
				
				for (int i = 0; i < cInfo.Length; i++)
				{
					try
					{
						// Cultures whose LCID cannot build a RegionInfo throw and are skipped one
						// by one, so the loop always finishes.
						RegionInfo rInfo = new RegionInfo(cInfo[i].LCID);
						// RegionInfo compares by region name, so cultures sharing a region
						// collapse to one entry. The first culture's DisplayName is the one kept.
						if(!resulthashtable.ContainsKey(rInfo))
							resulthashtable.Add(rInfo, cInfo[i].DisplayName);
					}
					catch ( Exception )
					{}
				}
				// Hashtable enumeration order is unspecified, so the order of entries in the
				// result can differ between runs.
				foreach(object szKeyword in resulthashtable.Keys)
				{
					result +=szKeyword +":" + resulthashtable[szKeyword] +",";
				}
				if (result.Length == 0) return "No Value Found";
				return result.TrimEnd(',');
		}//GetRegionalCurrencyInfo()
		#endregion
		
		#region
		/// <summary>
		/// Gets the timezones.
		/// </summary>
		/// <returns> Get the timezones</returns>
		public static string GetTimezones()
		{
			try
			{
				string result = string.Empty;
				ArrayList res = new ArrayList();
				ReadOnlyCollection<TimeZoneInfo> tzi = TimeZoneInfo.GetSystemTimeZones();		
				
					foreach (TimeZoneInfo info in tzi)
					{		
						res.Add(info.DisplayName);
					}
					string[] FinaList = new string[res.Count];
					res.CopyTo(FinaList);
					// string.Join adds no trailing comma, so TrimEnd only matters if the last
					// display name ends with one.
					result = string.Join(",", FinaList );
					return result.TrimEnd(',');
				
			}
			catch(Exception)
			{
			}
			return null;

		}
        #endregion

        #region
        /// <summary>
        /// Gets the name of the file from path.
        /// </summary>
        /// <param name="szFilePath">The sz file path.</param>
        /// <returns></returns>
        public static string GetFileNameFromPath(string szFilePath)
        {
            string szFileName = szFilePath;
            // Only "\" is treated as a separator, so a path using "/" comes back whole.
            int nPos = szFilePath.LastIndexOf(@"\");
            if (nPos != -1)
            {
                szFileName = szFilePath.Substring(nPos + 1);
            }
            return szFileName;
        }
        #endregion

        #region
        /// <summary>
        /// Gets the time differnce string.
        /// </summary>
        /// <param name="start">The start.</param>
        /// <param name="end">The end.</param>
        /// <returns>The differnce in time.</returns>
        public static string GetTimeDiffernceString(DateTime start, DateTime end)
        {
            string szTimeString = "";
            TimeSpan elapsedTimeSpan = end.Subtract(start);
            // Each component is appended only when it is above zero. A zero or negative span gives
            // an empty string. For example, 1 h 0 m 5 s gives " : Hours : 1 : Seconds : 5".
            if (elapsedTimeSpan.Days > 0)
                szTimeString = szTimeString + " Days : " + elapsedTimeSpan.Days;
            if (elapsedTimeSpan.Hours > 0)
                szTimeString = szTimeString + " : Hours : " + elapsedTimeSpan.Hours;
            if (elapsedTimeSpan.Minutes > 0)
                szTimeString = szTimeString + " : Minutes : " + elapsedTimeSpan.Minutes;
            if (elapsedTimeSpan.Seconds > 0)
                szTimeString = szTimeString + " : Seconds : " + elapsedTimeSpan.Seconds;
            return szTimeString;
        }//GetTimeDiffernceString(()
        #endregion

        #region
        /// <summary>
        /// Determines whether [is domain controller skipped] [the specified domain controller].
        /// </summary>
        /// <param name="domainController">The domain controller.</param>
        /// <returns></returns>
        public static bool IsDomainControllerSkipped(string domainController)
        {
            return false;
        }
        #endregion

        #region
        /// <summary>
        /// Gets the valid alias string.
        /// </summary>
        /// <param name="alias">The alias.</param>
        /// <returns> valid alias.</returns>
        public static string GetValidAliasString(string alias)
        {
            string returnvalue;
            returnvalue = ConvertNonPrintableAliasCharecters(alias);
            return returnvalue;
        }//GetValidAliasString()
        #endregion

        #region
        /// <summary>
        /// Determines whether the specified host name or IP is IP.
        /// </summary>
        /// <param name="hostNameOrIp">The host name or ip.</param>
        /// <returns>
        /// 	<c>true</c> if the specified host name or ip is IP; otherwise, <c>false</c>.
        /// </returns>
        public static bool IsIp(string hostNameOrIp)
        {
            IPAddress address;

            // Accepts IPv4 and IPv6 text.
            if (IPAddress.TryParse(hostNameOrIp, out address))
                return true;

            return false;
        }//
        #endregion

        #region
        /// <summary>
        /// Determines whether the specified host name or IP is host name.
        /// </summary>
        /// <param name="hostNameOrIp">The host name or ip.</param>
        /// <returns>
        /// 	<c>true</c> if the specified host name or ip is host name; otherwise, <c>false</c>.
        /// </returns>
        public static bool IsHostName(string hostNameOrIp)
        {
            IPHostEntry entry;

            // Dns.GetHostEntry throws on a name that cannot be resolved rather than returning
            // null, so this method either returns true or throws.
            if ((entry = Dns.GetHostEntry(hostNameOrIp)) != null)
                return true;

            return false;
        }//
        #endregion

        #region
        /// <summary>
        /// Gets the name of the host.
        /// </summary>
        /// <param name="ipAddress">The ip address.</param>
        /// <returns> returns.</returns>
        public static string GetHostName(string ipAddress)
        {
            string retVal;
            // IPAddress.Parse throws on text that is not an address, and GetHostEntry throws when
            // the reverse lookup fails; neither is caught here.
            retVal = Dns.GetHostEntry(IPAddress.Parse(ipAddress)).HostName;
            return retVal;
        }
        #endregion

        #region
        /// <summary>
        /// Wraps the sub string in doube quote inside string.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <param name="toWrap">To wrap.</param>
        /// <returns></returns>
        public static string WrapSubStringInDoubeQuoteInsideString(string value, string toWrap)
        {
            // Null or empty input returns an empty string, not the original value.
            if (string.IsNullOrEmpty(value) || string.IsNullOrEmpty(toWrap))
                return string.Empty;

            // A value that is exactly toWrap, or does not contain it, is returned unquoted. Every
            // occurrence is wrapped; for example, "a b" with "b" gives "a \"b\"".
            if (value.IndexOf(toWrap) == -1 || (value.Length == toWrap.Length))
                return value;

            return value.Replace(toWrap, "\"" + toWrap + "\"");
        }//
        #endregion
	
		static Helper()
		{
			// Starts ErrorMsg as empty rather than null, so it can be read before any failure has
			// been recorded.
			ErrorMsg = "";
		}
	}
}
