using BRARENEX.Common.Provisioning.Dtos;
using BRARENEX.Common.Provisioning.Dtos.ActiveDirectory;
using BRARENEX.Worker.ActiveDirectory;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace BRARENEX.Authentication
{
    /// <summary>
    /// The panel users of one customer in Active Directory, over 013's ActiveDirectoryManager (LDAP). The settings
    /// name the domain controller (domainName), the container the customers' OUs stand in (containerName, a DN;
    /// empty: the domain) and the customer (customerName, the OU "OU=customerName,containerName").
    /// A sign-in binds as the user. The settings carry no admin account, so the writes bind with none: they need
    /// a directory that lets the program's own account write there (README).
    /// </summary>
    public class ADManager
    {
        private readonly string domainName;
        private readonly string containerName;
        private readonly string customerName;

        /// <summary>
        /// After a sign-in: s_db_properties, the user's directory properties as JSON.
        /// </summary>
        public dynamic _userProperties;

        public ADManager(string domainName, string containerName, string customerName)
        {
            this.domainName = domainName;
            this.containerName = containerName;
            this.customerName = customerName;
        }

        /// <summary>
        /// Binds as the user (a login without '@' or '\' as login@ the domain's DNS name) and finds the user by login
        /// under the customer's OU. An empty password is refused: LDAP takes it as an anonymous bind.
        /// </summary>
        public UserAuthenticationResult AuthenicateUser(string userName, string password)
        {
            UserAuthenticationResult result = new UserAuthenticationResult();
            _userProperties = null;
            if (string.IsNullOrEmpty(userName) || string.IsNullOrEmpty(password))
                return result;
            string login = userName.Contains("@") || userName.Contains("\\") ? userName
                : userName + "@" + ActiveDirectoryManager.TranslateDNToCanonical(Directory().RootDomainDN).TrimEnd('/');
            ActiveDirectoryManager asUser = new ActiveDirectoryManager(domainName, containerName, login, password, null);
            if (!asUser.CheckAdConnectivity().IsSuccess)
                return result;
            string name = userName.Substring(userName.IndexOf('\\') + 1).Split('@')[0];
            ActiveDirectoryUserPDto user = asUser.CheckObjectExistsInAd(name, CustomerOuDn(asUser));
            if (user == null)
                return result;
            result.AuthenticatedOnStudio = true;
            _userProperties = new JObject(new JProperty("s_db_properties", JsonConvert.SerializeObject(asUser.GetUserProperties(user))));
            return result;
        }

        /// <summary>
        /// The action packet is a user as 008's ActiveDirectoryUserPDto (UserName, Password, DisplayName...), made in
        /// the customer's OU.
        /// </summary>
        public bool AddUserInActiveDirectory(string actionInputPacket)
        {
            return Directory().CreateActiveDirectoryUser(User(actionInputPacket)).IsSuccess;
        }

        /// <summary>
        /// The action packet is 008's ActiveDirectoryUserPropertiesPDto (SamAccName or DistinguishedName, and the
        /// fields to change).
        /// </summary>
        public bool UpdateUserProfileInActiveDirectory(string actionInputPacket)
        {
            return Directory().UpdateUserProperties(JsonConvert.DeserializeObject<ActiveDirectoryUserPropertiesPDto>(actionInputPacket)).IsSuccess;
        }

        public bool DeleteUserInActiveDirectory(string actionInputPacket)
        {
            return Directory().DeleteActiveDirectoryUser(User(actionInputPacket)).IsSuccess;
        }

        public bool UpdateUserPasswordInActiveDirectory(string actionInputPacket)
        {
            return Directory().SetUserPassword(User(actionInputPacket)).IsSuccess;
        }

        public bool DisableUserInActiveDirectory(string actionInputPacket)
        {
            return Directory().DisableUserAccount(User(actionInputPacket)).IsSuccess;
        }

        public bool EnableUserInActiveDirectory(string actionInputPacket)
        {
            return Directory().EnableUserAccount(User(actionInputPacket)).IsSuccess;
        }

        private ActiveDirectoryManager Directory()
        {
            return new ActiveDirectoryManager(domainName, containerName, null, null, null);
        }

        private string CustomerOuDn(ActiveDirectoryManager directory)
        {
            string container = string.IsNullOrEmpty(containerName) ? directory.RootDomainDN : containerName;
            return string.IsNullOrEmpty(customerName) ? container : "OU=" + customerName + "," + container;
        }

        private ActiveDirectoryUserPDto User(string actionInputPacket)
        {
            ActiveDirectoryUserPDto user = JsonConvert.DeserializeObject<ActiveDirectoryUserPDto>(actionInputPacket);
            if (string.IsNullOrEmpty(user.OrganizationName) && string.IsNullOrEmpty(user.OrganizationOuDn))
                user.OrganizationName = customerName;
            return user;
        }
    }
}
