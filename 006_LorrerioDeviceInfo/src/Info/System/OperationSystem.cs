/*
 * Operating system kinds numbered 0 to 2, with Unknown as the last.
 */
namespace Lorrerio.DeviceInfo.Info.System
{
    public enum OperationSystem : int
    {
        WindowsCE = 0,
        WindowsMobile = 1,
        Unknown = 2
    }
}
