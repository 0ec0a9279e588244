/*
 * Three selection values numbered 1 to 3; default zero matches none.
 */
namespace Zalvolia
{
    public enum enumWysylaneDokumenty
    {
        Wszystkie = 1,
        WszystkieBezKompletacji = 2,
        Kompletacja = 3
    }
}
