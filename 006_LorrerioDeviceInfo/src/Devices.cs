/*
 * Builds the set of known device objects. GetList makes a new list on each call and adds eleven
 * devices in a fixed order. Every device constructor therefore runs again on each call, creating
 * new scanner and battery objects each time.
 */
using Lorrerio.DeviceInfo.Info;
using System.Collections.Generic;

namespace Lorrerio.DeviceInfo
{
    class Devices
    {
        public List<Device> GetList()
        {
            List<Device> devices = new List<Device>();

            devices.Add(new Honeywell60SDevice());
            devices.Add(new HoneywellWEHDevice());
            devices.Add(new CipherlabWMDevice());
            devices.Add(new CipherLabWCEDevice());
            devices.Add(new DatalogincWMDevice());
            devices.Add(new DatalogincWCEDevice());
            devices.Add(new OpticonDevice());
            devices.Add(new HoneywellDevice());
            devices.Add(new MotorolaDevice());
            devices.Add(new AdapterDevice());
            devices.Add(new WinMobileDevice());

            return devices;
        }
    }
}
