/*
 * This suffix is static readonly rather than const, so callers read it at run time instead of
 * compiling its value in.
 */
using System;

namespace BRARENEX.Common.Constants
{
    public static class Office365SharePoint
    {
        public static readonly String SharePointSitePostfix = "-my.sharepoint.com/personal";
    }
}
