/*
 * A single label string whose value is All Unassigned.
 */
using System;

namespace BRARENEX.Common.Constants
{
    public class WebServer
    {
        public const String AllUnassigned = "All Unassigned";
    }
}
