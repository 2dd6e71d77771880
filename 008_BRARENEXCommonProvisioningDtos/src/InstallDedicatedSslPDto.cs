/*
 * Holds SSL install inputs on top of StatusPDto, with no logic.
 */
namespace BRARENEX.Common.Provisioning.Dtos;




public class InstallDedicatedSslPDto : StatusPDto
{
       /// <summary>
       /// This is a public field, not a property, so code that binds only properties will not see
       /// it.
       /// </summary>
       public uint SslPort;

    public string WebsiteName
    {
        get;
        set;
    }

    public string IpAddress
    {
        get;
        set;
    }

    public string SslLCertHash
    {
        get;
        set;
    }

    public string SslStore
    {
        get;
        set;
    }
}
