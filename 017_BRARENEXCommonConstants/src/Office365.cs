namespace BRARENEX.Common.Constants
{
    public partial class Resources
    {
        public class Office365
        {
            //Custom fields
            public const string ExgOnlinePlan1 = "exgonlinep1";
            public const string ExgOnlinePlan2 = "exgonlinep2";
            public const string Ofc365EntE1 = "ofc365EntE1";
            public const string Ofc365EntE3 = "ofc365EntE3";
            public const string Ofc365EntE4 = "ofc365EntE4";
            public const string Ofc365EntE5NoPstn = "ofc365EntE5nopstn";
            //Account CustomFields
            public const string OfficeResources = "OfficeResources";
            /// <summary>
            /// Placeholder resource that lets a constructor's validation pass during updates when
            /// no real resource is supplied.
            /// </summary>
            public const string OfficeDummyResources = "office365";//on updating, giving error this dummy resources to pass constructor validation
            //Office 365 Access control
            public const string ResourceTypeSystem = "system";
            /// <summary>
            /// Access type that grants control panel access only, as opposed to the plain "system"
            /// type.
            /// </summary>
            public const string ResourceTypeCr = "system-cresonly";//means only control panle access.
        }
    }
}
