/*
 * Plain data holder with two text fields, a price string and a long id.
 */
namespace WpfApp1.ui
{
    public class MultiplePrice
    {
        public MultiplePrice()
        {
        }

        public string Txt { get; set; }
        public string TxtMain { get; set; }
        public string price { get; set; }
        public long idThreePriceTbl { get; set; }
    }
}
