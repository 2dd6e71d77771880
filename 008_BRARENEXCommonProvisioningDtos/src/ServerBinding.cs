/*
 * Holds one web server binding as four optional strings and joins them into an address-like
 * string. ToString adds each part only when it is non-empty.
 */
using System;

namespace BRARENEX.Common.Provisioning.Dtos
{
    public class ServerBinding
    {
        public string Protocol { get; set; }    // the web protocol to deliver http | https - optional.
        public string IP { get; set; }  // the web ip - optional.
        public string Port { get; set; }        // the web server port
        public string Host { get; set; }        // the web server host.
        /// <summary>
        /// constructor
        /// </summary>
        public ServerBinding()
        {

        }
        public ServerBinding(string ip, string port, string host)
        {
            // Protocol stays null here, so ToString prints no scheme.
            IP = ip; Port = port; Host = host;
        }
        public ServerBinding(string protocol, string ip, string port, string host)
        {
            Protocol = protocol; 
            IP = ip; Port = port; Host = host;
        }
        public override string ToString()
        {
            string output = "";
            if (string.IsNullOrEmpty(Protocol) == false)
            {
                output += Protocol + "://";
            }
            if (string.IsNullOrEmpty(IP) == false)
            {
                output += IP;
            }
            if (string.IsNullOrEmpty(Port) == false)
            {
                output += ":" + Port;
            }
            if (string.IsNullOrEmpty(Host) ==false)
            {
                output += output.EndsWith("/") ? "" : "/";
                output += Host;
            }
                return output;
        }
    }
}
