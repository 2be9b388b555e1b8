/*
 * Defines the SQLite schema of the slideshow table: the table name, a column count of five and the
 * command go to the base class, and the constructor fills the base's name and type arrays for an
 * autoincrement id, image name, expiry text, server id and image link.
 */
using System;
using WpfApp1.ui;

namespace WpfApp1.Table
{
    public class slideshowTable : BaseDbTable
    {
        public const String ID_FILED = "id";
        public const String NAME_FILED = "nameImg";
        public const String EXPDATE_FILED = "expdate";
        public const String ID_SERVER_FILED = "idServer";
        public const String LINK_FILED = "linkImg";

        public slideshowTable(System.Data.SQLite.SQLiteCommand com) : base("slideshowTable", 5, com)
        {
            try
            {
                culomnFiledsName[0] = ID_FILED;
                culomnFiledsType[0] = " INTEGER PRIMARY KEY AUTOINCREMENT";
                culomnFiledsName[1] = NAME_FILED;
                culomnFiledsType[1] = TEXT_TYPE;
                culomnFiledsName[2] = EXPDATE_FILED;
                culomnFiledsType[2] = TEXT_TYPE;
                culomnFiledsName[3] = ID_SERVER_FILED;
                culomnFiledsType[3] = INT_TYPE;
                culomnFiledsName[4] = LINK_FILED;
                culomnFiledsType[4] = TEXT_TYPE;


            }
            catch (Exception e)
            {
                // Errors while filling the arrays are logged and not rethrown.
                ErrorHandling.WriteError2File(e.TargetSite.ReflectedType.FullName + "## 1 " + e.Message.ToString() + " Class :" + GetType().Name);
            }
        }
    }
}
