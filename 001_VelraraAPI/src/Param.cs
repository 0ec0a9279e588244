/*
 * Maps named integer parameter IDs to calls on Decode. Every getter passes one ID to
 * Decode.GetParam and returns its int unchanged. Every setter passes one ID plus the caller's int
 * to Decode.SetParam and returns its bool. The IDs are grouped by high byte: 0x00 for the
 * unlabelled first block, 0x01 through 0x0D for the barcode, magnetic stripe, OCR and RFID
 * families, and 0xFF for miscellaneous settings and commands. The class holds no state beyond
 * those IDs. A few setters send a fixed 0 as a command, and the MinMax setters send a minimum then
 * a maximum in one call, differing in whether the second call depends on the first.
 */
namespace Velrara.API
{
    /// <summary>
    /// Only static members are declared, so callers use the class name directly. The ID fields are
    /// public static int rather than const or readonly, so any code can reassign one. Every wrapper
    /// reads its field at call time, so a reassignment redirects all later gets and sets made
    /// through that wrapper. Because the fields aren't constants, they can't appear in switch case
    /// labels or attribute arguments.
    /// </summary>
    public sealed class Param
    {
        /// <summary>
        /// IDs in this first block all have a high byte of 0. Values 0 to 17 name enables, modes
        /// and other switches, and 32 to 43 (0x20 to 0x2B) name counts, tones, durations, times,
        /// characters and brightness. The same split at 0x20 recurs as the low byte in every later
        /// hex block: switches and levels sit below 0x20 and numeric settings at or above it. The
        /// only exception is the 0xFF39 to 0xFF3F command IDs.
        /// </summary>
        public static int LONG_RANGE_INPUT_MODE = 0;
        public static int LONG_RANGE_ENABLE_SPOT = 1;
        /// <summary>
        /// Each getter, this one included, hands its field's current value to Decode.GetParam and
        /// returns the int as received. Nothing is cached, compared or checked here, so whatever
        /// value or failure signal Decode.GetParam produces reaches the caller unchanged, and two
        /// calls in a row both go to Decode.
        /// </summary>
        public static int GetLongRangeInputMode()
        {
            return Decode.GetParam(LONG_RANGE_INPUT_MODE);
        }

        /// <summary>
        /// Reads ID 1, the long-range spot switch. This is separate from GREEN_SPOT_ENABLE (17),
        /// which has its own getter and setter further down.
        /// </summary>
        public static int GetLongRangeEnableSpot()
        {
            return Decode.GetParam(LONG_RANGE_ENABLE_SPOT);
        }

        public static int IMAGER_ILLUMINATE_ENABLE = 8;
        public static int GetImagerIlluminateEnable()
        {
            return Decode.GetParam(IMAGER_ILLUMINATE_ENABLE);
        }

        /// <summary>
        /// TARGET_MODE (9) and TARGET_MODE_ENABLE (11) are distinct IDs with distinct getters and
        /// setters. Reading one tells the caller nothing about the other.
        /// </summary>
        public static int TARGET_MODE = 9;
        public static int GetTargetMode()
        {
            return Decode.GetParam(TARGET_MODE);
        }

        /// <summary>
        /// The getter for this ID is GetPicklistEnable, while the matching setter is named
        /// SetPickEnable. Both use ID 10, so a search for the setter by the field's wording won't
        /// find it.
        /// </summary>
        public static int PICKLIST_ENABLE = 10;
        public static int GetPicklistEnable()
        {
            return Decode.GetParam(PICKLIST_ENABLE);
        }

        public static int TARGET_MODE_ENABLE = 11;
        public static int GetTargetModeEnable()
        {
            return Decode.GetParam(TARGET_MODE_ENABLE);
        }

        /// <summary>
        /// The good-read switch (16) and the good-read count, tone and duration (32 to 34) are four
        /// independent IDs. Turning the switch off through SetGoodReadEnable doesn't touch the
        /// other three values in this class.
        /// </summary>
        public static int GOOD_READ_ENABLE = 16;
        public static int GetGoodReadEnable()
        {
            return Decode.GetParam(GOOD_READ_ENABLE);
        }

        public static int GREEN_SPOT_ENABLE = 17;
        public static int GetGreenSpotEnable()
        {
            return Decode.GetParam(GREEN_SPOT_ENABLE);
        }

        /// <summary>
        /// First ID of the numeric range in this block: 32 is 0x20. Count, tone and duration are
        /// separate IDs with no combined setter, unlike the length pairs lower down. A caller
        /// changing several good-read values therefore makes one Decode.SetParam call per value, in
        /// whatever order it chooses.
        /// </summary>
        public static int GOOD_READ_COUNT = 32;
        public static int GetGoodReadCount()
        {
            return Decode.GetParam(GOOD_READ_COUNT);
        }

        public static int GOOD_READ_TONE = 33;
        public static int GetGoodReadTone()
        {
            return Decode.GetParam(GOOD_READ_TONE);
        }

        public static int GOOD_READ_DURATION = 34;
        public static int GetGoodReadDuration()
        {
            return Decode.GetParam(GOOD_READ_DURATION);
        }

        /// <summary>
        /// The long-range spot and release times (35, 36) are in the numeric range. The long-range
        /// input mode and spot switch (0, 1) are in the switch range. All four are read and written
        /// independently.
        /// </summary>
        public static int LONG_RANGE_SPOT_TIME = 35;
        public static int GetLongRangeSpotTime()
        {
            return Decode.GetParam(LONG_RANGE_SPOT_TIME);
        }

        public static int LONG_RANGE_RELEASE_TIME = 36;
        public static int GetLongRangeReleaseTime()
        {
            return Decode.GetParam(LONG_RANGE_RELEASE_TIME);
        }

        public static int SEND_CODE_ID = 37;
        public static int GetSendCodeId()
        {
            return Decode.GetParam(SEND_CODE_ID);
        }

        /// <summary>
        /// Prefix, suffix and separator (38 to 40) are plain ints. Their setters name the argument
        /// ch, but no character handling happens in this class.
        /// </summary>
        public static int LABEL_PREFIX = 38;
        public static int GetLabelPrefix()
        {
            return Decode.GetParam(LABEL_PREFIX);
        }

        public static int LABEL_SUFFIX = 39;
        public static int GetLabelSuffix()
        {
            return Decode.GetParam(LABEL_SUFFIX);
        }

        public static int LABEL_SEPARATOR = 40;
        public static int GetLabelSeparator()
        {
            return Decode.GetParam(LABEL_SEPARATOR);
        }

        /// <summary>
        /// The target timeout and release time (41, 42) are separate from the target mode IDs 9 and
        /// 11. Setting them doesn't change either mode ID here.
        /// </summary>
        public static int TARGET_TIMEOUT = 41;
        public static int GetTargetTimeout()
        {
            return Decode.GetParam(TARGET_TIMEOUT);
        }

        public static int TARGET_RELEASE_TIME = 42;
        public static int GetTargetReleaseTime()
        {
            return Decode.GetParam(TARGET_RELEASE_TIME);
        }

        /// <summary>
        /// Highest ID in the first block, 43 = 0x2B. Brightness has a single ID, so
        /// GetImagerBrightness reads back exactly the ID that SetImagerBrightness writes.
        /// </summary>
        public static int IMAGER_BRIGHTNESS = 43;
        public static int GetImagerBrightness()
        {
            return Decode.GetParam(IMAGER_BRIGHTNESS);
        }

        /// <summary>
        /// Each setter, starting here, passes its field's current value and the caller's int to
        /// Decode.SetParam and returns that bool unchanged. No range check, clamping or conversion
        /// happens in this class. A negative or out-of-range int reaches Decode as given, and the
        /// returned bool is the only result the caller gets back.
        /// </summary>
        public static bool SetLongRangeInputMode(int mode)
        {
            return Decode.SetParam(LONG_RANGE_INPUT_MODE, mode);
        }

        public static bool SetLongRangeEnableSpot(int enable)
        {
            return Decode.SetParam(LONG_RANGE_ENABLE_SPOT, enable);
        }

        public static bool SetImagerIlluminateEnable(int enable)
        {
            return Decode.SetParam(IMAGER_ILLUMINATE_ENABLE, enable);
        }

        /// <summary>
        /// Writes TARGET_MODE (9) even though its argument is named enable. The separate
        /// TARGET_MODE_ENABLE (11) is written only by SetTargetModeEnable, so the two calls are not
        /// interchangeable.
        /// </summary>
        public static bool SetTargetMode(int enable)
        {
            return Decode.SetParam(TARGET_MODE, enable);
        }

        /// <summary>
        /// Writes PICKLIST_ENABLE (10). It is the setter counterpart of GetPicklistEnable despite
        /// the shorter name.
        /// </summary>
        public static bool SetPickEnable(int enable)
        {
            return Decode.SetParam(PICKLIST_ENABLE, enable);
        }

        public static bool SetTargetModeEnable(int enable)
        {
            return Decode.SetParam(TARGET_MODE_ENABLE, enable);
        }

        public static bool SetGoodReadEnable(int enable)
        {
            return Decode.SetParam(GOOD_READ_ENABLE, enable);
        }

        public static bool SetGreenSpotEnable(int enable)
        {
            return Decode.SetParam(GREEN_SPOT_ENABLE, enable);
        }

        /// <summary>
        /// The count is forwarded as given. Zero and negative values are not treated specially here
        /// and go to Decode.SetParam like any other int.
        /// </summary>
        public static bool SetGoodReadCount(int val)
        {
            return Decode.SetParam(GOOD_READ_COUNT, val);
        }

        public static bool SetGoodReadTone(int val)
        {
            return Decode.SetParam(GOOD_READ_TONE, val);
        }

        public static bool SetGoodReadDuration(int val)
        {
            return Decode.SetParam(GOOD_READ_DURATION, val);
        }

        public static bool SetLongRangeSpotTime(int val)
        {
            return Decode.SetParam(LONG_RANGE_SPOT_TIME, val);
        }

        public static bool SetLongRangeReleaseTime(int val)
        {
            return Decode.SetParam(LONG_RANGE_RELEASE_TIME, val);
        }

        public static bool SetSendCodeId(int val)
        {
            return Decode.SetParam(SEND_CODE_ID, val);
        }

        /// <summary>
        /// The int is sent exactly as passed. A C# char converts implicitly to its UTF-16 code, so
        /// SetLabelPrefix('#') sends 35. Any mapping from a string or multi-character prefix to a
        /// single int has to happen in the caller.
        /// </summary>
        public static bool SetLabelPrefix(int ch)
        {
            return Decode.SetParam(LABEL_PREFIX, ch);
        }

        public static bool SetLabelSuffix(int ch)
        {
            return Decode.SetParam(LABEL_SUFFIX, ch);
        }

        /// <summary>
        /// The separator is a third independent ID (40). Setting prefix, suffix and separator takes
        /// three calls, and a false from one doesn't undo the others.
        /// </summary>
        public static bool SetLabelSeparator(int ch)
        {
            return Decode.SetParam(LABEL_SEPARATOR, ch);
        }

        public static bool SetTargetTimeout(int value)
        {
            return Decode.SetParam(TARGET_TIMEOUT, value);
        }

        public static bool SetTargetReleaseTime(int value)
        {
            return Decode.SetParam(TARGET_RELEASE_TIME, value);
        }

        public static bool SetImagerBrightness(int value)
        {
            return Decode.SetParam(IMAGER_BRIGHTNESS, value);
        }

        // Miscellaneous Parameters
        public static int LABEL_PROG_ENABLE = 0xFF00;
        /// <summary>
        /// The 0xFF high byte keeps these miscellaneous IDs clear of every symbology block, which
        /// use high bytes 0x01 to 0x0D. LABEL_PROG_ENABLE at 0xFF00 is 65280 in decimal, well
        /// inside the int range the wrappers pass.
        /// </summary>
        public static int GetLabelProgEnable()
        {
            return Decode.GetParam(LABEL_PROG_ENABLE);
        }

        /// <summary>
        /// 0xFF20 follows the low-byte split: a numeric value at 0x20. SetBeeperVolume names its
        /// argument enable but forwards the volume int unchanged.
        /// </summary>
        public static int BEEPER_VOLUME = 0xFF20;
        public static int GetBeeperVolume()
        {
            return Decode.GetParam(BEEPER_VOLUME);
        }

        public static bool SetLabelProgEnable(int enable)
        {
            return Decode.SetParam(LABEL_PROG_ENABLE, enable);
        }

        public static bool SetBeeperVolume(int enable)
        {
            return Decode.SetParam(BEEPER_VOLUME, enable);
        }

