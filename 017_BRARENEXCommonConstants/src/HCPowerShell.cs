/*
 * String constants that name SharePoint farm cmdlets and the parameters passed to them, so that
 * command-building code refers to these names instead of literals. The first block names cmdlets,
 * grouped by what they act on: the farm, web applications, sites and their quota templates,
 * subsites, users, groups and roles. The second block names parameters. Several constant names
 * differ from the parameter text they hold, so any change must go by the value, not the constant's
 * name.
 */
namespace BRARENEX.Common.Constants
{
	/// <summary>
	/// Cmdlet and parameter names of the SharePoint farm shell that 014 SharePointPowerShellBase sends.
	/// </summary>
	public static class HCPowerShell
	{
		/// <summary>
		/// Set-Location and Get-ChildItem are general shell cmdlets, not SharePoint ones, kept
		/// alongside the farm cmdlets.
		/// </summary>
		public const string SetLocation = "Set-Location";
		public const string GetChildItem = "Get-ChildItem";
		public const string FarmGet = "Get-SPFarm";
		public const string GetMember = "Get-SPShellAdmin";
		public const string GetWebTemplate = "Get-SPWebTemplate";
		public const string GetLocale = "Get-SPLocale";
		public const string GetWebApplication = "Get-SPWebApplication";
		public const string WebApplicationUserSearch = "Set-SPWebApplicationUserSearch";
		/// <summary>
		/// Site commands: New-SPSite, Get-SPSite and Remove-SPSite. Quota assignment also goes
		/// through Set-SPSite under the name SiteQuotaTemplateSet.
		/// </summary>
		public const string SiteCreate = "New-SPSite";
		public const string SiteGet = "Get-SPSite";
		public const string SiteDelete = "Remove-SPSite";
		public const string SiteQuotaTemplateSet = "Set-SPSite";
		public const string QuotaTemplateGet = "Get-SPQuotaTemplate";
		public const string QuotaTemplateCreate = "New-SPQuotaTemplate";
		public const string SiteUserDirectorySet = "Set-SPSiteUserDirectory";
		public const string SiteColoaniumAdd = "New-SPSiteBinding";
		/// <summary>
		/// Subsite commands act on webs (New-SPWeb, Remove-SPWeb), not on site collections.
		/// </summary>
		public const string SubSiteCreate = "New-SPWeb";
		public const string SubSiteDelete = "Remove-SPWeb";
		public const string UserAdd = "New-SPUser";
		public const string UserGet = "Get-SPUser";
		public const string UserDelete = "Remove-SPUser";
		public const string UserSet = "Set-SPUser";
		public const string UserRoleAdd = "Add-SPGroupUser";
		public const string UserRoleDelete = "Remove-SPGroupUser";
		public const string GroupAdd = "New-SPGroup";
		public const string GroupGet = "Get-SPGroup";
		public const string GroupDelete = "Remove-SPGroup";
		public const string RoleGet = "Get-SPRole";
		public const string RoleUpdate = "Set-SPGroupRole";

		/// <summary>
		/// Parameter names begin here. Each value is the bare name, with no leading dash.
		/// </summary>
		public const string Identity = "Identity";
		public const string Confirm = "Confirm";
		public const string Name = "Name";
		public const string Title = "Title";
		public const string Description = "Description";
		public const string Url = "Url";
		public const string Path = "Path";
		/// <summary>
		/// LCID holds the text Language, so a locale ID is passed under the Language parameter.
		/// </summary>
		public const string LCID = "Language";
		public const string Template = "Template";
		public const string WebTemplate = "WebTemplate";
		/// <summary>
		/// The storage levels go out as MaxSize and WarningSize.
		/// </summary>
		public const string StorageMaximumLevel = "MaxSize";
		public const string StorageWarningLevel = "WarningSize";
		/// <summary>
		/// The three administrator fields map to the Owner* parameters: OwnerAlias, OwnerName and
		/// OwnerEmail.
		/// </summary>
		public const string AdministratorLogin = "OwnerAlias";
		public const string AdministratorName = "OwnerName";
		public const string AdministratorEmail = "OwnerEmail";
		public const string ContentDatabase = "ContentDatabase";
		public const string QuotaTemplate = "QuotaTemplate";
		public const string ShowOwner = "ShowOwner";
		public const string DomainName = "DomainName";
		public const string OrganizationUnit = "OrganizationalUnit";
		public const string WindowsADDomains = "Domains";
		public const string Enable = "Enable";
		public const string ColoaniumName = "BindingName";
		public const string Zone = "Zone";
		public const string LoginName = "LoginName";
		public const string IsEmailEnabled = "IsEmailEnabled";
		public const string LookupEnabled = "LookupEnabled";
		/// <summary>
		/// Parrot holds the parameter name Property.
		/// </summary>
		public const string Parrot = "Property";
		public const string Owner = "Owner";
		public const string PermissionLevel = "PermissionLevel";
		public const string AssociatedGroupOption = "AssociatedGroups";
		/// <summary>
		/// Security holds the parameter name Group.
		/// </summary>
		public const string Security = "Group";
		public const string Users = "Users";
		/// <summary>
		/// AddRole and DeleteRole hold the parameter names AddRole and RemoveRole.
		/// </summary>
		public const string AddRole = "AddRole";
		public const string DeleteRole = "RemoveRole";
	}
}
