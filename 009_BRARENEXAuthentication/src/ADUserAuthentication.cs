/*
 * Connects the panel-user hook contract to a directory service by passing each sign-in and
 * user-management call to an ADManager. Each operation first reads domainName, containerName and
 * customerName from a JSON settings packet. It builds a fresh ADManager from them, stores it in
 * the instance field, and passes the action packet unchanged to the matching ADManager method.
 * When the settings packet is null or empty, the manager left by an earlier call on the same
 * instance is reused, so call order matters. Exceptions stay inside each method, which then
 * reports failure, and errorCode is left empty on every path.
 */
using BRARENEX.Common.Hooks.Interfaces;
using Microsoft.CSharp;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace BRARENEX.Authentication
{
    public class ADUserAuthentication : IPanelUser
    {

        /// <summary>
        /// Set by whichever method last received a non-empty settings packet and read by every
        /// later call. It stays null until then, so a call without settings before that point
        /// throws a NullReferenceException, which that method's catch block turns into a failure
        /// result.
        /// </summary>
        ADManager adManager;

        /// <summary>
        /// Accepts any settings packet: the text is never parsed or checked, the result is always
        /// true and errorCode is always empty.
        /// </summary>
        public bool VarifySettings(string settingsInputPacket, out string errorCode)
        {
            errorCode = string.Empty;

            return true;
        }

        /// <summary>
        /// isSuccess becomes true only when ADManager returns a non-null result whose
        /// AuthenticatedOnStudio flag is set. A null result, a false flag or any exception leaves
        /// it false.
        /// </summary>
        public List<string> AuthenticateUser(string settingsInputPacket, string userName, string userPassword, out bool isSuccess)
        {
            List<string> userLevels = null;
            isSuccess = false;

            try
            {

                if (!string.IsNullOrEmpty(settingsInputPacket))
                {
                    // JObject.Parse throws for text that is not a JSON object, and the catch block
                    // then ends the call with isSuccess still false.
                    dynamic data = JObject.Parse(settingsInputPacket);
                    string domainName = data.domainName;
                    string containerName = data.containerName;
                    string customerName = data.customerName;
                    this.adManager = new ADManager(domainName, containerName, customerName);
                }



                UserAuthenticationResult result = this.adManager.AuthenicateUser(userName, userPassword);

                if (result != null && result.AuthenticatedOnStudio)
                {
                    isSuccess = true;
                    // isSuccess is already true at this point, so if reading or parsing
                    // s_db_properties below throws, the catch block does not undo the successful
                    // sign-in.
                    if (adManager._userProperties != null)
                    {
                        // The s_db_properties member is reached through dynamic binding, cast to
                        // string and then parsed with JsonConvert.
                        string strProperties = (string)adManager._userProperties.s_db_properties;
                        dynamic userProperties = JsonConvert.DeserializeObject(strProperties);

                    }
                }


            }
            catch (Exception e)
            {

            }

            // Nothing in this method assigns userLevels, so every path returns null, including a
            // successful sign-in; isSuccess tells whether the directory signed the user in.
            return userLevels;
        }

        /// <summary>
        /// Returns whatever AddUserInActiveDirectory reports, or false when parsing fails, no
        /// manager exists yet or the directory call throws. errorCode stays empty either way.
        /// </summary>
        public bool AddUser(string settingsInputPacket, string actionInputPacket, out string errorCode)
        {
            errorCode = string.Empty;
            try
            {
                bool response = false;
                if (!string.IsNullOrEmpty(settingsInputPacket))
                {
                    dynamic data = JObject.Parse(settingsInputPacket);
                    string domainName = data.domainName;
                    string containerName = data.containerName;
                    string customerName = data.customerName;
                    this.adManager = new ADManager(domainName, containerName, customerName);
                }

                                  // The action packet is forwarded as raw text, so its format is
                                  // whatever AddUserInActiveDirectory expects.
                                  response = this.adManager.AddUserInActiveDirectory(actionInputPacket);
                                         return response;


            }
            catch (Exception e)
            {

            }

            return false;
        }

        /// <summary>
        /// Uses the same settings handling as AddUser. The result is
        /// UpdateUserProfileInActiveDirectory's answer, or false after any exception.
        /// </summary>
        public bool UpdateUserProfile(string settingsInputPacket, string actionInputPacket, out string errorCode)
        {
            errorCode = string.Empty;

            try
            {
                if (!string.IsNullOrEmpty(settingsInputPacket))
                {
                    dynamic data = JObject.Parse(settingsInputPacket);
                    string domainName = data.domainName;
                    string containerName = data.containerName;
                    string customerName = data.customerName;
                    this.adManager = new ADManager(domainName, containerName, customerName);
                }

                bool response = this.adManager.UpdateUserProfileInActiveDirectory(actionInputPacket);
                return response;

            }
            catch (Exception e)
            {

            }

            return false;
        }

        /// <summary>
        /// With an empty settings packet, the delete goes to the directory chosen by the last call
        /// on this instance that carried settings.
        /// </summary>
        public bool DeleteUser(string settingsInputPacket, string actionInputPacket, out string errorCode)
        {
            errorCode = string.Empty;
            try
            {

                if (!string.IsNullOrEmpty(settingsInputPacket))
                {
                    dynamic data = JObject.Parse(settingsInputPacket);
                    string domainName = data.domainName;
                    string containerName = data.containerName;
                    string customerName = data.customerName;
                    this.adManager = new ADManager(domainName, containerName, customerName);
                }
                bool response = this.adManager.DeleteUserInActiveDirectory(actionInputPacket);
                return response;
            }
            catch (Exception e)
            {

            }

            return false;
        }

        /// <summary>
        /// Password changes go through UpdateUserPasswordInActiveDirectory with the action packet
        /// as given. False comes back both when that call reports failure and when any step throws.
        /// </summary>
        public bool UpdateUserPassword(string settingsInputPacket, string actionInputPacket, out string errorCode)
        {
            errorCode = string.Empty;
            try
            {

                if (!string.IsNullOrEmpty(settingsInputPacket))
                {
                    dynamic data = JObject.Parse(settingsInputPacket);
                    string domainName = data.domainName;
                    string containerName = data.containerName;
                    string customerName = data.customerName;
                    this.adManager = new ADManager(domainName, containerName, customerName);
                }

                bool response = this.adManager.UpdateUserPasswordInActiveDirectory(actionInputPacket);
                return response;
            }
            catch (Exception e)
            {

            }

            return false;
        }

        /// <summary>
        /// Works like the other operations: settings are parsed first when present, then
        /// DisableUserInActiveDirectory decides the result.
        /// </summary>
        public bool DisableUser(string settingsInputPacket, string actionInputPacket, out string errorCode)
        {
            errorCode = string.Empty;
            try
            {
                if (!string.IsNullOrEmpty(settingsInputPacket))
                {
                    dynamic data = JObject.Parse(settingsInputPacket);
                    string domainName = data.domainName;
                    string containerName = data.containerName;
                    string customerName = data.customerName;
                    this.adManager = new ADManager(domainName, containerName, customerName);
                }
                bool response = this.adManager.DisableUserInActiveDirectory(actionInputPacket);
                return response;
            }
            catch (Exception e)
            {

            }

            return false;
        }

        /// <summary>
        /// Re-enabling goes through EnableUserInActiveDirectory; an empty settings packet reuses
        /// the stored manager, and a null one causes a caught exception and a false result.
        /// </summary>
        public bool EnableUser(string settingsInputPacket, string actionInputPacket, out string errorCode)
        {
            errorCode = string.Empty;

            try
            {

                if (!string.IsNullOrEmpty(settingsInputPacket))
                {
                    dynamic data = JObject.Parse(settingsInputPacket);
                    string domainName = data.domainName;
                    string containerName = data.containerName;
                    string customerName = data.customerName;
                    this.adManager = new ADManager(domainName, containerName, customerName);
                }
                bool response = this.adManager.EnableUserInActiveDirectory(actionInputPacket);
                return response;
            }
            catch (Exception e)
            {

            }

            // Reached only after an exception, because the try block returns on every other path.
            return false;
        }

    }
}
