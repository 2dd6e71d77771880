using System;
using System.Collections.Generic;

namespace BRARENEX.Worker.ActiveDirectory
{
    /// <summary>
    /// The logon kinds an impersonation can ask for.
    /// </summary>
    public enum PersonateValidUserOperation
    {
        INTERACTIVE,
        NETWORK,
        NT_LOGON
    }

    /// <summary>
    /// Impersonation of the service account around a block of work, per calling type. Mono has no
    /// Windows logon sessions, so the block runs under the process's own account; what is kept is which
    /// types hold an impersonation open, and with which logon kind.
    /// </summary>
    public class HCUserImpersonation
    {
        private readonly Dictionary<Type, PersonateValidUserOperation> m_Open = new Dictionary<Type, PersonateValidUserOperation>();

        public bool PersonateValidUser(Type caller, PersonateValidUserOperation operation)
        {
            m_Open[caller] = operation;
            return true;
        }

        public bool TerminateImpersonatedUser(Type caller)
        {
            return m_Open.Remove(caller);
        }
    }
}
