using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using BRARENEX.Common.Provisioning.Dtos.VirtualizationServer;

namespace BRARENEX.Common.Provisioning.Dtos
{
    /// <summary>
    /// defines the status of the instructions that are being 
    /// processed by the dispatching service. 
    /// </summary>
    public class StatusPDto
    {
        public StatusPDto()
        {
            Errors = new List<string>();
        }
        public string ErrorCode { get; set; }
        public string ErrorDesc { get; set; }
        public string ErrorDetails { get; set; }
        /// <summary>
        /// Success means only that ErrorCode is null or empty; the setter ignores its value, so
        /// assigning IsSuccess changes nothing.
        /// </summary>
        public bool 
            IsSuccess { get { return String.IsNullOrEmpty(ErrorCode); } set { } }
        /// <summary>
        /// Write-only shortcut that stores a numeric code as text, so any value, zero included,
        /// makes IsSuccess false.
        /// </summary>
        public int ErrorCodeN { set { ErrorCode = value.ToString(); } }

        public int Count { get; set; }

        public List<string> Errors { get; set; }
        public string ReturnedObject { get; set; }
        public string StatusValue { get; set; }
        public string MyIpAdd { get; set; }

        /// <summary>
        /// Other names the workers give to the outcome. They read and write ErrorDesc and ErrorCode,
        /// the members a client reads, and are not sent on their own.
        /// </summary>
        [IgnoreDataMember]
        public string ErrorMessage { get { return ErrorDesc; } set { ErrorDesc = value; } }
        [IgnoreDataMember]
        public string ReturnMessage { get { return ErrorDesc; } set { ErrorDesc = value; } }
        [IgnoreDataMember]
        public string ReturnedMessage { get { return ErrorDesc; } set { ErrorDesc = value; } }
        [IgnoreDataMember]
        public string StatusMessage { get { return ErrorDesc; } set { ErrorDesc = value; } }

        private const string FailedCode = "1001";
        private bool _successFlag;

        /// <summary>
        /// False until a worker sets it; true clears ErrorCode, false sets it if it is empty.
        /// </summary>
        [IgnoreDataMember]
        public bool SuccessFlag { get { return _successFlag; } set { _successFlag = value; SetFailed(!value); } }
        [IgnoreDataMember]
        public bool Successful { get { return _successFlag; } set { SuccessFlag = value; } }
        [IgnoreDataMember]
        public bool HasErrors { get { return !IsSuccess; } set { SetFailed(value); } }
        [IgnoreDataMember]
        public HyperVStates.ReturnCode ReturnCode
        {
            get { return IsSuccess ? HyperVStates.ReturnCode.Success : HyperVStates.ReturnCode.Failure; }
            set { SetFailed(value == HyperVStates.ReturnCode.Failure); }
        }
        [IgnoreDataMember]
        public HyperVStates.ReturnCode Status { get { return ReturnCode; } set { ReturnCode = value; } }

        private void SetFailed(bool failed)
        {
            ErrorCode = failed ? (String.IsNullOrEmpty(ErrorCode) ? FailedCode : ErrorCode) : null;
        }

        public override string ToString()
        {
            // Null parts join as empty text, so a success gives "Code: , Desc: ".
            return "Code: " + ErrorCode + ", Desc: " + ErrorDesc;
        }
    }
}