        /// <summary>
        /// DEFAULTS_MINIMUM through EXIT_AND_COMMIT occupy the seven consecutive IDs 0xFF39 to
        /// 0xFF3F. The wrappers below for them are setters only; each takes no argument and sends
        /// 0, so within this class the ID alone distinguishes these calls. No getter reads any of
        /// these IDs.
        /// </summary>
        public static int DEFAULTS_MINIMUM = 0xFF39;
        public static int DEFAULTS_MAXIMUM = 0xFF3A;
        public static int DEFAULTS_FACTORY = 0xFF3B;
        public static int DEFAULTS_REGISTRY = 0xFF3C;
        public static int EXIT_AND_RESTORE = 0xFF3D;
        public static int EXIT_AND_SAVE = 0xFF3E;
        public static int EXIT_AND_COMMIT = 0xFF3F;

        /// <summary>
        /// Sends DEFAULTS_MINIMUM with 0 and returns Decode.SetParam's bool. The maximum, factory
        /// and registry wrappers that follow have the same shape and differ only in the ID sent.
        /// </summary>
        public static bool SetDefaultsMinimum()
        {
            return Decode.SetParam(DEFAULTS_MINIMUM, 0);
        }

        public static bool SetDefaultsMaximum()
        {
            return Decode.SetParam(DEFAULTS_MAXIMUM, 0);
        }

        public static bool SetDefaultsFactory()
        {
            return Decode.SetParam(DEFAULTS_FACTORY, 0);
        }

        public static bool SetDefaultsRegistry()
        {
            return Decode.SetParam(DEFAULTS_REGISTRY, 0);
        }

        /// <summary>
        /// Sends EXIT_AND_RESTORE (0xFF3D) with 0. The setters above each send one value per call;
        /// what a restore does to values sent earlier is up to Decode, since this class keeps no
        /// record of them.
        /// </summary>
        public static bool RestoreParameters()
        {
            return Decode.SetParam(EXIT_AND_RESTORE, 0);
        }

        /// <summary>
        /// Sends EXIT_AND_COMMIT (0xFF3F) with 0. This ID is one above EXIT_AND_SAVE (0xFF3E), so
        /// the two are easy to confuse when reading the raw numbers.
        /// </summary>
        public static bool CommitParameters()
        {
            return Decode.SetParam(EXIT_AND_COMMIT, 0);
        }

        // Code 39 Parameters
        public static int CODE39_ENABLE = 0x0100;
        /// <summary>
        /// Code 39 takes the 0x01 high byte, which it shares with Trioptic (from 0x0108) and
        /// Pharmaceutical Code 39 (from 0x0110). Code 39's switches are 0x0100 to 0x0105 and its
        /// min length, max length, redundancy and user ID are 0x0120 to 0x0123. Trioptic's numeric
        /// IDs follow at 0x0124 and 0x0125, and Pharma 39's user ID at 0x0127, so the three
        /// families interleave in both halves of the range.
        /// </summary>
        public static int CODE39_LEVEL = 0x0101;
        public static int CODE39_ENABLE_CHECK = 0x0102;
        public static int CODE39_SEND_CHECK = 0x0103;
        public static int CODE39_CONCATENATE = 0x0104;
        public static int CODE39_FULL_ASCII = 0x0105;
        public static int CODE39_MIN_LENGTH = 0x0120;
        public static int CODE39_MAX_LENGTH = 0x0121;
        public static int CODE39_REDUNDANCY = 0x0122;
        public static int CODE39_USER_ID = 0x0123;

        /// <summary>
        /// Returns Decode.GetParam's int directly. This class doesn't define which values mean on
        /// or off for an enable, so callers should not treat the result as a bool without knowing
        /// what Decode returns.
        /// </summary>
        public static int GetCode39Enable()
        {
            return Decode.GetParam(CODE39_ENABLE);
        }

        public static int GetCode39Level()
        {
            return Decode.GetParam(CODE39_LEVEL);
        }

        public static int GetCode39EnableCheck()
        {
            return Decode.GetParam(CODE39_ENABLE_CHECK);
        }

        public static int GetCode39SendCheck()
        {
            return Decode.GetParam(CODE39_SEND_CHECK);
        }

        public static int GetCode39Concatenate()
        {
            return Decode.GetParam(CODE39_CONCATENATE);
        }

        public static int GetCode39FullASCII()
        {
            return Decode.GetParam(CODE39_FULL_ASCII);
        }

        /// <summary>
        /// Min and max length are separate IDs (0x0120, 0x0121) read by separate calls. Reading
        /// both with two getters gives two independent results, and nothing here checks that the
        /// minimum is at most the maximum.
        /// </summary>
        public static int GetCode39MinLength()
        {
            return Decode.GetParam(CODE39_MIN_LENGTH);
        }

        public static int GetCode39MaxLength()
        {
            return Decode.GetParam(CODE39_MAX_LENGTH);
        }

        public static int GetCode39Redundancy()
        {
            return Decode.GetParam(CODE39_REDUNDANCY);
        }

        public static int GetCode39UserID()
        {
            return Decode.GetParam(CODE39_USER_ID);
        }

        public static bool SetCode39Enable(int enable)
        {
            return Decode.SetParam(CODE39_ENABLE, enable);
        }

        /// <summary>
        /// Level setters throughout this class name their argument enable, but the int is forwarded
        /// unchanged. A level value other than 0 or 1 passes through as given.
        /// </summary>
        public static bool SetCode39Level(int enable)
        {
            return Decode.SetParam(CODE39_LEVEL, enable);
        }

        public static bool SetCode39EnableCheck(int enable)
        {
            return Decode.SetParam(CODE39_ENABLE_CHECK, enable);
        }

        public static bool SetCode39SendCheck(int enable)
        {
            return Decode.SetParam(CODE39_SEND_CHECK, enable);
        }

        public static bool SetCode39Concatenate(int enable)
        {
            return Decode.SetParam(CODE39_CONCATENATE, enable);
        }

        public static bool SetCode39FullASCII(int enable)
        {
            return Decode.SetParam(CODE39_FULL_ASCII, enable);
        }

        public static bool SetCode39MinLength(int val)
        {
            return Decode.SetParam(CODE39_MIN_LENGTH, val);
        }

        public static bool SetCode39MaxLength(int val)
        {
            return Decode.SetParam(CODE39_MAX_LENGTH, val);
        }

        public static bool SetCode39Redundancy(int val)
        {
            return Decode.SetParam(CODE39_REDUNDANCY, val);
        }

        public static bool SetCode39UserID(int ch)
        {
            return Decode.SetParam(CODE39_USER_ID, ch);
        }

        /// <summary>
        /// Sends the minimum first, then the maximum, joined by the short-circuit &amp;&amp;. If
        /// the minimum call returns false, the maximum call is never made and false is returned;
        /// otherwise the result is the maximum call's bool. A false therefore doesn't say which
        /// half failed. No ordering check is made, so (4, 20) sends 4 then 20, and (20, 4) sends 20
        /// then 4.
        /// </summary>
        public static bool SetCode39MinMaxLength(int min, int max)
        {
            return Decode.SetParam(CODE39_MIN_LENGTH, min) && 
                Decode.SetParam(CODE39_MAX_LENGTH, max);
        }

        // Trioptic Code Parameters
        public static int TRIOPTIC_ENABLE = 0x0108;
        /// <summary>
        /// Trioptic has only enable and level switches plus redundancy and user ID. It has no
        /// length IDs, so it gets no MinMax setter here.
        /// </summary>
        public static int TRIOPTIC_LEVEL = 0x0109;
        public static int TRIOPTIC_REDUNDANCY = 0x0124;
        public static int TRIOPTIC_USER_ID = 0x0125;

        public static int GetTriopticEnable()
        {
            return Decode.GetParam(TRIOPTIC_ENABLE);
        }

        public static int GetTriopticLevel()
        {
            return Decode.GetParam(TRIOPTIC_LEVEL);
        }

        public static int GetTriopticRedundancy()
        {
            return Decode.GetParam(TRIOPTIC_REDUNDANCY);
        }

        public static int GetTriopticUserID()
        {
            return Decode.GetParam(TRIOPTIC_USER_ID);
        }

        public static bool SetTriopticEnable(int enable)
        {
            return Decode.SetParam(TRIOPTIC_ENABLE, enable);
        }

        public static bool SetTriopticLevel(int enable)
        {
            return Decode.SetParam(TRIOPTIC_LEVEL, enable);
        }

        public static bool SetTriopticRedundancy(int val)
        {
            return Decode.SetParam(TRIOPTIC_REDUNDANCY, val);
        }

        /// <summary>
        /// The Trioptic user ID is 0x0125, separate from CODE39_USER_ID (0x0123). Setting one
        /// leaves the other untouched.
        /// </summary>
        public static bool SetTriopticUserID(int ch)
        {
            return Decode.SetParam(TRIOPTIC_USER_ID, ch);
        }

        // Pharmaceutical Code 39 Parameters
        public static int PHARMA39_ENABLE = 0x0110;
        /// <summary>
        /// Pharmaceutical Code 39 has send-check and send-start switches and a user ID. In this
        /// class it has no level, length or redundancy IDs of its own.
        /// </summary>
        public static int PHARMA39_SEND_CHECK = 0x0112;
        public static int PHARMA39_SEND_START = 0x0113;
        public static int PHARMA39_USER_ID = 0x0127;

        public static int GetPharma39Enable()
        {
            return Decode.GetParam(PHARMA39_ENABLE);
        }

        public static int GetPharma39SendCheck()
        {
            return Decode.GetParam(PHARMA39_SEND_CHECK);
        }

        public static int GetPharma39SendStart()
        {
            return Decode.GetParam(PHARMA39_SEND_START);
        }

        public static int GetPharma39UserID()
        {
            return Decode.GetParam(PHARMA39_USER_ID);
        }

        public static bool SetPharma39Enable(int enable)
        {
            return Decode.SetParam(PHARMA39_ENABLE, enable);
        }

        public static bool SetPharma39SendCheck(int enable)
        {
            return Decode.SetParam(PHARMA39_SEND_CHECK, enable);
        }

        public static bool SetPharma39SendStart(int enable)
        {
            return Decode.SetParam(PHARMA39_SEND_START, enable);
        }

        public static bool SetPharma39UserID(int ch)
        {
            return Decode.SetParam(PHARMA39_USER_ID, ch);
        }

        // Standard 2 of 5 Parameters
        public static int S25_ENABLE = 0x0200;
        /// <summary>
        /// Standard, Matrix and Interleaved 2 of 5 share the 0x02 high byte. Their switch slots
        /// start at 0x0200, 0x0208 and 0x0210, and their numeric slots at 0x0220, 0x0224 and
        /// 0x0228, with four numeric IDs per family: min, max, redundancy, user ID.
        /// </summary>
        public static int S25_LEVEL = 0x0201;
        public static int S25_ENABLE_CHECK = 0x0202;
        public static int S25_SEND_CHECK = 0x0203;
        public static int S25_2_BAR_START = 0x0204;
        public static int S25_MIN_LENGTH = 0x0220;
        public static int S25_MAX_LENGTH = 0x0221;
        public static int S25_REDUNDANCY = 0x0222;
        public static int S25_USER_ID = 0x0223;

        public static int GetS25Enable()
        {
            return Decode.GetParam(S25_ENABLE);
        }

        public static int GetS25Level()
        {
            return Decode.GetParam(S25_LEVEL);
        }

        public static int GetS25EnableCheck()
        {
            return Decode.GetParam(S25_ENABLE_CHECK);
        }

        public static int GetS25SendCheck()
        {
            return Decode.GetParam(S25_SEND_CHECK);
        }

        /// <summary>
        /// The name joins S25 with 2BarStart. It reads S25_2_BAR_START, ID 0x0204.
        /// </summary>
        public static int GetS252BarStart()
        {
            return Decode.GetParam(S25_2_BAR_START);
        }

        public static int GetS25MinLength()
        {
            return Decode.GetParam(S25_MIN_LENGTH);
        }

        public static int GetS25MaxLength()
        {
            return Decode.GetParam(S25_MAX_LENGTH);
        }

        public static int GetS25Redundancy()
        {
            return Decode.GetParam(S25_REDUNDANCY);
        }

        public static int GetS25UserID()
        {
            return Decode.GetParam(S25_USER_ID);
        }

        public static bool SetS25Enable(int enable)
        {
            return Decode.SetParam(S25_ENABLE, enable);
        }

        public static bool SetS25Level(int enable)
        {
            return Decode.SetParam(S25_LEVEL, enable);
        }

        public static bool SetS25EnableCheck(int enable)
        {
            return Decode.SetParam(S25_ENABLE_CHECK, enable);
        }

        public static bool SetS25SendCheck(int enable)
        {
            return Decode.SetParam(S25_SEND_CHECK, enable);
        }

        public static bool SetS252BarStart(int enable)
        {
            return Decode.SetParam(S25_2_BAR_START, enable);
        }

