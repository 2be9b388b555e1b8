/*
 * Defines the tPriceTable columns for BaseDbTable and maps PriceObject instances to and from its
 * rows. InsertGheymat writes each PriceObject getter plus its raw text into one row through the
 * inherited dic. getLastPrice turns the record returned by getLastRecord back into a PriceObject
 * through its setters. getOneDayPrice returns the rows whose date text contains a given string.
 * Every column except the autoincrement id is text, so prices are kept exactly as PriceObject
 * formatted them.
 */
using System.Data.SQLite;
using System.Windows;

namespace WpfApp1
{
    public class PriceTable : BaseDbTable
    {
        public const string ID_FILED = "id";
        public const string DATE_FILED = "date";
        public const string TIME_FIELD = "time";
        public const string ONCE_FILED = "once";
        public const string MAZANEH_FILED = "mazaneh";
        public const string DOLAR_FILED = "dolar";
        public const string ROW1_FILED = "row1";
        public const string ROW2_FILED = "row2";
        public const string ROW3_FILED = "row3";
        public const string ROW4_FILED = "row4";
        public const string ROW5_FILED = "row5";
        public const string SGHADIM_FILED = "sghadim";
        public const string SEKE_FILED = "seke";
        public const string NIMSEKE_FILED = "nimseke";
        public const string ROBSEKE_FILED = "robseke";
        public const string SGERAMI_FILED = "sgerami";
        public const string STR_FILED = "str";
        /// <summary>
        /// 17 is the column count and must stay equal to the entries filled at indexes 0 to 16
        /// below.
        /// </summary>
        public PriceTable(SQLiteCommand com) : base("tPriceTable", 17, com)
        {
            try
            {
                culomnFiledsName[0] = ID_FILED;
                culomnFiledsName[1] = DATE_FILED;
                culomnFiledsName[2] = TIME_FIELD;
                culomnFiledsName[3] = ONCE_FILED;
                culomnFiledsName[4] = MAZANEH_FILED;
                culomnFiledsName[5] = DOLAR_FILED;
                culomnFiledsName[6] = ROW1_FILED;
                culomnFiledsName[7] = ROW2_FILED;
                culomnFiledsName[8] = ROW3_FILED;
                culomnFiledsName[9] = ROW4_FILED;
                culomnFiledsName[10] = ROW5_FILED;
                culomnFiledsName[11] = SGHADIM_FILED;
                culomnFiledsName[12] = SEKE_FILED;
                culomnFiledsName[13] = NIMSEKE_FILED;
                culomnFiledsName[14] = ROBSEKE_FILED;
                culomnFiledsName[15] = SGERAMI_FILED;
                culomnFiledsName[16] = STR_FILED;

                culomnFiledsType[0] = " INTEGER PRIMARY KEY AUTOINCREMENT";
                culomnFiledsType[1] = TEXT_TYPE;
                culomnFiledsType[2] = TEXT_TYPE;
                culomnFiledsType[3] = TEXT_TYPE;
                culomnFiledsType[4] = TEXT_TYPE;
                culomnFiledsType[5] = TEXT_TYPE;
                culomnFiledsType[6] = TEXT_TYPE;
                culomnFiledsType[7] = TEXT_TYPE;
                culomnFiledsType[8] = TEXT_TYPE;
                culomnFiledsType[9] = TEXT_TYPE;
                culomnFiledsType[10] = TEXT_TYPE;
                culomnFiledsType[11] = TEXT_TYPE;
                culomnFiledsType[12] = TEXT_TYPE;
                culomnFiledsType[13] = TEXT_TYPE;
                culomnFiledsType[14] = TEXT_TYPE;
                culomnFiledsType[15] = TEXT_TYPE;
                culomnFiledsType[16] = TEXT_TYPE;
            }
            catch (System.Exception x) { WpfApp1.ui.ErrorHandling.WriteError2File(x.TargetSite.ReflectedType.FullName + "## 1 " + x.Message.ToString() + " Class :" + GetType().Name); }
        }

