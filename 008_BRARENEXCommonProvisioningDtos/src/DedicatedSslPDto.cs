/*
 * Holds dedicated SSL settings as plain get/set properties on top of StatusPDto, with no
 * validation and only the language defaults of null and false.
 */
namespace BRARENEX.Common.Provisioning.Dtos;




public class DedicatedSslPDto : StatusPDto
{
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

    public string CertificatePath
    {
    get;
      set;
    }

    public string ProductCode
    {
    get;
      set;
    }

    public string OrderId
    {
    get;
      set;
    }

    public string HttpdConfFile
    {
    get;
      set;
    }

    public string HttpdPidFile
    {
    get;
      set;
    }

    public string HttpdServicePath
    {
    get;
      set;
    }

    /// <summary>
    /// IsIpbased and SniEnabled are separate flags, and nothing here keeps them consistent with
    /// each other.
    /// </summary>
    public bool IsIpbased
    {
    get;
      set;
    }

    public bool SniEnabled
    {
    get;
      set;
    }
}
