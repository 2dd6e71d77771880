/*
 * Bundles settings keyed by PF name, mailbox and server, together with addresses, OU placement,
 * access rights and replica databases, on top of ExchangeOrganizationPDto. Each property only
 * stores and returns its backing field. As a result, the empty constructor leaves every string and
 * the replica list null and DoForAllUsers false. Four properties carry a Logging attribute that
 * names the property: PFName, PrimarySmtpAddress, EmailID and PublicFolderType. The rest do not.
 */
using System.Collections.Generic;

namespace BRARENEX.Common.Provisioning.Dtos.Exchange
{
    public class ExchangePFSettingPDto : ExchangeOrganizationPDto
    {
        private string _PFName;
        private string _PFMailbox;
        private string _PrimarySmtpAddress;
        private string _PFServer;
        private string _MailDomain;
        private string _EmailID;
        private string _OUPath;
        private string _TargetOU;
        private string _AccessRight;
        private string _NewAccessRight;
        private string _OldAccessRight;
        private string _MailboxDatabase;
        private bool _DoForAllUsers;
        private string _PublicFolderType;
        private string _ClientEmailAddress;
        /// <summary>
        /// Stays null until assigned, so code that enumerates ReplicaPFDatabases has to handle that
        /// case.
        /// </summary>
        private List<string> _ReplicaPFDatabases;

        public ExchangePFSettingPDto() { }

        /// <summary>
        /// The name argument repeats the property name as a string. If the property is renamed
        /// without updating the string, the two no longer match.
        /// </summary>
        [Logging(name: "PFName")]
        public string PFName
        {
            get
            {
                return _PFName;
            }
            set
            {
                _PFName = value;
            }
        }

        public string PFMailbox
        {
            get
            {
                return _PFMailbox;
            }
            set
            {
                _PFMailbox = value;
            }
        }

        [Logging(name: "PrimarySmtpAddress")]
        public string PrimarySmtpAddress
        {
            get
            {
                return _PrimarySmtpAddress;
            }
            set
            {
                _PrimarySmtpAddress = value;
            }
        }

        public string PFServer
        {
            get
            {
                return _PFServer;
            }
            set
            {
                _PFServer = value;
            }
        }

        public string MailDomain
        {
            get
            {
                return _MailDomain;
            }
            set
            {
                _MailDomain = value;
            }
        }

        [Logging(name: "EmailID")]
        public string EmailID
        {
            get
            {
                return _EmailID;
            }
            set
            {
                _EmailID = value;
            }
        }

        public string OUPath
        {
            get
            {
                return _OUPath;
            }
            set
            {
                _OUPath = value;
            }
        }

        /// <summary>
        /// OUPath and TargetOU are separate strings, and setting one neither fills in nor checks
        /// the other.
        /// </summary>
        public string TargetOU
        {
            get
            {
                return _TargetOU;
            }
            set
            {
                _TargetOU = value;
            }
        }

        /// <summary>
        /// AccessRight, NewAccessRight and OldAccessRight are three independent values. None is
        /// derived from or checked against another, so each has to be set on its own.
        /// </summary>
        public string AccessRight
        {
            get
            {
                return _AccessRight;
            }
            set
            {
                _AccessRight = value;
            }
        }

        public string NewAccessRight
        {
            get
            {
                return _NewAccessRight;
            }
            set
            {
                _NewAccessRight = value;
            }
        }

        public string OldAccessRight
        {
            get
            {
                return _OldAccessRight;
            }
            set
            {
                _OldAccessRight = value;
            }
        }

        public string MailboxDatabase
        {
            get
            {
                return _MailboxDatabase;
            }
            set
            {
                _MailboxDatabase = value;
            }
        }

        /// <summary>
        /// A plain bool with no link to any user list here. It reads false unless a caller sets it.
        /// </summary>
        public bool DoForAllUsers
        {
            get
            {
                return _DoForAllUsers;
            }
            set
            {
                _DoForAllUsers = value;
            }
        }

        [Logging(name: "PublicFolderType")]
        public string PublicFolderType
        {
            get
            {
                return _PublicFolderType;
            }
            set
            {
                _PublicFolderType = value;
            }
        }

        /// <summary>
        /// Independent of EmailID and PrimarySmtpAddress, because the three address strings are
        /// never copied into one another.
        /// </summary>
        public string ClientEmailAddress
        {
            get
            {
                return _ClientEmailAddress;
            }
            set
            {
                _ClientEmailAddress = value;
            }
        }

        /// <summary>
        /// The setter keeps the very list reference it is given, so later changes to that list show
        /// through this property.
        /// </summary>
        public List<string> ReplicaPFDatabases
        {
            get
            {
                return _ReplicaPFDatabases;
            }
            set
            {
                _ReplicaPFDatabases = value;
            }
        }
    }
}
