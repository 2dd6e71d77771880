using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Xml;
using BRARENEX.Common.Constants;
using BRARENEX.Common.Logging;
using BRARENEX.Common.Provisioning.Dtos;
using BRARENEX.Common.Provisioning.Dtos.MailServer;
using BRARENEX.Common.Provisioning.Dtos.Rbx;

namespace BRARENEX.Worker.MailServer
{
    /// <summary>
    /// Mail domains, mailboxes, aliases and distribution lists on one mail server type. Callers get an
    /// instance from MailServerFactory.Create. Success leaves ErrorCode empty; a failure sets ErrorCode to
    /// Invalid (a name that is empty or holds a character no address may hold), NotFound (the domain,
    /// mailbox, alias or list is not there), Exists (the name is taken) or the exit code of a server
    /// program, and ErrorDesc to the reason.
    /// </summary>
    public abstract class MailServerBase
    {
        protected HcLogger _log;

        protected MailServerBase()
        {
            _log = HcLoggerManager.GetInstance().Logger(HcLoggerManager.HclogTypes.MailServer);
        }

        #region Mail domains

        /// <summary>Count is 1 when MailDomainName is a mail domain of the server, else 0.</summary>
        public abstract StatusPDto CheckMailDomainExists(MailDomainPDto mailManager);

        /// <summary>Adds MailDomainName; its mail goes under MailDomainDir.</summary>
        public abstract StatusPDto CreateMailDomain(MailServerPDto mailServer);

        /// <summary>Removes the domain with its mailboxes, their mail, its aliases and lists.</summary>
        public abstract StatusPDto DeleteMailDomain(MailDomainPDto mailManager);

        public abstract MailServerPDto GetMailDomainSettings(MailDomainPDto mailManager);

        /// <summary>The domains of the server; with MailDomainName, those whose name holds it.</summary>
        public abstract MailDomainListPDto ListMailDomain(MailDomainPDto mailManager);

        #endregion

        #region Mailboxes

        /// <summary>Adds UserName@MailDomainName with its Password and MailboxSize (quota in MB, 0 for none).</summary>
        public abstract StatusPDto CreateUser(MailboxPDto mailbox);

        /// <summary>Removes the mailbox, its mail, its aliases and its place in the domain's lists.</summary>
        public abstract StatusPDto DeleteUser(MailboxPDto mailbox);

        /// <summary>Sets the quota to MailboxSize and, when Password is given, the password.</summary>
        public abstract StatusPDto SetUserSettings(MailboxPDto mailbox);

        public abstract MailboxPDto GetUserSettings(MailboxPDto mailbox);

        public abstract ServerMailBoxesListPDto GetUserList(MailDomainPDto mailManager);

        #endregion

        #region Aliases

        /// <summary>AliasName@MailDomainName delivers to the mailbox UserName.</summary>
        public abstract StatusPDto CreateMailboxAlias(MailboxPDto mailbox);

        public abstract StatusPDto DeleteMailboxAlias(MailboxPDto mailbox);

        /// <summary>The aliases of the domain; with UserName, those of that mailbox.</summary>
        public abstract MailboxAliasesPDto GetMailboxAliases(MailboxPDto mailbox);

        #endregion

        #region Distribution lists

        /// <summary>ListName@MailDomainName delivers to each of Members.</summary>
        public abstract StatusPDto CreateList(DistributionListPDto distributionList);

        public abstract StatusPDto DeleteList(DistributionListPDto distributionList);

        public abstract StatusPDto AddUserToList(DistributionListPDto distributionList);

        public abstract StatusPDto RemoveUserFromList(DistributionListPDto distributionList);

        public abstract DistributionListsPDto GetAllLists(MailDomainPDto mailManager);

        public abstract DistributionListMembersPDto GetListMembers(DistributionListPDto distributionList);

        #endregion

        /// <summary>
        /// Copies the mail folder of each domain of MailDomainsList into BackupPath/&lt;domain&gt;, one
        /// RbxErrorPDto per domain that fails (then ErrorCode is BackupFail); with CreateFile the input is
        /// written to BackupPath/mail.xml, as the IO job writes dns.xml for the DNS zones.
        /// </summary>
        public RbxErrorsPDto RbxBackupMailServer(RbxMailDomainsPDto input)
        {
            var result = new RbxErrorsPDto { ErrorsList = new List<RbxErrorPDto>(), FileCreated = false };
            Directory.CreateDirectory(input.BackupPath);
            foreach (var domain in input.MailDomainsList ?? new List<RbxMailDomainPDto>())
            {
                var settings = GetMailDomainSettings(new MailDomainPDto { MailServerType = input.MailServerType, MailDomainName = domain.MailDomainName });
                try
                {
                    if (!settings.IsSuccess) throw new Exception(settings.ErrorDesc);
                    Copy(settings.MailDomainDir, Path.Combine(input.BackupPath, settings.MailDomainName));
                    result.Count++;
                }
                catch (Exception ex)
                {
                    result.ErrorsList.Add(new RbxErrorPDto
                    {
                        RoleName = ServerRoles.Mail, SourceName = "MailServerService", MethodName = "RbxBackupMailServer", Provider = input.MailServerType,
                        ObjectName = domain.MailDomainName, Status = RbxBackupLogging.BackupFail, ErrorDescription = ex.Message
                    });
                    _log.Error("RbxBackupMailServer: " + ex.Message);
                }
            }
            if (input.CreateFile)
            {
                using (var writer = XmlWriter.Create(Path.Combine(input.BackupPath, ServerRoles.Mail + ".xml"), new XmlWriterSettings { Indent = true }))
                    new DataContractSerializer(typeof(RbxMailDomainsPDto)).WriteObject(writer, input);
                result.FileCreated = true;
            }
            if (result.ErrorsList.Count > 0)
            {
                result.ErrorCode = RbxBackupLogging.BackupFail;
                result.ErrorDesc = string.Join("; ", result.ErrorsList.Select(e => e.ErrorDescription));
            }
            return result;
        }

        private static void Copy(string source, string target)
        {
            Directory.CreateDirectory(target);
            foreach (var file in Directory.GetFiles(source)) File.Copy(file, Path.Combine(target, Path.GetFileName(file)), true);
            foreach (var folder in Directory.GetDirectories(source)) Copy(folder, Path.Combine(target, Path.GetFileName(folder)));
        }
    }
}
