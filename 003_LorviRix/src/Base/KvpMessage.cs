/*
 * Converts network and time settings into a flat dictionary of string keys and values. It holds
 * either static addressing with its addresses and DNS servers, or DHCP, plus optional NTP and time
 * zone entries.
 */
using System;
using System.Collections.Generic;

namespace LorviRix.Base
{
    public class KvpMessage
    {
        public bool UseStaticIp { get; set; }
        public string IpAddress { get; set; }
        public string SubnetMask { get; set; }
        public string Gateway { get; set; }
        public string PrimaryDnsServer { get; set; }
        public string SecondaryDnsServer { get; set; }
        public string PrimaryNtpServer { get; set; }
        public string SecondaryNtpServer { get; set; }
        public string TimeZone { get; set; }

        public Dictionary<string, string> GetKvpDictionary()
        {
            var configuration = new Dictionary<string, string>();
            // In static mode each address property is added even if null or empty; in DHCP mode
            // they are ignored entirely.
            if (UseStaticIp)
            {
                configuration.Add("pelbenor_eth0_bootproto", "static");
                configuration.Add("pelbenor_eth0_ipaddr", IpAddress);
                configuration.Add("pelbenor_eth0_netmask", SubnetMask);
                configuration.Add("pelbenor_eth0_gateway", Gateway);
                configuration.Add("pelbenor_dns0", PrimaryDnsServer);
                configuration.Add("pelbenor_dns1", SecondaryDnsServer);
            }
            else
            {
                configuration.Add("pelbenor_eth0_bootproto", "dhcp");
            }
            // NTP entries appear only when both servers are non-blank; one server alone adds
            // nothing.
            if (!String.IsNullOrWhiteSpace(PrimaryNtpServer) && !String.IsNullOrWhiteSpace(SecondaryNtpServer))
            {
                configuration.Add("pelbenor_ntp_enable", "enable");
                configuration.Add("pelbenor_ntpserver0", PrimaryNtpServer);
                configuration.Add("pelbenor_ntpserver2", SecondaryNtpServer);
            }
            // An empty time zone string is still added; only null leaves the key out.
            if (TimeZone != null)
            {
                configuration.Add("pelbenor_timezone", TimeZone);
            }
            return configuration;
        }
    }
}
