/*
 * Groups the MultiplePrice entries of one row with the ucBaseRow control that shows them, its row
 * number, side, elements per row and animation type.
 */
using System.Collections.Generic;
using WpfApp1.ui;

namespace WpfApp1
{
    public class Prices
    {
        private List<MultiplePrice> lstPriceAndtext = new List<MultiplePrice>();
        public List<MultiplePrice> LstPriceAndtext { get { return lstPriceAndtext; } set { lstPriceAndtext = value; } }
        public ucBaseRow ucRow { get; set; }
        public int RowPrice { get; set; }
        public string side { get; set; }
        public int numberElementEachRow { get; set; }
        public string typeAnim { get; set; }
    }
}
