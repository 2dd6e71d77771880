using System;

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

        public override string ToString()
        {
            // Null parts join as empty text, so a success gives "Code: , Desc: ".
            return "Code: " + ErrorCode + ", Desc: " + ErrorDesc;
        }
    }
}
