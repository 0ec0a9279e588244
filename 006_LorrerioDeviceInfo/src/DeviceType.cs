/*
 * Device kinds numbered 0 to 13 in sequence, with Unknown set apart at 999; the values are
 * explicit, so reordering members does not change them.
 */
namespace Lorrerio.DeviceInfo
{
    public enum DeviceType : int
    {
        Velrara = 0,
        Motorola = 1,
        Cipherlab = 2,
        Unitech = 3,
        Honeywell = 4,
        Opticon7000 = 5,
        WinMobile = 6,
        Casio = 7,
        HoneywellWEH = 8,
        Honeywell60S = 9,
        Noname = 10,
        Opticon = 11,
        Argox = 12,
        HandHeld = 13,
        Unknown = 999
    }
}
