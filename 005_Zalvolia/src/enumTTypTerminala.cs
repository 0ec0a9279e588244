/*
 * Terminal types numbered 0 to 9; Nieznany is zero, so unset fields default to it.
 */
namespace Zalvolia
{
    public enum enumTTypTerminala
    {
        Nieznany = 0,

        Velrara = 1,

        Motorola = 2,

        Cipherlab = 3,

        Unitech = 4,

        Honeywell = 5,

        Opticon7000 = 6,

        WinMobile = 7,

        Casio = 8,

        VelraraElf = 9
    }
}
