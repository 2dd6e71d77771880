/*
 * Reads and writes values in the 32-bit view of HKEY_LOCAL_MACHINE, under a subkey formed by
 * appending a caller's head string to a configured base path. Open failures, including exceptions,
 * come back as null and turn into null results; WriteKey instead creates a missing subkey before
 * it writes.
 */
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.Linq;
using BRARENEX.Common.Constants;

namespace BRARENEX.Common.Helpers
{
    public static class HCRegistry
    {
        /// <summary>
        /// Joined to head exactly as given, with no separator added between them.
        /// </summary>
        static string RegistryPath = HCConstants.RegistryPath;
        /// <summary>
        /// Returns null if the subkey cannot be opened or the value is absent, and otherwise the
        /// value's string form.
        /// </summary>
        public static string ReadKey(string head, string key)
        {
            RegistryKey RegistryRoot;
            RegistryRoot = getRegistryBaseObject(head);
            if (RegistryRoot == null)
            {
                return null;
            }
            object value = RegistryRoot.GetValue(key);
            return value == null ? null : value.ToString();
        }
        /// <summary>
        /// OpenSubKey gives null for a missing subkey, and any exception also yields null.
        /// </summary>
        private static RegistryKey getRegistryBaseObject(string head, bool writable = false)
        {
            RegistryKey regBase = null;
            try
            {
                regBase = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry32);
                return regBase.OpenSubKey(RegistryPath + head, writable);
            }
            catch (Exception ex)
            {
                return null;
            }


        }

        /// <summary>
        /// Opens only the 32-bit HKLM root; head is not used.
        /// </summary>
        private static RegistryKey getRegistryBaseKeyPath(string head)
        {
            RegistryKey regBase = null;
            try
            {
                regBase = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry32);
                return regBase;
            }
            catch (Exception ex)
            {
                return null;
            }
        }
        /// <summary>
        /// Null when the subkey cannot be opened, and an empty list when it has no values.
        /// </summary>
        public static List<string> ReadAllNameValues(string head)
        {
            RegistryKey RegistryRoot;
            RegistryRoot = getRegistryBaseObject(head);
            if (RegistryRoot == null)
            {
                return null;
            }
            return RegistryRoot.GetValueNames().ToList();
        }

        /// <summary>
        /// If the subkey cannot be opened for writing, it is created with a "default" value and
        /// reopened before the write; returns false only when the HKLM root cannot be opened.
        /// </summary>
        public static bool WriteKey(string head, string key, object objVal)
        {
            RegistryKey RegistryRoot;
            RegistryRoot = getRegistryBaseObject(head, true);
            if (RegistryRoot == null)
            {
                var regBase = getRegistryBaseKeyPath(head);
                if (regBase != null)
                {
                    //add new key with default 

                    regBase = regBase.CreateSubKey(RegistryPath + head);
                    regBase.SetValue("default", "default value");
                    RegistryRoot = getRegistryBaseObject(head, true);
                }
                else
                {
                    return false; 
                }
            }

            RegistryRoot.SetValue(key, objVal);
            return true;
        }
    }
}
