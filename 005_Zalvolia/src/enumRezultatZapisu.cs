/*
 * Three negative codes and one positive code; zero has no member.
 */
using System.Xml.Serialization;



namespace Zalvolia
{
    public enum enumRezultatZapisu
    {
        BrakDanych = -1,
        ZlyFormat = -2,
        BladOtwarciaPliku = -3,
        Powodzenie = 1
    }
}
