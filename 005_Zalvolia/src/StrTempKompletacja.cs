/*
 * Value type holding one string and one integer, copied on assignment.
 */
namespace Zalvolia
{
    public struct StrTempKompletacja
    {
        public string NrDokumentu;

        public int IDDokumentu;
    }
}
