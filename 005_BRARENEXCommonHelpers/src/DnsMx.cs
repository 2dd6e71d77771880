/*
 * Looks up the mail exchanger host names of a domain through the Windows DNS API and returns them
 * as a string array. GetMxRecords calls DnsQuery_W, which returns a native linked list of records.
 * It reads each node into DnsRecordHeader and follows NextRecordPointer to the next one. It
 * collects the exchange name of every MX-typed node, then frees the whole list with
 * DnsRecordListFree. On a non-NT platform, or when the query returns a nonzero status, the result
 * is an empty array.
 */
using System;
using System.Runtime.InteropServices;
using System.Collections;

namespace BRARENEX.Common.Helpers
{
    public class DnsMx
    {
        private enum DnsQueryType
        {
            DNS_TYPE_A = 1,
            DNS_TYPE_CNAME = 5,
            DNS_TYPE_MX = 15
        }

        private enum DnsQueryOptions
        {
            DNS_QUERY_STANDARD = 0,
            DNS_QUERY_BYPASS_CACHE = 8
        }

        /// <summary>
        /// Managed view of the start of a native DNS record, read with PtrToStructure using
        /// sequential layout. The order and size of the fields must stay as they are, so that
        /// NameExchangePointer is read from the offset where the record data begins.
        /// </summary>
        private struct DnsRecordHeader
        {
            public IntPtr NextRecordPointer;
            public string OwnerName;
            public short RecordType;
            public short DataLength;
            public int Flags;
            public int Ttl;
            public int ReservedValue;
            public IntPtr NameExchangePointer;
            public short Section;
            public short AlignmentPadding;
        }

        public DnsMx()
        {

        }

        [DllImport("dnsapi", EntryPoint = "DnsQuery_W", CharSet = CharSet.Unicode, SetLastError = true, ExactSpelling = true)]
        private static extern int DnsQuery(
            [MarshalAs(UnmanagedType.VBByRefStr)]
            ref String pszName,
            DnsQueryType wType,
            DnsQueryOptions options,
            int aipServers,
            ref IntPtr ppQueryResults,		// Pointer to DNS_RECORD	*ppQueryResults,
            int pReserved);

        [DllImport("dnsapi", CharSet = CharSet.Auto, SetLastError = true)]
        private static extern void DnsRecordListFree(IntPtr pRecordList, int FreeType);

        /// <summary>
        /// Extract the mail exchange host names associated with a domain name
        /// </summary>
        public static string[] GetMxRecords(String domain)
        {
            IntPtr ptr1 = IntPtr.Zero;
            IntPtr ptr2 = IntPtr.Zero;
            DnsRecordHeader mxRecord;
            ArrayList mxRecords = new ArrayList();
            int num = 0;

            if (Environment.OSVersion.Platform == PlatformID.Win32NT)
            {
                num = DnsQuery(ref domain, DnsQueryType.DNS_TYPE_MX, DnsQueryOptions.DNS_QUERY_STANDARD, 0, ref ptr1, 0);
                if (num == 0)
                {
                    // The walk stops when a next pointer is zero. mxRecord is assigned in the body
                    // before the increment expression reads its NextRecordPointer.
                    for (ptr2 = ptr1; !ptr2.Equals(IntPtr.Zero); ptr2 = mxRecord.NextRecordPointer)
                    {
                        mxRecord = (DnsRecordHeader)Marshal.PtrToStructure(ptr2, typeof(DnsRecordHeader));

                        // Only nodes whose type equals 15 are kept; nodes of any other type in the
                        // list are skipped.
                        if (mxRecord.RecordType == (short)DnsQueryType.DNS_TYPE_MX)
                            mxRecords.Add(Marshal.PtrToStringAuto(mxRecord.NameExchangePointer));
                    }
                    // The list is freed once, after the loop. The names were already turned into
                    // managed strings by PtrToStringAuto, so the returned values do not depend on
                    // the freed memory.
                    DnsRecordListFree(ptr1, 0);
                }
            }

            // When no records are found, this yields a zero-length array rather than null.
            return (string[])mxRecords.ToArray(typeof(string));
        }
    }
}