        public static bool SetS25MinLength(int val)
        {
            return Decode.SetParam(S25_MIN_LENGTH, val);
        }

        public static bool SetS25MaxLength(int val)
        {
            return Decode.SetParam(S25_MAX_LENGTH, val);
        }

        public static bool SetS25Redundancy(int val)
        {
            return Decode.SetParam(S25_REDUNDANCY, val);
        }

        public static bool SetS25UserID(int ch)
        {
            return Decode.SetParam(S25_USER_ID, ch);
        }

        /// <summary>
        /// Uses &amp;&amp; like the Code 39 pair. If SetS25MinMaxLength(2, 50) gets false for the
        /// minimum, no write to S25_MAX_LENGTH is attempted. If the minimum succeeds and the
        /// maximum fails, the minimum has already been sent and the method still returns false.
        /// </summary>
        public static bool SetS25MinMaxLength(int min, int max)
        {
            return Decode.SetParam(S25_MIN_LENGTH, min) &&
                Decode.SetParam(S25_MAX_LENGTH, max);
        }

        // Matrix 2 of 5 Parameters
        public static int M25_ENABLE = 0x0208;
        /// <summary>
        /// Matrix 2 of 5 has enable, level and check switches at 0x0208 to 0x020B, without the
        /// 2-bar start switch that Standard 2 of 5 has.
        /// </summary>
        public static int M25_LEVEL = 0x0209;
        public static int M25_ENABLE_CHECK = 0x020A;
        public static int M25_SEND_CHECK = 0x020B;
        public static int M25_MIN_LENGTH = 0x0224;
        public static int M25_MAX_LENGTH = 0x0225;
        public static int M25_REDUNDANCY = 0x0226;
        public static int M25_USER_ID = 0x0227;

        public static int GetM25Enable()
        {
            return Decode.GetParam(M25_ENABLE);
        }

        public static int GetM25Level()
        {
            return Decode.GetParam(M25_LEVEL);
        }

        public static int GetM25EnableCheck()
        {
            return Decode.GetParam(M25_ENABLE_CHECK);
        }

        public static int GetM25SendCheck()
        {
            return Decode.GetParam(M25_SEND_CHECK);
        }

        public static int GetM25MinLength()
        {
            return Decode.GetParam(M25_MIN_LENGTH);
        }

        public static int GetM25MaxLength()
        {
            return Decode.GetParam(M25_MAX_LENGTH);
        }

        public static int GetM25Redundancy()
        {
            return Decode.GetParam(M25_REDUNDANCY);
        }

        public static int GetM25UserID()
        {
            return Decode.GetParam(M25_USER_ID);
        }

        public static bool SetM25Enable(int enable)
        {
            return Decode.SetParam(M25_ENABLE, enable);
        }

        public static bool SetM25Level(int enable)
        {
            return Decode.SetParam(M25_LEVEL, enable);
        }

        public static bool SetM25EnableCheck(int enable)
        {
            return Decode.SetParam(M25_ENABLE_CHECK, enable);
        }

        public static bool SetM25SendCheck(int enable)
        {
            return Decode.SetParam(M25_SEND_CHECK, enable);
        }

        public static bool SetM25MinLength(int val)
        {
            return Decode.SetParam(M25_MIN_LENGTH, val);
        }

        public static bool SetM25MaxLength(int val)
        {
            return Decode.SetParam(M25_MAX_LENGTH, val);
        }

        public static bool SetM25Redundancy(int val)
        {
            return Decode.SetParam(M25_REDUNDANCY, val);
        }

        public static bool SetM25UserID(int ch)
        {
            return Decode.SetParam(M25_USER_ID, ch);
        }

        /// <summary>
        /// Always sends a minimum first. A caller wanting to change only the maximum uses
        /// SetM25MaxLength, which leaves M25_MIN_LENGTH alone.
        /// </summary>
        public static bool SetM25MinMaxLength(int min, int max)
        {
            return Decode.SetParam(M25_MIN_LENGTH, min) &&
                Decode.SetParam(M25_MAX_LENGTH, max);
        }

        // Interleaved 2 of 5 Parameters
        public static int I25_ENABLE = 0x0210;
        /// <summary>
        /// Interleaved 2 of 5 adds a case-code switch at 0x0214 beside its enable, level and check
        /// switches. Its numeric IDs start at 0x0228.
        /// </summary>
        public static int I25_LEVEL = 0x0211;
        public static int I25_ENABLE_CHECK = 0x0212;
        public static int I25_SEND_CHECK = 0x0213;
        public static int I25_CASE_CODE = 0x0214;
        public static int I25_MIN_LENGTH = 0x0228;
        public static int I25_MAX_LENGTH = 0x0229;
        public static int I25_REDUNDANCY = 0x022A;
        public static int I25_USER_ID = 0x022B;

        public static int GetI25Enable()
        {
            return Decode.GetParam(I25_ENABLE);
        }

        public static int GetI25Level()
        {
            return Decode.GetParam(I25_LEVEL);
        }

        public static int GetI25EnableCheck()
        {
            return Decode.GetParam(I25_ENABLE_CHECK);
        }

        public static int GetI25SendCheck()
        {
            return Decode.GetParam(I25_SEND_CHECK);
        }

        public static int GetI25CaseCode()
        {
            return Decode.GetParam(I25_CASE_CODE);
        }

        public static int GetI25MinLength()
        {
            return Decode.GetParam(I25_MIN_LENGTH);
        }

        public static int GetI25MaxLength()
        {
            return Decode.GetParam(I25_MAX_LENGTH);
        }

        public static int GetI25Redundancy()
        {
            return Decode.GetParam(I25_REDUNDANCY);
        }

        public static int GetI25UserID()
        {
            return Decode.GetParam(I25_USER_ID);
        }

        public static bool SetI25Enable(int enable)
        {
            return Decode.SetParam(I25_ENABLE, enable);
        }

        public static bool SetI25Level(int enable)
        {
            return Decode.SetParam(I25_LEVEL, enable);
        }

        public static bool SetI25EnableCheck(int enable)
        {
            return Decode.SetParam(I25_ENABLE_CHECK, enable);
        }

        public static bool SetI25SendCheck(int enable)
        {
            return Decode.SetParam(I25_SEND_CHECK, enable);
        }

        public static bool SetI25CaseCode(int enable)
        {
            return Decode.SetParam(I25_CASE_CODE, enable);
        }

        public static bool SetI25MinLength(int val)
        {
            return Decode.SetParam(I25_MIN_LENGTH, val);
        }

        public static bool SetI25MaxLength(int val)
        {
            return Decode.SetParam(I25_MAX_LENGTH, val);
        }

        public static bool SetI25Redundancy(int val)
        {
            return Decode.SetParam(I25_REDUNDANCY, val);
        }

        public static bool SetI25UserID(int ch)
        {
            return Decode.SetParam(I25_USER_ID, ch);
        }

        /// <summary>
        /// Same &amp;&amp; sequence as the other 2 of 5 pairs. SetI25MinMaxLength(6, 30) calls
        /// Decode.SetParam(0x0228, 6), then, only if that returns true, Decode.SetParam(0x0229,
        /// 30).
        /// </summary>
        public static bool SetI25MinMaxLength(int min, int max)
        {
            return Decode.SetParam(I25_MIN_LENGTH, min) &&
                Decode.SetParam(I25_MAX_LENGTH, max);
        }

        // Codabar Parameters
        public static int CODABAR_ENABLE = 0x0300;
        /// <summary>
        /// Codabar alone uses the 0x03 high byte. It has eight switches at 0x0300 to 0x0307
        /// (enable, level, check, send check, concatenate, send start, CLSI, wide gaps) and its
        /// numeric IDs at 0x0320 to 0x0323.
        /// </summary>
        public static int CODABAR_LEVEL = 0x0301;
        public static int CODABAR_ENABLE_CHECK = 0x0302;
        public static int CODABAR_SEND_CHECK = 0x0303;
        public static int CODABAR_CONCATENATE = 0x0304;
        public static int CODABAR_SEND_START = 0x0305;
        public static int CODABAR_CLSI = 0x0306;
        public static int CODABAR_WIDE_GAPS = 0x0307;
        public static int CODABAR_MIN_LENGTH = 0x0320;
        public static int CODABAR_MAX_LENGTH = 0x0321;
        public static int CODABAR_REDUNDANCY = 0x0322;
        public static int CODABAR_USER_ID = 0x0323;

        public static int GetCodabarEnable()
        {
            return Decode.GetParam(CODABAR_ENABLE);
        }

        public static int GetCodabarLevel()
        {
            return Decode.GetParam(CODABAR_LEVEL);
        }

        public static int GetCodabarEnableCheck()
        {
            return Decode.GetParam(CODABAR_ENABLE_CHECK);
        }

        public static int GetCodabarSendCheck()
        {
            return Decode.GetParam(CODABAR_SEND_CHECK);
        }

        public static int GetCodabarConcatenate()
        {
            return Decode.GetParam(CODABAR_CONCATENATE);
        }

        public static int GetCodabarSendStart()
        {
            return Decode.GetParam(CODABAR_SEND_START);
        }

        public static int GetCodabarCLSI()
        {
            return Decode.GetParam(CODABAR_CLSI);
        }

        public static int GetCodabarWideGaps()
        {
            return Decode.GetParam(CODABAR_WIDE_GAPS);
        }

        public static int GetCodabarMinLength()
        {
            return Decode.GetParam(CODABAR_MIN_LENGTH);
        }

        public static int GetCodabarMaxLength()
        {
            return Decode.GetParam(CODABAR_MAX_LENGTH);
        }

        public static int GetCodabarRedundancy()
        {
            return Decode.GetParam(CODABAR_REDUNDANCY);
        }

        public static int GetCodabarUserID()
        {
            return Decode.GetParam(CODABAR_USER_ID);
        }

        public static bool SetCodabarEnable(int enable)
        {
            return Decode.SetParam(CODABAR_ENABLE, enable);
        }

        public static bool SetCodabarLevel(int enable)
        {
            return Decode.SetParam(CODABAR_LEVEL, enable);
        }

        public static bool SetCodabarEnableCheck(int enable)
        {
            return Decode.SetParam(CODABAR_ENABLE_CHECK, enable);
        }

        public static bool SetCodabarSendCheck(int enable)
        {
            return Decode.SetParam(CODABAR_SEND_CHECK, enable);
        }

        public static bool SetCodabarConcatenate(int enable)
        {
            return Decode.SetParam(CODABAR_CONCATENATE, enable);
        }

        public static bool SetCodabarSendStart(int enable)
        {
            return Decode.SetParam(CODABAR_SEND_START, enable);
        }

        public static bool SetCodabarCLSI(int enable)
        {
            return Decode.SetParam(CODABAR_CLSI, enable);
        }

        public static bool SetCodabarWideGaps(int enable)
        {
            return Decode.SetParam(CODABAR_WIDE_GAPS, enable);
        }

        public static bool SetCodabarMinLength(int val)
        {
            return Decode.SetParam(CODABAR_MIN_LENGTH, val);
        }

        public static bool SetCodabarMaxLength(int val)
        {
            return Decode.SetParam(CODABAR_MAX_LENGTH, val);
        }

        public static bool SetCodabarRedundancy(int val)
        {
            return Decode.SetParam(CODABAR_REDUNDANCY, val);
        }

        public static bool SetCodabarUserID(int ch)
        {
            return Decode.SetParam(CODABAR_USER_ID, ch);
        }

        /// <summary>
        /// The &amp;&amp; pair for Codabar. A rejected minimum stops the call before
        /// CODABAR_MAX_LENGTH (0x0321) is sent.
        /// </summary>
        public static bool SetCodabarMinMaxLength(int min, int max)
        {
            return Decode.SetParam(CODABAR_MIN_LENGTH, min) &&
                Decode.SetParam(CODABAR_MAX_LENGTH, max);
        }

        // Code 93 Parameters
        public static int CODE93_ENABLE = 0x0400;
        /// <summary>
        /// Code 93 and Code 128 share the 0x04 high byte. Code 93 uses 0x0400 and 0x0401 for
        /// switches and 0x0420 to 0x0423 for numbers; Code 128 uses 0x0408 upward and 0x0424 to
        /// 0x0427.
        /// </summary>
        public static int CODE93_LEVEL = 0x0401;
        public static int CODE93_MIN_LENGTH = 0x0420;
        public static int CODE93_MAX_LENGTH = 0x0421;
        public static int CODE93_REDUNDANCY = 0x0422;
        public static int CODE93_USER_ID = 0x0423;

        public static int GetCode93Enable()
        {
            return Decode.GetParam(CODE93_ENABLE);
        }

        public static int GetCode93Level()
        {
            return Decode.GetParam(CODE93_LEVEL);
        }

