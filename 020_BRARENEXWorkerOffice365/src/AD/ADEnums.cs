/*
 * Declares the object class names and the bit values for group type and user account control
 * flags.
 */
namespace BRARENEX.Worker.Office365.AD
{
    public enum objectClass
    {
        USER,
        GROUP,
        COMPUTER,
        OrganizationalUnit
    }

    public enum GROUPTYPE
    {
        BUILTIN_LOCAL_GROUP = 0x00000001,
        GLOBAL_GROUP = 0x00000002,
        DOMAIN_LOCAL_GROUP = 0x00000004,
        UNIVERSAL_GROUP = 0x00000008,
        APP_BASIC_GROUP = 0x00000010,
        APP_QUERY_GROUP = 0x00000020,
        /// <summary>
        /// 0x80000000 exceeds int.MaxValue, so unchecked wraps it to int.MinValue; combining it
        /// with GLOBAL_GROUP by OR gives 0x80000002, which is -2147483646 as an int.
        /// </summary>
        SECURITY_ENABLED = unchecked((int)0x80000000),
    }

    public enum ADS_USER_FLAG
    {
        /// <summary>
        /// Each member is a single bit, so an account value combines several flags by OR and is
        /// tested by AND; for example, ADS_UF_NORMAL_ACCOUNT | ADS_UF_ACCOUNTDISABLE is 0x0202,
        /// which is 514.
        /// </summary>
        ADS_UF_SCRIPT = 0x0001,
        ADS_UF_ACCOUNTDISABLE = 0x0002,
        ADS_UF_HOMEDIR_REQUIRED = 0x0008,
        ADS_UF_LOCKOUT = 0x0010,
        ADS_UF_PASSWD_NOTREQD = 0x0020,
        ADS_UF_PASSWD_CANT_CHANGE = 0x0040,
        ADS_UF_ENCRYPTED_TEXT_PASSWORD_ALLOWED = 0x0080,
        ADS_UF_TEMP_DUPLICATE_ACCOUNT = 0x0100,
        ADS_UF_NORMAL_ACCOUNT = 0x0200,
        ADS_UF_INTERDOMAIN_TRUST_ACCOUNT = 0x0800,
        ADS_UF_WORKSTATION_TRUST_ACCOUNT = 0x1000,
        ADS_UF_SERVER_TRUST_ACCOUNT = 0x2000,
        ADS_UF_DONT_EXPIRE_PASSWD = 0x10000,
        ADS_UF_MNS_LOGON_ACCOUNT = 0x20000,
        ADS_UF_SMARTCARD_REQUIRED = 0x40000,
        ADS_UF_TRUSTED_FOR_DELEGATION = 0x80000,
        ADS_UF_NOT_DELEGATED = 0x100000,
        ADS_UF_USE_DES_KEY_ONLY = 0x200000,
        ADS_UF_DONT_REQUIRE_PREAUTH = 0x400000,
        ADS_UF_PASSWORD_EXPIRED = 0x800000,
        ADS_UF_TRUSTED_TO_AUTHENTICATE_FOR_DELEGATION = 0x1000000
    }
}
