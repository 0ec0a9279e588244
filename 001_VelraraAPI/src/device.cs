using System;
using System.Collections.Generic;
using System.Text;
using System.Reflection;

namespace Velrara.API
{
    /// <summary>
    /// Static wrapper over deviceapi.dll. Each call goes straight to the native library, and no
    /// state is kept between calls. Most getters cast the native int straight to an enum, so a
    /// value the enum does not name comes through unchanged instead of being mapped to its Error
    /// member.
    /// </summary>
    public sealed class Device
    {
        /// <summary>
        /// Retrieves the unit's keyboard type.
        /// </summary>
        /// <returns>KbdType enumerated type of keyboard on unit.</returns>
        public static KbdType KeybdGetType()
        {
            return (KbdType)DeviceWrapApi.Unmanaged_KeybdGetType();
        }

        /// <summary>
        /// Retrieves the keypad multi-tap delay interval.
        /// </summary>
        /// <returns>Enumerated KbdMultitapDelay delay value, in milliseconds.
        /// Returns KbdMultitapDelay.DelayError if an error occurred</returns>
        public static KbdMultitapDelay KeybdGetMultitapDelay()
        {
            return (KbdMultitapDelay)DeviceWrapApi.Unmanaged_KeybdGetMultitapDelay();
        }

        /// <summary>
        /// Sets the keypad multi-tap delay interval.
        /// </summary>
        /// <param name="DelaySetting">
        /// Enumerated KbdMultitapDelay delay value, in milliseconds.
        /// </param>
        /// <returns>True if the command was successful, False if not.</returns>
        public static bool KeybdSetMultitapDelay(KbdMultitapDelay DelaySetting)
        {
            return DeviceWrapApi.Unmanaged_KeybdSetMultitapDelay((int)DelaySetting);
        }

        /// <summary>
        /// Loads a keypad remap table.
        /// </summary>
        /// <param name="keyMapPath">
        /// path to file that contains the remap table.
        /// </param>
        /// <returns>
        /// KbdRemapError value. RemapError == NoError(0) if no error occurred.
        /// Non-0 value indicates parameter or keymap file was incorrect.
        /// </returns>
        public static KbdRemapError KeybdLoadKeymap(string keyMapPath)
        {
            // The path is passed as a StringBuilder, so it is marshalled as a writable buffer of
            // the path's length.
            StringBuilder path = new StringBuilder(keyMapPath);
            return (KbdRemapError)DeviceWrapApi.Unmanaged_KeybdLoadKeymap(path);
        }

        /// <summary>
        /// Gets the remap identifier for current keymap.
        /// </summary>
        /// <returns>
        /// String that identifies the remap that is being used (string might be empty if an error occurs).
        /// </returns>
        public static string KeybdGetKeymapID()
        {
            // The keymap ID buffer uses SERIAL_NUMBER_SIZE (17) as its capacity, which includes
            // room for the terminator.
            const int IDSize = DeviceWrapApi.SERIAL_NUMBER_SIZE;
            StringBuilder UIdentity = new StringBuilder(IDSize);
            bool Success = DeviceWrapApi.Unmanaged_KeybdGetKeymapID(UIdentity, IDSize);
            if (!Success)
                return string.Empty;
            else
                return UIdentity.ToString();
        }

        /// <summary>
        /// Retrieves the current keyboard state.
        /// </summary>
        /// <returns>32 bit word that defines the state of the keyboard, 
        /// there are 12 bits assigned to individual keys.</returns>
        public static uint KeybdGetKeyInputState()
        {
            return DeviceWrapApi.Unmanaged_KeybdGetKeyInputState();
        }

        /// <summary>
        /// Enables or disables the keyboard.
        /// </summary>
        /// <returns>True if successful, False otherwise.</returns>
        /// <param name="State">True to enable, False to disable keyboard.</param>
        public static bool KeybdSetKeyInputState(uint State)
        {
            return DeviceWrapApi.Unmanaged_KeybdSetKeyInputState(State);
        }

        /// <summary>
        /// Retrieves the device boot type.
        /// </summary>
        /// <returns>The Device boot type.</returns>
        public static BootType GetBootType()
        {
            return (BootType)DeviceWrapApi.Unmanaged_DeviceGetBootType();
        }

        /// <summary>
        /// Retrieves firmware version.
        /// </summary>
        /// <returns>
        /// String with firmware version (string might be empty if an error occurs).
        /// </returns>
        public static String GetFirmwareVersion()
        {
            StringBuilder longVersion = new StringBuilder(DeviceWrapApi.VERSION_LONG_SIZE);
            StringBuilder label = new StringBuilder(DeviceWrapApi.VERSION_LABEL_SIZE);

            // Firmware is read as version index 0, and only when the device reports at least one
            // version entry. Otherwise an empty string is returned.
            int cnt = DeviceWrapApi.Unmanaged_DeviceGetVersionCount();
            if (cnt > 0)
                if (DeviceWrapApi.Unmanaged_DeviceGetVersionInfo((uint)VersionIndex.Firmware,
                    label, DeviceWrapApi.VERSION_LABEL_SIZE, longVersion, DeviceWrapApi.VERSION_LONG_SIZE))
                    return longVersion.ToString();

            return string.Empty;
        }

        /// <summary>
        /// Retrieves a list of firmware versions currently running on the device.
        /// </summary>
        /// <returns>
        /// List with object references of type DLVersionInfo that contain string Name and string Version. Null if error occurs.
        /// </returns>
        public static DLVersionInfo[] GetReportedVersionsInfo()
        {
            StringBuilder longVersion = new StringBuilder(DeviceWrapApi.VERSION_LONG_SIZE);
            StringBuilder label = new StringBuilder(DeviceWrapApi.VERSION_LABEL_SIZE);

            // A count of 0 gives an empty array, not null. Null is returned only when one of the
            // index reads fails.
            int cnt = DeviceWrapApi.Unmanaged_DeviceGetVersionCount();
            DLVersionInfo[] infos = new DLVersionInfo[cnt];

            for (int i = 0; i < cnt; ++i)
            {
                // The label and version buffers are reused for every index. Each DLVersionInfo
                // gets its own strings through ToString.
                if (!DeviceWrapApi.Unmanaged_DeviceGetVersionInfo((uint)i,
                    label, DeviceWrapApi.VERSION_LABEL_SIZE, longVersion, DeviceWrapApi.VERSION_LONG_SIZE))
                {
                    infos = null;
                    break;
                }
                infos[i] = new DLVersionInfo(label.ToString(), longVersion.ToString());
            }

            return infos;
        }

