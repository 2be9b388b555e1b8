/*
 * Holds one grid row: id, plus percent, money and sell as display strings.
 */
namespace WpfApp1.ui
{
    public class ClassOjrat
    {
        public int id { get; set; }
        public string sell { get; set; }
        public string money { get; set; }
        public string percent { get; set; }

        public ClassOjrat()
        {
        }
    }
}
