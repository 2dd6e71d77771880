/*
 * Tags members with a read-only name fixed at construction. It has no AttributeUsage, so the
 * language defaults apply.
 */
using System;

namespace BRARENEX.Common.Provisioning.Dtos.Exchange
{

    public class LoggingAttribute : Attribute
    {
        private readonly string _name;

        public string Name => _name;

        public LoggingAttribute(string name)
        {
            _name = name;
        }
    }
}
