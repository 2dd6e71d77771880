namespace BRARENEX.Authentication
{
    /// <summary>
    /// The outcome of ADManager.AuthenicateUser.
    /// </summary>
    public class UserAuthenticationResult
    {
        /// <summary>
        /// True when the directory accepted the user's password and the user stands in the customer's container.
        /// </summary>
        public bool AuthenticatedOnStudio { get; set; }
    }
}
