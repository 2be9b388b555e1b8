/*
 * Defines the SQLite schema of the news table by passing its name, a column count of eight and the
 * command to the base class, then filling the base's parallel name and type arrays slot by slot.
 * Alongside the title, the content and the expiry date as text, the expiry date is also kept split
 * into integer year, month and day columns.
 */
using System;
using WpfApp1.ui;


namespace WpfApp1.Table
{
    public class NewsTable : BaseDbTable
    {
        public const String ID_FILED = "id";
        public const String TITLE_FILED = "titleNews";
        public const String CONTENT_FILED = "contentNews";
        public const String EXPDATE_FILED = "expdate";
        public const String ID_SERVER_FILED = "idServer";
        public const String YEAR_FILED = "yearExpdate";
        public const String MONTH_FILED = "monthExpdate";
        public const String DAY_FILED = "dayExpdate";

        /// <summary>
        /// The count of 8 given to the base matches the slots 0 to 7 filled below, so adding a
        /// column means changing both.
        /// </summary>
        public NewsTable( System.Data.SQLite.SQLiteCommand com) : base("NewsTable", 8,com)
        {
            try
            {
                culomnFiledsName[0] = ID_FILED;
                // The key column's type is written out in full with its autoincrement clause
                // instead of coming from a shared type constant.
                culomnFiledsType[0] = " INTEGER PRIMARY KEY AUTOINCREMENT";
                culomnFiledsName[1] = TITLE_FILED;
                culomnFiledsType[1] = TEXT_TYPE;
                culomnFiledsName[2] = CONTENT_FILED;
                culomnFiledsType[2] = TEXT_TYPE;
                culomnFiledsName[3] = EXPDATE_FILED;
                culomnFiledsType[3] = TEXT_TYPE;
                culomnFiledsName[4] = ID_SERVER_FILED;
                culomnFiledsType[4] = INT_TYPE;
                culomnFiledsName[5] = YEAR_FILED;
                culomnFiledsType[5] = INT_TYPE;
                culomnFiledsName[6] = MONTH_FILED;
                culomnFiledsType[6] = INT_TYPE;
                culomnFiledsName[7] = DAY_FILED;
                culomnFiledsType[7] = INT_TYPE;

            }
            catch (Exception e)
            {
                // A failure here is only logged, so the table object is still built with whichever
                // columns were set before it.
                ErrorHandling.WriteError2File(e.TargetSite.ReflectedType.FullName + "## 1 " + e.Message.ToString() + " Class :" + GetType().Name);
            }
        }
    }
}