        /// <summary>
        /// Gets the device flash file system root.
        /// </summary>
        /// <returns>
        /// String with path to device root (string might be empty if an error occurs).
        /// </returns>
        public static String GetFlashFileRoot()
        {
            const int FilePathSize = DeviceWrapApi.FLASH_ROOT_SIZE;
            StringBuilder rootPath = new StringBuilder(FilePathSize);
            // The native result is ignored. On failure the returned string is whatever the buffer
            // holds, which is empty unless the native side wrote to it.
            DeviceWrapApi.Unmanaged_DeviceGetFlashFileRoot(rootPath, FilePathSize);
            return rootPath.ToString();
        }

        /// <summary>
        /// Enables or disables touch screen support.
        /// </summary>
        /// <param name="bEnable">
        /// True to enable touch screen, False to disable.
        /// </param>
        /// <returns>True if successful, False otherwise</returns>
        public static bool SetTouchScreenEnable( bool bEnable )
        {
            return DeviceWrapApi.Unmanaged_DeviceSetTouchScreenEnable(bEnable);
        }

        /// <summary>
        /// Retrieves touch screen enabled state.
        /// </summary>
        /// <param name="enabled">
        /// True if touch screen is enabled, False otherwise.
        /// </param>
        /// <returns>
        /// True if command successful, false otherwise.
        /// </returns>
        public static bool GetTouchScreenEnable(out bool enabled)
        {
            enabled = false;

            // A 4-byte native int receives the flag. Any nonzero value means enabled, and enabled
            // stays false if the call fails.
            IntPtr h = WinCEApi.AllocHLocal(4);
            if (h == IntPtr.Zero)
                return false;

            System.Runtime.InteropServices.GCHandle hGC =
                System.Runtime.InteropServices.GCHandle.Alloc(h, System.Runtime.InteropServices.GCHandleType.Pinned);
            bool retValue = DeviceWrapApi.Unmanaged_DeviceGetTouchScreenEnable(h);
            if (retValue == true)
                enabled = System.Runtime.InteropServices.Marshal.ReadInt32(h) != 0;
            hGC.Free();

            WinCEApi.FreeHLocal(h);
            return retValue;
        }

        /// <summary>
        /// Retrieves the device model.
        /// </summary>
        /// <returns>The Device model.</returns>
        public static DeviceModel GetModel()
        {
            return (DeviceModel)DeviceWrapApi.Unmanaged_DeviceGetModel();
        }

        /// <summary>
        /// Retrieves device serial number.
        /// </summary>
        /// <returns>
        /// String with serial number (string might be empty if an error occurs).
        /// </returns>
        public static String GetSerialNumber()
        {
            const int serialNumSize = DeviceWrapApi.SERIAL_NUMBER_SIZE;
            StringBuilder serialNumber = new StringBuilder(serialNumSize);
            bool Success = DeviceWrapApi.Unmanaged_DeviceGetSerialNumber(serialNumber, serialNumSize);
            if (!Success)
                return string.Empty;
            else
                return serialNumber.ToString();
        }

        /// <summary>
        /// Structure to show the battery information from Device, unsigned long Capacity, unsigned short Year, unsigned short Week, string SerialNumber and string Manufacturer.
        /// </summary>
        public sealed class BatteryInfo
        {
            public uint Capacity;
            public ushort Year;
            public ushort Week;
            public string SerialNumber;
            public string Manufacturer;
        }

        /// <summary>
        /// Retrieves information about the battery being used in the device.
        /// </summary>
        /// <param name="info"> 
        /// structure containing the Battery information, unsigned long Capacity, unsigned short  Year, unsigned  short Week and string Serial Number.
        /// </param>
        /// <returns>True if the command was successful.
        /// False otherwise
        /// </returns>
        public static bool GetBatteryInfo(out BatteryInfo info)
        {
            // info is filled with zeros and empty strings first, so callers get defined values
            // even when false is returned.
            info = new BatteryInfo();
            info.Capacity = 0;
            info.Year = 0;
            info.Week = 0;
            info.SerialNumber = String.Empty;
            info.Manufacturer = String.Empty;
            bool retValue = true;
            char[] szBuffer = new char[32];
            // The native block is 72 bytes: capacity at 0 (4), year at 4 (2), week at 6 (2),
            // serial at 8 and manufacturer at 40. Each string is 16 UTF-16 chars, or 32 bytes, so
            // 40 + 32 = 72.
            const int STRUCT_SIZE = 72;
            IntPtr pInfo = WinCEApi.AllocHLocal(STRUCT_SIZE);
            if (pInfo == IntPtr.Zero)
                return false;

            System.Runtime.InteropServices.GCHandle gHandle =
                System.Runtime.InteropServices.GCHandle.Alloc(pInfo, System.Runtime.InteropServices.GCHandleType.Pinned);

            // Any failure below is turned into a false return by throwing into the catch. The
            // finally block frees the handle and the native block on every path.
            try
            {
                bool lCode = DeviceWrapApi.Unmanaged_DeviceGetBatteryInfo(pInfo);
                if (!lCode)
                {
                    throw new Exception();
                }

                byte[] bytes = new byte[STRUCT_SIZE];
                System.Runtime.InteropServices.Marshal.Copy(pInfo, bytes, 0, STRUCT_SIZE);

                if ((bytes != null) && (bytes.Length == STRUCT_SIZE))
                {
                    info.Capacity = BitConverter.ToUInt32(bytes, 0);
                    info.Year = BitConverter.ToUInt16(bytes, 4);
                    info.Week = BitConverter.ToUInt16(bytes, 6);
                    // szBuffer has 32 chars, but only SERIAL_NUMBER_SIZE - 1 = 16 are filled. The
                    // resulting strings are therefore always 32 chars long, with '\0' from index
                    // 16 on.
                    Array.Clear(szBuffer, 0, szBuffer.Length);
                    for (int i = 0; i < DeviceWrapApi.SERIAL_NUMBER_SIZE - 1; ++i)
                        szBuffer[i] = BitConverter.ToChar(bytes, 8 + (i * 2));
                    // The same buffer is reused for the manufacturer, so it must be cleared again
                    // before that copy.
                    info.SerialNumber = new string(szBuffer);
                    Array.Clear(szBuffer, 0, szBuffer.Length);
                    for (int i = 0; i < DeviceWrapApi.SERIAL_NUMBER_SIZE - 1; ++i)
                        szBuffer[i] = BitConverter.ToChar(bytes, 8 + 16 + 16 + (i * 2));
                    info.Manufacturer = new string(szBuffer);
                }
                else
                {
                    throw new Exception();
                }
            }
            catch (Exception)
            {
                retValue = false;
            }
            finally
            {
                gHandle.Free();
                WinCEApi.FreeHLocal(pInfo);
            }

            return retValue;
        }

