/*
 * Describes the tOjrat table to the shared BaseDbTable code and routes writes and deletes through
 * it. The constructor fills the inherited column name and type arrays. insert stages values in the
 * inherited dic, hands them to the base Insert, then clears dic. Each method logs an exception
 * through ErrorHandling instead of passing it to the caller.
 */
using System;
using System.Data.SQLite;
using System.Windows;

namespace WpfApp1
{
    public class OjratTable : BaseDbTable
    {
        public const string ID_FILED = "id";
        public const string PERCENT_FILED = "percent";
        public const string MONEY_FILED = "money";
        public const string SELL_FILED = "sell";

        /// <summary>
        /// The 4 passed to the base is the column count and must stay equal to the entries filled
        /// at indexes 0 to 3 below; index 0 is the autoincrement key.
        /// </summary>
        public OjratTable(SQLiteCommand com) : base("tOjrat", 4, com)
        {
            try
            {
                culomnFiledsName[0] = ID_FILED;
                culomnFiledsName[1] = PERCENT_FILED;
                culomnFiledsName[2] = MONEY_FILED;
                culomnFiledsName[3] = SELL_FILED;

                culomnFiledsType[0] = " INTEGER PRIMARY KEY AUTOINCREMENT";
                culomnFiledsType[1] = TEXT_TYPE;
                culomnFiledsType[2] = TEXT_TYPE;
                culomnFiledsType[3] = TEXT_TYPE;
            }
            catch (Exception x) { WpfApp1.ui.ErrorHandling.WriteError2File(x.TargetSite.ReflectedType.FullName + "## 1 " + x.Message.ToString() + " Class :" + this.GetType().Name); }
        }

        /// <summary>
        /// Only money and percent get values, so sell is left unset here and id comes from the
        /// autoincrement key; note p goes to percent and m to money.
        /// </summary>
        public void insert(string p, string m)
        {
            try
            {
                dic.Add(OjratTable.MONEY_FILED, m);
                dic.Add(OjratTable.PERCENT_FILED, p);
                this.Insert();
                dic.Clear();
            }
            catch (Exception x) { WpfApp1.ui.ErrorHandling.WriteError2File(x.TargetSite.ReflectedType.FullName + "## 2 " + x.Message.ToString() + " Class :" + this.GetType().Name); }
        }

        /// <summary>
        /// The condition text is handed to the base Delete as given; any failure is only logged, so
        /// the caller gets no sign of whether rows were removed.
        /// </summary>
        public void Delete(string condition)
        {
            try
            {
                base.Delete(condition);
            }
            catch (Exception x) { WpfApp1.ui.ErrorHandling.WriteError2File(x.TargetSite.ReflectedType.FullName + "## 3 " + x.Message.ToString() + " Class :" + this.GetType().Name); }
        }
    }
}
