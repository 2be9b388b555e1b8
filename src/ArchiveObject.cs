/*
 * Holds one archive record in which every field, including date and time, is a string, so any
 * parsing or formatting is left to the code that fills or reads it.
 */
namespace WpfApp1
{
    public class ArchiveObject
    {
        public string radif { get; set; }
        public string once { get; set; }
        public string mazaneh { get; set; }
        public string dolar { get; set; }
        public string dateArchive { get; set; }
        public string timeArchive { get; set; }
        public string seke { get; set; }
        public string nimSeke { get; set; }
        public string robSeke { get; set; }
        public string sekeGerami { get; set; }
        public string har_geram { get; set; }
    }
}
