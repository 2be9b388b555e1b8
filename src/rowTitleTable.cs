/*
 * Describes the tRowTitleTable table to BaseDbTable: an autoincrement id and three text columns,
 * NameEng, NamePer and priotity, with no methods beyond the constructor.
 */
using System.Data.SQLite;
using System.Windows;

namespace WpfApp1
{
    public class rowTitleTable : BaseDbTable
    {
        public const string ID_FILED = "id";
        public const string NAMEENG_FILED = "NameEng";
        public const string NAMEPER_FILED = "NamePer";
        public const string PRIOTITY_FILED = "priotity";
        /// <summary>
        /// The 4 is the column count and must stay equal to the entries filled at indexes 0 to 3
        /// below; index 0 is the autoincrement key.
        /// </summary>
        public rowTitleTable(SQLiteCommand com) : base("tRowTitleTable", 4, com)
        {
            try
            {
                culomnFiledsName[0] = ID_FILED;
                culomnFiledsName[1] = NAMEENG_FILED;
                culomnFiledsName[2] = NAMEPER_FILED;
                culomnFiledsName[3] = PRIOTITY_FILED;
                

                culomnFiledsType[0] = " INTEGER PRIMARY KEY AUTOINCREMENT";
                culomnFiledsType[1] = TEXT_TYPE;
                culomnFiledsType[2] = TEXT_TYPE;
                culomnFiledsType[3] = TEXT_TYPE;
            }
            catch (System.Exception x) { WpfApp1.ui.ErrorHandling.WriteError2File(x.TargetSite.ReflectedType.FullName + "## 1 " + x.Message.ToString() + " Class :" + GetType().Name); }
        }
    }
}
