using System.Collections.Generic;
using BRARENEX.Common.Hooks.Interfaces;
using Newtonsoft.Json;
using System.DirectoryServices;

namespace BRARENEX.Authentication
{
    /// <summary>
    /// Entry points the panel calls for sign-in and user actions. Each method receives the settings
    /// packet, and user actions also receive an action packet. Every method reports its outcome
    /// through the return value and an out parameter.
    /// </summary>
    public class ADGroupAuthentication : IPanelUser
    {
        private ADManager objADManager; 
        public ADGroupAuthentication()
        {
           
        }
        #region Validate Settings
        /// <summary>
        /// Validates the settings.
        /// </summary>
        /// <param name="settingsInputPacket">The settings input packet.</param>
        /// <param name="errorCode">The error code.</param>
        /// <returns></returns>
        public bool VarifySettings(string settingsInputPacket, out string errorCode)
        {
            // The out parameter is set to an empty string, not null, before returning, so callers
            // may read it without a null check.
            errorCode = string.Empty;
            
            // Always returns true, so every settings packet is accepted unchanged, including an
            // empty or null one.
            return true;
        }
        #endregion
        #region Authenticate User
        /// <summary>
        /// Authenticates the user.
        /// </summary>
        /// <param name="settingsInputPacket">The settings input packet.</param>
        /// <param name="userName">Name of the user.</param>
        /// <param name="userPassword">The user password.</param>
        /// <param name="isSuccess">if set to <c>true</c> [is success].</param>
        /// <returns></returns>
        public List<string> AuthenticateUser(string settingsInputPacket, string userName, string userPassword, out bool isSuccess)
        {
            // Returns a null list, not an empty one, and reports isSuccess false for any user name
            // and password. Callers must check isSuccess before using the roles.
            List<string> lstUserRoles = null;                        
            isSuccess = false;            
            return lstUserRoles;
        }
        #endregion
        #region Add User
        /// <summary>
        /// Adds the user.
        /// </summary>
        /// <param name="settingsInputPacket">The settings input packet.</param>
        /// <param name="actionInputPacket">The action input packet.</param>
        /// <param name="errorCode">The error code.</param>
        /// <returns></returns>
        public bool AddUser(string settingsInputPacket, string actionInputPacket, out string errorCode)
        {
            // Always returns true with an empty error code, whatever either packet contains.
            bool bIsSuccess = true;
            errorCode = string.Empty;
           
            return bIsSuccess;

        }
        #endregion
        #region Update User Profile
        /// <summary>
        /// Updates the user profile.
        /// </summary>
        /// <param name="settingsInputPacket">The settings input packet.</param>
        /// <param name="actionInputPacket">The action input packet.</param>
        /// <param name="errorCode">The error code.</param>
        /// <returns></returns>
        public bool UpdateUserProfile(string settingsInputPacket, string actionInputPacket, out string errorCode)
        {
            // Always reports success with an empty error code, whatever either packet contains.
            bool bIsSuccess = true;
            errorCode = string.Empty;
            return bIsSuccess;
        }
        #endregion
        #region Delete User
        /// <summary>
        /// Deletes the user.
        /// </summary>
        /// <param name="settingsInputPacket">The settings input packet.</param>
        /// <param name="actionInputPacket">The action input packet.</param>
        /// <param name="errorCode">The error code.</param>
        /// <returns></returns>
        public bool DeleteUser(string settingsInputPacket, string actionInputPacket, out string errorCode)
        {
            // Always reports success with an empty error code, whatever either packet contains.
            bool bIsSuccess = true;
            errorCode = string.Empty;
            return bIsSuccess;
        }
        #endregion
        #region Update User Password
        /// <summary>
        /// Updates the user password.
        /// </summary>
        /// <param name="settingsInputPacket">The settings input packet.</param>
        /// <param name="actionInputPacket">The action input packet.</param>
        /// <param name="errorCode">The error code.</param>
        /// <returns></returns>
        public bool UpdateUserPassword(string settingsInputPacket, string actionInputPacket, out string errorCode)
        {
            
            // Always reports success with an empty error code. Neither packet is read, so a
            // malformed packet does not produce a failure.
            bool bIsSuccess = true;
            errorCode = string.Empty;
            return bIsSuccess;
        }
        #endregion
        #region Disable User
        /// <summary>
        /// Disables the user.
        /// </summary>
        /// <param name="settingsInputPacket">The settings input packet.</param>
        /// <param name="actionInputPacket">The action input packet.</param>
        /// <param name="errorCode">The error code.</param>
        /// <returns></returns>
        public bool DisableUser(string settingsInputPacket, string actionInputPacket, out string errorCode)
        {
            // Always reports success with an empty error code, whatever either packet contains.
            bool bIsSuccess = true;
            errorCode = string.Empty;
            return bIsSuccess;
        }
        #endregion
        #region Enable User
        /// <summary>
        /// Enables the user.
        /// </summary>
        /// <param name="settingsInputPacket">The settings input packet.</param>
        /// <param name="actionInputPacket">The action input packet.</param>
        /// <param name="errorCode">The error code.</param>
        /// <returns></returns>
        public bool EnableUser(string settingsInputPacket, string actionInputPacket, out string errorCode)
        {
            // Always reports success with an empty error code, whatever either packet contains.
            bool bIsSuccess = true;
            errorCode = string.Empty;           
            return bIsSuccess;
        }
        #endregion
    }
}
