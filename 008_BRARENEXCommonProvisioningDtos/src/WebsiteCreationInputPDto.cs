/*
 * Gathers the inputs for creating a website, including FTP account details and feature switches,
 * as plain settable properties. It does not derive from StatusPDto and holds no logic.
 */
namespace BRARENEX.Common.Provisioning.Dtos;



public class WebsiteCreationInputPDto
{
       public string DomainControllerName
    {
        get;
        set;
    }

    public string OrganizationalName
    {
    get;
      set;
    }

    public string ParkingPageData
    {
    get;
      set;
    }

    public string FtpServerType
    {
    get;
      set;
    }

    public string FtpUserName
    {
    get;
      set;
    }

    public string FtpUserPassword
    {
    get;
      set;
    }

    public bool AppPoolEnabled
    {
    get;
      set;
    }

    public bool NameBased
    {
    get;
      set;
    }

    /// <summary>
    /// This flag is independent of FtpUserName and FtpUserPassword, so those can be set while it is
    /// false.
    /// </summary>
    public bool CreateFtpUser
    {
    get;
      set;
    }

    public bool DotNetEnabled
    {
    get;
      set;
    }

    public  bool ColdFusionEnabled
    {
        get;
          set;
    }

    public string DefaultFtpSite
    {
    get;
      set;
    }

    public string NamedRootDirectory
    {
    get;
      set;
    }
}