        public static int GetCode93MinLength()
        {
            return Decode.GetParam(CODE93_MIN_LENGTH);
        }

        public static int GetCode93MaxLength()
        {
            return Decode.GetParam(CODE93_MAX_LENGTH);
        }

        public static int GetCode93Redundancy()
        {
            return Decode.GetParam(CODE93_REDUNDANCY);
        }

        public static int GetCode93UserID()
        {
            return Decode.GetParam(CODE93_USER_ID);
        }

        public static bool SetCode93Enable(int enable)
        {
            return Decode.SetParam(CODE93_ENABLE, enable);
        }

        public static bool SetCode93Level(int enable)
        {
            return Decode.SetParam(CODE93_LEVEL, enable);
        }

        public static bool SetCode93MinLength(int val)
        {
            return Decode.SetParam(CODE93_MIN_LENGTH, val);
        }

        public static bool SetCode93MaxLength(int val)
        {
            return Decode.SetParam(CODE93_MAX_LENGTH, val);
        }

        public static bool SetCode93Redundancy(int val)
        {
            return Decode.SetParam(CODE93_REDUNDANCY, val);
        }

        public static bool SetCode93UserID(int ch)
        {
            return Decode.SetParam(CODE93_USER_ID, ch);
        }

        /// <summary>
        /// Code 93's &amp;&amp; pair. Min goes to 0x0420 first, and max goes to 0x0421 only after a
        /// true.
        /// </summary>
        public static bool SetCode93MinMaxLength(int min, int max)
        {
            return Decode.SetParam(CODE93_MIN_LENGTH, min) &&
                Decode.SetParam(CODE93_MAX_LENGTH, max);
        }

        // Code 128 Parameters
        public static int CODE128_ENABLE = 0x0408;
        /// <summary>
        /// Code 128's GS1-128 and ISBT concatenate switches are 0x040C and 0x040E. They are read
        /// and written independently of CODE128_ENABLE.
        /// </summary>
        public static int CODE128_LEVEL = 0x0409;
        public static int CODE128_ENABLE_GS1_128 = 0x040C;
        public static int CODE128_ISBT_CONCATENATE = 0x040E;
        public static int CODE128_MIN_LENGTH = 0x0424;
        public static int CODE128_MAX_LENGTH = 0x0425;
        public static int CODE128_REDUNDANCY = 0x0426;
        public static int CODE128_USER_ID = 0x0427;

        public static int GetCode128Enable()
        {
            return Decode.GetParam(CODE128_ENABLE);
        }

        public static int GetCode128Level()
        {
            return Decode.GetParam(CODE128_LEVEL);
        }

        public static int GetCode128EnableGS1_128()
        {
            return Decode.GetParam(CODE128_ENABLE_GS1_128);
        }

        public static int GetCode128ISBTConcatenate()
        {
            return Decode.GetParam(CODE128_ISBT_CONCATENATE);
        }

        public static int GetCode128MinLength()
        {
            return Decode.GetParam(CODE128_MIN_LENGTH);
        }

        public static int GetCode128MaxLength()
        {
            return Decode.GetParam(CODE128_MAX_LENGTH);
        }

        public static int GetCode128Redundancy()
        {
            return Decode.GetParam(CODE128_REDUNDANCY);
        }

        public static int GetCode128UserID()
        {
            return Decode.GetParam(CODE128_USER_ID);
        }

        public static bool SetCode128Enable(int enable)
        {
            return Decode.SetParam(CODE128_ENABLE, enable);
        }

        public static bool SetCode128Level(int enable)
        {
            return Decode.SetParam(CODE128_LEVEL, enable);
        }

        public static bool SetCode128EnableGS1_128(int enable)
        {
            return Decode.SetParam(CODE128_ENABLE_GS1_128, enable);
        }

        public static bool SetCode128ISBTConcatenate(int enable)
        {
            return Decode.SetParam(CODE128_ISBT_CONCATENATE, enable);
        }

        public static bool SetCode128MinLength(int val)
        {
            return Decode.SetParam(CODE128_MIN_LENGTH, val);
        }

        public static bool SetCode128MaxLength(int val)
        {
            return Decode.SetParam(CODE128_MAX_LENGTH, val);
        }

        public static bool SetCode128Redundancy(int val)
        {
            return Decode.SetParam(CODE128_REDUNDANCY, val);
        }

        public static bool SetCode128UserID(int ch)
        {
            return Decode.SetParam(CODE128_USER_ID, ch);
        }

        /// <summary>
        /// Code 128's &amp;&amp; pair. The IDs are 0x0424 and 0x0425, adjacent to Code 93's 0x0420
        /// and 0x0421, so a slip between the two families changes the other symbology's lengths.
        /// </summary>
        public static bool SetCode128MinMaxLength(int min, int max)
        {
            return Decode.SetParam(CODE128_MIN_LENGTH, min) &&
                Decode.SetParam(CODE128_MAX_LENGTH, max);
        }

        // UPC-A Parameters
        public static int UPCA_ENABLE = 0x0500;
        /// <summary>
        /// UPC-A, UPC-E, EAN-13, EAN-8 and the EAN extensions all sit in the 0x05 high byte. Their
        /// switches run 0x0500 to 0x051F and their redundancy and user IDs 0x0520 to 0x0528. None
        /// of these families has length IDs here, so there are no MinMax setters in this range.
        /// </summary>
        public static int UPCA_LEVEL = 0x0501;
        public static int UPCA_SEND_CHECK = 0x0502;
        public static int UPCA_SEND_SYS = 0x0503;
        /// <summary>
        /// UPCA_TO_EAN13 (0x0504) is a switch with its own ID. It is independent of EAN13_ENABLE,
        /// and this class doesn't link the two.
        /// </summary>
        public static int UPCA_TO_EAN13 = 0x0504;
        public static int UPCA_REDUNDANCY = 0x0520;
        public static int UPCA_USER_ID = 0x0521;

        public static int GetUPCAEnable()
        {
            return Decode.GetParam(UPCA_ENABLE);
        }

        public static int GetUPCALevel()
        {
            return Decode.GetParam(UPCA_LEVEL);
        }

        public static int GetUPCASendCheck()
        {
            return Decode.GetParam(UPCA_SEND_CHECK);
        }

        public static int GetUPCASendSys()
        {
            return Decode.GetParam(UPCA_SEND_SYS);
        }

        public static int GetUPCAToEAN13()
        {
            return Decode.GetParam(UPCA_TO_EAN13);
        }

        public static int GetUPCARedundancy()
        {
            return Decode.GetParam(UPCA_REDUNDANCY);
        }

        public static int GetUPCAUserID()
        {
            return Decode.GetParam(UPCA_USER_ID);
        }

        public static bool SetUPCAEnable(int enable)
        {
            return Decode.SetParam(UPCA_ENABLE, enable);
        }

        public static bool SetUPCALevel(int enable)
        {
            return Decode.SetParam(UPCA_LEVEL, enable);
        }

        public static bool SetUPCASendCheck(int enable)
        {
            return Decode.SetParam(UPCA_SEND_CHECK, enable);
        }

        public static bool SetUPCASendSys(int enable)
        {
            return Decode.SetParam(UPCA_SEND_SYS, enable);
        }

        public static bool SetUPCAToEAN13(int enable)
        {
            return Decode.SetParam(UPCA_TO_EAN13, enable);
        }

        public static bool SetUPCARedundancy(int val)
        {
            return Decode.SetParam(UPCA_REDUNDANCY, val);
        }

        public static bool SetUPCAUserID(int ch)
        {
            return Decode.SetParam(UPCA_USER_ID, ch);
        }

        // UPC-E Parameters
        public static int UPCE0_ENABLE = 0x0508;
        /// <summary>
        /// The UPC-E enable is named UPCE0_ENABLE (0x0508) and wrapped as GetUPCE0Enable and
        /// SetUPCE0Enable. The other UPC-E IDs and wrappers use plain UPCE.
        /// </summary>
        public static int UPCE_LEVEL = 0x0509;
        public static int UPCE_SEND_CHECK = 0x050A;
        public static int UPCE_SEND_SYS = 0x050B;
        public static int UPCE_TO_UPCA = 0x050C;
        public static int UPCE_REDUNDANCY = 0x0522;
        public static int UPCE_USER_ID = 0x0523;

        public static int GetUPCE0Enable()
        {
            return Decode.GetParam(UPCE0_ENABLE);
        }

        public static int GetUPCELevel()
        {
            return Decode.GetParam(UPCE_LEVEL);
        }

        public static int GetUPCESendCheck()
        {
            return Decode.GetParam(UPCE_SEND_CHECK);
        }

        public static int GetUPCESendSys()
        {
            return Decode.GetParam(UPCE_SEND_SYS);
        }

        public static int GetUPCEToUPCA()
        {
            return Decode.GetParam(UPCE_TO_UPCA);
        }

        public static int GetUPCERedundancy()
        {
            return Decode.GetParam(UPCE_REDUNDANCY);
        }

        public static int GetUPCEUserID()
        {
            return Decode.GetParam(UPCE_USER_ID);
        }

        public static bool SetUPCE0Enable(int enable)
        {
            return Decode.SetParam(UPCE0_ENABLE, enable);
        }

        public static bool SetUPCELevel(int enable)
        {
            return Decode.SetParam(UPCE_LEVEL, enable);
        }

        public static bool SetUPCESendCheck(int enable)
        {
            return Decode.SetParam(UPCE_SEND_CHECK, enable);
        }

        public static bool SetUPCESendSys(int enable)
        {
            return Decode.SetParam(UPCE_SEND_SYS, enable);
        }

        public static bool SetUPCEToUPCA(int enable)
        {
            return Decode.SetParam(UPCE_TO_UPCA, enable);
        }

        public static bool SetUPCERedundancy(int val)
        {
            return Decode.SetParam(UPCE_REDUNDANCY, val);
        }

        public static bool SetUPCEUserID(int ch)
        {
            return Decode.SetParam(UPCE_USER_ID, ch);
        }

        // EAN-13 Parameters
        public static int EAN13_ENABLE = 0x0510;
        /// <summary>
        /// EAN-13's switches run 0x0510 to 0x0517, including ISBN and ISSN conversion and 4- and
        /// 5-digit check switches. Redundancy and user ID are at 0x0524 and 0x0525.
        /// </summary>
        public static int EAN13_LEVEL = 0x0511;
        public static int EAN13_SEND_CHECK = 0x0512;
        public static int EAN13_SEND_SYS = 0x0513;
        public static int EAN13_TO_ISBN = 0x0514;
        public static int EAN13_TO_ISSN = 0x0515;
        public static int EAN13_4_DIGIT_CHECK = 0x0516;
        public static int EAN13_5_DIGIT_CHECK = 0x0517;
        public static int EAN13_REDUNDANCY = 0x0524;
        public static int EAN13_USER_ID = 0x0525;

        public static int GetEAN13Enable()
        {
            return Decode.GetParam(EAN13_ENABLE);
        }

        public static int GetEAN13Level()
        {
            return Decode.GetParam(EAN13_LEVEL);
        }

        public static int GetEAN13SendCheck()
        {
            return Decode.GetParam(EAN13_SEND_CHECK);
        }

        public static int GetEAN13SendSys()
        {
            return Decode.GetParam(EAN13_SEND_SYS);
        }

        public static int GetEAN13ToISBN()
        {
            return Decode.GetParam(EAN13_TO_ISBN);
        }

        public static int GetEAN13ToISSN()
        {
            return Decode.GetParam(EAN13_TO_ISSN);
        }

        public static int GetEAN134DigitCheck()
        {
            return Decode.GetParam(EAN13_4_DIGIT_CHECK);
        }

        public static int GetEAN135DigitCheck()
        {
            return Decode.GetParam(EAN13_5_DIGIT_CHECK);
        }

        public static int GetEAN13Redundancy()
        {
            return Decode.GetParam(EAN13_REDUNDANCY);
        }

        public static int GetEAN13UserID()
        {
            return Decode.GetParam(EAN13_USER_ID);
        }

        public static bool SetEAN13Enable(int enable)
        {
            return Decode.SetParam(EAN13_ENABLE, enable);
        }

        public static bool SetEAN13Level(int enable)
        {
            return Decode.SetParam(EAN13_LEVEL, enable);
        }

        public static bool SetEAN13SendCheck(int enable)
        {
            return Decode.SetParam(EAN13_SEND_CHECK, enable);
        }

        public static bool SetEAN13SendSys(int enable)
        {
            return Decode.SetParam(EAN13_SEND_SYS, enable);
        }

        public static bool SetEAN13ToISBN(int enable)
        {
            return Decode.SetParam(EAN13_TO_ISBN, enable);
        }

        public static bool SetEAN13ToISSN(int enable)
        {
            return Decode.SetParam(EAN13_TO_ISSN, enable);
        }

