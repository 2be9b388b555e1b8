/*
 * Shows today's date twice, once in the Persian calendar with Persian month and weekday names and
 * once in the Gregorian calendar, filling text blocks when the control is built. setShamsiDate
 * converts the date with PersianCalendar and gets its words from getMonthShamsi and getDayShamsi,
 * while setMiladiDate formats the Gregorian day, month and year. Nothing here refreshes the values
 * after construction. Each method catches its own exceptions and writes them to the error file
 * with a numbered tag.
 */
using System;
using System.Windows.Controls;
using System.Windows;
using System.Media;
using System.Windows.Threading;
using System.Globalization;
using static WpfApp1.DbManager;
using WpfApp1;
using System.Management;
using System.Collections.Generic;

namespace WpfApp1.ui
{
    /// <summary>
    /// Interaction logic for ucAllDate.xaml
    /// </summary>
    public partial class ucAllDate : UserControl
    {
        /// <summary>
        /// Both dates are filled once, here; the text blocks keep the values from the moment of
        /// construction.
        /// </summary>
        public ucAllDate()
        {
            try
            {
                InitializeComponent();
                setShamsiDate();
                setMiladiDate();
            }
            catch (Exception e)
            {
                // Log line layout: the exception site's type name, a "## N" tag numbering the
                // catch within this class, the message, then this control's class name.
                ErrorHandling.WriteError2File(  e.TargetSite.ReflectedType.FullName + "## 1 " + e.Message.ToString() + " Class :" + this.GetType().Name);
            }
        }

// convert miladi to shamsi 
		public void setShamsiDate()
        {
            try
            {
				// Rebuilding from year, month and day drops the time of day, giving local midnight
				// of today.
				DateTime miladiDate = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day);
                PersianCalendar pc = new PersianCalendar();
                int year = pc.GetYear(miladiDate);
                int month = pc.GetMonth(miladiDate);
                int day = pc.GetDayOfMonth(miladiDate);
                // DayOfWeek.ToString() gives the English enum name whatever the culture, which is
                // the exact form getDayShamsi matches.
                string dayWeek = getDayShamsi(miladiDate.DayOfWeek.ToString());
				// Pads to two digits: day 5 shows "05", day 12 shows "12".
				if(day < 10){
					txtBlDayShamsi.Text = "0" + day.ToString();
				}else{
					txtBlDayShamsi.Text = day.ToString();
				}
				
                txtBlYearShamsi.Text = year.ToString();
                txtBlMonthShamsi.Text = getMonthShamsi(month);
                txtBlDay.Text = dayWeek;
            }
            catch (Exception r)
            {
                ErrorHandling.WriteError2File(  r.TargetSite.ReflectedType.FullName + "## 2 " + r.Message.ToString() + " Class :" + this.GetType().Name);
            }

        }

        /// <summary>
        /// PersianCalendar.GetMonth always returns 1 to 12, so every key is present; any other
        /// value throws KeyNotFoundException. The dictionary is rebuilt on each call.
        /// </summary>
        public string getMonthShamsi(int m)
        {
            var monthNames = new Dictionary<int, string>()
            {
                {1, "فروردین" },
                {2, "اردیبهشت" },
                {3, "خرداد" },
                {4, "تیر" },
                {5, "مرداد" },
                {6, "شهریور" },
                {7, "مهر" },
                {8, "آبان" },
                {9, "آذر" },
                {10, "دی" },
                {11, "بهمن" },
                {12, "اسفند" }

            };

            return monthNames[m];
        }
        /// <summary>
        /// Matches the English weekday name with a case-sensitive ordinal compare; any unmatched
        /// text returns the empty string, and a null argument throws before any branch.
        /// </summary>
        public string getDayShamsi( string m)
        {
            string t = "";
            if(m.Equals("Saturday")){
                    t = "شنبه";
            }else if(m.Equals("Sunday")){
                    t =  "یکشنبه" ;
            }else if(m.Equals("Monday")){
                    t =  "دوشنبه" ;
            }else if(m.Equals("Tuesday")){
                    t =  "سه شنبه" ;
            }else if(m.Equals("Wednesday")){
                    t =  "چهارشنبه" ;
            }else if(m.Equals("Thursday")){
                    t = "پنجشنبه" ;
            }else if(m.Equals("Friday")){
                    t =  "جمعه" ;
            }
            return t;
        }
// convert miladi 
        public void setMiladiDate()
        {
            try
            {
                DateTime dt = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day);
                // The "00" format pads to two digits, so 7 becomes "07".
                string day = dt.Day.ToString("00");
                int year = dt.Year;
                // The month name comes from DateTime.Now formatted in the current culture, so its
                // language follows the machine's settings.
                string month = String.Format("{0:MMMM}", DateTime.Now);
                txtBlDayMiladi.Text = day;
                txtBlYearMiladi.Text =  year.ToString();
                txtBlMonthMiladi.Text = month;
            }
            catch (Exception r)
            {
                ErrorHandling.WriteError2File(  r.TargetSite.ReflectedType.FullName + "## 3 " + r.Message.ToString() + " Class :" + this.GetType().Name);
            }
        }

        /// <summary>
        /// settingTable.readAllSetting runs on every Loaded event, not only the first.
        /// </summary>
        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                settingTable.readAllSetting();
            }
            catch (Exception r)
            {
                ErrorHandling.WriteError2File(  r.TargetSite.ReflectedType.FullName + "## 4 " + r.Message.ToString() + " Class :" + this.GetType().Name);
            }
        }
    }
}
