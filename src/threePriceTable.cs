/*
 * Defines the four-column tThreePriceTable schema on top of BaseDbTable. The columns are an
 * autoincrement id, an integer idPhysicalRow, and idContentRow and threePrice, both stored as
 * text. Only the column layout is set here; reads and writes come from the inherited base methods.
 */
using System;
using System.Data.SQLite;
using WpfApp1.ui;

namespace WpfApp1
{
    public class threePriceTable : BaseDbTable
    {
        //database field and properties
        public const string ID_FILED = "id";
        public const string IDPHYSICALROW_FILED = "idPhysicalRow";
        public const string IDCONTENTROW_FILED = "idContentRow";
        public const string PRICE_FILED = "threePrice";

        /// <summary>
        /// Slots 0–3 are filled in column order, matching the count of four given to the base
        /// constructor.
        /// </summary>
        public threePriceTable(SQLiteCommand com) : base("tThreePriceTable", 4, com)
        {
            try
            {
                //define field name
                culomnFiledsName[0] = ID_FILED;
                culomnFiledsName[1] = IDPHYSICALROW_FILED;
                culomnFiledsName[2] = IDCONTENTROW_FILED;
                culomnFiledsName[3] = PRICE_FILED;
                //define field type
                culomnFiledsType[0] = " INTEGER PRIMARY KEY AUTOINCREMENT";
                culomnFiledsType[1] = INT_TYPE;
                culomnFiledsType[2] = TEXT_TYPE;
                culomnFiledsType[3] = TEXT_TYPE;
            }
            catch (Exception e) { ErrorHandling.WriteError2File(e.TargetSite.ReflectedType.FullName + "## 1 " + e.Message.ToString() + " Class :" + this.GetType().Name); }
        }
    }
}