        public System.Data.DataTable getOneDayPrice(string date)
        {
            // This is a substring match: "05" matches any date containing 05, and a '%' or '_' in
            // date acts as a wildcard. Quotes are doubled so one inside date cannot end the SQL
            // literal. A null date becomes '%%', which matches every row whose date is not null.
            return getSomeRecords(DATE_FILED + " like '%" + (date ?? "").Replace("'", "''") + "%' ", TIME_FIELD);
        }

        public PriceObject getLastPrice()
        {
            PriceObject p = null;
            try
            {
                // A null reader means there is no record, and null is returned without building an
                // object.
                SQLiteDataReader reader = this.getLastRecord(null, ID_FILED);
                if (reader == null)
                    return null;
                // Columns are read by name, so their order in the table does not matter, and each
                // value is copied as text without re-parsing.
                p = new PriceObject();
                p.setOnce(reader[ONCE_FILED].ToString());

                p.setMazane(reader[MAZANEH_FILED].ToString());

                p.setDolar(reader[DOLAR_FILED].ToString());

                p.setPrice1(reader[ROW1_FILED].ToString());

                p.setPrice2(reader[ROW2_FILED].ToString());

                p.setPrice3(reader[ROW3_FILED].ToString());

                p.setPrice4(reader[ROW4_FILED].ToString());

                p.setPrice5(reader[ROW5_FILED].ToString());

                p.setSekeghadim(reader[SGHADIM_FILED].ToString());

                p.setSeke(reader[SEKE_FILED].ToString());

                p.setNimseke(reader[NIMSEKE_FILED].ToString());

                p.setRobseke(reader[ROBSEKE_FILED].ToString());

                p.setSekegerami(reader[SGERAMI_FILED].ToString());

                p.setDate(reader[DATE_FILED].ToString());

                p.setTime(reader[TIME_FIELD].ToString());

                p.setPriceStr(reader[STR_FILED].ToString());

                reader.Close();
            }
            catch (System.Exception x) { WpfApp1.ui.ErrorHandling.WriteError2File(x.TargetSite.ReflectedType.FullName + "## 2 " + x.Message.ToString() + " Class :" + GetType().Name); }
            // If a column read throws, the exception is logged and the object filled up to that
            // point is returned.
            return p;
        }

        /// <summary>
        /// date and time come from the caller, not from the PriceObject's own date and time fields,
        /// and go.ToString() supplies the raw message text for str.
        /// </summary>
        public long InsertGheymat(string date, string time, PriceObject go)
        {
            try
            {
                dic.Add(DATE_FILED, date);
                dic.Add(TIME_FIELD, time);
                dic.Add(ONCE_FILED, go.getOnce());
                dic.Add(MAZANEH_FILED, go.getMazane());
                dic.Add(DOLAR_FILED, go.getDolar());
                dic.Add(ROW1_FILED, go.getPrice1());
                dic.Add(ROW2_FILED, go.getPrice2());
                dic.Add(ROW3_FILED, go.getPrice3());
                dic.Add(ROW4_FILED, go.getPrice4());
                dic.Add(ROW5_FILED, go.getPrice5());
                dic.Add(SGHADIM_FILED, go.getSekeGhadim());
                dic.Add(SEKE_FILED, go.getSeke());
                dic.Add(NIMSEKE_FILED, go.getNim());
                dic.Add(ROBSEKE_FILED, go.getRob());
                dic.Add(SGERAMI_FILED, go.getGerami());
                dic.Add(STR_FILED, go.ToString());
                Insert();

            }
            catch (System.Exception x) { WpfApp1.ui.ErrorHandling.WriteError2File(x.TargetSite.ReflectedType.FullName + "## 3 " + x.Message.ToString() + " Class :" + GetType().Name); }
            // Cleared on failure too, or the keys left behind would make every later Add throw.
            finally { dic.Clear(); }
            // The result is always 0, whatever Insert did, so it cannot serve as the new row id.
            return 0;
        }
    }
}
