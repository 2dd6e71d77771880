namespace BRARENEX.Common.Hooks.Interfaces
{
    /// <summary>
    /// Hook the control panel loads to send a one-time code by SMS (015). The arguments and the answer are JSON:
    /// the gateway's configuration, the phone number, the code and its expiry; the answer is the gateway's status.
    /// </summary>
    public interface ISMSGateway
    {
        string SendOtp(string typeConfig, string userProfile, string otpDetail);
    }
}
