/*
 * Groups messaging constants: recipient scopes, integer priority levels and a search flag, each in
 * its own nested class.
 */
namespace BRARENEX.Common.Constants
{
    public class Message
    {
        public class MessageRecipents
        {
            #region Property

            public const string AllUsers = "all";
            public const string MyUsers = "my";
            public const string SelectedUsers = "selected";
            #endregion
        }

        public class MessagePriority
        {
            #region Property

            /// <summary>
            /// Priorities rise with the number, from Low at 0 to High at 2, so numeric comparison
            /// orders them.
            /// </summary>
            public const int Low = 0;
            public const int Normal = 1;
            public const int High = 2;
            #endregion
        }
        public class SearchFlags
        {
            #region Property

            public const string HostMessages = "HC_MESSAGES";
            #endregion
        }
    }
}
