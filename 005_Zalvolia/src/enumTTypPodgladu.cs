/*
 * Four view type values numbered 1 to 4; zero matches none.
 */
namespace Zalvolia
{
    public enum enumTTypPodgladu
    {
        dokument = 1,
        kompletacja = 2,
        towary = 3,
        kontrahenci = 4
    }
}
