/*
 * Declares serializable value sets for communication server editions and for response group
 * routing, participation, call action and overflow settings.
 */
using System;

namespace BRARENEX.Worker.ExchangeServer.Generic
{
    [Serializable]
    public enum CommunicationServerType
    {
        LyncServer2010,
        LyncServer2010HostingPack,
        LyncServer2013,
        LyncServer2013HostingPack,
        SkypeforBusinessServer2015
    }

    [Serializable]
    public enum RoutingMethod
    {
        /// <summary>
        /// Each member's value is its position, starting at 0, so inserting a member shifts the
        /// stored meaning of every member after it; default(RoutingMethod) is LongestIdle.
        /// </summary>
        LongestIdle,
        Serial,
        Parallel,
        RoundRobin,
        Attendant
    }

    [Serializable]
    public enum ParticipationPolicy
    {
        Informal,
        Formal
    }

    [Serializable]
    public enum ResponseGroupCallActionType
    {
        Terminate,
        TransferToQueue,
        TransferToQuestion,
        TransferToUri,
        TransferToVoicemailUri,
        TransferToPstn
    }

    [Serializable]
    public enum ResponseGroupOverflowCandidate
    {
        NewestCall,
        OldestCall
    }
}
