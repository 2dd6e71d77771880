/*
 * Three presenter settings held in static readonly fields, so their values are read at run time
 * and not compiled in.
 */
using System;

namespace BRARENEX.Common.Constants
{
    public static class SkypeOnlineMeetingPresenter
    {
        public static readonly String None = "None";
        public static readonly String Company = "Company";
        public static readonly String Everyone = "Everyone";
    }
}
