using System;
using System.Runtime.InteropServices;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>
    /// Which terminal the SDK stand-ins play: the serial of one SDK, the others absent.
    /// </summary>
    static class Terminal
    {
        /// <summary>
        /// The native device stand-in's serial number ("": no Velrara terminal).
        /// </summary>
        [DllImport("deviceapi.dll")]
        public static extern void DeviceStandInSetSerialNumber(string serialNumber);

        /// <summary>
        /// The native decoder stand-in's scan of one label on DCDn:.
        /// </summary>
        [DllImport("decodeApi.dll")]
        public static extern int DecodeStandInDeliver(int device, string text, int codeId);

        public static void Brak()
        {
            DeviceStandInSetSerialNumber("");
            velrara.device.Device.SerialNumber = null;
            Honeywell.PDTDevice.UtilMethods.SerialNumber = null;
            HSM.Embedded.Utility.UtilMethods.ModelNumber = null;
            HSM.Embedded.Utility.UtilMethods.SerialNumber = null;
            HandHeldProducts.Embedded.Utility.UtilMethods.SerialNumber = null;
            Symbol.ResourceCoordination.TerminalInfo.SerialNumber = null;
            Cipherlab.SystemAPI.Member.SerialNumber = null;
            Opticon.Sysctl.SystemInfo.Serial = null;
        }

        /// <summary>
        /// Plays the terminal of that type and returns its one scan.
        /// </summary>
        public static Action<string> Ustaw(string typ)
        {
            Brak();
            switch (typ)
            {
                case "Velrara":
                    velrara.device.Device.SerialNumber = "VL1";
                    return b => velrara.datacapture.Laser.Deliver(b + "\r\n", "EAN13");
                case "Motorola":
                    Symbol.ResourceCoordination.TerminalInfo.SerialNumber = "MO1";
                    return b => Symbol.Barcode.Reader.Deliver(b + "\r\n", "EAN13");
                case "Honeywell":
                    Honeywell.PDTDevice.UtilMethods.SerialNumber = "HW1";
                    return b => Honeywell.DataCollection.WinCE.Decoding.DecodeControl.Deliver(b + "\r\n", "EAN13");
                case "HoneywellWEH":
                    HandHeldProducts.Embedded.Utility.UtilMethods.SerialNumber = "HH1";
                    return b => HandHeldProducts.Embedded.Decoding.DecodeAssembly.Deliver(b + "\r\n", "EAN13");
                case "Honeywell60S":
                    HSM.Embedded.Utility.UtilMethods.ModelNumber = "60s";
                    HSM.Embedded.Utility.UtilMethods.SerialNumber = "HS1";
                    return b => HSM.Embedded.Decoding.DecodeAssembly.Deliver(b + "\r\n", "EAN13");
            }
            throw new ArgumentException(typ);
        }
    }
}
