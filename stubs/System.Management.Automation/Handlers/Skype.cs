// Stand-in for the PowerShell runtime: what Skype for Business Server derives, on top of the generic store.
// Enable-CsUser makes the user's Skype record (its SIP address from -SipAddress or from the identity), Disable-CsUser
// removes it, Grant-Cs*Policy sets the user's policy property to a policy that exists, Set-/Get-CsClientPin(Info)
// keep whether a PIN is set, and the per-user and Global settings objects (delegates, team, call forwarding,
// simple URLs) exist for every enabled user (and for Global) without a New- cmdlet.
using System.Collections.Generic;
using System.Linq;
using System.Management.Automation.Engine;

namespace System.Management.Automation.Handlers
{
    internal static class Skype
    {
        static Dictionary<string, object> User(State state, string id) => Generic.Find(state.Table("CsUser"), id);

        [CmdletHandler("Enable-CsUser")]
        static IEnumerable<object> Enable(Call call)
        {
            var id = Generic.Identity(call);
            return call.WithState(state =>
            {
                if (User(state, id) != null)
                    return call.Error("The user '" + id + "' is already enabled for Skype for Business Server.", ErrorCategory.ResourceExists, id);
                var user = Values.NewBag();
                user["Identity"] = id;
                // Without -SipAddress, this stub makes the address from "sip:" plus the identity
                // as given. Skype for Business Server's Enable-CsUser instead needs -SipAddress or
                // -SipAddressType to set the address.
                user["SipAddress"] = call["SipAddress"] != null ? Values.Text(call["SipAddress"]) : "sip:" + id;
                user["RegistrarPool"] = Values.Text(call["RegistrarPool"]);
                user["Enabled"] = true;
                state.Table("CsUser").Add(user);
                return new List<object>();
            });
        }

        [CmdletHandler("Disable-CsUser")]
        static IEnumerable<object> Disable(Call call)
        {
            var id = Generic.Identity(call);
            return call.WithState(state => state.Table("CsUser").Remove(User(state, id) ?? Values.NewBag()) ? new List<object>() : Generic.NotFound(call, id));
        }

        [CmdletHandler("Grant-CsVoicePolicy", "Grant-CsDialPlan", "Grant-CsConferencingPolicy", "Grant-CsClientVersionPolicy", "Grant-CsPinPolicy",
            "Grant-CsExternalAccessPolicy", "Grant-CsArchivingPolicy", "Grant-CsLocationPolicy", "Grant-CsClientPolicy",
            "Grant-CsPersistentChatPolicy", "Grant-CsMobilityPolicy", "Grant-CsTenantDialPlan")]
        static IEnumerable<object> Grant(Call call)
        {
            var id = Generic.Identity(call);
            var policy = call["PolicyName"] == null ? null : Values.Text(call["PolicyName"]);
            return call.WithState(state =>
            {
                var user = User(state, id);
                if (user == null)
                    return Generic.NotFound(call, id);
                if (policy != null && Generic.Find(state.Table(call.Noun), policy) == null)
                    return call.Error("Cannot find policy '" + policy + "' of type " + call.Noun + ".", ErrorCategory.ObjectNotFound, policy);
                user[call.Noun.Substring(2)] = policy;
                return new List<object>();
            });
        }

        [CmdletHandler("Set-CsClientPin")]
        static IEnumerable<object> SetPin(Call call)
        {
            var id = Generic.Identity(call);
            var pin = Values.Text(call["Pin"]) ?? string.Empty;
            // A missing -Pin is an error here, and the minimum is fixed at 5 digits. Skype for
            // Business Server's Set-CsClientPin makes up a PIN when none is given, and takes its
            // length rules from the user's PIN policy.
            if (pin.Length < 5 || !pin.All(char.IsDigit))
                return call.Error("The PIN must be at least 5 digits.", ErrorCategory.InvalidArgument, id);
            return call.WithState(state =>
            {
                var user = User(state, id);
                if (user == null)
                    return Generic.NotFound(call, id);
                user["IsPinSet"] = true;
                user["IsLockedOut"] = false;
                user["LastPinChangeTime"] = DateTime.UtcNow.ToString("u");
                return new List<object>();
            });
        }

        [CmdletHandler("Get-CsClientPinInfo")]
        static IEnumerable<object> GetPin(Call call)
        {
            var id = Generic.Identity(call);
            return call.WithState(state =>
            {
                var user = User(state, id);
                if (user == null)
                    return Generic.NotFound(call, id);
                var info = Values.NewBag();
                info["Identity"] = id;
                info["IsPinSet"] = user.TryGetValue("IsPinSet", out var set) && Values.IsTrue(set);
                info["IsLockedOut"] = user.TryGetValue("IsLockedOut", out var locked) && Values.IsTrue(locked);
                info["LastPinChangeTime"] = user.TryGetValue("LastPinChangeTime", out var changed) ? changed : null;
                return new List<object> { Values.ToPSObject(info) };
            });
        }

        [CmdletHandler("Get-CsSimpleUrlConfiguration", "Set-CsSimpleUrlConfiguration", "Get-CsUserDelegates", "Set-CsUserDelegates",
            "Get-CsUserTeamMembers", "Set-CsUserTeamMembers", "Get-CsUserCallForwardingSettings", "Set-CsUserCallForwardingSettings")]
        static IEnumerable<object> Settings(Call call)
        {
            var id = Generic.Identity(call) ?? "Global";
            var missing = call.WithState(state =>
            {
                if (id != "Global" && User(state, id) == null)
                    return Generic.NotFound(call, id);
                var table = state.Table(call.Noun);
                if (Generic.Find(table, id) == null)
                {
                    var settings = Values.NewBag();
                    settings["Identity"] = id;
                    table.Add(settings);
                }
                return null;
            });
            return missing ?? call.With("Identity", id).Generic();
        }

        /// <summary>
        /// This does nothing here. On Skype for Business Server, Update-CsAddressBook makes the
        /// servers regenerate the address book files.
        /// </summary>
        [CmdletHandler("Update-CsAddressBook")]
        static IEnumerable<object> UpdateAddressBook(Call call) => new object[0];
    }
}
