/*
 * Three display size values numbered from one, so zero matches none.
 */
namespace Zalvolia
{
    public enum enumDisplaySize
    {
        QVGA = 1,
        VGA = 2,
        SQUARE_MC3000 = 3
    }
}
