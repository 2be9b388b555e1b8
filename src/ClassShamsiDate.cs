/*
 * Holds a Persian-calendar year, month and day. The date can be set from the system clock through
 * PersianCalendar, from three integers or from a fixed-layout string, then stepped one day at a
 * time and formatted by ToString as year/MM/dd. Month lengths follow a fixed rule: months 1 to 6
 * have 31 days and months 7 to 12 have 30. getCurrentDate overwrites any date set earlier and
 * returns the formatted text.
 */
using System;
using System.Globalization;
using WpfApp1.ui;

namespace WpfApp1
{
    class ClassShamsiDate
    {
        int day, month, year;

        public String getCurrentDate() //  RETURNS CURRENT SYSTEM DATE
        {
            try
            {
                DateTime dt = DateTime.Now;
                PersianCalendar p = new PersianCalendar();

                year = p.GetYear(dt);
                month = p.GetMonth(dt);
                day = p.GetDayOfMonth(dt);
            }
            catch (Exception ex)
            {
                ErrorHandling.WriteError2File(ex.TargetSite.ReflectedType.FullName + "##" + ex.Message.ToString() + " Class :" + this.GetType().Name);
            }

            return this.ToString();
        }

        public void setDate(int y, int m, int d) //SETTING DATE WITH 3 INTEGER ARGUMENTS
        {
            try
            {
                this.year = y;
                // A month outside 1 to 12 becomes 1. A day outside the month's length becomes 1.
                // Example: setDate(1402, 8, 31) gives day 1, because month 8 allows only 30 days.
                this.month = (m >= 1 && m <= 12 ? m : 1);
                if ((this.month >= 1 && this.month <= 6) && (d >= 1 && d <= 31))
                {
                    this.day = d;
                }
                else if ((this.month >= 7 && this.month <= 12) && (d >= 1 && d <= 30))
                {
                    this.day = d;
                }
                else
                {
                    this.day = 1;
                }
            }
            catch (Exception ex)
            {
                ErrorHandling.WriteError2File(ex.TargetSite.ReflectedType.FullName + "##" + ex.Message.ToString() + " Class :" + this.GetType().Name);
            }
        }

        public void setDate(String s)  // SETTING DATE WITH DATETIME ARGUMENT
        {
            try
            {
                // Expects fixed positions: year at 0 to 3, month at 5 to 6, day at 8 to 9.
                // "1402/05/17" gives 1402, 5, 17.
                int y = Convert.ToInt32(s.Substring(0, 4));
                int m = Convert.ToInt32(s.Substring(5, 2));
                int d = Convert.ToInt32(s.Substring(8, 2));

                setDate(y, m, d);

            }
            catch (FormatException ex)
            {
                ErrorHandling.WriteError2File(ex.TargetSite.ReflectedType.FullName + "##" + ex.Message.ToString() + " Class :" + this.GetType().Name);
                // Only FormatException is logged and rethrown. Other errors, such as a string too
                // short for Substring, propagate without logging.
                throw ex;
            }
        }

        public void Increment()   // INCREMENT A DATE
        {
            try
            {
                // At the last day of a month, the date rolls to day 1 of the next month. Example:
                // 1402/12/30 becomes month 13, which wraps to 1403/01/01.
                if (((this.day == 31 && this.month >= 1) && this.month <= 6) || ((this.day == 30) && (this.month >= 7 && this.month <= 12)))
                {
                    this.day = 1;
                    this.month++;
                    if (this.month == 13)
                    {
                        this.month = 1;
                        this.year++;
                    }
                }
                else
                {
                    this.day++;
                }
            }
            catch (Exception ex)
            {
                ErrorHandling.WriteError2File(ex.TargetSite.ReflectedType.FullName + "##" + ex.Message.ToString() + " Class :" + this.GetType().Name);
            }
        }

        public void Decrement()   // DECREMENT A DATE
        {
            try
            {
                // Example: 1403/01/01 becomes day 0 and month 0, which wraps to 1402/12/30.
                // 1402/07/01 becomes 1402/06/31.
                this.day--;
                if (this.day == 0)
                {
                    this.month--;
                    if (this.month == 0)
                    {
                        this.month = 12;
                        this.day = 30;
                        this.year--;
                    }
                    else if (this.month >= 1 && this.month <= 6)
                    {
                        this.day = 31;
                    }
                    else
                    {
                        this.day = 30;
                    }
                }
            }
            catch (Exception ex)
            {
                ErrorHandling.WriteError2File(ex.TargetSite.ReflectedType.FullName + "##" + ex.Message.ToString() + " Class :" + this.GetType().Name);
            }

        }

        public override string ToString()     // OVERRIDE OF TOSTRING()  TO CASTING A WHOLE CLASS TO A SINGLE STRING
        {
            // Month and day are zero-padded to two digits but the year is not. Year 1402, month 5,
            // day 7 gives "1402/05/07".
            return (this.year + "/" + (this.month < 10 ? "0" + this.month : this.month + "") + "/" + (this.day < 10 ? "0" + this.day : this.day + ""));
        }

    }
}
