using BRARENEX.Worker.ExchangeServer.Generic;
using System;
using System.Management.Automation;
using System.Management.Automation.Runspaces;
using System.Security;
using System.Security.Cryptography;

namespace BRARENEX.Worker.ExchangeServer.PS
{
    public partial class HCRemotePowerShell : ExchangeBase, IDisposable
    {
        
        #region Part 2 (ExchangServerBase.cs)
        /// <summary>The recipients a list property of the distribution group names; null when the group does not exist.</summary>
        public BRARENEX.Common.Provisioning.Dtos.Exchange.ExchangeRecipientListPDto GetListRecipients(string szListName, string property, string szOrgOU)
        {
            return MailboxRecipients(szListName, property, szOrgOU, "DistributionGroup");
        }

        /// <summary>Adds the recipients to ("add"), or removes them from ("remove"), a list property of the group.</summary>
        public bool ChangeListRecipients(string szListName, string property, string change, System.Collections.ArrayList recipients)
        {
            return ChangeMailboxList(szListName, property, change, recipients, "DistributionGroup");
        }

        /// <summary>ExchAdvancePropertiesPDto's values that a distribution group has, and their Get-/Set-DistributionGroup names.</summary>
        private static readonly System.Collections.Generic.Dictionary<string, string> ListFields = new System.Collections.Generic.Dictionary<string, string>
        {
            { "MaxSendSize", "MaxSendSize" }, { "MaxReceiveSize", "MaxReceiveSize" },
            { "HiddenFromAddressLists", "HiddenFromAddressListsEnabled" }, { "RequireSenderAuthenticationEnabled", "RequireSenderAuthenticationEnabled" }
        };

        /// <summary>Fills the group's settings; false when the group does not exist.</summary>
        public bool GetListSettings(string szListName, BRARENEX.Common.Provisioning.Dtos.ExchAdvancePropertiesPDto oProperties)
        {
            PSObject group = GetOne(Cmd("Get-DistributionGroup", "Identity", szListName));
            if (group != null)
                Fill(oProperties, group, ListFields);
            return group != null;
        }

        /// <summary>Writes the group's settings whose m_b...Updated flag is set.</summary>
        public bool UpdateListSettings(string szListName, BRARENEX.Common.Provisioning.Dtos.ExchAdvancePropertiesPDto oProperties)
        {
            return Run(Changes("Set-DistributionGroup", szListName, oProperties, ListFields));
        }

        /// <summary>Sets the target type's own text and flag properties from the answer's properties of the same names.</summary>
        internal static T FillDeclared<T>(T target, PSObject source)
        {
            foreach (System.Reflection.PropertyInfo property in typeof(T).GetProperties(System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.DeclaredOnly))
            {
                string value = Prop(source, property.Name);
                if (value != null && property.CanWrite && property.PropertyType == typeof(bool))
                    property.SetValue(target, value == "True");
                else if (value != null && property.CanWrite && property.PropertyType == typeof(string))
                    property.SetValue(target, value);
            }
            return target;
        }

        /// <summary>The cmdlet with a parameter for each value of the source whose ...Updated flag is set.</summary>
        internal static Command Flagged(Command command, object source)
        {
            foreach (System.Reflection.PropertyInfo flag in source.GetType().GetProperties())
            {
                System.Reflection.PropertyInfo value = flag.Name.EndsWith("Updated") ? source.GetType().GetProperty(flag.Name.Substring(0, flag.Name.Length - 7)) : null;
                if (value != null && flag.PropertyType == typeof(bool) && (bool)flag.GetValue(source))
                    command.Parameters.Add(value.Name, value.GetValue(source) ?? string.Empty);
            }
            return command;
        }
        #endregion
    }
}