        public static bool SetEAN134DigitCheck(int enable)
        {
            return Decode.SetParam(EAN13_4_DIGIT_CHECK, enable);
        }

        public static bool SetEAN135DigitCheck(int enable)
        {
            return Decode.SetParam(EAN13_5_DIGIT_CHECK, enable);
        }

        public static bool SetEAN13Redundancy(int val)
        {
            return Decode.SetParam(EAN13_REDUNDANCY, val);
        }

        public static bool SetEAN13UserID(int ch)
        {
            return Decode.SetParam(EAN13_USER_ID, ch);
        }

        // EAN-8 Parameters
        public static int EAN8_ENABLE = 0x0518;
        /// <summary>
        /// EAN-8's switches are 0x0518 to 0x051B and its numeric IDs are 0x0526 and 0x0527, between
        /// EAN-13's and the extension redundancy.
        /// </summary>
        public static int EAN8_LEVEL = 0x0519;
        public static int EAN8_SEND_CHECK = 0x051A;
        public static int EAN8_TO_EAN13 = 0x051B;
        public static int EAN8_REDUNDANCY = 0x0526;
        public static int EAN8_USER_ID = 0x0527;

        public static int GetEAN8Enable()
        {
            return Decode.GetParam(EAN8_ENABLE);
        }

        public static int GetEAN8Level()
        {
            return Decode.GetParam(EAN8_LEVEL);
        }

        public static int GetEAN8SendCheck()
        {
            return Decode.GetParam(EAN8_SEND_CHECK);
        }

        public static int GetEAN8ToEAN13()
        {
            return Decode.GetParam(EAN8_TO_EAN13);
        }

        public static int GetEAN8Redundancy()
        {
            return Decode.GetParam(EAN8_REDUNDANCY);
        }

        public static int GetEAN8UserID()
        {
            return Decode.GetParam(EAN8_USER_ID);
        }

        public static bool SetEAN8Enable(int enable)
        {
            return Decode.SetParam(EAN8_ENABLE, enable);
        }

        public static bool SetEAN8Level(int enable)
        {
            return Decode.SetParam(EAN8_LEVEL, enable);
        }

        public static bool SetEAN8SendCheck(int enable)
        {
            return Decode.SetParam(EAN8_SEND_CHECK, enable);
        }

        public static bool SetEAN8ToEAN13(int enable)
        {
            return Decode.SetParam(EAN8_TO_EAN13, enable);
        }

        public static bool SetEAN8Redundancy(int val)
        {
            return Decode.SetParam(EAN8_REDUNDANCY, val);
        }

        public static bool SetEAN8UserID(int ch)
        {
            return Decode.SetParam(EAN8_USER_ID, ch);
        }

        // EAN Extension ( Addendum ) Parameters
        public static int EAN_EXT_ENABLE_2_DIGIT = 0x051C;
        /// <summary>
        /// The extension group has three enable switches and a require switch (0x051C to 0x051F)
        /// plus a single redundancy ID at 0x0528. It has no user ID in this class.
        /// </summary>
        public static int EAN_EXT_ENABLE_5_DIGIT = 0x051D;
        public static int EAN_EXT_ENABLE_CODE128 = 0x051E;
        public static int EAN_EXT_REQUIRE = 0x051F;
        public static int EAN_EXT_REDUNDANCY = 0x0528;

        public static int GetEANExtEnable2Digit()
        {
            return Decode.GetParam(EAN_EXT_ENABLE_2_DIGIT);
        }

        public static int GetEANExtEnable5Digit()
        {
            return Decode.GetParam(EAN_EXT_ENABLE_5_DIGIT);
        }

        public static int GetEANExtEnableCode128()
        {
            return Decode.GetParam(EAN_EXT_ENABLE_CODE128);
        }

        public static int GetEANExtRequire()
        {
            return Decode.GetParam(EAN_EXT_REQUIRE);
        }

        public static int GetEANExtRedundancy()
        {
            return Decode.GetParam(EAN_EXT_REDUNDANCY);
        }

        public static bool SetEANExtEnable2Digit(int enable)
        {
            return Decode.SetParam(EAN_EXT_ENABLE_2_DIGIT, enable);
        }

        public static bool SetEANExtEnable5Digit(int enable)
        {
            return Decode.SetParam(EAN_EXT_ENABLE_5_DIGIT, enable);
        }

        public static bool SetEANExtEnableCode128(int enable)
        {
            return Decode.SetParam(EAN_EXT_ENABLE_CODE128, enable);
        }

        public static bool SetEANExtRequire(int enable)
        {
            return Decode.SetParam(EAN_EXT_REQUIRE, enable);
        }

        public static bool SetEANExtRedundancy(int val)
        {
            return Decode.SetParam(EAN_EXT_REDUNDANCY, val);
        }

        // MSI Parameters
        public static int MSI_ENABLE = 0x0608;
        /// <summary>
        /// MSI uses the 0x06 high byte, starting at 0x0608. Switches run to 0x060C (including a
        /// second-check and a mod-11 switch), and numeric IDs are 0x0624 to 0x0627.
        /// </summary>
        public static int MSI_LEVEL = 0x0609;
        public static int MSI_REQUIRE_2_CHECK = 0x060A;
        public static int MSI_SEND_CHECK = 0x060B;
        public static int MSI_CHECK_2_MOD_11 = 0x060C;
        public static int MSI_MIN_LENGTH = 0x0624;
        public static int MSI_MAX_LENGTH = 0x0625;
        public static int MSI_REDUNDANCY = 0x0626;
        public static int MSI_USER_ID = 0x0627;

        public static int GetMSIEnable()
        {
            return Decode.GetParam(MSI_ENABLE);
        }

        public static int GetMSILevel()
        {
            return Decode.GetParam(MSI_LEVEL);
        }

        public static int GetMSIRequire2Check()
        {
            return Decode.GetParam(MSI_REQUIRE_2_CHECK);
        }

        public static int GetMSISendCheck()
        {
            return Decode.GetParam(MSI_SEND_CHECK);
        }

        public static int GetMSICheck2Mod11()
        {
            return Decode.GetParam(MSI_CHECK_2_MOD_11);
        }

        public static int GetMSIMinLength()
        {
            return Decode.GetParam(MSI_MIN_LENGTH);
        }

        public static int GetMSIMaxLength()
        {
            return Decode.GetParam(MSI_MAX_LENGTH);
        }

        public static int GetMSIRedundancy()
        {
            return Decode.GetParam(MSI_REDUNDANCY);
        }

        public static int GetMSIUserID()
        {
            return Decode.GetParam(MSI_USER_ID);
        }

        public static bool SetMSIEnable(int enable)
        {
            return Decode.SetParam(MSI_ENABLE, enable);
        }

        public static bool SetMSILevel(int enable)
        {
            return Decode.SetParam(MSI_LEVEL, enable);
        }

        public static bool SetMSIRequire2Check(int enable)
        {
            return Decode.SetParam(MSI_REQUIRE_2_CHECK, enable);
        }

        public static bool SetMSISendCheck(int enable)
        {
            return Decode.SetParam(MSI_SEND_CHECK, enable);
        }

        public static bool SetMSICheck2Mod11(int enable)
        {
            return Decode.SetParam(MSI_CHECK_2_MOD_11, enable);
        }

        public static bool SetMSIMinLength(int val)
        {
            return Decode.SetParam(MSI_MIN_LENGTH, val);
        }

        public static bool SetMSIMaxLength(int val)
        {
            return Decode.SetParam(MSI_MAX_LENGTH, val);
        }

        public static bool SetMSIRedundancy(int val)
        {
            return Decode.SetParam(MSI_REDUNDANCY, val);
        }

        public static bool SetMSIUserID(int ch)
        {
            return Decode.SetParam(MSI_USER_ID, ch);
        }

        /// <summary>
        /// MSI's &amp;&amp; pair, the last pair in this class that uses the short-circuit operator.
        /// The later MinMax setters use &amp; instead.
        /// </summary>
        public static bool SetMSIMinMaxLength(int min, int max)
        {
            return Decode.SetParam(MSI_MIN_LENGTH, min) &&
                Decode.SetParam(MSI_MAX_LENGTH, max);
        }

        // MSR Parameters
        public static int MSR_ENABLE_CH1 = 0x0700;
        /// <summary>
        /// The magnetic stripe block uses the 0x07 high byte, with an enable and a require switch
        /// per channel at 0x0700 to 0x0705. The three channel user IDs are at 0x0720 to 0x0722, and
        /// there are no redundancy or length IDs.
        /// </summary>
        public static int MSR_REQUIRE_CH1 = 0x0701;
        public static int MSR_ENABLE_CH2 = 0x0702;
        public static int MSR_REQUIRE_CH2 = 0x0703;
        public static int MSR_ENABLE_CH3 = 0x0704;
        public static int MSR_REQUIRE_CH3 = 0x0705;
        public static int MSR_CH1_USER_ID = 0x0720;
        public static int MSR_CH2_USER_ID = 0x0721;
        public static int MSR_CH3_USER_ID = 0x0722;

        public static int GetMSREnableCh1()
        {
            return Decode.GetParam(MSR_ENABLE_CH1);
        }

        public static int GetMSRRequireCh1()
        {
            return Decode.GetParam(MSR_REQUIRE_CH1);
        }

        public static int GetMSREnableCh2()
        {
            return Decode.GetParam(MSR_ENABLE_CH2);
        }

        public static int GetMSRRequireCh2()
        {
            return Decode.GetParam(MSR_REQUIRE_CH2);
        }

        public static int GetMSREnableCh3()
        {
            return Decode.GetParam(MSR_ENABLE_CH3);
        }

        public static int GetMSRRequireCh3()
        {
            return Decode.GetParam(MSR_REQUIRE_CH3);
        }

        public static int GetMSRCh1UserID()
        {
            return Decode.GetParam(MSR_CH1_USER_ID);
        }

        public static int GetMSRCh2UserID()
        {
            return Decode.GetParam(MSR_CH2_USER_ID);
        }

        public static int GetMSRCh3UserID()
        {
            return Decode.GetParam(MSR_CH3_USER_ID);
        }

        public static bool SetMSREnableCh1(int enable)
        {
            return Decode.SetParam(MSR_ENABLE_CH1, enable);
        }

        public static bool SetMSRRequireCh1(int enable)
        {
            return Decode.SetParam(MSR_REQUIRE_CH1, enable);
        }

        public static bool SetMSREnableCh2(int enable)
        {
            return Decode.SetParam(MSR_ENABLE_CH2, enable);
        }

        public static bool SetMSRRequireCh2(int enable)
        {
            return Decode.SetParam(MSR_REQUIRE_CH2, enable);
        }

        public static bool SetMSREnableCh3(int enable)
        {
            return Decode.SetParam(MSR_ENABLE_CH3, enable);
        }

        public static bool SetMSRRequireCh3(int enable)
        {
            return Decode.SetParam(MSR_REQUIRE_CH3, enable);
        }

        /// <summary>
        /// Each channel has its own user ID, so setting channel 1's leaves channels 2 and 3 as they
        /// were.
        /// </summary>
        public static bool SetMSRCh1UserID(int ch)
        {
            return Decode.SetParam(MSR_CH1_USER_ID, ch);
        }

        public static bool SetMSRCh2UserID(int ch)
        {
            return Decode.SetParam(MSR_CH2_USER_ID, ch);
        }

        public static bool SetMSRCh3UserID(int ch)
        {
            return Decode.SetParam(MSR_CH3_USER_ID, ch);
        }

        // GS1-14 Parameters
        public static int GS1_14_ENABLE = 0x0800;
        /// <summary>
        /// The three GS1 families share the 0x08 high byte, with switches from 0x0800, 0x0808 and
        /// 0x0810 and numeric IDs from 0x0820, 0x0822 and 0x0824. GS1-14 and GS1 Limit have
        /// redundancy and user ID only.
        /// </summary>
        public static int GS1_14_LEVEL = 0x0801;
        public static int GS1_14_TO_GS1_128 = 0x0804;
        public static int GS1_14_REQUIRE_2D = 0x0805;
        public static int GS1_14_REDUNDANCY = 0x0820;
        public static int GS1_14_USER_ID = 0x0821;

        public static int GetGS1_14Enable()
        {
            return Decode.GetParam(GS1_14_ENABLE);
        }

        public static int GetGS1_14Level()
        {
            return Decode.GetParam(GS1_14_LEVEL);
        }

        public static int GetGS1_14ToGS1_128()
        {
            return Decode.GetParam(GS1_14_TO_GS1_128);
        }

        public static int GetGS1_14Require2D()
        {
            return Decode.GetParam(GS1_14_REQUIRE_2D);
        }

        public static int GetGS1_14Redundancy()
        {
            return Decode.GetParam(GS1_14_REDUNDANCY);
        }

