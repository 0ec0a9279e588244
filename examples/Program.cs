using System;
using Lorrerio.DeviceInfo;

namespace Example
{
    /// <summary>
    /// Uses 006 (terminal detection and its scanner) and 003 (DeviceScanner) as the terminal
    /// programs do. The terminal itself is played by the SDK stand-ins in stubs/: a serial number
    /// makes an SDK answer, Deliver is one scan.
    /// </summary>
    static class Program
    {
        static void Main()
        {
            Console.WriteLine("006 on this machine:");
            Pokaz(DeviceFactory.Create(), null);

            Console.WriteLine("006 on a Velrara terminal:");
            velrara.device.Device.SerialNumber = "VL100200";
            Pokaz(DeviceFactory.Create(), () => velrara.datacapture.Laser.Deliver("5901234123457\r\n", "EAN13"));
            velrara.device.Device.SerialNumber = null;

            Console.WriteLine("006 on a Honeywell terminal:");
            Honeywell.PDTDevice.UtilMethods.SerialNumber = "HW7700";
            Pokaz(DeviceFactory.Create(), () => Honeywell.DataCollection.WinCE.Decoding.DecodeControl.Deliver("4006381333931", "d"));
            Honeywell.PDTDevice.UtilMethods.SerialNumber = null;

            Console.WriteLine("003 DeviceScanner:");
            Skanuj(Device.DeviceType.Velrara, () => velrara.datacapture.Laser.Deliver("5901234123457", "EAN13"));
            Skanuj(Device.DeviceType.Motorola, () => Symbol.Barcode.Reader.Deliver("978020137962", "EAN13"));
            Skanuj(Device.DeviceType.HoneywellWEH, () => HandHeldProducts.Embedded.Decoding.DecodeAssembly.Deliver("12345670", "D"));
        }

        static void Pokaz(Lorrerio.DeviceInfo.Device device, Action skan)
        {
            Console.WriteLine("  type {0}, serial number '{1}'", device.Type, device.SerialNumber());
            if (skan == null)
                return;
            device.Scanner.GoodReadEvent += (barcode, type) => Console.WriteLine("  GoodReadEvent: {0} ({1})", barcode, type);
            device.Scanner.Initialize();
            device.Scanner.Enable();
            skan();
            device.Scanner.Disable();
            skan();
            Console.WriteLine("  disabled: no read");
            device.Scanner.Dispose();
        }

        static void Skanuj(Device.DeviceType typ, Action skan)
        {
            Device.DeviceScanner scanner = new Device.DeviceScanner(typ, false);
            scanner.ReadScannerEvent += (barcode, type) => Console.WriteLine("  {0} ReadScannerEvent: {1} ({2})", typ, barcode, type);
            scanner.EnableSkaner();
            skan();
            scanner.DisableSkaner();
            skan();
            Console.WriteLine("  {0} disabled: no read", typ);
            scanner.Dispose();
        }
    }
}
