/*
 * Checks that DeviceFactory.Create picks the device type from whichever simulated terminal SDK
 * answers. It also checks that the scanner of the resulting Device delivers reads only while it is
 * enabled. Terminal.Ustaw makes one SDK answer and returns the delegate that feeds it a scan,
 * while Terminal.Brak leaves none answering. Dispose calls Brak after every test so that the
 * static SDK state set by one test does not carry into the next.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using Lorrerio.DeviceInfo;
using Xunit;

namespace Tests
{
    public class DeviceInfoTests : IDisposable
    {
        public void Dispose()
        {
            Terminal.Brak();
        }

        [Fact]
        public void BezSdkZostajeKartaSieciowaAlboEmptyDevice()
        {
            Terminal.Brak();
            Lorrerio.DeviceInfo.Device device = DeviceFactory.Create();

            // With no SDK answering, only the machine's network card can: else the fallback.
            Assert.Contains(device.Type, new[] { DeviceType.Noname, DeviceType.Unknown });
            // Only the fallback device is held to an empty serial number.
            if (device.Type == DeviceType.Unknown)
                Assert.Equal("", device.SerialNumber());
            Assert.False(device.Scanner.IsEnabled);
        }

        [Fact]
        public void KolejnoscWykrywania()
        {
            Terminal.Ustaw("Honeywell");
            velrara.device.Device.SerialNumber = "VL9";
            // Both the Velrara and the Honeywell SDKs answer here and Velrara wins, so it is
            // probed before the plain Honeywell one.
            Assert.Equal(DeviceType.Velrara, DeviceFactory.Create().Type);

            // The HSM SDK counts only on a 60S model.
            HSM.Embedded.Utility.UtilMethods.ModelNumber = "70";
            HSM.Embedded.Utility.UtilMethods.SerialNumber = "HS9";
            // With model 70 the HSM serial HS9 is ignored, and the Velrara serial still comes
            // through.
            Assert.Equal("VL9", DeviceFactory.Create().SerialNumber());
            HSM.Embedded.Utility.UtilMethods.ModelNumber = "60S";
            // Once the model is 60S, the HSM SDK outranks Velrara.
            Assert.Equal(DeviceType.Honeywell60S, DeviceFactory.Create().Type);
        }

        [Fact]
        public void IdentyfikatorKartyZAdresuMac()
        {
            Type adapter = typeof(DeviceFactory).Assembly.GetType("Lorrerio.DeviceInfo.Info.AdapterDevice");
            object device = Activator.CreateInstance(adapter, true);
            // AdapterDevice is reached through reflection by its full name, and GetId is private,
            // so the call needs nonpublic instance binding flags.
            MethodInfo getId = adapter.GetMethod("GetId", BindingFlags.NonPublic | BindingFlags.Instance);

            // (0+3)*0.2 skipped for zero bytes: 1 -> (int)(1*10*0.2)=2 -> (int)(2*258*0.2)=103 -> *131977
            Assert.Equal((103L * 131977).ToString(), getId.Invoke(device, new object[] { new byte[] { 0, 7, 0, 255 } }));
        }

        [Theory]
        [InlineData("Velrara")]
        [InlineData("Motorola")]
        [InlineData("Honeywell")]
        [InlineData("HoneywellWEH")]
        [InlineData("Honeywell60S")]
        public void SkanPrzezScanner006(string typ)
        {
            Action<string> skan = Terminal.Ustaw(typ);
            Lorrerio.DeviceInfo.Device device = DeviceFactory.Create();
            // The InlineData strings double as DeviceType names, so each simulated SDK must map to
            // the enum member of the same name.
            Assert.Equal(typ, device.Type.ToString());

            List<string> odczyty = new List<string>();
            device.Scanner.GoodReadEvent += (barcode, type) => odczyty.Add(barcode + "/" + type);
            device.Scanner.Initialize();
            device.Scanner.Enable();
            skan("5901234123457");
            skan("4006381333931");
            device.Scanner.Disable();
            skan("111");
            device.Scanner.Dispose();

            // The read made after Disable is dropped, so only the two earlier reads are listed,
            // each reported as EAN13.
            Assert.Equal(new[] { "5901234123457/EAN13", "4006381333931/EAN13" }, odczyty);
        }
    }
}
