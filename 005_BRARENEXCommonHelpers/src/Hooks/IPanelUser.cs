using System.Collections.Generic;

namespace BRARENEX.Common.Hooks.Interfaces
{
    /// <summary>
    /// Hook the control panel loads to sign its users in and keep them in an outside directory (009). Each member
    /// takes the settings packet (JSON) of the directory; the user actions also take an action packet (JSON).
    /// </summary>
    public interface IPanelUser
    {
        bool VarifySettings(string settingsInputPacket, out string errorCode);

        List<string> AuthenticateUser(string settingsInputPacket, string userName, string userPassword, out bool isSuccess);

        bool AddUser(string settingsInputPacket, string actionInputPacket, out string errorCode);

        bool UpdateUserProfile(string settingsInputPacket, string actionInputPacket, out string errorCode);

        bool DeleteUser(string settingsInputPacket, string actionInputPacket, out string errorCode);

        bool UpdateUserPassword(string settingsInputPacket, string actionInputPacket, out string errorCode);

        bool DisableUser(string settingsInputPacket, string actionInputPacket, out string errorCode);

        bool EnableUser(string settingsInputPacket, string actionInputPacket, out string errorCode);
    }
}