        public static int GetGS1_14UserID()
        {
            return Decode.GetParam(GS1_14_USER_ID);
        }

        public static bool SetGS1_14Enable(int enable)
        {
            return Decode.SetParam(GS1_14_ENABLE, enable);
        }

        public static bool SetGS1_14Level(int enable)
        {
            return Decode.SetParam(GS1_14_LEVEL, enable);
        }

        public static bool SetGS1_14ToGS1_128(int enable)
        {
            return Decode.SetParam(GS1_14_TO_GS1_128, enable);
        }

        public static bool SetGS1_14Require2D(int enable)
        {
            return Decode.SetParam(GS1_14_REQUIRE_2D, enable);
        }

        public static bool SetGS1_14Redundancy(int value)
        {
            return Decode.SetParam(GS1_14_REDUNDANCY, value);
        }

        public static bool SetGS1_14UserID(int ch)
        {
            return Decode.SetParam(GS1_14_USER_ID, ch);
        }

        // GS1 Limit Parameters
        public static int GS1_LIMIT_ENABLE = 0x0808;
        /// <summary>
        /// GS1 Limit mirrors GS1-14's layout shifted by 8 in the switches and by 2 in the numeric
        /// IDs: 0x0808 versus 0x0800, and 0x0822 versus 0x0820.
        /// </summary>
        public static int GS1_LIMIT_LEVEL = 0x0809;
        public static int GS1_LIMIT_TO_GS1_128 = 0x080C;
        public static int GS1_LIMIT_REQUIRE_2D = 0x080D;
        public static int GS1_LIMIT_REDUNDANCY = 0x0822;
        public static int GS1_LIMIT_USER_ID = 0x0823;

        public static int GetGS1LimitEnable()
        {
            return Decode.GetParam(GS1_LIMIT_ENABLE);
        }

        public static int GetGS1LimitLevel()
        {
            return Decode.GetParam(GS1_LIMIT_LEVEL);
        }

        public static int GetGS1LimitToGS1_128()
        {
            return Decode.GetParam(GS1_LIMIT_TO_GS1_128);
        }

        public static int GetGS1LimitRequire2D()
        {
            return Decode.GetParam(GS1_LIMIT_REQUIRE_2D);
        }

        public static int GetGS1LimitRedundancy()
        {
            return Decode.GetParam(GS1_LIMIT_REDUNDANCY);
        }

        public static int GetGS1LimitUserID()
        {
            return Decode.GetParam(GS1_LIMIT_USER_ID);
        }

        public static bool SetGS1LimitEnable(int enable)
        {
            return Decode.SetParam(GS1_LIMIT_ENABLE, enable);
        }

        public static bool SetGS1LimitLevel(int enable)
        {
            return Decode.SetParam(GS1_LIMIT_LEVEL, enable);
        }

        public static bool SetGS1LimitToGS1_128(int enable)
        {
            return Decode.SetParam(GS1_LIMIT_TO_GS1_128, enable);
        }

        public static bool SetGS1LimitRequire2D(int enable)
        {
            return Decode.SetParam(GS1_LIMIT_REQUIRE_2D, enable);
        }

        public static bool SetGS1LimitRedundancy(int value)
        {
            return Decode.SetParam(GS1_LIMIT_REDUNDANCY, value);
        }

        public static bool SetGS1LimitUserID(int ch)
        {
            return Decode.SetParam(GS1_LIMIT_USER_ID, ch);
        }

        // GS1 Expanded Parameters
        public static int GS1_EXP_ENABLE = 0x0810;
        /// <summary>
        /// GS1 Expanded is the only GS1 family here with min and max length IDs (0x0824, 0x0825),
        /// so it is the only one with a MinMax setter.
        /// </summary>
        public static int GS1_EXP_LEVEL = 0x0811;
        public static int GS1_EXP_TO_GS1_128 = 0x0814;
        public static int GS1_EXP_REQUIRE_2D = 0x0815;
        public static int GS1_EXP_MIN_LENGTH = 0x0824;
        public static int GS1_EXP_MAX_LENGTH = 0x0825;
        public static int GS1_EXP_REDUNDANCY = 0x0826;
        public static int GS1_EXP_USER_ID = 0x0827;

        public static int GetGS1ExpEnable()
        {
            return Decode.GetParam(GS1_EXP_ENABLE);
        }

        public static int GetGS1ExpLevel()
        {
            return Decode.GetParam(GS1_EXP_LEVEL);
        }

        public static int GetGS1ExpToGS1_128()
        {
            return Decode.GetParam(GS1_EXP_TO_GS1_128);
        }

        public static int GetGS1ExpRequire2D()
        {
            return Decode.GetParam(GS1_EXP_REQUIRE_2D);
        }

        public static int GetGS1ExpMinLength()
        {
            return Decode.GetParam(GS1_EXP_MIN_LENGTH);
        }

        public static int GetGS1ExpMaxLength()
        {
            return Decode.GetParam(GS1_EXP_MAX_LENGTH);
        }

        public static int GetGS1ExpRedundancy()
        {
            return Decode.GetParam(GS1_EXP_REDUNDANCY);
        }

        public static int GetGS1ExpUserID()
        {
            return Decode.GetParam(GS1_EXP_USER_ID);
        }

        public static bool SetGS1ExpEnable(int enable)
        {
            return Decode.SetParam(GS1_EXP_ENABLE, enable);
        }

        public static bool SetGS1ExpLevel(int enable)
        {
            return Decode.SetParam(GS1_EXP_LEVEL, enable);
        }

        public static bool SetGS1ExpToGS1_128(int enable)
        {
            return Decode.SetParam(GS1_EXP_TO_GS1_128, enable);
        }

        public static bool SetGS1ExpRequire2D(int enable)
        {
            return Decode.SetParam(GS1_EXP_REQUIRE_2D, enable);
        }

        public static bool SetGS1ExpMinLength(int value)
        {
            return Decode.SetParam(GS1_EXP_MIN_LENGTH, value);
        }

        public static bool SetGS1ExpMaxLength(int value)
        {
            return Decode.SetParam(GS1_EXP_MAX_LENGTH, value);
        }

        public static bool SetGS1ExpRedundancy(int value)
        {
            return Decode.SetParam(GS1_EXP_REDUNDANCY, value);
        }

        public static bool SetGS1ExpUserID(int ch)
        {
            return Decode.SetParam(GS1_EXP_USER_ID, ch);
        }

        /// <summary>
        /// Joined by the non-short-circuit &amp;, so both Decode.SetParam calls are always made,
        /// minimum first. The result is true only if both return true. If the minimum returns false
        /// and the maximum true, the maximum has still been sent and the method returns false. This
        /// differs from the &amp;&amp; pairs above, where a false minimum skips the maximum.
        /// </summary>
        public static bool SetGS1ExpMinMaxLength(int min, int max)
        {
            return Decode.SetParam(GS1_EXP_MIN_LENGTH, min) &
                Decode.SetParam(GS1_EXP_MAX_LENGTH, max);
        }

        // US Postal Parameters
        public static int US_POSTNET_ENABLE = 0x0910;
        /// <summary>
        /// The postal block uses 0x0910 to 0x0919 for one enable per postal symbology. The US
        /// postal send-check and the Royal Mail send-check are separate switches.
        /// </summary>
        public static int US_PLANET_ENABLE = 0x0911;
        public static int US_POSTAL_SEND_CHECK = 0x0912;
        public static int USPS_4STATE_ENABLE = 0x0913;
        public static int UPU_FICS_ENABLE = 0x0914;
        public static int ROYAL_MAIL_ENABLE = 0x0915;
        public static int ROYAL_MAIL_SEND_CHECK = 0x0916;
        public static int AUSTRALIAN_POST_ENABLE = 0x0917;
        public static int KIX_CODE_ENABLE = 0x0918;
        public static int JAPANESE_POST_ENABLE = 0x0919;
        /// <summary>
        /// One redundancy ID (0x0928) and one user ID (0x0929) serve the whole postal group.
        /// Setting either affects every postal symbology that reads it, not one in particular.
        /// </summary>
        public static int POSTAL_CODE_REDUNDANCY = 0x0928;
        public static int POSTAL_CODE_USER_ID = 0x0929;

        public static int GetUSPostnetEnable()
        {
            return Decode.GetParam(US_POSTNET_ENABLE);
        }

        public static int GetUSPlanetEnable()
        {
            return Decode.GetParam(US_PLANET_ENABLE);
        }

        public static int GetPostalSendCheck()
        {
            return Decode.GetParam(US_POSTAL_SEND_CHECK);
        }

        public static int GetUsps4StateEnable()
        {
            return Decode.GetParam(USPS_4STATE_ENABLE);
        }

        public static int GetUpuFicsEnable()
        {
            return Decode.GetParam(UPU_FICS_ENABLE);
        }

        public static int GetRoyalMailEnable()
        {
            return Decode.GetParam(ROYAL_MAIL_ENABLE);
        }

        public static int GetRoyalMailSendCheck()
        {
            return Decode.GetParam(ROYAL_MAIL_SEND_CHECK);
        }

        public static int GetAustralianPostEnable()
        {
            return Decode.GetParam(AUSTRALIAN_POST_ENABLE);
        }

        public static int GetKixCodeEnable()
        {
            return Decode.GetParam(KIX_CODE_ENABLE);
        }

        public static int GetJapanesePostEnable()
        {
            return Decode.GetParam(JAPANESE_POST_ENABLE);
        }

        public static int GetPostalCodeRedundancy()
        {
            return Decode.GetParam(POSTAL_CODE_REDUNDANCY);
        }

        public static int GetPostalCodeUserId()
        {
            return Decode.GetParam(POSTAL_CODE_USER_ID);
        }

        public static bool SetUSPostnetEnable(int enable)
        {
            return Decode.SetParam(US_POSTNET_ENABLE, enable);
        }

        public static bool SetUSPlanetEnable(int enable)
        {
            return Decode.SetParam(US_PLANET_ENABLE, enable);
        }

        /// <summary>
        /// Writes US_POSTAL_SEND_CHECK (0x0912). Royal Mail's check switch is the separate 0x0916,
        /// set through SetRoyalMailSendCheck.
        /// </summary>
        public static bool SetPostalSendCheck(int check)
        {
            return Decode.SetParam(US_POSTAL_SEND_CHECK, check);
        }

        public static bool SetUsps4StateEnable(int enable)
        {
            return Decode.SetParam(USPS_4STATE_ENABLE, enable);
        }

        public static bool SetUpuFicsEnable(int enable)
        {
            return Decode.SetParam(UPU_FICS_ENABLE, enable);
        }

        public static bool SetRoyalMailEnable(int enable)
        {
            return Decode.SetParam(ROYAL_MAIL_ENABLE, enable);
        }

        public static bool SetRoyalMailSendCheck(int enable)
        {
            return Decode.SetParam(ROYAL_MAIL_SEND_CHECK, enable);
        }

        public static bool SetAustralianPostEnable(int enable)
        {
            return Decode.SetParam(AUSTRALIAN_POST_ENABLE, enable);
        }

        public static bool SetKixCodeEnable(int enable)
        {
            return Decode.SetParam(KIX_CODE_ENABLE, enable);
        }

        public static bool SetJapanesePostEnable(int enable)
        {
            return Decode.SetParam(JAPANESE_POST_ENABLE, enable);
        }

        public static bool SetPostalCodeRedundancy(int value)
        {
            return Decode.SetParam(POSTAL_CODE_REDUNDANCY, value);
        }

        public static bool SetPostalCodeUserId(int ch)
        {
            return Decode.SetParam(POSTAL_CODE_USER_ID, ch);
        }

        // PDF417
        public static int PDF417_ENABLE = 0x0A00;
        /// <summary>
        /// PDF417, MicroPDF417 and Composite share the 0x0A high byte. Their enables are at 0x0A00,
        /// 0x0A08 and 0x0A10, and their lengths and user IDs from 0x0A20, 0x0A24 and 0x0A28. None
        /// of these families has a level or redundancy ID here.
        /// </summary>
        public static int PDF417_MIN_LENGTH = 0x0A20;
        public static int PDF417_MAX_LENGTH = 0x0A21;
        public static int PDF417_USER_ID = 0x0A23;

        public static int GetPDF417Enable()
        {
            return Decode.GetParam(PDF417_ENABLE);
        }

        public static int GetPDF417MinLength()
        {
            return Decode.GetParam(PDF417_MIN_LENGTH);
        }

        public static int GetPDF417MaxLength()
        {
            return Decode.GetParam(PDF417_MAX_LENGTH);
        }

        public static int GetPDF417UserID()
        {
            return Decode.GetParam(PDF417_USER_ID);
        }

        public static bool SetPDF417Enable(int enable)
        {
            return Decode.SetParam(PDF417_ENABLE, enable);
        }

