/*
 * Maps a DeviceType to its wrapper, creating a new device object on every call.
 */
namespace Device.Scanner
{
    internal class GetScanner
    {
        /// <summary>
        /// Five types have their own class. Unknown, Cipherlab and every other value fall to the
        /// default and get an EmptyDevice, so the result is never null. Device constructors run
        /// here, so anything one throws propagates to the caller.
        /// </summary>
        public IScanner Get(DeviceType deviceType)
        {
            IScanner scanner;

            switch (deviceType)
            {
                case DeviceType.Velrara:
                    scanner = new VelraraDevice();
                    break;

                case DeviceType.Motorola:
                    scanner = new MotorolaDevice();
                    break;

                case DeviceType.Honeywell:
                    scanner = new HoneywellDevice();
                    break;

                case DeviceType.HoneywellWEH:
                    scanner = new HoneywellWEHDevice();
                    break;

                case DeviceType.Honeywell60S:
                    scanner = new Honeywell60SDevice();
                    break;

                default:
                    scanner = new EmptyDevice();
                    break;
            }
            return scanner;
        }
    }
}