        /// <summary>
        /// Structure to set the battery thresholds to Low and Critical, unsigned int Low and unsigned int Critical.
        /// </summary>
        public struct BatteryThreshold
        {
            public ushort Low;
            public ushort Critical;
        }

        /// <summary>
        /// Changes the critical/low battery alarm thresholds.
        /// </summary>
        /// <param name="batThreshold">
        /// Structure containing the battery thresholds for Low and Critical.
        /// </param>
        /// <returns>True if the command was successful.
        /// False otherwise
        /// </returns>
        public static bool SetBatteryThreshold(BatteryThreshold batThreshold)
        {
            // The native threshold block is two 16-bit values: Low at byte 0 and Critical at byte
            // 2, 4 bytes in all.
            IntPtr pStruct = WinCEApi.AllocHLocal(4);
            if (pStruct == IntPtr.Zero)
                return false;

            System.Runtime.InteropServices.GCHandle gHandle =
                System.Runtime.InteropServices.GCHandle.Alloc(pStruct, System.Runtime.InteropServices.GCHandleType.Pinned);
            // The ushort-to-short cast keeps the bit pattern, so values above 32767 survive the
            // round trip. For example, 40000 is written as -25536 and read back as 40000 by
            // GetBatteryThreshold.
            short[] thsh = new short[2] { (short)batThreshold.Low, (short)batThreshold.Critical };
            System.Runtime.InteropServices.Marshal.Copy(thsh, 0, pStruct, 2);
            bool isOK = DeviceWrapApi.Unmanaged_DeviceSetBatteryThreshold(pStruct);
            WinCEApi.FreeHLocal(pStruct);
            gHandle.Free();
            return isOK;
        }

        /// <summary>
        /// Retrieves the current critical/low battery alarm thresholds.
        /// </summary>
        /// <param name="batThreshold">
        /// Structure containing the battery thresholds for Low and Critical.
        /// </param>
        /// <returns>
        /// True if command successful.
        /// False otherwise
        /// </returns>
        public static bool GetBatteryThreshold(out BatteryThreshold batThreshold)
        {
            // On failure batThreshold stays zeroed: Low = 0 and Critical = 0.
            batThreshold = new BatteryThreshold();
            IntPtr pStruct = WinCEApi.AllocHLocal(4);
            if (pStruct == IntPtr.Zero)
                return false;
            System.Runtime.InteropServices.GCHandle gHandle =
                System.Runtime.InteropServices.GCHandle.Alloc(pStruct, System.Runtime.InteropServices.GCHandleType.Pinned);
            bool retValue = DeviceWrapApi.Unmanaged_DeviceGetBatteryThreshold(pStruct);
            if (retValue == true)
            {
                short[] thresh = new short[2];
                // This reads back the same two-short layout that SetBatteryThreshold writes.
                // thresh[0] is Low and thresh[1] is Critical.
                System.Runtime.InteropServices.Marshal.Copy(pStruct, thresh, 0, 2);
                batThreshold.Low = (ushort)thresh[0];
                batThreshold.Critical = (ushort)thresh[1];
            }
            gHandle.Free();

            WinCEApi.FreeHLocal(pStruct);
            return retValue;
        }

        /// <summary>
        /// Retrieves the device hardware.
        /// </summary>
        /// <param name="hardware">
        /// HardwareOptions to check for devices hardware.
        /// </param>
        /// <returns>True if the command was successful.
        /// False otherwise
        /// </returns>
        public static bool GetHardwareInfo(out int hardware)
        {
            hardware = 0;
            // On success, hardware holds HardwareOptions bits as a signed int. For example, test
            // it with (hardware & (int)HardwareOptions.GPS) != 0.
            IntPtr pStruct = WinCEApi.AllocHLocal(4);
            if (pStruct == IntPtr.Zero)
                return false;
            System.Runtime.InteropServices.GCHandle gHandle =
                System.Runtime.InteropServices.GCHandle.Alloc(pStruct, System.Runtime.InteropServices.GCHandleType.Pinned);
            bool retValue = DeviceWrapApi.Unmanaged_DeviceGetHardwareInfo(pStruct);
            if (retValue == true)
                hardware = System.Runtime.InteropServices.Marshal.ReadInt32(pStruct);
            gHandle.Free();

            WinCEApi.FreeHLocal(pStruct);
            return retValue;
        }

        /// <summary>
        /// Retrieves specified device performance metric.
        /// </summary>
        /// <param name="metricId">
        /// PerformanceMetrics enumeration value that indicates a desired metric.
        /// </param>
        /// <returns>
        /// Value of desired metric.
        /// </returns>
        public static int GetMetric(PerformanceMetrics metricId)
        {
            return DeviceWrapApi.Unmanaged_DeviceGetMetric((int)metricId);
        }

        /// <summary>
        /// Get current trigger input device for trigger.
        /// </summary>
        /// <param name="trigger">
        /// The trigger to get input type from.
        /// Trigger input is only allowed for TriggerScan.
        /// </param>
        /// <returns>
        /// TriggerInputType currently set for trigger, TriggerInputType.None if an error occurs.
        /// </returns>
        public static TriggerInputType GetTriggerType(TriggerId trigger)
        {
            return (TriggerInputType)DeviceWrapApi.Unmanaged_DeviceGetTriggerType((int)trigger);
        }

        /// <summary>
        /// Set trigger input device for trigger.
        /// </summary>
        /// <param name="trigger">
        /// The trigger type to set input type for. 
        /// Trigger input is only allowed for TriggerScan.
        /// </param>
        /// <param name="inputType">
        /// Input device to be assigned to the specified trigger.
        /// </param>
        /// <returns>
        /// True if successful, false otherwise.
        /// </returns>
        public static bool SetTriggerType(TriggerId trigger, TriggerInputType inputType)
        {
            return DeviceWrapApi.Unmanaged_DeviceSetTriggerType((int)trigger, (int)inputType);
        }

