/*
 * Lower-case user group filters: customers, staff members, or all.
 */
using System;

namespace BRARENEX.Common.Constants
{
    public class UserTypes
    {
        public const String Customers = "customers";
        public const String StaffMembers = "staffmembers";
        public const String AllUsers = "all";
    }
}
