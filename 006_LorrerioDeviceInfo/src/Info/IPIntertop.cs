/*
 * Lists the network adapters that have at least one IPv4 unicast address, returning each one's
 * physical address bytes and description. It reads the adapters through NetworkInterface; FAMILY
 * only selects the address family, and IP_ADAPTER_ADDRESSES only carries results.
 */
using System;
using System.Collections.Generic;
using System.Net.NetworkInformation;
using System.Net.Sockets;

namespace Lorrerio.DeviceInfo.Info
{
    /// <summary>
    /// Karty sieciowe urządzenia z adresem danej rodziny (odczyt przez NetworkInterface).
    /// </summary>
    internal static class IPIntertop
    {
        public enum FAMILY
        {
            /// <summary>
            /// The only member; its value 2 is the standard socket constant for IPv4.
            /// </summary>
            AF_INET = 2
        }

        public class IP_ADAPTER_ADDRESSES
        {
            public Byte[] PhysicalAddress;
            public string Description;
        }

        /// <summary>
        /// Karty, które mają choć jeden adres z rodziny family (AF_INET: IPv4).
        /// </summary>
        public static IList<IP_ADAPTER_ADDRESSES> GetIPAdapters(FAMILY family)
        {
            List<IP_ADAPTER_ADDRESSES> adapters = new List<IP_ADAPTER_ADDRESSES>();
            foreach (NetworkInterface ni in NetworkInterface.GetAllNetworkInterfaces())
            {
                foreach (UnicastIPAddressInformation ip in ni.GetIPProperties().UnicastAddresses)
                {
                    // Since AF_INET is the only family handled, any other value matches nothing
                    // and yields an empty list.
                    if (family == FAMILY.AF_INET && ip.Address.AddressFamily == AddressFamily.InterNetwork)
                    {
                        IP_ADAPTER_ADDRESSES adapter = new IP_ADAPTER_ADDRESSES();
                        adapter.PhysicalAddress = ni.GetPhysicalAddress().GetAddressBytes();
                        adapter.Description = ni.Description;
                        adapters.Add(adapter);
                        // Leaving after the first IPv4 match adds each adapter once, even when it
                        // has several IPv4 addresses.
                        break;
                    }
                }
            }
            // Returns an empty list, not null, when no adapter matches.
            return adapters;
        }
    }
}
