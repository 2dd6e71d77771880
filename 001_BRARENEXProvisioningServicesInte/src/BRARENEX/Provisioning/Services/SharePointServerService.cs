/*
 * Exposes SharePoint provisioning operations by sending every call through one generic helper.
 * Each public method hands that helper two things: its input DTO, used as the settings from which
 * SharePointFactory picks a worker, and a lambda naming the matching worker method. The helper
 * creates the worker, runs the lambda and then disposes the worker. A missing worker or any
 * exception becomes a reply of the operation's own DTO type. No state is kept between calls, so
 * the methods can be called in any order.
 */
using System;
using BRARENEX.Common.Constants;
using BRARENEX.Common.Helpers;
using BRARENEX.Common.Provisioning.Dtos;
using BRARENEX.Common.Provisioning.Dtos.SharePoint;
using BRARENEX.Provisioning.Services.Interfaces;
using BRARENEX.Worker.SharePoint;

namespace BRARENEX.Provisioning.Services
{
    /// <summary>
    /// SharePoint on premises: each operation hands on to the worker SharePointFactory gives for the farm
    /// settings of its input. Settings the factory has no worker for (Cloud), and a failing worker, answer
    /// the operation's DTO with ErrorCode and ErrorDesc.
    /// </summary>
    public class SharePointServerService : ISharePointServerService
    {
        /// <summary>
        /// The constraint StatusPDto plus new() lets the helper build an error reply of whatever
        /// type the operation returns. For example, it can return a SharePointRoleListPDto that
        /// holds only ErrorCode and ErrorDesc. When the worker does produce a result, that result
        /// is passed back unchanged.
        /// </summary>
        private static T Run<T>(SharePointServerSettingsPDto settings, Func<SharePointBase, T> operation) where T : StatusPDto, new()
        {
            // Declared outside the try so the finally block can see whether a worker was created
            // and needs disposing.
            SharePointBase worker = null;
            try
            {
                // Creation sits inside the try, so an exception thrown by the factory or by the
                // logger becomes an error reply, just like one thrown by the operation. A new
                // HCLogging for the SharePoint module is built on every call.
                worker = SharePointFactory.CreateSharePointObject(settings, new HCLogging(HCLoggingModule.SharePoint));
                if (worker != null)
                    return operation(worker);
                // For a settings type X the reply has ErrorCode 1001 and ErrorDesc "No SharePoint
                // server for type X". Exceptions use the same code 1001, so callers can tell the
                // two cases apart only by ErrorDesc.
                return new T { ErrorCode = "1001", ErrorDesc = "No SharePoint server for type " + settings.SharePointServerType };
            }
            catch (Exception e)
            {
                // Only the exception message survives into the reply; the exception type and stack
                // trace are dropped.
                return new T { ErrorCode = "1001", ErrorDesc = e.Message };
            }
            finally
            {
                // Runs after the normal return and after the catch alike, so the worker is
                // disposed once per call whether the operation succeeded or threw. The reply has
                // already been computed by the time this runs.
                if (worker != null)
                    worker.Dispose();
            }
        }

        public StatusPDto CheckConnectivity(SharePointServerSettingsPDto sharePointSettingsPDto)
        {
            return Run(sharePointSettingsPDto, w => w.CheckConnectivity());
        }

        public SharePointWebApplicationListPDto GetSharePointWebApplications(SharePointServerSettingsPDto sharePointSettingsPDto)
        {
            return Run(sharePointSettingsPDto, w => w.GetSharePointWebApplications());
        }

        /// <summary>
        /// The locale DTO is accepted where SharePointServerSettingsPDto is expected. The worker is
        /// therefore chosen from the settings the locale carries, and the same object is also the
        /// worker method's argument.
        /// </summary>
        public SharePointWebTemplateListPDto GetSharePointWebTemplates(SharePointLocalePDto locale)
        {
            return Run(locale, w => w.GetSharePointWebTemplates(locale));
        }

