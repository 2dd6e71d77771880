/*
 * Reports a website creation's outcome on top of StatusPDto, with one bool per step, such as site,
 * FTP site, FTP user, permissions and parking page. Each flag stays false until a caller sets it.
 */
namespace BRARENEX.Common.Provisioning.Dtos;



public class WebsiteCreationStatusPDto : StatusPDto
{
       public string State
  {
        get;
        set;
    }

    public  bool     SendMailToUser 
    {
        get;
          set;
    }

    public bool AnonymousUserCreated
    {
    get;
      set;
    }

    public bool WebsiteCreated
    {
    get;
      set;
    }

    public  bool VirtualDirectoryCreated 
    {
        get;
          set;
    }

    public  bool      FtpSiteCreated 
    {
        get;
          set;
    }

    public bool FtpUserCreated
    {
    get;
      set;
    }

    public bool PermissionsApplied
    {
    get;
      set;
    }

    public bool ParkingPageCreated
    {
    get;
      set;
    }

    /// <summary>
    /// These share names with inputs in WebsiteCreationInputPDto, but nothing here copies values
    /// across.
    /// </summary>
    public bool DotNetEnabled
    {
    get;
      set;
    }

    public bool ColdFusionEnabled
    {
    get;
      set;
    }

    public bool FtpUserDeleteable
    {
    get;
      set;
    }

    public string RootFolderPath
    {
    get;
      set;
    }
}
