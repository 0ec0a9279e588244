/*
 * Checks the project's wrappers over the terminal's native decoder and device libraries, and the
 * device detection and licence check built on them. The constructor clears every SDK serial with
 * Terminal.Brak and then gives the native device library the one serial that the detection and
 * licence tests expect. Dispose clears it again, so the next test class starts with no terminal.
 * These values are static and shared, so the tests rely on the assembly-wide attribute that runs
 * tests one at a time.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using Lorrerio.DeviceInfo;
using Velrara.API;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The project's calls into the terminal's native DLLs, on the stand-in of stubs/Terminal.
    /// </summary>
    public class NatywneTests : IDisposable
    {
        public NatywneTests()
        {
            // Clearing first makes the native serial the only one set, so detection can find no
            // other SDK's terminal.
            Terminal.Brak();
            Terminal.DeviceStandInSetSerialNumber("VLR7000123456");
        }

        public void Dispose()
        {
            // Leaves no serial behind for the SQL and transmission tests, which run after this
            // class in the same process.
            Terminal.Brak();
        }

        [Fact]
        public void ParametryDekoderaGraniceZatwierdzenieIPrzywrocenie()
        {
            // Set and get cover the same parameter, so the read shows the set value before any
            // commit.
            Assert.True(Param.SetCode39Enable(1));
            Assert.Equal(1, Param.GetCode39Enable());
            // A restore without a commit drops the change, so Code 39 goes back to 0.
            Assert.True(Param.RestoreParameters());
            Assert.Equal(0, Param.GetCode39Enable());
            Assert.True(Param.SetCode39MinLength(12));
            // The commit makes 12 the stored value, so the restore that follows keeps it.
            Assert.True(Param.CommitParameters());
            Assert.True(Param.RestoreParameters());
            Assert.Equal(12, Param.GetCode39MinLength());

            // The enable flag takes only 0 or 1, so 2 is refused.
            Assert.False(Param.SetCode39Enable(2));
            // The decoder refuses this parameter index.
            Assert.False(Decode.SetParam(0x7777, 1));
            // GetParamLimits fills in the limits of each entry whose index is set, so only index
            // has to be given here.
            DecodeParamLimit[] granice = { new DecodeParamLimit { index = Param.CODE39_MIN_LENGTH } };
            Assert.True(Decode.GetParamLimits(granice));
            Assert.Equal(255, granice[0].max);
            // 256 is one past the limit of 255 read above, so TestParams returns ParamMax, cast
            // unchecked to int to match its return type.
            Assert.Equal(unchecked((int)DecodeErrorCode.ParamMax), Decode.TestParams(new[] { new DecodeParam { index = Param.CODE39_MIN_LENGTH, val = 256 } }));
            // 255, the limit itself, passes with result 0.
            Assert.Equal(0L, Decode.TestParams(new[] { new DecodeParam { index = Param.CODE39_MIN_LENGTH, val = 255 } }));
        }

        [Fact]
        public void OdczytDekoderaPrzezZdarzenieIPonownyStart()
        {
            // Opens decoder 1 by number and closes it at the end of the block, so the
            // exclusive-open test can open it again.
            using (DecodeHandle dcd = new DecodeHandle(1))
            {
                Assert.Equal("Barcode Decoder", dcd.GetFriendlyName());
                List<string> odczyty = new List<string>();
                // PostRecurring keeps the listener posted after each scan; the second delivery
                // below works only after StartScanListener.
                DecodeEvent odczyt = new DecodeEvent(dcd, DecodeRequest.PostRecurring);
                odczyt.Scanned += (s, e) =>
                {
                    CodeId kod = CodeId.NoData;
                    // ReadString gets the label for the event's request id and sets kod to its
                    // symbology, giving entries such as "12345670/EAN8".
                    lock (odczyty) odczyty.Add(dcd.ReadString(e.RequestID, ref kod) + "/" + kod);
                };
                // A delivery is retried until it returns more than 0, because the listener may not
                // be posted yet when the first try runs.
                Czekaj(() => Terminal.DecodeStandInDeliver(1, "5901234123457", (int)CodeId.EAN13) > 0, "posted");
                Czekaj(() => { lock (odczyty) return odczyty.Count == 1; }, "read");
                // Stopping and starting again checks that a restarted listener still gets the next
                // scan.
                odczyt.StopScanListener();
                Assert.True(odczyt.StartScanListener());
                Czekaj(() => Terminal.DecodeStandInDeliver(1, "12345670", (int)CodeId.EAN8) > 0, "posted again");
                Czekaj(() => { lock (odczyty) return odczyty.Count == 2; }, "read again");
                odczyt.StopScanListener();
                odczyt.Dispose();
                // The order of the entries is the order of delivery, as each event adds one entry
                // under the lock.
                Assert.Equal(new[] { "5901234123457/EAN13", "12345670/EAN8" }, odczyty);

                // Disposed before its listener has run: nothing stays posted or listening.
                DecodeEvent zwolniony = new DecodeEvent(dcd, DecodeRequest.PostRecurring);
                zwolniony.Dispose();
                Assert.False(zwolniony.IsListening);
                Assert.Equal(0, Terminal.DecodeStandInDeliver(1, "12345670", (int)CodeId.EAN8));
            }
        }

        [Fact]
        public void DekoderWybranyPoMozliwosciach()
        {
            // A capability rather than a number picks the decoder; the MSR capability gives the
            // decoder named "MSR Decoder".
            using (DecodeHandle dcd = new DecodeHandle(DecodeDeviceCap.Msr))
                Assert.Equal("MSR Decoder", dcd.GetFriendlyName());
            // No decoder has the RFID capability, so the constructor throws.
            Assert.Throws<DecodeException>(() => new DecodeHandle(DecodeDeviceCap.Rfid));
            // The decoder is opened exclusively: a second open fails.
            using (DecodeHandle dcd = new DecodeHandle(1))
            {
                Assert.Throws<DecodeException>(() => new DecodeHandle(1));
                // The barcode capability leads to the decoder that is already open, so this open
                // fails as well.
                Assert.Throws<DecodeException>(() => new DecodeHandle(DecodeDeviceCap.Barcode));
            }
        }

        /// <summary>
        /// Waits up to 5 s for warunek, evaluated once a try (it may deliver a label).
        /// </summary>
        private static void Czekaj(Func<bool> warunek, string co)
        {
            // Holds the result of the last call, so a condition that turns true on the last try
            // still passes.
            bool spelniony = false;
            // At most 100 calls, each failed one followed by 50 ms of sleep, which gives about 5
            // s; once i reaches 100 the condition is not called again.
            for (int i = 0; i < 100 && !(spelniony = warunek()); i++)
                Thread.Sleep(50);
            // co names the step in the failure message, such as "posted again".
            Assert.True(spelniony, co);
        }

        [Fact]
        public void InformacjeOTerminalu()
        {
            // The serial comes from the constructor's DeviceStandInSetSerialNumber call.
            Assert.Equal("VLR7000123456", Velrara.API.Device.GetSerialNumber());
            Assert.Equal("FW 2.04.0117", Velrara.API.Device.GetFirmwareVersion());
            Velrara.API.Device.DLVersionInfo[] wersje = Velrara.API.Device.GetReportedVersionsInfo();
            Assert.Equal("Bootloader", wersje[1].Name);
            Assert.Equal("BL 1.10", wersje[1].Version);
            Velrara.API.Device.BatteryInfo bateria;
            // The battery structure is filled through an out parameter, and the call reports
            // success.
            Assert.True(Velrara.API.Device.GetBatteryInfo(out bateria));
            Assert.Equal(2200u, bateria.Capacity);
            // The manufacturer string is padded with NUL characters, which are trimmed before the
            // comparison.
            Assert.Equal("Velrara", bateria.Manufacturer.TrimEnd('\0'));
            // Raw numbers cast to the enums show that each setter and its getter go through the
            // same value.
            Assert.True(Velrara.API.Device.KeybdSetMultitapDelay((Velrara.API.Device.KbdMultitapDelay)3));
            Assert.Equal(3, (int)Velrara.API.Device.KeybdGetMultitapDelay());
            Velrara.API.Device.DisplaySetBkltBrightness((Velrara.API.Device.DisplayBrightness)1);
            Assert.Equal(1, (int)Velrara.API.Device.DisplayGetBkltBrightness());

            // Adds a serial pairing for this address on port 5.
            Assert.True(Velrara.API.Device.BtCreateSerialPairing("00112233AABB".ToCharArray(), 5));
            int ile = Velrara.API.Device.BtGetPairingCount();
            // Reads the table for the current count; the pairing just added is the last entry, at
            // index ile - 1.
            Velrara.API.Device.BTPair pary = Velrara.API.Device.BtGetPairingInfo(ile);
            Assert.Equal("00112233AABB", pary.AddrStr[ile - 1].TrimEnd('\0'));
            Assert.Equal(5, pary.PortIndex[ile - 1]);
            Assert.True(Velrara.API.Device.BtClearSerialPairing("00112233AABB".ToCharArray()));
            // Clearing by address removes exactly one pairing.
            Assert.Equal(ile - 1, Velrara.API.Device.BtGetPairingCount());
        }

        [Fact]
        public void Wykrycie006NumerBateriaISystem()
        {
            // The factory detects the terminal from the serial the constructor set, so the result
            // has the Velrara type.
            Lorrerio.DeviceInfo.Device device = DeviceFactory.Create();
            Assert.Equal(DeviceType.Velrara, device.Type);
            Assert.Equal("VLR7000123456", device.SerialNumber());
            // The battery level of 85 is what the native library reports.
            Assert.Equal(85, device.Battery.Value());
            Assert.Equal(Lorrerio.DeviceInfo.Info.System.OperationSystem.WindowsMobile, device.OperationSystem());
        }

        [Fact]
        public void LicencjaZNumeremZArgoxBezKoduToDemo()
        {
            // The Urzadzenia device class reads the same native serial as the detection does.
            string numer = new Zalvolia.Urzadzenia.Argox().GetSerialNumber();
            Assert.Equal("VLR7000123456", numer);
            // The serial alone is in demo mode, both with an empty code and with the code "12345".
            Assert.True(new Zalvolia.Common().CheckDemo(numer, ""));
            Assert.True(new Zalvolia.Common().CheckDemo(numer, "12345"));
        }
    }
}
