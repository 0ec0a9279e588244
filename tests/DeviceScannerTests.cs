/*
 * Drives DeviceScanner directly for each supported DeviceType and checks that reads reach
 * ReadScannerEvent only between subscribing and DisableSkaner. It also covers two cases where a
 * scanner ends up reading nothing: a Motorola scanner with no Symbol reader present, and a type
 * with no driver at all. Dispose resets the simulated terminals after each test so that no SDK
 * keeps answering.
 */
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
            // The second argument, true, leaves the scanner enabled straight after construction,
            // as the IsEnabled check below shows.
            DeviceScanner scanner = new DeviceScanner(typ, true);
            // A scan before anyone subscribes goes nowhere.
            skan("111");
            scanner.ReadScannerEvent += (barcode, type) => odczyty.Add(barcode);
            Assert.True(scanner.IsEnabled);

            skan("5901234123457");
            skan("4006381333931");
            scanner.DisableSkaner();
            skan("111");
            scanner.Dispose();

            // The 111 scans made before subscribing and after DisableSkaner are both missing from
            // the list.
            Assert.Equal(new[] { "5901234123457", "4006381333931" }, odczyty);

            // The driver wrapper alone, with no subscriber, is released too.
            ((IDisposable)Activator.CreateInstance(typeof(DeviceScanner).Assembly.GetType("Device.Scanner." + typ + "Device"))).Dispose();
        }

        [Fact]
        public void MotorolaBezCzytnikaNieCzyta()
        {
            // No Symbol terminal: enabling the reader fails, and the scanner reads nothing.
            Terminal.Brak();
            DeviceScanner scanner = null;
            // Dialogi runs the constructor, closes any window it opens and returns their type
            // names; none appears, so the failed enable shows no message.
            Assert.Empty(Terminal005.Dialogi(() => scanner = new DeviceScanner(DeviceType.Motorola, true), f => f.Close()));
            List<string> odczyty = new List<string>();
            scanner.ReadScannerEvent += (barcode, type) => odczyty.Add(barcode);
            // A read pushed straight through the Symbol reader must still not reach the
            // subscriber.
            Symbol.Barcode.Reader.Deliver("1", "EAN13");
            scanner.Dispose();
            Assert.Empty(odczyty);
        }

        [Fact]
        public void TypBezSterownikaNieCzyta()
        {
            // Cipherlab has no driver wrapper, so neither the Velrara laser nor the Symbol reader
            // below is hooked up to this scanner.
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