        public static bool SetPDF417MinLength(int value)
        {
            return Decode.SetParam(PDF417_MIN_LENGTH, value);
        }

        public static bool SetPDF417MaxLength(int value)
        {
            return Decode.SetParam(PDF417_MAX_LENGTH, value);
        }

        public static bool SetPDF417UserID(int ch)
        {
            return Decode.SetParam(PDF417_USER_ID, ch);
        }

        /// <summary>
        /// Uses &amp;, so both lengths are sent even when the first returns false.
        /// SetPDF417MinMaxLength(10, 500) always calls Decode.SetParam(0x0A20, 10) and then
        /// Decode.SetParam(0x0A21, 500), and returns the AND of the two results.
        /// </summary>
        public static bool SetPDF417MinMaxLength(int min, int max)
        {
            return Decode.SetParam(PDF417_MIN_LENGTH, min) &
                Decode.SetParam(PDF417_MAX_LENGTH, max);
        }

        // MicroPDF417 Parameters
        public static int MICROPDF417_ENABLE = 0x0A08;
        /// <summary>
        /// MicroPDF417's IDs sit at 0x0A08 and 0x0A24 to 0x0A27. They are independent of the PDF417
        /// IDs, so each symbology's lengths are set separately.
        /// </summary>
        public static int MICROPDF417_MIN_LENGTH = 0x0A24;
        public static int MICROPDF417_MAX_LENGTH = 0x0A25;
        public static int MICROPDF417_USER_ID = 0x0A27;

        public static int GetMicroPDF417Enable()
        {
            return Decode.GetParam(MICROPDF417_ENABLE);
        }

        public static int GetMicroPDF417MinLength()
        {
            return Decode.GetParam(MICROPDF417_MIN_LENGTH);
        }

        public static int GetMicroPDF417MaxLength()
        {
            return Decode.GetParam(MICROPDF417_MAX_LENGTH);
        }

        public static int GetMicroPDF417UserID()
        {
            return Decode.GetParam(MICROPDF417_USER_ID);
        }

        public static bool SetMicroPDF417Enable(int enable)
        {
            return Decode.SetParam(MICROPDF417_ENABLE, enable);
        }

        public static bool SetMicroPDF417MinLength(int value)
        {
            return Decode.SetParam(MICROPDF417_MIN_LENGTH, value);
        }

        public static bool SetMicroPDF417MaxLength(int value)
        {
            return Decode.SetParam(MICROPDF417_MAX_LENGTH, value);
        }

        public static bool SetMicroPDF417UserID(int ch)
        {
            return Decode.SetParam(MICROPDF417_USER_ID, ch);
        }

        /// <summary>
        /// Same &amp; evaluation as the PDF417 pair: both writes happen and the result is true only
        /// when both are true.
        /// </summary>
        public static bool SetMicroPDF417MinMaxLength(int min, int max)
        {
            return Decode.SetParam(MICROPDF417_MIN_LENGTH, min) &
                Decode.SetParam(MICROPDF417_MAX_LENGTH, max);
        }

        // Composite Symbol Parameters
        public static int COMPOSITE_ENABLE = 0x0A10;
        /// <summary>
        /// Composite has a GS1-128 conversion switch at 0x0A14 beside its enable. Its lengths and
        /// user ID are at 0x0A28, 0x0A29 and 0x0A2B.
        /// </summary>
        public static int COMPOSITE_TO_GS1_128 = 0x0A14;
        public static int COMPOSITE_MIN_LENGTH = 0x0A28;
        public static int COMPOSITE_MAX_LENGTH = 0x0A29;
        public static int COMPOSITE_USER_ID = 0x0A2B;

        public static int GetCompositeEnable()
        {
            return Decode.GetParam(COMPOSITE_ENABLE);
        }

        public static int GetCompositeToGS1_128()
        {
            return Decode.GetParam(COMPOSITE_TO_GS1_128);
        }

        public static int GetCompositeMinLength()
        {
            return Decode.GetParam(COMPOSITE_MIN_LENGTH);
        }

        public static int GetCompositeMaxLength()
        {
            return Decode.GetParam(COMPOSITE_MAX_LENGTH);
        }

        public static int GetCompositeUserID()
        {
            return Decode.GetParam(COMPOSITE_USER_ID);
        }

        public static bool SetCompositeEnable(int enable)
        {
            return Decode.SetParam(COMPOSITE_ENABLE, enable);
        }

        public static bool SetCompositeToGS1_128(int enable)
        {
            return Decode.SetParam(COMPOSITE_TO_GS1_128, enable);
        }

        public static bool SetCompositeMinLength(int value)
        {
            return Decode.SetParam(COMPOSITE_MIN_LENGTH, value);
        }

        public static bool SetCompositeMaxLength(int value)
        {
            return Decode.SetParam(COMPOSITE_MAX_LENGTH, value);
        }

        public static bool SetCompositeUserID(int ch)
        {
            return Decode.SetParam(COMPOSITE_USER_ID, ch);
        }

        /// <summary>
        /// Non-short-circuit &amp; again. A false return can leave either length sent, since both
        /// calls run regardless of the first result.
        /// </summary>
        public static bool SetCompositeMinMaxLength(int min, int max)
        {
            return Decode.SetParam(COMPOSITE_MIN_LENGTH, min) &
                Decode.SetParam(COMPOSITE_MAX_LENGTH, max);
        }

        // DataMatrix Parameters
        public static int DATAMATRIX_ENABLE = 0x0B00;
        /// <summary>
        /// DataMatrix, MaxiCode, QR/MicroQR and Aztec share the 0x0B high byte. Their enables are
        /// at 0x0B00, 0x0B08, 0x0B10 and 0x0B18, and their numeric IDs from 0x0B20, 0x0B24, 0x0B28
        /// and 0x0B2C.
        /// </summary>
        public static int DATAMATRIX_MIN_LENGTH = 0x0B20;
        public static int DATAMATRIX_MAX_LENGTH = 0x0B21;
        public static int DATAMATRIX_USER_ID = 0x0B23;

        public static int GetDataMatrixEnable()
        {
            return Decode.GetParam(DATAMATRIX_ENABLE);
        }

        public static int GetDataMatrixMinLength()
        {
            return Decode.GetParam(DATAMATRIX_MIN_LENGTH);
        }

        public static int GetDataMatrixMaxLength()
        {
            return Decode.GetParam(DATAMATRIX_MAX_LENGTH);
        }

        public static int GetDataMatrixUserID()
        {
            return Decode.GetParam(DATAMATRIX_USER_ID);
        }

        public static bool SetDataMatrixEnable(int enable)
        {
            return Decode.SetParam(DATAMATRIX_ENABLE, enable);
        }

        public static bool SetDataMatrixMinLength(int value)
        {
            return Decode.SetParam(DATAMATRIX_MIN_LENGTH, value);
        }

        public static bool SetDataMatrixMaxLength(int value)
        {
            return Decode.SetParam(DATAMATRIX_MAX_LENGTH, value);
        }

        public static bool SetDataMatrixUserID(int ch)
        {
            return Decode.SetParam(DATAMATRIX_USER_ID, ch);
        }

        /// <summary>
        /// Both DataMatrix lengths are sent on every call because of &amp;. The minimum goes out
        /// first, and no comparison of min against max happens here.
        /// </summary>
        public static bool SetDataMatrixMinMaxLength(int min, int max)
        {
            return Decode.SetParam(DATAMATRIX_MIN_LENGTH, min) &
                Decode.SetParam(DATAMATRIX_MAX_LENGTH, max);
        }

        // MaxiCode Parameters
        public static int MAXICODE_ENABLE = 0x0B08;
        /// <summary>
        /// MaxiCode's lengths and user ID are 0x0B24, 0x0B25 and 0x0B27, four above DataMatrix's
        /// matching IDs.
        /// </summary>
        public static int MAXICODE_MIN_LENGTH = 0x0B24;
        public static int MAXICODE_MAX_LENGTH = 0x0B25;
        public static int MAXICODE_USER_ID = 0x0B27;

        public static int GetMaxiCodeEnable()
        {
            return Decode.GetParam(MAXICODE_ENABLE);
        }

        public static int GetMaxiCodeMinLength()
        {
            return Decode.GetParam(MAXICODE_MIN_LENGTH);
        }

        public static int GetMaxiCodeMaxLength()
        {
            return Decode.GetParam(MAXICODE_MAX_LENGTH);
        }

        /// <summary>
        /// Spelled Maxicode, with a lowercase c, unlike the other MaxiCode wrappers. It reads
        /// MAXICODE_USER_ID, 0x0B27.
        /// </summary>
        public static int GetMaxicodeUserID()
        {
            return Decode.GetParam(MAXICODE_USER_ID);
        }

        public static bool SetMaxiCodeEnable(int enable)
        {
            return Decode.SetParam(MAXICODE_ENABLE, enable);
        }

        public static bool SetMaxiCodeMinLength(int value)
        {
            return Decode.SetParam(MAXICODE_MIN_LENGTH, value);
        }

        public static bool SetMaxiCodeMaxLength(int value)
        {
            return Decode.SetParam(MAXICODE_MAX_LENGTH, value);
        }

        public static bool SetMaxicodeUserID(int ch)
        {
            return Decode.SetParam(MAXICODE_USER_ID, ch);
        }

        /// <summary>
        /// &amp; evaluation: both MaxiCode length writes happen, and the result is the AND of the
        /// two bools.
        /// </summary>
        public static bool SetMaxiCodeMinMaxLength(int min, int max)
        {
            return Decode.SetParam(MAXICODE_MIN_LENGTH, min) &
                Decode.SetParam(MAXICODE_MAX_LENGTH, max);
        }

        // QR Code and MicroQR Parameters
        public static int QRCODE_ENABLE = 0x0B10;
        /// <summary>
        /// QR and MicroQR have separate enables (0x0B10, 0x0B14) but a single set of min length,
        /// max length and user ID IDs. Changing the QR lengths here is the only length setting
        /// available for either.
        /// </summary>
        public static int MICROQRCODE_ENABLE = 0x0B14;
        public static int QRCODE_MIN_LENGTH = 0x0B28;
        public static int QRCODE_MAX_LENGTH = 0x0B29;
        public static int QRCODE_USER_ID = 0x0B2B;

        public static int GetQRCodeEnable()
        {
            return Decode.GetParam(QRCODE_ENABLE);
        }

        public static int GetMicroQRCodeEnable()
        {
            return Decode.GetParam(MICROQRCODE_ENABLE);
        }

        public static int GetQRCodeMinLength()
        {
            return Decode.GetParam(QRCODE_MIN_LENGTH);
        }

        public static int GetQRCodeMaxLength()
        {
            return Decode.GetParam(QRCODE_MAX_LENGTH);
        }

        public static int GetQRCodeUserID()
        {
            return Decode.GetParam(QRCODE_USER_ID);
        }

        public static bool SetQRCodeEnable(int enable)
        {
            return Decode.SetParam(QRCODE_ENABLE, enable);
        }

        public static bool SetMicroQRCodeEnable(int enable)
        {
            return Decode.SetParam(MICROQRCODE_ENABLE, enable);
        }

        public static bool SetQRCodeMinLength(int value)
        {
            return Decode.SetParam(QRCODE_MIN_LENGTH, value);
        }

        public static bool SetQRCodeMaxLength(int value)
        {
            return Decode.SetParam(QRCODE_MAX_LENGTH, value);
        }

        public static bool SetQRCodeUserID(int ch)
        {
            return Decode.SetParam(QRCODE_USER_ID, ch);
        }

        /// <summary>
        /// Both QR length writes always run because of &amp;. The returned bool is false if either
        /// Decode.SetParam call returned false.
        /// </summary>
        public static bool SetQRCodeMinMaxLength(int min, int max)
        {
            return Decode.SetParam(QRCODE_MIN_LENGTH, min) &
                Decode.SetParam(QRCODE_MAX_LENGTH, max);
        }

        // Aztec Parameters
        public static int AZTEC_ENABLE = 0x0B18;
        /// <summary>
        /// Aztec adds a runes switch at 0x0B1A. Its lengths and user ID are 0x0B2C, 0x0B2D and
        /// 0x0B2F, the last slots used in the 0x0B range here.
        /// </summary>
        public static int AZTEC_ENABLE_RUNES = 0x0B1A;
        public static int AZTEC_MIN_LENGTH = 0x0B2C;
        public static int AZTEC_MAX_LENGTH = 0x0B2D;
        public static int AZTEC_USER_ID = 0x0B2F;

        public static int GetAztecEnable()
        {
            return Decode.GetParam(AZTEC_ENABLE);
        }

        public static int GetAztecEnableRunes()
        {
            return Decode.GetParam(AZTEC_ENABLE_RUNES);
        }