        /// <summary>
        /// Retrieves terminal API version.
        /// </summary>
        /// <returns>
        /// String with API version (string is empty if an error occurs).
        /// </returns>
        public static string GetTerminalAPIVersion()
        {
            // This is the version of this managed library's assembly, not anything read from the
            // device.
            Assembly asm = Assembly.GetExecutingAssembly();
            if (null != asm)
            {
                AssemblyName asmName = asm.GetName();
                if (null != asmName)
                {
                    return asmName.Version.ToString();
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// Display brightness level constants.
        /// </summary>
        public enum DisplayBrightness
        {
            Low = 5,
            Medium = 10,
            High = 15,
            Full = 20,
            Error = -1,
        }

        /// <summary>
        /// Display backlight status constants.
        /// </summary>
        public enum DisplayBacklight
        {
            Enable = 1,
            Disable = 0,
            Error = -1,
        }

        /// <summary>
        /// Returns the backlight level.
        /// </summary>
        /// <returns>DisplayBrightness enumerated value that indicates the current brightness level.</returns>
        public static DisplayBrightness DisplayGetBkltBrightness()
        {
            return (DisplayBrightness)DeviceWrapApi.Unmanaged_DisplayGetBkltBrightness();
        }

        /// <summary>
        /// Sets the backlight brightness.
        /// </summary>
        /// <param name="brightness">
        /// DisplayBrightness enumerated value that indicates desired brightness level.
        /// </param>
        /// <returns>The previous brightness level.</returns>
        public static DisplayBrightness DisplaySetBkltBrightness(DisplayBrightness brightness)
        {
            // Returns the previous level, not the one just set.
            return (DisplayBrightness)DeviceWrapApi.Unmanaged_DisplaySetBkltBrightness((int)brightness);
        }

        /// <summary>
        /// Retrieves the state of the backlight.
        /// </summary>
        /// <returns>Current state of the backlight.</returns>
        public static DisplayBacklight DisplayGetBkltState()
        {
            return (DisplayBacklight)DeviceWrapApi.Unmanaged_DisplayGetBkltState();
        }

        /// <summary>
        /// Controls the state of the display backlight.
        /// </summary>
        /// <param name="Enable">
        /// DisplayBacklight enumerated value for enabling or disabling the backlight.
        /// </param>
        /// <returns>Previous state of the backlight.</returns>
        public static DisplayBacklight DisplayBkltEnable(DisplayBacklight Enable)
        {
            // Returns the previous state. Error (-1) comes from the native value.
            return (DisplayBacklight)DeviceWrapApi.Unmanaged_DisplayBkltEnable((int)Enable);
        }

        /// <summary>
        /// Operating systems that could be running on the device.
        /// </summary>
        public enum OperatingSystem
        {
            Error = -1,
            WinCE = 0,
            WinMobile = 1,
        }

        /// <summary>
        /// Retrieves the device operating system.
        /// </summary>
        /// <returns>
        /// OperatingSystem enumerated value for the device OS.
        /// </returns>
        public static OperatingSystem GetOSType()
        {
            return (OperatingSystem)DeviceWrapApi.Unmanaged_DeviceGetOSType();
        }

        /// <summary>
        /// Defines the language character set values.
        /// </summary>
        public enum Language
        {
            None = 0,
            WesternEuropean = 1,
            SimpChinese = 2,
            TradChinese = 3,
            Japanese = 4,
            Korean = 5,
            Thai = 6,
            Indic = 7,
            RestOfWorld = 8,
            English_T = 0x20,
            SimplifiedChinese_T = 0x21,
            TraditionalChinese_T = 0x22,
            French_T = 0x23,
            German_T = 0x24,
            Italian_T = 0x25,
            Spanish_T = 0x26,
            Korean_T = 0x27,
        }

        /// <summary>
        /// Retrives the device operating system language setting.
        /// </summary>
        /// <returns>
        /// Language enumerated value for the OS language.
        /// </returns>
        public static Language GetLanguage()
        {
            return (Language)DeviceWrapApi.Unmanaged_DeviceGetLanguage();
        }

        /// <summary>
        /// Enables or disables phone power.
        /// </summary>
        /// <param name="on">
        /// True to enable device phone module, False to disable it.
        /// </param>
        /// <returns>
        /// True if the command completed successfully, false otherwise.
        /// </returns>
        public static bool SetPhonePowerState(bool on)
        {
            return DeviceWrapApi.Unmanaged_PhoneSetPowerState(on);
        }

        /// <summary>
        /// Retrieves phone power state.
        /// </summary>
        /// <returns>True if phone power is on, False if it is off or error occurs.</returns>
        public static bool GetPhonePowerStatus()
        {
            return DeviceWrapApi.Unmanaged_PhoneGetPowerStatus();
        }

        /// <summary>
        /// Enables or disables device GPS module.
        /// </summary>
        /// <param name="on">
        /// True to enable GPS unit, False to turn GPS unit off.
        /// </param>
        /// <returns>True if successful, False otherwise.</returns>
        public static bool SetGPSPowerState(bool on)
        {
            return DeviceWrapApi.Unmanaged_GPSSetPowerState(on);
        }

        /// <summary>
        /// Retrieves GPS module power state.
        /// </summary>
        /// <returns>True if the GPS module is enabled, false otherwise.</returns>
        public static bool GetGPSPowerStatus()
        {
            return DeviceWrapApi.Unmanaged_GPSGetPowerStatus();
        }

        /// <summary>
        /// Turns Wi-Fi power on/off.
        /// </summary>
        /// <param name="on">
        /// True to enable Wi-Fi, False to disable Wi-Fi power.
        /// </param>
        /// <returns>True if successful, False otherwise.</returns>
        public static bool SetWiFiPowerState(bool on)
        {
            return DeviceWrapApi.Unmanaged_WiFiSetPowerState(on);
        }

        /// <summary>
        /// Retrieves Wi-Fi power state.
        /// </summary>
        /// <returns>True is Wi-Fi power is on, false otherwise.</returns>
        public static bool GetWiFiPowerStatus()
        {
            return DeviceWrapApi.Unmanaged_WiFiGetPowerStatus();
        }

        /// <summary>
        /// Enables Bluetooth module.
        /// </summary>
        /// <returns>True if successful, False otherwise.</returns>
        public static bool BtInitialize()
        {
            return DeviceWrapApi.Unmanaged_BtInitialize();
        }

        /// <summary>
        /// Disables Bluetooth module.
        /// </summary>
        /// <returns>True if successful, False otherwise.</returns>
        public static bool BtTerminate()
        {
            return DeviceWrapApi.Unmanaged_BtTerminate();
        }

        /// <summary>
        /// Get the state of the Bluetooth module.
        /// </summary>
        /// <param name="status">The Bluetooth module state.</param>
        /// <returns>True if successful, False otherwise.</returns>
        public static bool BtStatus(out bool status)
        {
            status = false;
            // A 4-byte native int receives the state. Any nonzero value means true, and status
            // stays false if the call fails.
            IntPtr pStatus = WinCEApi.AllocHLocal(4);
            if (pStatus == IntPtr.Zero)
                return false;

            System.Runtime.InteropServices.GCHandle gHandle =
                System.Runtime.InteropServices.GCHandle.Alloc(pStatus, System.Runtime.InteropServices.GCHandleType.Pinned);
            bool retValue = DeviceWrapApi.Unmanaged_BtStatus(pStatus);

            if (retValue == true)
            {
                status = System.Runtime.InteropServices.Marshal.ReadInt32(pStatus) != 0;
            }
            gHandle.Free();

            WinCEApi.FreeHLocal(pStatus);
            return retValue;
        }

        /// <summary>
        /// Enable/Disables the Bluetooth stack.
        /// </summary>
        /// <param name="On">
        /// True to enable, False to disable the Bluetooth module.
        /// </param>
        /// <returns>True if successful, False otherwise.</returns>
        public static bool BtEnable(bool On)
        {
            return DeviceWrapApi.Unmanaged_BtEnable(On);
        }

        /// <summary>
        /// Retrieves total number of serial pairing entries.
        /// </summary>
        /// <returns>
        /// Integer value that indicates the number of pairing entries
        /// (could be 0 if no entries present or if an error occurs).
        /// </returns>
        public static int BtGetPairingCount()
        {
            return DeviceWrapApi.Unmanaged_BtGetPairingCount();
        }

        /// <summary>
        /// Gets all current pairing info.
        /// </summary>
        /// <param name="PairCount">Number of serial pairings.</param>
        /// <returns>Pairing info, or null if an error occurs.</returns>
        public static BTPair BtGetPairingInfo(int PairCount)
        {
            return DeviceWrapApi.InternalBtGetPairingInfo(PairCount);
        }

        /// <summary>
        /// Serial pairing direction.
        /// </summary>
        public enum BTDirect
        {
            INCOMING,
            OUTGOING,
        }

        /// <summary>
        /// Array of paired device info.
        /// </summary>
        public sealed class BTPair
        {
            public BTPair()
            {

            }

            /// <summary>
            /// Every argument array must hold at least MaxBTPairs entries, or the copy loop throws.
            /// Unused slots are copied as they are.
            /// </summary>
            public BTPair(ulong[] bt_addr, uint[] cod, string[] addrstr, string[] name, bool[] auth,
                bool[] encrypt, string[] port, int[] portindex, BTDirect[] direction)
            {
                for (int i = 0; i < DeviceWrapApi.MaxBTPairs; ++i)
                {
                    this.addrstr[i] = addrstr[i];
                    this.name[i] = name[i];
                    this.port[i] = port[i];
                    this.bt_addr[i] = bt_addr[i];
                    this.cod[i] = cod[i];
                    this.auth[i] = auth[i];
                    this.encrypt[i] = encrypt[i];
                    this.portindex[i] = portindex[i];
                    this.direction[i] = direction[i];
                }
            }

            /// <summary>
            /// The getters return the internal arrays themselves, so changes made by a caller
            /// change this BTPair.
            /// </summary>
            public ulong[] BT_Addr
            {
                get { return bt_addr; }
            }
            public uint[] COD
            {
                get { return cod; }
            }

            public string[] AddrStr
            {
                get { return addrstr; }
            }

            public string[] Name
            {
                get { return name; }
            }

            public bool[] Auth
            {
                get { return auth; }
            }

            public bool[] Encrypt
            {
                get { return encrypt; }
            }

            public string[] Port
            {
                get { return port; }
            }

            public int[] PortIndex
            {
                get { return portindex; }
            }

            public BTDirect[] Direction
            {
                get { return direction; }
            }

            private ulong[] bt_addr = new ulong[DeviceWrapApi.MaxBTPairs];
            private uint[] cod = new uint[DeviceWrapApi.MaxBTPairs];
            private string[] addrstr = new string[DeviceWrapApi.MaxBTPairs];
            private string[] name = new string[DeviceWrapApi.MaxBTPairs];
            private bool[] auth = new bool[DeviceWrapApi.MaxBTPairs];
            private bool[] encrypt = new bool[DeviceWrapApi.MaxBTPairs];
            private string[] port = new string[DeviceWrapApi.MaxBTPairs];
            private int[] portindex = new int[DeviceWrapApi.MaxBTPairs];
            private BTDirect[] direction = new BTDirect[DeviceWrapApi.MaxBTPairs];
        }

        /// <summary>
        /// Create serial pairing.
        /// </summary>
        /// <param name="addrStr">The address string.</param>
        /// <param name="portIndex">The port index.</param>
        /// <returns>True if successfull, False otherwise.</returns>
        public static bool BtCreateSerialPairing(char[] addrStr, int portIndex)
        {
            return DeviceWrapApi.Unmanaged_BtCreateSerialPairing(addrStr, portIndex);
        }

        /// <summary>
        /// Removes the serial pairing for the given address string. It returns true if successful,
        /// False otherwise.
        /// </summary>
        public static bool BtClearSerialPairing(char[] addrStr)
        {
            return DeviceWrapApi.Unmanaged_BtClearSerialPairing(addrStr);
        }

        /// <summary>
        /// Clear all serial pairings.
        /// </summary>
        /// <returns>True if successful, False otherwise.</returns>
        public static bool BtClearAllPairings()
        {
            return DeviceWrapApi.Unmanaged_BtClearAllPairings();
        }

        /// <summary>
        /// Keyboard state.
        /// </summary>
        [FlagsAttribute]
        public enum KbdState : uint
        {
            BlueDown = 0x00000001,
            BlueOn = 0x00000002,
            ShiftDown = 0x00000004,
            ShiftOn = 0x00000008,
            CtrlDown = 0x00000010,
            CtrlOn = 0x00000020,
            AltDown = 0x00000040,
            AltOn = 0x00000080,
            YellowDown = 0x00000400,
            YellowOn = 0x00000800,
            CapsDown = 0x00001000,
            CapsOn = 0x00002000,
            StateError = 0xFFFFFFFF,
        }

        /// <summary>
        /// Hardware availability.
        /// </summary>
        [FlagsAttribute]
        public enum HardwareOptions : uint
        {
            Bluetooth = 0x00000001,
            Camera = 0x00000002,
            GPS = 0x00000004,
            WWAN = 0x00000008,
            Vibrator = 0x00000010,
            GSensor = 0x00000020,
        }

        /// <summary>
        /// Available versions.
        /// </summary>
        public enum VersionIndex : uint
        {
            Firmware = 0,
        }

        public enum BootType
        {
            Cold = 0,
            Warm = 1,
            Clean = 2,
            Error = -1,
        }

        public enum KbdType
        {
            KeyError = -1,
            KeyNone = 0,
            KeyNumeric = 1,
            KeyAlphaNumeric = 2,
            KeyQwerty = 3,
        }

        /// <summary>
        /// Multi-tap key delay constants.
        /// </summary>
        public enum KbdMultitapDelay
        {
            Delay165 = 0,
            Delay220 = 1,
            Delay275 = 2,
            Delay330 = 3,
            Delay385 = 4,
            Delay440 = 5,
            Delay495 = 6,
            Delay550 = 7,
            Delay605 = 8,
            Delay660 = 9,
            DelayError = -1,
        }
        /// <summary>
        /// Keymap remapping error constants.
        /// </summary>
        public enum KbdRemapError
        {
            FileOpenError = -10,
            FileSignatureError = -20,
            CheckSumError = -30,
            FileSizeError = -40,
            VersionError = -50,
            KeypadError = -60,
            TableLoadError = -70,
            RemapSuccess = 0,
            RemapBusy = 1,
        }

        /// <summary>
        /// One firmware component: its label (Name) and its version.
        /// </summary>
        public sealed class DLVersionInfo
        {
            private string label;
            private string version;

            public DLVersionInfo(string sLabel, string sVersion)
            {
                label = sLabel;
                version = sVersion;
            }

            public string Name
            {
                get { return label; }
            }

            public string Version
            {
                get { return version; }
            }
        }

        public enum DeviceModel
        {
            Elf = 6,
            Falcon_X3 = 7,
            Error = -1,
        }
        /// <summary>
        /// Trigger IDs use bits 16 to 19, so they do not overlap the TriggerInputType values in the
        /// low bits.
        /// </summary>
        [FlagsAttribute]
        public enum TriggerId : int
        {
            Scan = 0x00010000,
            Pistol = 0x00020000,
            LeftSide = 0x00040000,
            RightSide = 0x00080000,
        }

        /// <summary>
        /// The values are distinct bits, but SetTriggerType passes whatever combination it is given
        /// to the native call unchanged.
        /// </summary>
        [FlagsAttribute]
        public enum TriggerInputType : int
        {
            None = 0x00000000,
            Barcode = 0x00001000,
            BarcodeOrCameraShutter = 0x00020000,
            CameraShutter = 0x00008000,
            Msr = 0x00002000,
            Keyboard = 0x00010000,
        }

        public enum PerformanceMetrics : int
        {
            NumberOfTriggers = 0,
            NumberOfGoodReads = 1,
        }
    }

    internal class DeviceWrapApi
    {
        /// <summary>
        /// The buffer sizes below are counted in chars and include the terminator. For example,
        /// SERIAL_NUMBER_SIZE 17 leaves 16 usable characters.
        /// </summary>
        public const int BtAddrStrSize = 14;
        public const int MaxStringLength = 256;
        public const int BtMaxPortSize = 7;
        /// <summary>
        /// This is the fixed slot count for BTPair and the largest PairCount that
        /// InternalBtGetPairingInfo can return data for.
        /// </summary>
        public const int MaxBTPairs = 15;
        public const int SERIAL_NUMBER_SIZE = 17;
        public const int FW_VERSION_SIZE = 5;
        public const int FLASH_ROOT_SIZE = 17;
        public const int VERSION_LABEL_SIZE = 24;
        public const int VERSION_LONG_SIZE = 20;


        [System.Runtime.InteropServices.DllImport("deviceapi.dll", EntryPoint = "DeviceGetModel")]
        public static extern int Unmanaged_DeviceGetModel();

        [System.Runtime.InteropServices.DllImport("deviceapi.dll", EntryPoint = "DeviceGetVersionCount")]
        public static extern int Unmanaged_DeviceGetVersionCount();

        [System.Runtime.InteropServices.DllImport("deviceapi.dll", EntryPoint = "DeviceGetVersionInfo")]
        public static extern bool Unmanaged_DeviceGetVersionInfo(uint index,
            System.Text.StringBuilder label, int labelLen,
            System.Text.StringBuilder version, int bufferLen);

        [System.Runtime.InteropServices.DllImport("deviceapi.dll", EntryPoint = "DeviceGetSerialNumber")]
        public static extern bool Unmanaged_DeviceGetSerialNumber(System.Text.StringBuilder SerialNumber,
            int bufferLen);

        [System.Runtime.InteropServices.DllImport("deviceapi.dll", EntryPoint = "DeviceGetBootType")]
        public static extern int Unmanaged_DeviceGetBootType();

        [System.Runtime.InteropServices.DllImport("deviceapi.dll", EntryPoint = "DeviceGetBatteryInfo")]
        public static extern bool Unmanaged_DeviceGetBatteryInfo(IntPtr info);

        [System.Runtime.InteropServices.DllImport("deviceapi.dll", EntryPoint = "DeviceSetBatteryThreshold")]
        public static extern bool Unmanaged_DeviceSetBatteryThreshold(IntPtr batThreshold);

        [System.Runtime.InteropServices.DllImport("deviceapi.dll", EntryPoint = "DeviceGetBatteryThreshold")]
        public static extern bool Unmanaged_DeviceGetBatteryThreshold(IntPtr batThreshold);

        [System.Runtime.InteropServices.DllImport("deviceapi.dll", EntryPoint = "DeviceGetHardwareInfo")]
        public static extern bool Unmanaged_DeviceGetHardwareInfo(IntPtr hardware);

        [System.Runtime.InteropServices.DllImport("deviceapi.dll", EntryPoint = "DeviceGetMetric")]
        public static extern int Unmanaged_DeviceGetMetric(int index);

        [System.Runtime.InteropServices.DllImport("deviceapi.dll", EntryPoint = "KeybdGetType")]
        public static extern int Unmanaged_KeybdGetType();

        [System.Runtime.InteropServices.DllImport("deviceapi.dll", EntryPoint = "KeybdGetMultitapDelay")]
        public static extern int Unmanaged_KeybdGetMultitapDelay();

        [System.Runtime.InteropServices.DllImport("deviceapi.dll", EntryPoint = "KeybdSetMultitapDelay")]
        public static extern bool Unmanaged_KeybdSetMultitapDelay(int DelaySetting);

        [System.Runtime.InteropServices.DllImport("deviceapi.dll", EntryPoint = "KeybdLoadKeymap")]
        public static extern int Unmanaged_KeybdLoadKeymap(System.Text.StringBuilder keyMapPath);

        [System.Runtime.InteropServices.DllImport("deviceapi.dll", EntryPoint = "KeybdGetKeymapID")]
        public static extern bool Unmanaged_KeybdGetKeymapID(System.Text.StringBuilder UniqueID, int IDSize);

        [System.Runtime.InteropServices.DllImport("deviceapi.dll", EntryPoint = "DisplayGetBkltBrightness")]
        public static extern int Unmanaged_DisplayGetBkltBrightness();

        [System.Runtime.InteropServices.DllImport("deviceapi.dll", EntryPoint = "DisplaySetBkltBrightness")]
        public static extern int Unmanaged_DisplaySetBkltBrightness(int brightness);

        [System.Runtime.InteropServices.DllImport("deviceapi.dll", EntryPoint = "DisplayBkltEnable")]
        public static extern int Unmanaged_DisplayBkltEnable(int Enable);

        [System.Runtime.InteropServices.DllImport("deviceapi.dll", EntryPoint = "DisplayGetBkltState")]
        public static extern int Unmanaged_DisplayGetBkltState();

        [System.Runtime.InteropServices.DllImport("deviceapi.dll", EntryPoint = "KeybdGetKeyInputState")]
        public static extern uint Unmanaged_KeybdGetKeyInputState();

        [System.Runtime.InteropServices.DllImport("deviceapi.dll", EntryPoint = "KeybdSetKeyInputState")]
        public static extern bool Unmanaged_KeybdSetKeyInputState(uint State);

        [System.Runtime.InteropServices.DllImport("deviceapi.dll", EntryPoint = "DeviceGetOSType")]
        public static extern int Unmanaged_DeviceGetOSType();

        [System.Runtime.InteropServices.DllImport("deviceapi.dll", EntryPoint = "DeviceGetLanguage")]
        public static extern int Unmanaged_DeviceGetLanguage();

        [System.Runtime.InteropServices.DllImport("deviceapi.dll", EntryPoint = "DeviceGetFlashFileRoot")]
        public static extern bool Unmanaged_DeviceGetFlashFileRoot(System.Text.StringBuilder rootPath, int nMaxLen);
        [System.Runtime.InteropServices.DllImport("deviceapi.dll", EntryPoint = "DeviceSetTouchScreenEnable")]
        public static extern bool Unmanaged_DeviceSetTouchScreenEnable(bool enable);
        [System.Runtime.InteropServices.DllImport("deviceapi.dll", EntryPoint = "DeviceGetTouchScreenEnable")]
        public static extern bool Unmanaged_DeviceGetTouchScreenEnable(IntPtr enable);

        [System.Runtime.InteropServices.DllImport("deviceapi.dll", EntryPoint = "DeviceGetTriggerType")]
        public static extern int Unmanaged_DeviceGetTriggerType(int trigger);

        [System.Runtime.InteropServices.DllImport("deviceapi.dll", EntryPoint = "DeviceSetTriggerType")]
        public static extern bool Unmanaged_DeviceSetTriggerType(int trigger, int inputType);

        [System.Runtime.InteropServices.DllImport("deviceapi.dll", EntryPoint = "PhoneSetPowerState")]
        public static extern bool Unmanaged_PhoneSetPowerState(bool on);

        [System.Runtime.InteropServices.DllImport("deviceapi.dll", EntryPoint = "PhoneGetPowerStatus")]
        public static extern bool Unmanaged_PhoneGetPowerStatus();

        [System.Runtime.InteropServices.DllImport("deviceapi.dll", EntryPoint = "GPSSetPowerState")]
        public static extern bool Unmanaged_GPSSetPowerState(bool on);

        [System.Runtime.InteropServices.DllImport("deviceapi.dll", EntryPoint = "GPSGetPowerStatus")]
        public static extern bool Unmanaged_GPSGetPowerStatus();

        [System.Runtime.InteropServices.DllImport("deviceapi.dll", EntryPoint = "WiFiSetPowerState")]
        public static extern bool Unmanaged_WiFiSetPowerState(bool on);

        [System.Runtime.InteropServices.DllImport("deviceapi.dll", EntryPoint = "WiFiGetPowerStatus")]
        public static extern bool Unmanaged_WiFiGetPowerStatus();

        [System.Runtime.InteropServices.DllImport("deviceapi.dll", EntryPoint = "BtInitialize")]
        public static extern bool Unmanaged_BtInitialize();

        [System.Runtime.InteropServices.DllImport("deviceapi.dll", EntryPoint = "BtTerminate")]
        public static extern bool Unmanaged_BtTerminate();

        [System.Runtime.InteropServices.DllImport("deviceapi.dll", EntryPoint = "BtStatus")]
        public static extern bool Unmanaged_BtStatus(IntPtr status);

        [System.Runtime.InteropServices.DllImport("deviceapi.dll", EntryPoint = "BtEnable")]
        public static extern bool Unmanaged_BtEnable(bool On);

        [System.Runtime.InteropServices.DllImport("deviceapi.dll", EntryPoint = "BtGetPairingCount")]
        public static extern int Unmanaged_BtGetPairingCount();

        [System.Runtime.InteropServices.DllImport("deviceapi.dll", EntryPoint = "BtGetPairingInfo")]
        public static extern bool Unmanaged_BtGetPairingInfo(IntPtr pPairs, int pairCnt);

        [System.Runtime.InteropServices.DllImport("deviceapi.dll", EntryPoint = "BtCreateSerialPairing")]
        public static extern bool Unmanaged_BtCreateSerialPairing(char[] addrStr, int portIndex);

        [System.Runtime.InteropServices.DllImport("deviceapi.dll", EntryPoint = "BtClearSerialPairing")]
        public static extern bool Unmanaged_BtClearSerialPairing(char[] addrStr);

        [System.Runtime.InteropServices.DllImport("deviceapi.dll", EntryPoint = "BtClearAllPairings")]
        public static extern bool Unmanaged_BtClearAllPairings();

        /// <summary>
        /// Copies native pairing records into a BTPair. It returns null if PairCount is below 1, if
        /// the buffer cannot be allocated, if the native call fails, or if PairCount is above
        /// MaxBTPairs. In the last case the index past the arrays throws, and the catch turns that
        /// into null.
        /// </summary>
        public static Device.BTPair InternalBtGetPairingInfo(int PairCount)
        {
            Device.BTPair pairings = null;
            // Each native record is 616 bytes, and record n starts at byte 616 * n. For example, 3
            // pairings need a 1848-byte buffer, and the third record starts at byte 1232.
            const int BT_PAIRING_STRUCT_SIZE = 616;
            // The allocation happens before PairCount is checked. A count of 0 or less still
            // returns null through the check below, after the buffer is freed.
            IntPtr pBuffer = WinCEApi.AllocHLocal(BT_PAIRING_STRUCT_SIZE * PairCount);
            if ((pBuffer == IntPtr.Zero) || (PairCount < 1))
            {
                WinCEApi.FreeHLocal(pBuffer);
                return null;
            }

            try
            {
                bool retValue = Unmanaged_BtGetPairingInfo(pBuffer, PairCount);
                if (!retValue)
                {
                    throw new Exception();
                }

                byte[] bytes = new byte[BT_PAIRING_STRUCT_SIZE * PairCount];
                System.Runtime.InteropServices.Marshal.Copy(pBuffer, bytes, 0, BT_PAIRING_STRUCT_SIZE * PairCount);

                // These arrays always hold MaxBTPairs (15) slots, whatever PairCount is. Slots at
                // PairCount and above keep their defaults: 0, false, null, or INCOMING for
                // direction.
                ulong[] bt_addr = new ulong[MaxBTPairs];
                uint[] cod = new uint[MaxBTPairs];
                char[] szBuffer = new char[BtAddrStrSize];
                string[] addrstr = new string[MaxBTPairs];
                char[] szBufferName = new char[MaxStringLength];
                string[] name = new string[MaxBTPairs];
                bool[] auth = new bool[MaxBTPairs];
                bool[] encrypt = new bool[MaxBTPairs];
                char[] szBufferPort = new char[BtMaxPortSize];
                string[] port = new string[MaxBTPairs];
                int[] portindex = new int[MaxBTPairs];
                Device.BTDirect[] direction = new Device.BTDirect[MaxBTPairs];

                if ((bytes != null) && (bytes.Length == BT_PAIRING_STRUCT_SIZE * PairCount))
                {
                    for (int Count = 0; Count < PairCount; Count++)
                    {
                        // Record layout in bytes: address at 0 (8), class of device at 8 (4),
                        // address string at 12 (14 UTF-16 chars, 28 bytes, up to 40), and name at
                        // 40 (256 chars, 512 bytes, up to 552).
                        bt_addr[Count] = BitConverter.ToUInt64(bytes, BT_PAIRING_STRUCT_SIZE * Count);
                        cod[Count] = BitConverter.ToUInt32(bytes, (BT_PAIRING_STRUCT_SIZE * Count) + 8);

                        // The scratch buffers are shared by every record. They are cleared before
                        // each record so text from an earlier pairing cannot show through.
                        Array.Clear(szBuffer, 0, szBuffer.Length);
                        Array.Clear(szBufferName, 0, szBufferName.Length);
                        for (int i = 0; i < BtAddrStrSize; ++i)
                            szBuffer[i] = BitConverter.ToChar(bytes, (BT_PAIRING_STRUCT_SIZE * Count) + 12 + (i * 2));
                        for (int i = 0; i < MaxStringLength; ++i)
                            szBufferName[i] = BitConverter.ToChar(bytes, (BT_PAIRING_STRUCT_SIZE * Count) + 40 + (i * 2));
                        // All the fixed-size buffers are copied whole. The address string is
                        // always 14 chars long and the name is always 256, with '\0' in any unused
                        // tail.
                        addrstr[Count] = new string(szBuffer);
                        name[Count] = new string(szBufferName);
                        // Auth sits at 580 (512 + 68) and encrypt at 584. Each is read from its
                        // first byte only, so any nonzero byte there reads as true.
                        auth[Count] = BitConverter.ToBoolean(bytes, (BT_PAIRING_STRUCT_SIZE * Count) + 512 + 68);
                        encrypt[Count] = BitConverter.ToBoolean(bytes, (BT_PAIRING_STRUCT_SIZE * Count) + 512 + 68 + 4);
                        Array.Clear(szBufferPort, 0, szBufferPort.Length);
                        // The port name is 7 chars (14 bytes) at 588, up to 602. After it,
                        // portindex is at 602 and direction at 606, so each record uses up to byte
                        // 610 of its 616.
                        for (int i = 0; i < BtMaxPortSize; ++i)
                            szBufferPort[i] = BitConverter.ToChar(bytes, (BT_PAIRING_STRUCT_SIZE * Count) + 512 + 68 + 8 + (i * 2));
                        port[Count] = new string(szBufferPort);
                        portindex[Count] = BitConverter.ToInt32(bytes, (BT_PAIRING_STRUCT_SIZE * Count) + 512 + 68 + 8 + 14 + 0);
                        // The direction int is cast without checking, so a value other than 0 or 1
                        // becomes a BTDirect with no name.
                        direction[Count] = (Device.BTDirect)BitConverter.ToInt32(bytes, (BT_PAIRING_STRUCT_SIZE * Count) + 512 + 68 + 8 + 14 + 4);
                    }

                    pairings = new Device.BTPair(bt_addr, cod, addrstr, name, auth, encrypt, port, portindex, direction);
                }
                else
                {
                    throw new Exception();
                }
            }
            catch (Exception)
            {
                pairings = null;
            }
            finally
            {
                // This is reached on both success and failure. The returned BTPair holds only
                // managed copies, so nothing refers to pBuffer after this point.
                WinCEApi.FreeHLocal(pBuffer);
            }

            return pairings;
        }
    }
}
