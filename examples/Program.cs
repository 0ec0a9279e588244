/*
 * Exercises code of 001, 006 and 003 in turn and prints every result to the console: decoder
 * parameters, a recurring decode read, terminal information, DeviceFactory detection and
 * DeviceScanner reads. A terminal is chosen through the static serial number of an SDK class. A
 * block sets that serial before detection and sets it back to null after, so later blocks don't
 * find that terminal. Pokaz and Skanuj follow one order: attach a handler, enable, deliver a
 * barcode, disable, deliver it again.
 */
using System;
using System.Runtime.InteropServices;
using System.Threading;
using Lorrerio.DeviceInfo;
using Velrara.API;

namespace Example
{
    /// <summary>
    /// Uses 001 (decoder parameters, a decoder read, terminal information), 006 (terminal
    /// detection, its scanner, battery and OS) and 003 (DeviceScanner) as the terminal programs
    /// do. The terminal itself is played by the stand-ins in stubs/: the SDKs' serial numbers and
    /// Deliver calls, the native DLLs' DecodeStandInDeliver and DeviceStandInSetSerialNumber.
    /// </summary>
    static class Program
    {
        [DllImport("decodeApi.dll")]
        static extern int DecodeStandInDeliver(int device, string text, int codeId);

        [DllImport("deviceapi.dll")]
        static extern void DeviceStandInSetSerialNumber(string serialNumber);

        static void Main()
        {
            Console.WriteLine("001 decoder parameters:");
            // Arguments are evaluated left to right, so the set call runs before the read back and
            // the printed value is the one after setting.
            Console.WriteLine("  set CODE39_ENABLE 1: {0}, read back {1}", Param.SetCode39Enable(1), Param.GetCode39Enable());
            // RestoreParameters runs before GetCode39Enable, so the second value shows what the
            // restore left behind.
            Console.WriteLine("  restore: {0}, read back {1}", Param.RestoreParameters(), Param.GetCode39Enable());
            Console.WriteLine("  set and commit: {0} {1}, read back {2}", Param.SetCode39Enable(1), Param.CommitParameters(), Param.GetCode39Enable());
            Console.WriteLine("  set CODE39_MIN_LENGTH 300: {0} (limits {1})", Param.SetCode39MinLength(300), Granice(Param.CODE39_MIN_LENGTH));

            Console.WriteLine("001 decoder read:");
            using (DecodeHandle dcd = new DecodeHandle(DecodeDeviceCap.Exists | DecodeDeviceCap.Barcode))
            {
                Console.WriteLine("  opened {0} ({1})", dcd.GetFriendlyName(), dcd.GetDeviceCaps());
                DecodeEvent odczyt = new DecodeEvent(dcd, DecodeRequest.PostRecurring);
                odczyt.Scanned += (s, e) =>
                {
                    // kod needs a value before it can be passed by ref. ReadString is evaluated
                    // before kod is read as the next argument, so the printed code is whatever
                    // ReadString left in it.
                    CodeId kod = CodeId.NoData;
                    Console.WriteLine("  Scanned: {0} ({1})", dcd.ReadString(e.RequestID, ref kod), kod);
                };
                // The first pause leaves time for the listener to start before the barcode is
                // delivered. The second leaves time for the Scanned handler to run before the
                // listener is stopped.
                Thread.Sleep(200);
                DecodeStandInDeliver(1, "5901234123457", (int)CodeId.EAN13);
                Thread.Sleep(200);
                // The listener is stopped and the event disposed while dcd is still open. The
                // using block disposes dcd only after both.
                odczyt.StopScanListener();
                odczyt.Dispose();
            }

            Console.WriteLine("001 terminal:");
            Velrara.API.Device.BatteryInfo bateria;
            Velrara.API.Device.GetBatteryInfo(out bateria);
            // TrimEnd('\0') cuts trailing NUL characters from Manufacturer, so only its text is
            // printed.
            Console.WriteLine("  serial {0}, model {1}, firmware {2}, battery {3} mAh by {4}", Velrara.API.Device.GetSerialNumber(),
                Velrara.API.Device.GetModel(), Velrara.API.Device.GetFirmwareVersion(), bateria.Capacity, bateria.Manufacturer.TrimEnd('\0'));

            Console.WriteLine("006 on the Velrara terminal of the native stand-ins:");
            // Full names pick between the Device classes of Lorrerio.DeviceInfo and Velrara.API,
            // both of which are imported.
            Lorrerio.DeviceInfo.Device wykryte = DeviceFactory.Create();
            Console.WriteLine("  battery {0} %, OS {1}", wykryte.Battery.Value(), wykryte.OperationSystem());
            Pokaz(wykryte, null);

            Console.WriteLine("006 with no terminal SDK answering:");
            DeviceStandInSetSerialNumber("");
            Pokaz(DeviceFactory.Create(), null);

            Console.WriteLine("006 on a Velrara terminal (velrara SDK):");
            velrara.device.Device.SerialNumber = "VL100200";
            Pokaz(DeviceFactory.Create(), () => velrara.datacapture.Laser.Deliver("5901234123457\r\n", "EAN13"));
            velrara.device.Device.SerialNumber = null;

            Console.WriteLine("006 on a Honeywell terminal:");
            Honeywell.PDTDevice.UtilMethods.SerialNumber = "HW7700";
            // DecodeControl.Deliver raises its event only for controls that are connected, Enabled
            // and have a handler.
            Pokaz(DeviceFactory.Create(), () => Honeywell.DataCollection.WinCE.Decoding.DecodeControl.Deliver("4006381333931", "d"));
            Honeywell.PDTDevice.UtilMethods.SerialNumber = null;

            Console.WriteLine("003 DeviceScanner:");
            Skanuj(Device.DeviceType.Velrara, () => velrara.datacapture.Laser.Deliver("5901234123457", "EAN13"));
            Symbol.ResourceCoordination.TerminalInfo.SerialNumber = "MO100300";
            Skanuj(Device.DeviceType.Motorola, () => Symbol.Barcode.Reader.Deliver("978020137962", "EAN13"));
            Symbol.ResourceCoordination.TerminalInfo.SerialNumber = null;
            Skanuj(Device.DeviceType.HoneywellWEH, () => HandHeldProducts.Embedded.Decoding.DecodeAssembly.Deliver("12345670", "D"));
        }

        /// <summary>
        /// Passes a one-element array whose index names the parameter. The min and max that
        /// GetParamLimits leaves in that element are returned as "min..max".
        /// </summary>
        static string Granice(int indeks)
        {
            DecodeParamLimit[] granice = { new DecodeParamLimit { index = indeks } };
            Decode.GetParamLimits(granice);
            return granice[0].min + ".." + granice[0].max;
        }

        static void Pokaz(Lorrerio.DeviceInfo.Device device, Action skan)
        {
            Console.WriteLine("  type {0}, serial number '{1}'", device.Type, device.SerialNumber());
            // With no scan action, only the type and serial number are printed, and the scanner is
            // never initialized.
            if (skan == null)
                return;
            device.Scanner.GoodReadEvent += (barcode, type) => Console.WriteLine("  GoodReadEvent: {0} ({1})", barcode, type);
            device.Scanner.Initialize();
            device.Scanner.Enable();
            skan();
            device.Scanner.Disable();
            // The second delivery comes after Disable, and the next message prints either way. A
            // GoodReadEvent line just before that message therefore means a read was reported
            // while disabled.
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
