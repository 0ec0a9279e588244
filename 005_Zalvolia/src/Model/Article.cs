/*
 * A plain data holder for one article's identifiers, price, two quantities, database flag and
 * promotion text.
 */
namespace Zalvolia.Model
{
    public class Article
    {
        public string Barcode;
        public string Name;
        public string Symbol;
        public decimal Price;
        public decimal Quantity;
        public decimal QuantityOnDocument;
        public bool IsInDatabase;
        public string ToWhenPromotion;

        /// <summary>
        /// Every string field starts empty rather than null and every number starts at zero, so a
        /// new article reads as blank.
        /// </summary>
        public Article()
        {
            Barcode = string.Empty;
            Name = string.Empty;
            Symbol = string.Empty;
            ToWhenPromotion = string.Empty;
            Price = 0;
            Quantity = 0;
            QuantityOnDocument = 0;
            IsInDatabase = false;
        }
    }
}
