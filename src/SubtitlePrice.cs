/*
 * Plain data holder: a long id plus a name and a price, both kept as strings.
 */
namespace WpfApp1
{
    internal class SubtitlePrice
    {
        public long id { get; set; }
        public string nameSubtitlePrice { get; set; }
        public string priceSubtitle { get; set; }
    }
}
