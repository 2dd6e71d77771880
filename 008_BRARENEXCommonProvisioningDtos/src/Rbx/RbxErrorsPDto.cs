/*
 * Gathers failure records in one place. RbxErrorsPDto adds two lists to the inherited status
 * fields: RbxErrorPDto entries describe a failure by role, source, method and object, and
 * RbxExceptionPDto entries hold an exception with its message and type.
 */
using BRARENEX.Common.Constants;
using System;
using System.Collections.Generic;

namespace BRARENEX.Common.Provisioning.Dtos.Rbx
{
    public class RbxErrorsPDto:StatusPDto
    {
        public RbxErrorsPDto()
        {
        }
        #region Properites
        /// <summary>
        /// Neither list is created here, so both are null until a caller assigns them.
        /// </summary>
        public IList<RbxErrorPDto> ErrorsList { get; set; }
        public IList<RbxExceptionPDto> ExceptionsList { get; set; }
        public bool FileCreated { get; set; } = true;
        #endregion
    }

    public class RbxErrorPDto
    {
        public RbxErrorPDto()
        {
        }
        #region Properites
        public string RoleName { get; set; }
        public string SourceName { get; set; }
        public string MethodName { get; set; }
        public string Provider { get; set; }
        public string Status { get; set; }
        public string  ObjectName { get; set; }
        public string  SubObject { get; set; }
        public string  ErrorDescription { get; set; }
        /// <summary>
        /// InputParam is typed as object so any argument can be kept, and readers must cast it
        /// back.
        /// </summary>
        public object InputParam { get; set; }
        public Exception ExceptionObject { get; set; } = null;
        #endregion
    }

    public class RbxExceptionPDto
    {
        public RbxExceptionPDto()
        {
        }
        #region Properites
        /// <summary>
        /// The exception reference starts null, so a record can hold just the message and type
        /// text.
        /// </summary>
        public Exception ExpceptionObj { get; set; } = null;
        public string ExceptionMsg { get; set; }
        public string ExceptionType { get; set; }
        public string SourceName { get; set; }
        public string MethodName { get; set; }
        public object InputParam { get; set; }
        #endregion
    }

}