        public static int GetAztecMinLength()
        {
            return Decode.GetParam(AZTEC_MIN_LENGTH);
        }

        public static int GetAztecMaxLength()
        {
            return Decode.GetParam(AZTEC_MAX_LENGTH);
        }

        public static int GetAztecUserID()
        {
            return Decode.GetParam(AZTEC_USER_ID);
        }

        public static bool SetAztecEnable(int enable)
        {
            return Decode.SetParam(AZTEC_ENABLE, enable);
        }

        public static bool SetAztecEnableRunes(int enable)
        {
            return Decode.SetParam(AZTEC_ENABLE_RUNES, enable);
        }

        public static bool SetAztecMinLength(int value)
        {
            return Decode.SetParam(AZTEC_MIN_LENGTH, value);
        }

        public static bool SetAztecMaxLength(int value)
        {
            return Decode.SetParam(AZTEC_MAX_LENGTH, value);
        }

        public static bool SetAztecUserID(int ch)
        {
            return Decode.SetParam(AZTEC_USER_ID, ch);
        }

        /// <summary>
        /// Last MinMax setter in the class, also using &amp;. The minimum is sent to 0x0B2C and the
        /// maximum to 0x0B2D unconditionally.
        /// </summary>
        public static bool SetAztecMinMaxLength(int min, int max)
        {
            return Decode.SetParam(AZTEC_MIN_LENGTH, min) &
                Decode.SetParam(AZTEC_MAX_LENGTH, max);
        }

        // OCR Parameters
        public static int OCR_LEVEL = 0x0C01;
        /// <summary>
        /// The OCR block (0x0C) has no enable ID in this class. Its first ID is the level at
        /// 0x0C01, and redundancy, user ID and font are 0x0C20 to 0x0C22.
        /// </summary>
        public static int OCR_REDUNDANCY = 0x0C20;
        public static int OCR_USER_ID = 0x0C21;
        public static int OCR_FONT = 0x0C22;

        public static int GetOCRLevel()
        {
            return Decode.GetParam(OCR_LEVEL);
        }

        public static int GetOCRRedundancy()
        {
            return Decode.GetParam(OCR_REDUNDANCY);
        }

        public static int GetOCRUserID()
        {
            return Decode.GetParam(OCR_USER_ID);
        }

        public static int GetOCRFont()
        {
            return Decode.GetParam(OCR_FONT);
        }

        /// <summary>
        /// Unlike the other level setters, this one names its argument level. It still forwards the
        /// int unchanged to OCR_LEVEL.
        /// </summary>
        public static bool SetOCRLevel(int level)
        {
            return Decode.SetParam(OCR_LEVEL, level);
        }

        public static bool SetOCRRedundancy(int value)
        {
            return Decode.SetParam(OCR_REDUNDANCY, value);
        }

        public static bool SetOCRUserID(int ch)
        {
            return Decode.SetParam(OCR_USER_ID, ch);
        }

        public static bool SetOCRFont(int value)
        {
            return Decode.SetParam(OCR_FONT, value);
        }

        // R/FID Parameters
        public static int RFID_CLASS0_ENABLE = 0x0D00;
        /// <summary>
        /// The RFID block (0x0D) has class enables and mode switches at 0x0D00 to 0x0D0A. Its
        /// numeric IDs fill every slot from 0x0D20 to 0x0D2F: tones, durations, write counts, user
        /// ID, power limits, times, minimum read count and report frequency.
        /// </summary>
        public static int RFID_CLASS1_ENABLE = 0x0D01;
        public static int RFID_CLASS1_GEN2_ENABLE = 0x0D02;
        public static int TAG_READ_BEEP_ENABLE = 0x0D08;
        public static int RFID_READ_POWER_MODE = 0x0D09;
        public static int RFID_ALLOW_DUPLICATES = 0x0D0A;
        /// <summary>
        /// The tag read tone and duration (0x0D20, 0x0D21) are distinct from GOOD_READ_TONE and
        /// GOOD_READ_DURATION (33, 34) in the first block. Each pair is set independently.
        /// </summary>
        public static int TAG_READ_TONE = 0x0D20;
        public static int TAG_READ_DURATION = 0x0D21;
        /// <summary>
        /// The good-write and bad-write settings each take three IDs (count, tone, duration):
        /// 0x0D22 to 0x0D24 for good writes and 0x0D25 to 0x0D27 for bad writes.
        /// </summary>
        public static int TAG_GOOD_WRITE_COUNT = 0x0D22;
        public static int TAG_GOOD_WRITE_TONE = 0x0D23;
        public static int TAG_GOOD_WRITE_DURATION = 0x0D24;
        public static int TAG_BAD_WRITE_COUNT = 0x0D25;
        public static int TAG_BAD_WRITE_TONE = 0x0D26;
        public static int TAG_BAD_WRITE_DURATION = 0x0D27;
        public static int RFID_USER_ID = 0x0D28;
        /// <summary>
        /// The minimum read power, maximum read power and maximum write power are three independent
        /// IDs (0x0D29 to 0x0D2B). Unlike the length pairs, there is no combined setter for them.
        /// </summary>
        public static int RFID_MIN_READ_POWER = 0x0D29;
        public static int RFID_MAX_READ_POWER = 0x0D2A;
        public static int RFID_MAX_WRITE_POWER = 0x0D2B;
        /// <summary>
        /// The total read time, new-tag read time, minimum read count and report frequency occupy
        /// 0x0D2C to 0x0D2F, each written by its own setter.
        /// </summary>
        public static int RFID_TOTAL_READ_TIME = 0x0D2C;
        public static int RFID_NEW_TAG_READ_TIME = 0x0D2D;
        public static int RFID_MIN_TAG_READ_COUNT = 0x0D2E;
        public static int RFID_READ_REPORT_FREQ = 0x0D2F;

        /// <summary>
        /// The RFID getters follow the same pattern as the rest: each returns Decode.GetParam's int
        /// for one 0x0Dxx ID, with no interpretation of class or power values here.
        /// </summary>
        public static int GetRFIDClass0Enable()
        {
            return Decode.GetParam(RFID_CLASS0_ENABLE);
        }

        public static int GetRFIDClass1Enable()
        {
            return Decode.GetParam(RFID_CLASS1_ENABLE);
        }

        public static int GetRFIDClass1Gen2Enable()
        {
            return Decode.GetParam(RFID_CLASS1_GEN2_ENABLE);
        }

        public static int GetTagReadBeepEnable()
        {
            return Decode.GetParam(TAG_READ_BEEP_ENABLE);
        }

        public static int GetRFIDReadPowerMode()
        {
            return Decode.GetParam(RFID_READ_POWER_MODE);
        }

        public static int GetRFIDAllowDuplicates()
        {
            return Decode.GetParam(RFID_ALLOW_DUPLICATES);
        }

        public static int GetTagReadTone()
        {
            return Decode.GetParam(TAG_READ_TONE);
        }

        public static int GetTagReadDuration()
        {
            return Decode.GetParam(TAG_READ_DURATION);
        }

        public static int GetTagGoodWriteCount()
        {
            return Decode.GetParam(TAG_GOOD_WRITE_COUNT);
        }

        public static int GetTagGoodWriteTone()
        {
            return Decode.GetParam(TAG_GOOD_WRITE_TONE);
        }

        public static int GetTagGoodWriteDuration()
        {
            return Decode.GetParam(TAG_GOOD_WRITE_DURATION);
        }

        public static int GetTagBadWriteCount()
        {
            return Decode.GetParam(TAG_BAD_WRITE_COUNT);
        }

        public static int GetTagBadWriteTone()
        {
            return Decode.GetParam(TAG_BAD_WRITE_TONE);
        }

        public static int GetTagBadWriteDuration()
        {
            return Decode.GetParam(TAG_BAD_WRITE_DURATION);
        }

        public static int GetRFIDUserID()
        {
            return Decode.GetParam(RFID_USER_ID);
        }

        public static int GetRFIDMinReadPower()
        {
            return Decode.GetParam(RFID_MIN_READ_POWER);
        }

        public static int GetRFIDMaxReadPower()
        {
            return Decode.GetParam(RFID_MAX_READ_POWER);
        }

        public static int GetRFIDMaxWritePower()
        {
            return Decode.GetParam(RFID_MAX_WRITE_POWER);
        }

        public static int GetRFIDTotalReadTime()
        {
            return Decode.GetParam(RFID_TOTAL_READ_TIME);
        }

        public static int GetRFIDNewTagReadTime()
        {
            return Decode.GetParam(RFID_NEW_TAG_READ_TIME);
        }

        public static int GetRFIDMinTagReadCount()
        {
            return Decode.GetParam(RFID_MIN_TAG_READ_COUNT);
        }

        public static int GetRFIDReadReportFreq()
        {
            return Decode.GetParam(RFID_READ_REPORT_FREQ);
        }

        public static bool SetRFIDClass0Enable(int enable)
        {
            return Decode.SetParam(RFID_CLASS0_ENABLE, enable);
        }

        public static bool SetRFIDClass1Enable(int enable)
        {
            return Decode.SetParam(RFID_CLASS1_ENABLE, enable);
        }

        public static bool SetRFIDClass1Gen2Enable(int enable)
        {
            return Decode.SetParam(RFID_CLASS1_GEN2_ENABLE, enable);
        }

        public static bool SetTagReadBeepEnable(int enable)
        {
            return Decode.SetParam(TAG_READ_BEEP_ENABLE, enable);
        }

        /// <summary>
        /// The argument is named enable, but the ID is RFID_READ_POWER_MODE (0x0D09). The int is
        /// forwarded unchanged, so a mode value other than 0 or 1 passes through.
        /// </summary>
        public static bool SetRFIDReadPowerMode(int enable)
        {
            return Decode.SetParam(RFID_READ_POWER_MODE, enable);
        }

        /// <summary>
        /// Writes RFID_ALLOW_DUPLICATES (0x0D0A), the highest ID in the RFID switch range.
        /// </summary>
        public static bool SetRFIDAllowDuplicates(int enable)
        {
            return Decode.SetParam(RFID_ALLOW_DUPLICATES, enable);
        }

        public static bool SetTagReadTone(int value)
        {
            return Decode.SetParam(TAG_READ_TONE, value);
        }

        public static bool SetTagReadDuration(int value)
        {
            return Decode.SetParam(TAG_READ_DURATION, value);
        }

        public static bool SetTagGoodWriteCount(int value)
        {
            return Decode.SetParam(TAG_GOOD_WRITE_COUNT, value);
        }

        public static bool SetTagGoodWriteTone(int value)
        {
            return Decode.SetParam(TAG_GOOD_WRITE_TONE, value);
        }

        public static bool SetTagGoodWriteDuration(int value)
        {
            return Decode.SetParam(TAG_GOOD_WRITE_DURATION, value);
        }

        public static bool SetTagBadWriteCount(int value)
        {
            return Decode.SetParam(TAG_BAD_WRITE_COUNT, value);
        }

        public static bool SetTagBadWriteTone(int value)
        {
            return Decode.SetParam(TAG_BAD_WRITE_TONE, value);
        }

        public static bool SetTagBadWriteDuration(int value)
        {
            return Decode.SetParam(TAG_BAD_WRITE_DURATION, value);
        }

        public static bool SetRFIDUserID(int ch)
        {
            return Decode.SetParam(RFID_USER_ID, ch);
        }

        /// <summary>
        /// The minimum and maximum read power are written by separate setters. Nothing here checks
        /// that the minimum stays at or below the maximum, so the caller sets both in whatever
        /// order suits it.
        /// </summary>
        public static bool SetRFIDMinReadPower(int value)
        {
            return Decode.SetParam(RFID_MIN_READ_POWER, value);
        }

        public static bool SetRFIDMaxReadPower(int value)
        {
            return Decode.SetParam(RFID_MAX_READ_POWER, value);
        }

        public static bool SetRFIDMaxWritePower(int value)
        {
            return Decode.SetParam(RFID_MAX_WRITE_POWER, value);
        }

        public static bool SetRFIDTotalReadTime(int value)
        {
            return Decode.SetParam(RFID_TOTAL_READ_TIME, value);
        }

        public static bool SetRFIDNewTagReadTime(int value)
        {
            return Decode.SetParam(RFID_NEW_TAG_READ_TIME, value);
        }

        public static bool SetRFIDMinTagReadCount(int value)
        {
            return Decode.SetParam(RFID_MIN_TAG_READ_COUNT, value);
        }

        /// <summary>
        /// Writes RFID_READ_REPORT_FREQ (0x0D2F), the last ID in the RFID numeric range, and
        /// returns Decode.SetParam's bool unchanged.
        /// </summary>
        public static bool SetRFIDReadReportFreq(int value)
        {
            return Decode.SetParam(RFID_READ_REPORT_FREQ, value);
        }
    }
}
