namespace WpfApp1
{
    /// <summary>
    /// Like News, it carries the date as text and as year, month and day parts.
    /// </summary>
    public class SlideshowObject
    {
        public string expDate { get; set; }
        public int idServer { get; set; }
        public string link { get; set; }
        public string nameImg { get; set; }
        public int yearNews { get; set; }
        public int monthNews { get; set; }
        public int dayNews { get; set; }


    }
}