        public SharePointLocaleListPDto GetSharePointLocales(SharePointServerSettingsPDto sharePointSettingsPDto)
        {
            return Run(sharePointSettingsPDto, w => w.GetSharePointLocales());
        }

        /// <summary>
        /// Site, user and group DTOs work the same way: one object both selects the worker and is
        /// passed to the operation.
        /// </summary>
        public SharePointSitePDto CreateSharePointSite(SharePointSitePDto sitePDto)
        {
            return Run(sitePDto, w => w.CreateSharePointSite(sitePDto));
        }

        public SharePointRoleListPDto GetSharePointSiteRoles(SharePointSitePDto sitePDto)
        {
            return Run(sitePDto, w => w.GetSharePointSiteRoles(sitePDto));
        }

        public StatusPDto CreateSharePointSubSite(SharePointSitePDto sitePDto)
        {
            return Run(sitePDto, w => w.CreateSharePointSubSite(sitePDto));
        }

        public SharePointUserPDto AddSharePointUser(SharePointUserPDto user)
        {
            return Run(user, w => w.AddSharePointUser(user));
        }

        public SharePointGroupPDto AddSharePointSiteGroup(SharePointGroupPDto group)
        {
            return Run(group, w => w.AddSharePointSiteGroup(group));
        }

        public SharePointGroupListPDto GetSharePointSiteGroups(SharePointSitePDto site)
        {
            return Run(site, w => w.GetSharePointSiteGroups(site));
        }

        public SharePointUserListPDto GetSharePointGroupUsers(SharePointGroupPDto group)
        {
            return Run(group, w => w.GetSharePointGroupUsers(group));
        }

        public SharePointRoleListPDto GetSharePointGroupRoles(SharePointGroupPDto group)
        {
            return Run(group, w => w.GetSharePointGroupRoles(group));
        }

        public StatusPDto DeleteSharePointSite(SharePointSiteDeletePDto sitePDto)
        {
            return Run(sitePDto, w => w.DeleteSharePointSite(sitePDto));
        }

        public StatusPDto DeleteSharePointSubSite(SharePointSiteDeletePDto sitePDto)
        {
            return Run(sitePDto, w => w.DeleteSharePointSubSite(sitePDto));
        }

        public StatusPDto UpdateSharePointUser(SharePointUserPDto user)
        {
            return Run(user, w => w.UpdateSharePointUser(user));
        }

        public SharePointRoleListPDto GetSharePointUserRoles(SharePointUserPDto user)
        {
            return Run(user, w => w.GetSharePointUserRoles(user));
        }

        public StatusPDto DeleteSharePointUser(SharePointUserDeletePDto user)
        {
            return Run(user, w => w.DeleteSharePointUser(user));
        }

        public StatusPDto DeleteSharePointUserFromActiveDirectory(SharePointUserDeletePDto user)
        {
            return Run(user, w => w.DeleteSharePointUserFromActiveDirectory(user));
        }

        public StatusPDto DeleteSharePointGroup(SharePointGroupPDto group)
        {
            return Run(group, w => w.DeleteSharePointGroup(group));
        }

        public StatusPDto AddSharePointGroupUsers(SharePointGroupPDto group)
        {
            return Run(group, w => w.AddSharePointGroupUsers(group));
        }

        public StatusPDto RemoveSharePointGroupUsers(SharePointGroupPDto group)
        {
            return Run(group, w => w.RemoveSharePointGroupUsers(group));
        }

        public StatusPDto UpdateSharePointGroupRoles(SharePointGroupPDto group)
        {
            return Run(group, w => w.UpdateSharePointGroupRoles(group));
        }

        public SharePointSiteDetailPDto GetSharePointSiteStats(SharePointSitePDto site)
        {
            return Run(site, w => w.GetSharePointSiteStats(site));
        }

        public SharePointUserListPDto GetSharePointSiteUsers(SharePointSitePDto site)
        {
            return Run(site, w => w.GetSharePointSiteUsers(site));
        }

        /// <summary>
        /// Empty because the service holds nothing to release; each worker is disposed inside Run.
        /// </summary>
        public void Dispose()
        {
        }
    }
}
