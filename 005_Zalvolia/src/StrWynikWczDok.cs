/*
 * Value type with four integer counters and a boolean; defaults are zero and false.
 */
namespace Zalvolia
{
    public struct StrWynikWczDok
    {
        public int IleDokumentow;

        public int IlePozycji;

        public bool result;

        public int IleDokumentowWczytane;

        public int IlePozycjiWczytane;
    }
}
