/*
 * Three mode values numbered 1 to 3; default zero matches none.
 */
namespace Zalvolia
{
    public enum enumTTrybEdycji
    {
        EdycjaDokumentu = 1,

        EdycjaKompletacji = 2,

        DodawanieTowaru = 3
    }
}
