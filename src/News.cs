/*
 * Carries one news item: title, content, an expdateNews string with separate integer year, month
 * and day, plus id and idServer.
 */
namespace WpfApp1
{
    public class News
    {
        public int id { get; set; }
        public string titleNews { get; set; }
        public string contentNews { get; set; }
        public string expdateNews { get; set; }
        public int yearNews { get; set; }
        public int monthNews { get; set; }
        public int dayNews { get; set; }
        public int idServer { get; set; }

    }
}
