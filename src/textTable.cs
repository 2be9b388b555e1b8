/*
 * Stores text entries with their date, time and expiry in an eight-column SQLite table, and reads
 * the newest one back as a TextObject. TextObject is a plain holder for a text and its expiry
 * string. insertText fills only the four string columns through the base class's shared dic.
 * insertTextSubtitle also splits the expiry into year, month and day integers and uses local
 * dictionaries. Errors are logged through ErrorHandling rather than thrown.
 */
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Windows;
using WpfApp1.ui;

namespace WpfApp1
{
    /// <summary>
    /// Both fields start as empty strings, so the getters return null only if a setter was given
    /// null.
    /// </summary>
    public class TextObject
    {
        public const string DEFAULT_TEXT = "زربها، تابلوهای اعلام قیمت طلا و سکه با امکان نمایش انواع قیمت، نمایش عکس، نگهداری و آرشیو قیمتهای گذشته";

        private string text, exp_date;

        public TextObject()
        {
            try {
                text = "";
                exp_date = "";
            }
            catch (Exception e) { ErrorHandling.WriteError2File(e.TargetSite.ReflectedType.FullName + "##" + e.Message.ToString() + " Class :" + this.GetType().Name); }     
        }

        public void setText(string t)
        {
            try { text = t; }
            catch (Exception e) { ErrorHandling.WriteError2File(e.TargetSite.ReflectedType.FullName + "##" + e.Message.ToString() + " Class :" + this.GetType().Name); }
            
        }

        public string getText()
        {
            return text;
        }

        public void setExpDate(string ed)
        {
            try { exp_date = ed; }
            catch (Exception e) { ErrorHandling.WriteError2File(e.TargetSite.ReflectedType.FullName + "##" + e.Message.ToString() + " Class :" + this.GetType().Name); }
        }

        public string getExpDate()
        {
            return exp_date;
        }
    }

    public class TextTable : BaseDbTable
    {
        //database field and properties
        public const string ID_FILED = "id";
        public const string DATE_FILED = "date";
        public const string TIME_FIELD = "time";
        public const string TEXT_FILED = "text";
        public const string EXPDATE_FIELD = "expdate";
        public const string YEAR_FILED = "yearExpdate";
        public const string MONTH_FILED = "monthExpdate";
        public const string DAY_FILED = "dayExpdate";

        /// <summary>
        /// Columns 0–7 are id as an autoincrement key; date, time, text and expdate as text; and
        /// the year, month and day of the expiry as integers.
        /// </summary>
        public TextTable(SQLiteCommand com) : base("tText", 8, com)
        {
            try
            {
                //define field name
                culomnFiledsName[0] = ID_FILED;
                culomnFiledsName[1] = DATE_FILED;
                culomnFiledsName[2] = TIME_FIELD;
                culomnFiledsName[3] = TEXT_FILED;
                culomnFiledsName[4] = EXPDATE_FIELD;
                culomnFiledsName[5] = YEAR_FILED;
                culomnFiledsName[6] = MONTH_FILED;
                culomnFiledsName[7] = DAY_FILED;
                //define field type
                culomnFiledsType[0] = " INTEGER PRIMARY KEY AUTOINCREMENT";
                culomnFiledsType[1] = TEXT_TYPE;
                culomnFiledsType[2] = TEXT_TYPE;
                culomnFiledsType[3] = TEXT_TYPE;
                culomnFiledsType[4] = TEXT_TYPE;
                culomnFiledsType[5] = INT_TYPE;
                culomnFiledsType[6] = INT_TYPE;
                culomnFiledsType[7] = INT_TYPE;
            }
            catch (Exception e) { ErrorHandling.WriteError2File(e.TargetSite.ReflectedType.FullName + "## 1 " + e.Message.ToString() + " Class :" + this.GetType().Name); }
        }

        /// <summary>
        /// Reads the last record by id and returns null when no reader comes back. Otherwise text
        /// and expdate are copied into a TextObject before the reader is closed. If a column read
        /// throws, the error is logged and the returned object may still hold its empty defaults.
        /// </summary>
        public TextObject getLastText()
        {
            SQLiteDataReader myreader = getLastRecord(null, ID_FILED);
            TextObject txt = new TextObject();
            try
            {
                string text = "";
                if (myreader != null)
                {
                    text = myreader[TEXT_FILED].ToString();
                    string expdate = myreader[EXPDATE_FIELD].ToString();
                    myreader.Close();
                    txt.setText(text);
                    txt.setExpDate(expdate);
                }
                else
                    return null;
            }
            catch (Exception e) { ErrorHandling.WriteError2File(e.TargetSite.ReflectedType.FullName + "## 2 " + e.Message.ToString() + " Class :" + this.GetType().Name); }
            return txt;
        }

        /// <summary>
        /// Adds one row through the shared dic with date, time, text and expdate only, so the year,
        /// month and day columns stay unfilled here. Any \r characters are removed from the date.
        /// dic must be empty on entry, since Dictionary.Add throws on a key already present.
        /// </summary>
        public void insertText(string date, string time, string text, string expdate)
        {
            try
            {
                string[] valExpdate = expdate.Split('/');

                dic.Add(DATE_FILED, date.Replace("\r", ""));
                dic.Add(TIME_FIELD, time);
                dic.Add(TEXT_FILED, text);
                dic.Add(EXPDATE_FIELD, expdate);
                Insert();
                dic.Clear();
            }
            catch (Exception e) { ErrorHandling.WriteError2File(e.TargetSite.ReflectedType.FullName + "## 3 " + e.Message.ToString() + " Class :" + this.GetType().Name); }
        }

        /// <summary>
        /// Uses local dictionaries that shadow the base class's dic, so this call neither reads nor
        /// leaves entries in the shared one. expdate needs at least three '/'-separated integer
        /// parts; for example "12/3/4" gives year 12, month 3 and day 4. Fewer parts throw
        /// IndexOutOfRangeException and non-numeric parts throw FormatException. Either is logged,
        /// and no row is inserted.
        /// </summary>
        public void insertTextSubtitle(string date, string time, string text, string expdate)
        {
            try
            {
                Dictionary<string, int> intData = new Dictionary<string, int>();
                Dictionary<string, string> dic = new Dictionary<string, string>();

                string[] valExpdate = expdate.Split('/');

                dic.Add(DATE_FILED, date.Replace("\r", ""));
                dic.Add(TIME_FIELD, time);
                dic.Add(TEXT_FILED, text);
                dic.Add(EXPDATE_FIELD, expdate);
                intData.Add(YEAR_FILED, int.Parse(valExpdate[0]));
                intData.Add(MONTH_FILED, int.Parse(valExpdate[1]));
                intData.Add(DAY_FILED, int.Parse(valExpdate[2]));
                // Passes the integer columns and the string columns as separate dictionaries to
                // the two-argument base Insert.
                Insert(intData, dic);
                dic.Clear();
                intData.Clear();
            }
            catch (Exception e) { ErrorHandling.WriteError2File(e.TargetSite.ReflectedType.FullName + "## 4 " + e.Message.ToString() + " Class :" + this.GetType().Name); }
        }
    }
}
