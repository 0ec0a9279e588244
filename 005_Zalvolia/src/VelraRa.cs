/*
 * Configures a Velrara scanner through velrara.pdc setup objects. VelraraTweak turns on EAN-13 and
 * EAN-8 check digit transmission, sets a carriage return and line feed postamble, and keeps
 * scanning enabled. It also sends scans as keyboard input, then enables the scanner and saves.
 * BeeperONOFF writes one of two beeper profiles and saves. Each method creates its own setup
 * object, so the methods share no state, and each one swallows any exception.
 */
using System;


namespace Zalvolia
{
	public class VelraRa
	{
		/// <summary>
		/// Parameter codes and values passed to the Velrara PDC setup calls below.
		/// </summary>
		public const int SCAN_PARAM_BEEPER_DURATION			= 0x04000002;
		public const int SCAN_PARAM_BEEPER_FREQUENCY		= 0x04000003;
		public const int SCAN_PARAM_KEYBOARD_EMULATION		= 0x04000007;
		public const int SCAN_PARAM_SCAN_ALWAYS_ENABLED		= 0x04000009;
		public const int SCAN_PARAM_BEEPER_TYPE				= 0x0400000A;
		public const int SCAN_PARAM_GOOD_READ_SOUND_FILE    = 0x04000100;

		public const int SCAN_PARAM_DISABLE = 0;
		public const int SCAN_PARAM_ENABLE = 1;
		public const int SCAN_PARAM_KBD_EMUL_BY_CLIPBOARD = 2;
		public const int SCAN_PARAM_BPR_DUAL_TONE = 0;
		public const int SCAN_PARAM_BPR_MONO_TONE = 1;

		public const int BCD_PARAM_POSTAMBLE_STRING                 = 0x00000001;
		public const int BCD_PARAM_EAN_8_CHECK_DIGIT_TRANSMISSION   = 0x00000055;
		public const int BCD_PARAM_EAN_13_CHECK_DIGIT_TRANSMISSION  = 0x00000059;

		public const int BCD_PARAM_DISABLE = 0;
		public const int BCD_PARAM_ENABLE = 1;

		/// <summary>
		/// Disposing only suppresses finalization, since the class has no fields of its own to
		/// release.
		/// </summary>
		public void Dispose()
		{
			Dispose(true);
		}

		protected virtual void Dispose(bool disposing)
		{
			if ( disposing )
				GC.SuppressFinalize(this);
		}

        /// <summary>
        /// All parameters are set before scanEnable and save are called, and the method returns 1
        /// whether or not any of these calls threw.
        /// </summary>
        public int VelraraTweak()
        {
            try
            {
                velrara.pdc.DLScannerSetup velraraScannerSetup = new velrara.pdc.DLScannerSetup();
                velrara.pdc.DLScanner velraraScanner = new velrara.pdc.DLScanner();

                velraraScannerSetup.setParameter(VelraRa.BCD_PARAM_EAN_13_CHECK_DIGIT_TRANSMISSION, VelraRa.BCD_PARAM_ENABLE);
                velraraScannerSetup.setParameter(VelraRa.BCD_PARAM_EAN_8_CHECK_DIGIT_TRANSMISSION, VelraRa.BCD_PARAM_ENABLE);
                velraraScannerSetup.setParameterString(VelraRa.BCD_PARAM_POSTAMBLE_STRING, "\r\n");
                velraraScannerSetup.setParameter(VelraRa.SCAN_PARAM_SCAN_ALWAYS_ENABLED, VelraRa.SCAN_PARAM_ENABLE);
                velraraScannerSetup.setParameter(VelraRa.SCAN_PARAM_KEYBOARD_EMULATION, VelraRa.SCAN_PARAM_ENABLE);
                velraraScanner.scanEnable();
                velraraScannerSetup.save();
                velraraScanner.Dispose();
            }
            catch { }

            return (1);
        }

        public void BeeperONOFF(bool set_my_waves)
        {
            try
            {
                velrara.pdc.DLScannerSetup velraraScannerSetup = new velrara.pdc.DLScannerSetup();
                // True sets beeper duration 0 with a mono tone, while false sets duration 20 with
                // a dual tone at frequency 2000.
                if (set_my_waves)
                {
                    velraraScannerSetup.setParameter(VelraRa.SCAN_PARAM_BEEPER_DURATION, 0);
                    velraraScannerSetup.setParameter(VelraRa.SCAN_PARAM_BEEPER_TYPE, VelraRa.SCAN_PARAM_BPR_MONO_TONE);
                }
                else
                {
                    velraraScannerSetup.setParameter(VelraRa.SCAN_PARAM_BEEPER_DURATION, 20);
                    velraraScannerSetup.setParameter(VelraRa.SCAN_PARAM_BEEPER_TYPE, VelraRa.SCAN_PARAM_BPR_DUAL_TONE);
                    velraraScannerSetup.setParameter(VelraRa.SCAN_PARAM_BEEPER_FREQUENCY, 2000);
                }
                // Save runs after either branch, so one call writes one whole profile.
                velraraScannerSetup.save();
            }
            catch { }
        }
	}
}
