using System;
using System.Globalization;

namespace WpfApp1.CalenderShamsi
{
    /// <summary>
    /// A date held as its Persian (Solar Hijri) year, month and day, with the time of day beside
    /// them, so ToDateTime gives back the DateTime it was made from.
    /// </summary>
    public class PersianDate
    {
        static readonly PersianCalendar calendar = new PersianCalendar();
        private int year, month, day;
        private TimeSpan time;

        public PersianDate(DateTime date)
        {
            year = calendar.GetYear(date);
            month = calendar.GetMonth(date);
            day = calendar.GetDayOfMonth(date);
            time = date.TimeOfDay;
        }

        public DateTime ToDateTime()
        {
            return calendar.ToDateTime(year, month, day, 0, 0, 0, 0) + time;
        }
    }
}
