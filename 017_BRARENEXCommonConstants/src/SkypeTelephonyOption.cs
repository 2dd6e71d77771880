/*
 * Telephony option names kept in plain static fields, not const or readonly, so each holds its
 * starting string only until some code assigns it.
 */
namespace BRARENEX.Common.Constants
{
    public static class SkypeTelephonyOption
    {
        public static string PcToPc = "PcToPc";
        public static string RemoteCallControl = "RemoteCallControl";
        public static string EnterpriseVoice = "EnterpriseVoice";
        public static string RemoteCallControlOnly = "RemoteCallControlOnly";
        public static string AudioVideoDisabled = "AudioVideoDisabled";
    }
}
