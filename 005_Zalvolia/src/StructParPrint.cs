/*
 * Value type grouping label layout settings: four boolean switches, each with matching top, left
 * and size integers, plus overall width, height, a prefix string and a count.
 */
namespace Zalvolia
{
    public struct StructParPrint
    {
        public bool ET_Barcode;
        public bool ET_Nazwa;
        public bool ET_Cena;
        public bool ET_Przelicznik;

        public int ET_Width;
        public int ET_Height;

        public int ET_Barcode_Top;
        public int ET_Barcode_Left;
        public int ET_Barcode_Size;
        /// <summary>
        /// Only the barcode group has its own height field.
        /// </summary>
        public int ET_Barcode_Height;
        public int ET_Nazwa_Top;
        public int ET_Nazwa_Left;
        public int ET_Nazwa_Size;
        public int ET_Cena_Top;
        public int ET_Cena_Left;
        public int ET_Cena_Size;
        public int ET_Przelicznik_Top;
        public int ET_Przelicznik_Left;
        public int ET_Przelicznik_Size;

        public string ET_Przelicznik_Prefix;

        public int ET_Count;
    }
}
