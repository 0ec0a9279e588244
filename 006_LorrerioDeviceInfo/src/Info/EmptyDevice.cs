/*
 * Fallback device with Unknown type and an always-empty serial number, so it never passes
 * ShouldUse.
 */
using System;
using Lorrerio.DeviceInfo.Info.Scanner;

namespace Lorrerio.DeviceInfo.Info
{
    class EmptyDevice : Device
    {
        public EmptyDevice()
        {
            Type = DeviceType.Unknown;
        }

        public override string SerialNumber()
        {
            return String.Empty;
        }
    }
}
