using System;
using System.Collections.Generic;
using Device;
using Xunit;

namespace Tests
{
    public class DeviceScannerTests : IDisposable
    {
        public void Dispose()
        {
            Terminal.Brak();
        }

        [Theory]
        [InlineData(DeviceType.Velrara)]
        [InlineData(DeviceType.Motorola)]
        [InlineData(DeviceType.Honeywell)]
        [InlineData(DeviceType.HoneywellWEH)]
        [InlineData(DeviceType.Honeywell60S)]
        public void SkanPrzezDeviceScanner(DeviceType typ)
        {
            Action<string> skan = Terminal.Ustaw(typ.ToString());
            List<string> odczyty = new List<string>();
            DeviceScanner scanner = new DeviceScanner(typ, true);
            scanner.ReadScannerEvent += (barcode, type) => odczyty.Add(barcode);
            Assert.True(scanner.IsEnabled);

            skan("5901234123457");
            skan("4006381333931");
            scanner.DisableSkaner();
            skan("111");
            scanner.Dispose();

            Assert.Equal(new[] { "5901234123457", "4006381333931" }, odczyty);
        }

        [Fact]
        public void TypBezSterownikaNieCzyta()
        {
            DeviceScanner scanner = new DeviceScanner(DeviceType.Cipherlab, true);
            List<string> odczyty = new List<string>();
            scanner.ReadScannerEvent += (barcode, type) => odczyty.Add(barcode);
            velrara.datacapture.Laser.Deliver("1", "EAN13");
            Symbol.Barcode.Reader.Deliver("1", "EAN13");
            scanner.Dispose();
            Assert.Empty(odczyty);
        }
    }
}
