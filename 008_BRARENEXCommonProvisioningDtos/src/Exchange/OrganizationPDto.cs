/*
 * Describes an organization's mailbox database, system name, server role and first mailbox, and
 * extends ExchangeOrganizationPDto with three sync switches. The switches start true through field
 * initializers, which run before the empty constructor body. Any instance whose creator never
 * touches them therefore reports true. MailboxDatabaseName, SystemName and IsDatabaseSync carry a
 * Logging attribute naming each property. The remaining properties are bare field wrappers.
 */
namespace BRARENEX.Common.Provisioning.Dtos.Exchange
{
    public class OrganizationPDto : ExchangeOrganizationPDto
    {
        private string _MailboxDatabaseName;
        private string _SystemName;
        /// <summary>
        /// Defaults to true instead of the bool default of false, so turning it off needs an
        /// explicit false.
        /// </summary>
        private bool _IsDatabaseSync = true;
        private string _FirstMailbox;
        private string _OrganizationServerDatabase;
        /// <summary>
        /// OrganizationId and ServerRoleId have no initializer, so as ints they read 0 until set.
        /// </summary>
        private int _OrganizationId;
        private int _ServerRoleId;
        /// <summary>
        /// Follows the same rule as _IsDatabaseSync: it stays true unless a caller sets false.
        /// </summary>
        private bool _IsResourceSync = true;
        private bool _IsADSync = true;

        public OrganizationPDto()
        {
        }

        [Logging(name: "MailboxDatabaseName")]
        public string MailboxDatabaseName
        {
            get
            {
                return _MailboxDatabaseName;
            }
            set
            {
                _MailboxDatabaseName = value;
            }
        }

        [Logging(name: "SystemName")]
        public string SystemName
        {
            get
            {
                return _SystemName;
            }
            set
            {
                _SystemName = value;
            }
        }

        /// <summary>
        /// Of the three sync flags, only this one carries the Logging attribute.
        /// </summary>
        [Logging(name: "IsDatabaseSync")]
        public bool IsDatabaseSync
        {
            get
            {
                return _IsDatabaseSync;
            }
            set
            {
                _IsDatabaseSync = value;
            }
        }

        public string FirstMailbox
        {
            get
            {
                return _FirstMailbox;
            }
            set
            {
                _FirstMailbox = value;
            }
        }

        /// <summary>
        /// Stored apart from MailboxDatabaseName, and nothing here makes the two agree.
        /// </summary>
        public string OrganizationServerDatabase
        {
            get
            {
                return _OrganizationServerDatabase;
            }
            set
            {
                _OrganizationServerDatabase = value;
            }
        }

        public int OrganizationId
        {
            get
            {
                return _OrganizationId;
            }
            set
            {
                _OrganizationId = value;
            }
        }

        public int ServerRoleId
        {
            get
            {
                return _ServerRoleId;
            }
            set
            {
                _ServerRoleId = value;
            }
        }
        public bool IsResourceSync
        {
            get
            {
                return _IsResourceSync;
            }
            set
            {
                _IsResourceSync = value;
            }
        }

        public bool IsADSync
        {
            get
            {
                return _IsADSync;
            }
            set
            {
                _IsADSync = value;
            }
        }
    }
}
