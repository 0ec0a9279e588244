/*
 * Identifies a device from its network adapter. SerialNumber scans the IPv4 adapters, takes the
 * first with a non-zero MAC whose description lacks "USB" (case-sensitive), and turns its bytes
 * into a number with GetId; no match leaves the serial empty.
 */
using System.Collections.Generic;
using Lorrerio.DeviceInfo.Info.Scanner;
using System;

namespace Lorrerio.DeviceInfo.Info
{
    internal class AdapterDevice : Device
    {
        public AdapterDevice()
        {
            Type = DeviceType.Noname;
            Scanner = new ScannerEmpty();
        }

		public override string SerialNumber()
		{
			var serialNumber = String.Empty;

			IList<IPIntertop.IP_ADAPTER_ADDRESSES> adapters =
				IPIntertop.GetIPAdapters(IPIntertop.FAMILY.AF_INET);
			foreach (IPIntertop.IP_ADAPTER_ADDRESSES address in adapters)
			{
				if (IsCorrectMacAdress(address.PhysicalAddress))
				{
					if (address.Description.IndexOf("USB") < 0)
					{
						serialNumber = GetId(address.PhysicalAddress);
						break;
					}
				}
			}
			return serialNumber;
		}
		private bool IsCorrectMacAdress(Byte[] macAdress)
		{
			bool result = false;
			int sum = 0;
			foreach (Byte mac in macAdress)
			{
				sum += mac;
			}
			if (sum > 0)
				result = true;
			return result;
		}

		string GetId(Byte[] macAdress)
		{
			long id = 1;

			// Example: bytes {10, 0, 20} give (int)(1*13*0.2)=2, skip the 0, then
			// (int)(2*23*0.2)=9, and 9*131977 gives "1187793".
			for (int i = 0; i < macAdress.Length; i++)
			{
				if (macAdress[i] > 0)
					id = (int)(id * ((double)macAdress[i] + 3) * 0.2);
			}
			id *= 131977;
			return id.ToString();
		}

    }
}
