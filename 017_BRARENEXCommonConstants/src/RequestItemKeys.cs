/*
 * Five uppercase string keys, each prefixed with a double underscore, named for the API user and
 * for audit logging.
 */
namespace BRARENEX.Common.Constants
{
	public class RequestItemKeys
	{
		public const string User = "__APIUSER";
		public const string AuditEntity = "__AUDITLOGRECORD";
		public const string AuditRecord = "__AUDITLOGENTITY";
		public const string AuditLogRequest = "__AUDITLOGREQUEST";
		public const string AuditProceed = "__AUDITPROCEED";
	}
}
